/*
 * Shows one stored Standard-lock audit. On Load it reads the file named by the audit key into a
 * fresh DoorAuditInfoSet_Standard, counting rows through the base RowChange for the first half of
 * the progress. It then derives a Time and an Event column for each row for the second half. The
 * grid shows only Time, Event and PIN; if the read fails, an error is shown and the control closes
 * itself.
 */
using System;
using System.Data;
using System.Windows.Forms;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Audit view for Standard locks: one stored audit (MUSaveDoorsAuditsResponse plus its audit
    /// file key, "_yyyyMMddHHmm"), each event with its time and description.
    /// </summary>
    internal class UCViewCurrentAudit_Standard : UCViewCurrentAudit
    {
        private readonly string m_AuditFileKey;

        public UCViewCurrentAudit_Standard(uint DoorID, string AuditFileKey)
            : base(DoorID, DoorID.ToString(), string.Empty)
        {
            m_AuditFileKey = AuditFileKey;
        }

        protected override void UCViewCurrentAudit_Load(object sender, EventArgs e)
        {
            picbUCIcon.SetTransparency();
            lblUCTitle.Text = "Audit Display";
            lblLockName.Text = m_LockName;
            lblDoorGrpName.Text = m_DoorGrpName;
            // Resets the shared static row counter before this read.
            m_rowcounter = 0;

            GlobalValues.CurrentDoorAuditSet_Standard = new DoorAuditInfoSet_Standard();
            DBStore ds = new DBStore_Standard(ConduitRemoting.MUSaveDoorsAuditsResponse);
            ds.DBTable = GlobalValues.CurrentDoorAuditSet_Standard.Tables[0];
            DataRowChangeEventHandler RC = new DataRowChangeEventHandler(RowChange);
            // The handler is attached only for the read, so later edits to the new columns add
            // nothing to the count.
            ds.DBTable.RowChanged += RC;
            ds.DBName = m_AuditFileKey;
            bool bRead = ds.Read();
            ds.DBTable.RowChanged -= RC;
            if (!bRead)
            {
                MessageBox.Show("Audit File not found for lock " + m_LockName, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                CloseUC.Invoke();
                return;
            }

            ds.DBTable.Columns.Add("Time", typeof(DateTime));
            ds.DBTable.Columns.Add("Event");
            int rows = 0;
            foreach (DataRow dr in ds.DBTable.Rows)
            {
                uint nEventID = Convert.ToUInt32(dr["LOCKEVENTID"]);
                dr["Time"] = TalveVelConvert.ToDateTime(Convert.ToInt64(dr["EVENTTIME"]));
                // IDs past the end of the description table get a hex label; ID 200 gives Unknown
                // Event (0xC8).
                dr["Event"] = nEventID < UCImportFrom_Standard.AuditEventDescriptions.Length
                    ? UCImportFrom_Standard.AuditEventDescriptions[nEventID]
                    : String.Format("Unknown Event (0x{0:X02})", nEventID);
                // Reports the second half of the progress using integer halves. For 10 rows the
                // value runs 5, 5, 6, 6 and so on up to 9, and the final report below gives 10 of
                // 10.
                CallLoadInfoProgressEvt(ds.DBTable.Rows.Count, (ds.DBTable.Rows.Count) / 2 + rows / 2);
                rows++;
            }

            dgvLockAudit.DataSource = ds.DBTable;
            foreach (DataGridViewColumn column in dgvLockAudit.Columns)
                column.Visible = column.Name == "Time" || column.Name == "Event" || column.Name == "PIN";
            dgvLockAudit.Columns["Time"].DisplayIndex = 0;
            dgvLockAudit.Columns["Event"].DisplayIndex = 1;
            dgvLockAudit.Columns["Time"].DefaultCellStyle.Format = "dd MMM yyyy, HH:mm:ss";
            dgvLockAudit.Columns["Time"].Width = 150;
            // PIN must be a column of the table read from the file.
            dgvLockAudit.Columns["PIN"].HeaderText = "User";
            // Event takes the rest of the grid's width: 800 minus Time 150, PIN 100, row headers
            // 41 and 20 gives 489.
            dgvLockAudit.Columns["Event"].Width = dgvLockAudit.ClientSize.Width - (dgvLockAudit.Columns["Time"].Width + dgvLockAudit.Columns["PIN"].Width + dgvLockAudit.RowHeadersWidth + 20);
            // A value equal to the maximum marks the load as finished.
            CallLoadInfoProgressEvt(ds.DBTable.Rows.Count, ds.DBTable.Rows.Count);
        }
    }
}
