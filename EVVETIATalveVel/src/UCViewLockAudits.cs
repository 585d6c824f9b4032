/*
 * Lays out the stored-audits screen in code. It holds a doors tree chosen by system type, a View
 * button, a hidden Icons button and a hidden progress bar on the Close button's row. The tree is
 * filled when the control loads, and a double-click on it does what View does. Subclasses
 * implement View to open an audit display in m_UCViewCurrentAudit, can feed its progress to
 * ShowLoadProgress, and remove it with CloseAuditDisplay, which also re-enables the screen's
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Base of the stored-audits screens: a tree of the audited locks; View opens the selected
    /// lock's audit (UCViewCurrentAudit) over the screen until it is closed.
    /// </summary>
    public abstract class UCViewLockAudits : UCTalveVelBase
    {
        protected UCDoorsTree dtAudits;
        protected Button btnView;
        protected Button btnIcons;
        protected ProgressBar pbLoad;
        /// <summary>
        /// Null while no audit display is open; CloseAuditDisplay relies on that.
        /// </summary>
        protected UCViewCurrentAudit m_UCViewCurrentAudit;

        /// <summary>
        /// The tree of the program's system type.
        /// </summary>
        protected UCViewLockAudits()
            : this(NewTree())
        {
        }

        protected UCViewLockAudits(UCDoorsTree Tree)
        {
            lblUCTitle.Text = "Stored Lock Audits";
            dtAudits = Tree;
            dtAudits.Name = "dtAudits";
            dtAudits.Location = new Point(20, 60);
            dtAudits.Size = new Size(Width - 40, Height - 110);
            dtAudits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The double-click calls View with a null sender and null arguments, so
            // implementations must not use them.
            dtAudits.DoubleClickNotification = delegate { btnView_Click(null, null); };
            Controls.Add(dtAudits);

            // The buttons take Close's size and sit 110 and 220 pixels left of it; Close at 600
            // puts View at 490 and Icons at 380.
            btnView = NewButton("btnView", "&View", btnClose.Left - 110);
            btnView.Click += new EventHandler(btnView_Click);
            btnIcons = NewButton("btnIcons", "&Icons...", btnClose.Left - 220);
            btnIcons.Visible = false;
            btnIcons.Click += new EventHandler(btnIcons_Click);

            pbLoad = new ProgressBar();
            pbLoad.Name = "pbLoad";
            pbLoad.Location = new Point(20, btnClose.Top);
            pbLoad.Size = new Size(200, btnClose.Height);
            pbLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pbLoad.Visible = false;
            Controls.Add(pbLoad);

            Load += delegate { dtAudits.PopulateWithAudits(); };
        }

        private static UCDoorsTree NewTree()
        {
            // Any system type other than FIPS and Enterprise gets the Standard tree.
            switch (GlobalValues.SystemType)
            {
                case SystemTypes.FIPS:
                    return new UCDoorsTree_FIPS();
                case SystemTypes.Enterprise:
                    return new UCDoorsTree_Enterprise();
                default:
                    return new UCDoorsTree_Standard();
            }
        }

        private Button NewButton(string name, string text, int x)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Location = new Point(x, btnClose.Top);
            button.Size = btnClose.Size;
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(button);
            return button;
        }

        protected abstract void btnView_Click(object sender, EventArgs e);

        /// <summary>
        /// Shows the legend of the tree's icons.
        /// </summary>
        private void btnIcons_Click(object sender, EventArgs e)
        {
            UCIcons icons = new UCIcons(new int[] { 4, 5, 6, 3 });
            icons.Size = Size;
            icons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Closing the legend disposes it and re-enables the controls that are disabled next.
            icons.CloseUC = delegate { icons.Dispose(); EnableAllControls(true); return true; };
            EnableAllControls(false);
            icons.Enabled = true;
            Controls.Add(icons);
            icons.BringToFront();
        }

        protected void ShowLoadProgress(object sender, ProgressReportEvt e)
        {
            // Visibility uses the reported values, so a final report with value equal to max hides
            // the bar. Maximum is kept at 1 or more for a zero-row audit, and Value is clamped to
            // it, since a Value above Maximum throws ArgumentOutOfRangeException.
            pbLoad.Visible = e.val < e.max;
            pbLoad.Maximum = Math.Max(e.max, 1);
            pbLoad.Value = Math.Min(e.val, pbLoad.Maximum);
        }

        /// <summary>
        /// Returns false when nothing is open. Otherwise it clears the field, so a second call does
        /// nothing.
        /// </summary>
        protected bool CloseAuditDisplay()
        {
            if (m_UCViewCurrentAudit == null)
                return false;
            m_UCViewCurrentAudit.Dispose();
            m_UCViewCurrentAudit = null;
            pbLoad.Visible = false;
            EnableAllControls(true);
            return true;
        }
    }
}
