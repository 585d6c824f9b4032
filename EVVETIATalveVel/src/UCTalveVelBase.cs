/*
 * Serves as a base WinForms user control that paints a two-band gradient background, with a top
 * bar TopBarHeight pixels tall above the remaining area, and carries a title label, an icon and a
 * Close button. Closing goes through the CloseUC delegate: a Close click, Esc on the button and
 * Esc on the control each invoke it and then clear m_bOpenForm. Each paint disposes and replaces
 * two static brushes that every instance shares. On load it recolors labels tagged "InfoLabel"
 * and, outside the designer, applies icon transparency and brings the control to the front.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.GEN.PLayer.FormsUIComponents;

namespace EVVETIA.TalveVel
{
    public class UCTalveVelBase : EVVETIA.GEN.PLayer.FormsUIComponents.BaseSymelorUserControl
    {
        /// <summary>
        /// Height of the Navy top bar with the icon 
        /// </summary>
        protected const int TopBarHeight = 50;

        private static Color TopBarFromColor = Color.FromArgb(160, 199, 236);
        private static Color TopBarToColor = Color.FromArgb(219, 240, 255);

        private static Color MiddleBarFromColor = Color.FromArgb(160, 199, 236);
        private static Color MiddleBarToColor = Color.FromArgb(219, 240, 255);

        private System.ComponentModel.IContainer components;

        protected System.Windows.Forms.Label lblUCTitle;
        protected EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox picbUCIcon;
        protected Button btnClose;

        /// <summary>
        /// Static, so every instance shares them; each paint disposes the previous brush before
        /// creating a new one, leaving only the last one alive.
        /// </summary>
        private static LinearGradientBrush brush0;
        private static LinearGradientBrush brush1;
        protected bool m_bOpenForm = false;

        /// <summary>
        /// Scale in percent used by AdjustUCSize; 100 keeps the given size unchanged.
        /// </summary>
        public int PercentSize = 100;

        public CloseRequest CloseUC;

        /// <summary>
        /// Releases the resources used by the UCTalveVelBase.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UCTalveVelBase()
        {
            InitializeComponent();
            Anchor = AnchorStyles.Top | AnchorStyles.Left;

        }

        /// <summary>
        /// Change form size by percent size.
        /// </summary>
        /// <param name="newSize"></param>
        public void AdjustUCSize(Size newSize)
        {
            // Multiplies before dividing so integer math keeps precision: 801x600 at 75 percent
            // gives 60075/100 = 600 wide and 450 high.
            Size = new Size(newSize.Width * PercentSize / 100, newSize.Height * PercentSize / 100);
        }

        /// <summary>
        /// Enables/disables all buttons on the user control
        /// </summary>
        /// <param name="pEnabled"></param>
        protected void EnableAllButtons(bool pEnabled)
        {
            // Walks only direct children, so buttons inside nested containers are not touched.
            foreach (Control ctl in this.Controls)
            {
                if (ctl is Button)
                {
                    ctl.Enabled = pEnabled;
                }
            }
        }

        /// <summary>
        /// Enables/disables all controls on the user control
        /// </summary>
        /// <param name="pEnabled"></param>
        protected void EnableAllControls(bool pEnabled)
        {
            // Like EnableAllButtons, this reaches direct children only, whatever their type.
            foreach (Control ctl in this.Controls)
            {
                ctl.Enabled = pEnabled;
            }
        }

        private void InitializeComponent()
        {
            this.lblUCTitle = new System.Windows.Forms.Label();
            this.picbUCIcon = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();

            this.SuspendLayout();
            // 
            // lblUCTitle
            // 
            this.lblUCTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblUCTitle.BackColor = Color.Transparent;
            this.lblUCTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblUCTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblUCTitle.Location = new System.Drawing.Point(77, 5);
            this.lblUCTitle.Name = "lblUCTitle";
            this.lblUCTitle.Size = new System.Drawing.Size(499, 33);
            this.lblUCTitle.TabIndex = 0;
            this.lblUCTitle.Text = "Title";
            this.lblUCTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.BackColor = Color.Transparent;
            this.picbUCIcon.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.picbUCIcon.Location = new System.Drawing.Point(10, 10);
            this.picbUCIcon.Name = "picbUCIcon";
            this.picbUCIcon.Size = new System.Drawing.Size(36, 36);
            this.picbUCIcon.TabIndex = 5;
            this.picbUCIcon.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(486, 378);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 24);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(btnCloseUC_Click);
            this.btnClose.KeyPress += new KeyPressEventHandler(btnClose_KeyPress);
            // 
            // UCTalveVelBase
            // 
            // Each screen's designer code sets the font scaling; setting it here as well would
            // scale the title, icon and Close button a second time.
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.picbUCIcon);
            this.Controls.Add(this.lblUCTitle);
            this.Name = "UCTalveVelBase";
            this.Size = new System.Drawing.Size(601, 421);
            this.Load += new EventHandler(UCTalveVelBase_Load);
            this.Paint += new PaintEventHandler(UCTalveVelBase_Paint);
            this.KeyPress += new KeyPressEventHandler(UCTalveVelBase_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
            this.ResumeLayout(false);

        }

        void UCTalveVelBase_Paint(object sender, PaintEventArgs e)
        {
            BackColor = Color.FromArgb(219, 240, 255); //219 240 255

            if (UCTalveVelBase.brush0 != null) UCTalveVelBase.brush0.Dispose();
            // The 90-degree angle makes the gradient run vertically, starting just below the top
            // bar.
            UCTalveVelBase.brush0 = new LinearGradientBrush(new Rectangle(0, TopBarHeight, this.Size.Width, this.Size.Height),
                UCTalveVelBase.MiddleBarFromColor, UCTalveVelBase.MiddleBarToColor, 90.0f);

            float[] relativeIntensities = { 0.0f, 1.2f, 2.5f };
            float[] relativeIntensityPositions = { 0.0f, 1.3f, 1.0f };

            Blend blend = new Blend();
            blend.Factors = relativeIntensities;
            blend.Positions = relativeIntensityPositions;
            brush0.Blend = blend;

            // The rectangle is the full control height starting at TopBarHeight, so it reaches
            // past the bottom edge; drawing is clipped to the control.
            e.Graphics.FillRectangle(UCTalveVelBase.brush0, 0, TopBarHeight, this.Size.Width, this.Size.Height);

            if (UCTalveVelBase.brush1 != null) UCTalveVelBase.brush1.Dispose();
            UCTalveVelBase.brush1 = new LinearGradientBrush(new Rectangle(0, 0, this.Size.Width, TopBarHeight),
                UCTalveVelBase.TopBarFromColor, UCTalveVelBase.TopBarToColor, 90.0f);
            relativeIntensities = new float[] { 0.0f, 1.3f, 2.5f };
            relativeIntensityPositions = new float[] { 0.0f, 1.3f, 1.0f };

            blend = new Blend();
            blend.Factors = relativeIntensities;
            blend.Positions = relativeIntensityPositions;
            brush1.Blend = blend;

            // Painted after the lower area so the top bar band covers the first TopBarHeight rows.
            e.Graphics.FillRectangle(UCTalveVelBase.brush1, 0, 0, this.Size.Width, TopBarHeight);
        }

        void UCTalveVelBase_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                if (c is Label)
                {
                    // Tag is compared through ToString, so any tag object whose string form is
                    // "InfoLabel" matches; only direct child labels are checked.
                    if (c.Tag != null && c.Tag.ToString() == "InfoLabel")
                    {
                        c.ForeColor = Color.DarkBlue;
                    }
                }
            }

            // SetTransparency and BringToFront run only at run time, not while the designer hosts
            // the control.
            if (!this.DesignMode) // Designer can't load transparency -- and should not on load.
            {
                this.picbUCIcon.SetTransparency();
                this.BringToFront();

            }

        }

        /// <summary>
        /// Handles UC close event and send it to the Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseUC_Click(object sender, EventArgs e)
        {
            // CloseUC is invoked before m_bOpenForm is cleared, so the handler behind CloseUC
            // still sees the old value.
            CloseUC();
            m_bOpenForm = false;
        }

        /// <summary>
        /// This is the actual Key Press on uc base
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; while the Close button has focus its key presses arrive here
            // rather than at the control's own KeyPress handler.
            if (e.KeyChar == (char)27)
            {
                CloseUC();
                m_bOpenForm = false;
            }
        }
        /// <summary>
        /// If click ESC from anywhere on the page 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCTalveVelBase_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same Escape check as on the Close button, for key presses that reach the control
            // itself.
            if (e.KeyChar == (char)27)
            {
                CloseUC();
                m_bOpenForm = false;
            }
        }

    }
}
