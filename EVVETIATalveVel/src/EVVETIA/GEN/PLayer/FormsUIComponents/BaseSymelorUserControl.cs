using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// Common base of the application's user controls.
    /// </summary>
    public class BaseSymelorUserControl : UserControl
    {
    }
}
