using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using EVVETIA.GEN.PLayer.FormsUIComponents;

namespace EVVETIA.TalveVel.PLayer
{
    public class SymelorEPlexGrouper : Grouper
    {

        #region Member Variables
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        public SymelorEPlexGrouper()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

        }
        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //
            //SymelorEPlexGrouper
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(199)))), ((int)(((byte)(236)))));
            this.BackgroundGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.BackgroundGradientMode = GroupBoxGradientMode.Vertical;
            this.BorderColor = System.Drawing.Color.DarkGray;
            this.GroupTitle = "";
            this.Name = "SymelorEPlexGrouper";

            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
