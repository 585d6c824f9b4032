/*
 * Loads a FIPS door's saved audit trail and shows it in a grid, using the same steps as the
 * enterprise view. Here the audit table is named by the door ID, and the descriptions come from
 * the EPlex5800 event group. After the read, descriptions are collected by event ID and each audit
 * row gets an EVENTNAME before the table is bound. The wait cursor is held until the end of the
 * load, and LOCK_TYPE is not among the hidden columns.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    internal class UCViewCurrentAudit_FIPS : UCViewCurrentAudit
    {        
        #region [ Boiler Code ]

        public UCViewCurrentAudit_FIPS(uint DoorID, string pLockName, string pDoorGrpName)
            : base(DoorID, pLockName, pDoorGrpName)
        {
        }

        #endregion

        #region [ Button & Menu Events ]

        protected override void UCViewCurrentAudit_Load(object sender, EventArgs e)
        {
            // The wait cursor is set first and is reset on the not-found path and at the end of
            // the method.
            Cursor.Current = Cursors.WaitCursor;

            ErrorInfo EI = new ErrorInfo();
            
            picbUCIcon.SetTransparency();
            lblUCTitle.Text = "Audit Display";
            lblLockName.Text = m_LockName;
            lblDoorGrpName.Text = m_DoorGrpName;
            
            // The audit table is named by the door ID in decimal, so door 42 reads the table named
            // "42".
            string DBName = m_DoorID.ToString();
            m_rowcounter = 0;
            LockAuditTypesInfoSet._TableRow tr;

            // A new set replaces the shared global on every load, so other readers of
            // CurrentDoorAuditSet_FIPS see this door's audit.
            GlobalValues.CurrentDoorAuditSet_FIPS = new DoorAuditInfoSet_FIPS();            
            DBStore ds = new DBStore_FIPS(ConduitRemoting.MUSaveDoorsAuditsResponse);
            
            ds.DBTable = GlobalValues.CurrentDoorAuditSet_FIPS.Tables[0];            
            DataRowChangeEventHandler RC = new DataRowChangeEventHandler(RowChange);
            // RowChange is attached before Read so it can see rows loaded from the store. It is
            // detached before EVENTNAME is filled, so the fill does not trigger it.
            ds.DBTable.RowChanged += RC;
            ds.DBName = DBName;

            Boolean bError = ds.Read();
            // Read returns true on success, so a false result means the audit was not found; the
            // message is shown, the control is closed and the method returns.
            if (!bError)
            {
                EI.SetIfClear("Audit File not found for lock " + DBName, ErrorInfo.ErrorTypes.Unspecified);
                Cursor.Current = Cursors.Default;
                MessageBox.Show(EI.ErrorMsg, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                CloseUC.Invoke();
                return;
            }

            GlobalValues.CurrentLockAuditTypesSet = new LockAuditTypesInfoSet();
            DBStore ds2 = new DBStore_FIPS(ConduitRemoting.MUGetGlobalInfoResponse);
            ds2.DBTable = GlobalValues.CurrentLockAuditTypesSet.Tables[0];
            // Event descriptions come from the global info store, while the audit itself comes
            // from the saved audits store.
            ds2.DBName = MUTablePrefixes.LAD.ToString();
            bError = ds2.Read();
            if (!bError)
            {
                throw new EPlexException("Error retrieving Lock Audit Event Codes");
            }
            ds.DBTable.TableName = "Table";
            
            Hashtable AuditEventCodes = new Hashtable();
            // Only descriptions whose LockEventGroup equals the EPlex5800 value are kept.
            int iLockType = TalveVelConvert.ToDBIntVal(PCMULockTypes.EPlex5800);
            foreach (DataRow dr in ds2.DBTable.Rows)
            {
                tr = (LockAuditTypesInfoSet._TableRow)dr;
                
                if (iLockType == Convert.ToInt32(dr["LockEventGroup"]))
                {
                    // A repeated LOCKEVENTID within this group would make Hashtable.Add throw.
                    AuditEventCodes.Add(Convert.ToInt32(dr["LOCKEVENTID"]), dr["DESCRIPTION"]);   
                }
            }

            ds.DBTable.Columns.Add("EVENTNAME");

            int rows = 0;
            ds.DBTable.RowChanged -= RC;            
            foreach (DataRow dr in ds.DBTable.Rows)
            {
                // An event ID with no kept description gets no event name from the lookup.
                dr["EVENTNAME"] = AuditEventCodes[Convert.ToInt32(dr["LOCKEVENTID"])];
                DateTime dt = Convert.ToDateTime(dr["EVENTTIMESTAMP"]);
                // Progress starts at half the row count and climbs by one every two rows: 4 rows
                // report 2, 2, 3, 3.
                CallLoadInfoProgressEvt(ds.DBTable.Rows.Count, (ds.DBTable.Rows.Count)/2 + rows/2);
                rows++;
            }

            if (ds.DBTable != null)
            {
                dgvLockAudit.DataSource = ds.DBTable;
                dgvLockAudit.Columns["EVENTTIMESTAMP"].HeaderText = "Time";
                dgvLockAudit.Columns["EVENTTIMESTAMP"].Width = 150;
                dgvLockAudit.Columns["EVENTNAME"].HeaderText = "Event";
                // The event column fills the client width left after the 150-pixel time column,
                // the row headers and a 20-pixel margin.
                dgvLockAudit.Columns["EVENTNAME"].Width = dgvLockAudit.ClientSize.Width - (dgvLockAudit.Columns["EVENTTIMESTAMP"].Width + dgvLockAudit.RowHeadersWidth + 20);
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

            // The cursor is reset only here at the end, so it stays busy through the description
            // loop and grid setup.
            Cursor.Current = Cursors.Default;
        }

        #endregion

    }
}
