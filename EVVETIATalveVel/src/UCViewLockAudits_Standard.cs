/*
 * Adapts the lock audit view to standard lock hardware and shows the icons button. When View is
 * clicked, it reads the selected door's ID and associated file name from the doors tree. If both
 * are usable, it lays a UCViewCurrentAudit_Standard over the whole control and disables the other
 * controls; the overlay closes itself through the CloseAuditDisplay delegate. Otherwise, or when
 * converting the ID overflows, an error message box is shown.
 */
using System;
using System.Windows.Forms;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// This class plugs into the UCViewLockAudits base class, specifying UI and settings appropriate for standard lock hardware.
    /// </summary>
    internal class UCViewLockAudits_Standard : UCViewLockAudits
    {
        private UCDoorsTree_Standard ldtAudits;

        /// <summary>
        /// Initialize class and show the icons button
        /// </summary>
        public UCViewLockAudits_Standard()
            : base()
        {
            this.btnIcons.Visible = true;
        }

        protected override void btnView_Click(object sender, EventArgs e)
        {
            int DoorID;
            string sDoorLabel;

            try
            {
                // The cast requires dtAudits to be a UCDoorsTree_Standard, and only
                // OverflowException is caught below.
                ldtAudits = (UCDoorsTree_Standard)dtAudits;

                DoorID = Convert.ToInt32(this.dtAudits.SelectedDoorID);
                sDoorLabel = ldtAudits.SelectedDoorAssociatedFileName;
                // A null name is turned into an empty string so that the Length check below cannot
                // throw.
                if (sDoorLabel == null)
                    sDoorLabel = string.Empty;

                // A non-negative ID and a non-empty file name are both required; a missing file
                // name takes the error path.
                if ((DoorID >= 0) && (sDoorLabel.Length > 0))
                {
                    // The ID is known to be non-negative here, so converting it to an unsigned
                    // value keeps it unchanged.
                    m_UCViewCurrentAudit = new UCViewCurrentAudit_Standard(Convert.ToUInt32(DoorID), sDoorLabel);
                    m_UCViewCurrentAudit.LoadInfoProgressEvt += new EventHandler<ProgressReportEvt>(ShowLoadProgress);
                    m_UCViewCurrentAudit.Size = this.Size;
                    m_UCViewCurrentAudit.Location = new System.Drawing.Point(0, 0);                
                    m_UCViewCurrentAudit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    // This delegate lets the overlay ask this control to take it down when the
                    // user closes it.
                    m_UCViewCurrentAudit.CloseUC = new BLayer.CloseRequest(CloseAuditDisplay);
                    EnableAllControls(false);
                    // The overlay is enabled explicitly after everything else is disabled, so that
                    // only the audit view takes input.
                    m_UCViewCurrentAudit.Enabled = true;
                    this.Controls.Add(m_UCViewCurrentAudit);
                    // BringToFront makes the overlay cover the base view's controls, which are
                    // still in the collection.
                    m_UCViewCurrentAudit.BringToFront();
                    this.Refresh();
                }
                else
                {
                    //Display MessageBox
                    MessageBox.Show("Unable to read Door ID from Data Store", BLayer.GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (System.OverflowException ex)
            {
                MessageBox.Show("OverflowException detected while loading audit:\n" + ex.Message, BLayer.GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


    }
}
