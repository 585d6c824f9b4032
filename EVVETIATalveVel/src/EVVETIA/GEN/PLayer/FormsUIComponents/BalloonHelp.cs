using System.ComponentModel;
using System.Drawing;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// Settings of a help balloon. Only the settings are kept; nothing in the application
    /// shows the balloon.
    /// </summary>
    public class BalloonHelp : Component
    {
        public bool ShowCloseButton { get; set; }
        public bool CloseOnDeactivate { get; set; }
        public bool CloseOnMouseMove { get; set; }
        public bool CloseOnMouseClick { get; set; }
        public bool CloseOnKeyPress { get; set; }
        public bool EnableTimeout { get; set; }
        public Icon Icon { get; set; }

        /// <summary>
        /// Time in milliseconds after which the balloon closes when EnableTimeout is true.
        /// </summary>
        public int Timeout { get; set; }
    }
}
