/*
 * Builds the audit screen in code: caption and value labels for the lock and door group, and a
 * read-only grid that fills the control and keeps its margins on resize. Load calls a virtual
 * method that subclasses override to read and show an audit. RowChange and CallLoadInfoProgressEvt
 * split progress into two halves. Adding rows during the read brings the bar to half, and
 * subclasses report the second half as they process the rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Base of the audit displays: the lock's name and group above a grid of its audit events.
    /// Each lock family's subclass reads its audit into dgvLockAudit on Load and reports its
    /// progress through LoadInfoProgressEvt.
    /// </summary>
    public class UCViewCurrentAudit : UCTalveVelBase
    {
        protected string m_LockName = string.Empty;
        protected string m_DoorGrpName = string.Empty;
        protected EPLEXLockFamilies m_eLockType = EPLEXLockFamilies.Unknown;
        /// <summary>
        /// Null when built with the parameterless constructor.
        /// </summary>
        protected uint? m_DoorID;

        /// <summary>
        /// Rows read so far by the audit being loaded.
        /// </summary>
        protected static int m_rowcounter;

        protected Label lbllblLockName;
        protected Label lblLockName;
        protected Label lbllblDoorGrpName;
        protected Label lblDoorGrpName;
        protected Label labelLockType;
        protected DataGridView dgvLockAudit;

        public event EventHandler<ProgressReportEvt> LoadInfoProgressEvt;

        public UCViewCurrentAudit()
        {
            lbllblLockName = NewLabel("lbllblLockName", "Lock:", 20, 55, 80);
            lblLockName = NewLabel("lblLockName", string.Empty, 100, 55, 250);
            lbllblDoorGrpName = NewLabel("lbllblDoorGrpName", "Door Group:", 20, 75, 80);
            lblDoorGrpName = NewLabel("lblDoorGrpName", string.Empty, 100, 75, 250);
            labelLockType = NewLabel("labelLockType", string.Empty, 380, 55, 200);
            // Both value labels share one bold copy of the control's font.
            lblLockName.Font = lblDoorGrpName.Font = new Font(Font, FontStyle.Bold);

            dgvLockAudit = new DataGridView();
            dgvLockAudit.Name = "dgvLockAudit";
            dgvLockAudit.Location = new Point(20, 100);
            // Sized from the control's size at construction. With all four anchors it keeps
            // 20-pixel side margins and stays 150 pixels shorter than the control.
            dgvLockAudit.Size = new Size(Width - 40, Height - 150);
            dgvLockAudit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLockAudit.ReadOnly = true;
            dgvLockAudit.AllowUserToAddRows = false;
            dgvLockAudit.AllowUserToDeleteRows = false;
            dgvLockAudit.BackgroundColor = Color.WhiteSmoke;
            // Passes keys typed in the grid to the control's own OnKeyPress.
            dgvLockAudit.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
            Controls.Add(dgvLockAudit);

            Load += new EventHandler(UCViewCurrentAudit_Load);
        }

        public UCViewCurrentAudit(uint DoorID, string LockName, string DoorGrpName)
            : this()
        {
            m_DoorID = DoorID;
            m_LockName = LockName;
            m_DoorGrpName = DoorGrpName;
        }

        private Label NewLabel(string name, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.BackColor = Color.Transparent;
            label.Location = new Point(x, y);
            label.Size = new Size(width, 18);
            Controls.Add(label);
            return label;
        }

        protected virtual void UCViewCurrentAudit_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Counts the rows as the audit is read; the read is the first half of the load.
        /// </summary>
        protected void RowChange(object sender, DataRowChangeEventArgs e)
        {
            // Only added rows count. After 10 rows the report is max 20, value 10, so the bar sits
            // at half when the read ends.
            if (e.Action == DataRowAction.Add)
            {
                // The counter is static and shared by all instances, so each load must reset it
                // first.
                m_rowcounter++;
                CallLoadInfoProgressEvt(m_rowcounter * 2, m_rowcounter);
            }
        }

        protected void CallLoadInfoProgressEvt(int max, int val)
        {
            // Nothing is raised when no handler is attached.
            if (LoadInfoProgressEvt != null)
                LoadInfoProgressEvt(this, new ProgressReportEvt(max, val));
        }
    }
}
