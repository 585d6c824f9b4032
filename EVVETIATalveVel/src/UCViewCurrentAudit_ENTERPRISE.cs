/*
 * Loads a door's saved audit trail for an enterprise lock and shows it in a grid. On load it reads
 * the audit rows from the saved audits store under a key built from the door group and lock names.
 * It then reads event descriptions from the global info store and keeps those for the EPlex5700
 * event group in a table keyed by event ID. Each audit row gets its description in an added
 * EVENTNAME column. The grid is then bound to the table, with the time and event columns titled
 * and the listed ID and raw-data columns hidden. A failed audit read shows a message and closes
 * the control, while a failed description read throws.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel
{
    internal class UCViewCurrentAudit_Enterprise : UCViewCurrentAudit

    {        
        #region [ Boiler Code ]

        /// <summary>
        /// The door ID is left null because this variant names the audit table from the group and
        /// lock names instead.
        /// </summary>
        public UCViewCurrentAudit_Enterprise(string DoorName, string GroupName)
        {
            m_LockName = DoorName;
            m_DoorGrpName = GroupName;
            m_eLockType = EPLEXLockFamilies.EPLX;
            m_DoorID = null;
        }

        #endregion

        #region [ Methods ]

        protected override void UCViewCurrentAudit_Load(object sender, EventArgs e)
        {
            ErrorInfo EI = new ErrorInfo();
            
            picbUCIcon.SetTransparency();
            lblUCTitle.Text = "Audit Display";
            lblLockName.Text = m_LockName;
            lblDoorGrpName.Text = m_DoorGrpName;

            // The key is an underscore, then the group and lock names each passed through
            // PadToLength with 20, then 1 as two digits ("01"). That gives 43 characters when both
            // padded names come back 20 long.
            string DBName =  "_" + StringUtils.PadToLength(m_DoorGrpName, 20) + StringUtils.PadToLength(m_LockName, 20) + String.Format("{0:d2}", (uint)1);
            m_rowcounter = 0;
            LockAuditTypesInfoSet._TableRow tr;

            Cursor.Current = Cursors.WaitCursor;

            // A fresh set replaces the shared global on every load, so other readers of
            // CurrentDoorAuditSet_Enterprise see this door's audit.
            GlobalValues.CurrentDoorAuditSet_Enterprise = new DoorAuditInfoSet_Enterprise();            
            DBStore_Enterprise gds =
                new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
            DBStore ds = gds.DataStore;

            ds.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0];            
            DataRowChangeEventHandler RC = new DataRowChangeEventHandler(RowChange);
            // RowChange is attached before Read so it can see rows loaded from the store. It is
            // detached before EVENTNAME is filled, so that fill does not trigger it.
            ds.DBTable.RowChanged += RC;
            ds.DBName = DBName;

            Boolean bError = ds.Read();
            // A false result means the audit could not be read; the method resets the cursor,
            // shows the message and returns early.
            if (!bError)
            {
                EI.SetIfClear("Audit File not found for lock " + DBName, ErrorInfo.ErrorTypes.Unspecified);
                Cursor.Current = Cursors.Default;
                MessageBox.Show(EI.ErrorMsg, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                CloseUC.Invoke();
                return;
            }

            GlobalValues.CurrentLockAuditTypesSet = new LockAuditTypesInfoSet();
            DBStore_Enterprise gds2 =
                new DBStore_Enterprise(ConduitRemoting.MUGetGlobalInfoResponse);
            // Event descriptions come from the global info store, while the audit itself comes
            // from the saved audits store.
            DBStore ds2 = gds2.DataStore;
            ds2.DBTable = GlobalValues.CurrentLockAuditTypesSet.Tables[0];
            ds2.DBName = MUTablePrefixes.LAD.ToString();
            bError = ds2.Read();
            if (!bError)
            {
                throw new EPlexException("Error retrieving Lock Audit Event Codes");
            }
            
            ds.DBTable.TableName = "Table";
            
            Hashtable AuditEventCodes = new Hashtable();
            int iLockType = 0;
            // Only descriptions whose LockEventGroup equals the EPlex5700 value are kept.
            iLockType = TalveVelConvert.ToDBIntVal(PCMULockTypes.EPlex5700);
            foreach (DataRow dr in ds2.DBTable.Rows)
            {
                tr = (LockAuditTypesInfoSet._TableRow)dr;
                
                if (iLockType == Convert.ToInt32(dr["LockEventGroup"]))
                {
                    // Hashtable.Add throws on a repeated key, so each LOCKEVENTID must appear at
                    // most once within this group.
                    AuditEventCodes.Add(Convert.ToInt32(dr["LOCKEVENTID"]), dr["DESCRIPTION"]);   
                }
            }

            ds.DBTable.Columns.Add("EVENTNAME");
            Cursor.Current = Cursors.Default;
            int rows = 0;
            labelLockType.Text = "Standard Series";
            ds.DBTable.RowChanged -= RC;

            foreach (DataRow dr in ds.DBTable.Rows)
            {
                // An event ID with no kept description gets no event name from the lookup.
                dr["EVENTNAME"] = AuditEventCodes[Convert.ToInt32(dr["LOCKEVENTID"])];
                DateTime dt = Convert.ToDateTime(dr["EVENTTIMESTAMP"]);
                // Progress covers the second half of the bar, with integer division on rows: for
                // 10 rows it reports 5, 5, 6, 6 and so on up to 9.
                CallLoadInfoProgressEvt(ds.DBTable.Rows.Count, (ds.DBTable.Rows.Count)/2 + rows/2);
                rows++;                
            }

            if (ds.DBTable != null)
            {
                dgvLockAudit.DataSource = ds.DBTable;
                dgvLockAudit.Columns["EVENTTIMESTAMP"].HeaderText = "Time";
                dgvLockAudit.Columns["EVENTTIMESTAMP"].Width = 150;
                dgvLockAudit.Columns["EVENTNAME"].HeaderText = "Event";
                // The event column takes the client width left after the time column, the row
                // headers and a 20-pixel margin: a 600-pixel client with 40-pixel row headers
                // gives 600 - (150 + 40 + 20) = 390.
                dgvLockAudit.Columns["EVENTNAME"].Width = dgvLockAudit.ClientSize.Width - (dgvLockAudit.Columns["EVENTTIMESTAMP"].Width + dgvLockAudit.RowHeadersWidth + 20); ;
                dgvLockAudit.Columns["LOCKAUDITCARDTYPE"].Visible = false;
                dgvLockAudit.Columns["SEQNO"].Visible = false;
                dgvLockAudit.Columns["LOCKEVENTID"].Visible = false;
                dgvLockAudit.Columns["LOCKEVENTGROUPID"].Visible = false;
                dgvLockAudit.Columns["PIN"].Visible = false;
                dgvLockAudit.Columns["FASCN"].Visible = false;
                dgvLockAudit.Columns["USERID"].Visible = false;
                dgvLockAudit.Columns["RawAuditData"].Visible = false;
                dgvLockAudit.Columns["LOCKEVENTTYPEID"].Visible = false;
                dgvLockAudit.Columns["USERCARDSEQ"].Visible = false;
                dgvLockAudit.Columns["LOCKAUDITID"].Visible = false;
                // LOCK_TYPE is hidden in this view, unlike the FIPS view.
                dgvLockAudit.Columns["LOCK_TYPE"].Visible = false;
                dgvLockAudit.Refresh();
            }

            if (EI.ErrorDetected)
            {
                MessageBox.Show(EI.ErrorMsg, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                CloseUC.Invoke();
            }
            
            if (dgvLockAudit.Rows.Count > 0)
            {
                // Puts the current cell on index 4 of the first row and moves focus into the grid,
                // only when the table has rows.
                dgvLockAudit.CurrentCell = dgvLockAudit.Rows[0].Cells[4];                
                dgvLockAudit.Select();
                Focus();
            }
        }

        #endregion
    }
}
