/*
 * Shows the stored audit log of one Solitaire lock in a grid when the control loads. The load
 * builds a file name from the group name, lock name and lock family, then reads that audit table
 * into a new GlobalValues.CurrentDoorAuditSet_Enterprise_950. It also loads the lock audit type
 * list into GlobalValues.CurrentLockAuditTypesSet, then binds the grid and labels its columns. A
 * missing audit file is shown in a message box and the control closes through CloseUC, while a
 * failed audit type read throws EPlexException.
 */
using System.Data;
using System.Windows.Forms;

using EVVETIA.TalveVel.BLayer;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel
{
	#region UCViewCurrentAudit_Enterprise
	internal class UCViewCurrentAudit_Enterprise_950 : UCViewCurrentAudit
	{
		public UCViewCurrentAudit_Enterprise_950(string DoorName, string GroupName)
		{
			m_LockName = DoorName;
			m_DoorGrpName = GroupName;
			m_eLockType = EPLEXLockFamilies.Solitaire;
			// No door ID is kept; the audit is found by the group and lock names alone.
			m_DoorID = null;
		}

		protected override void UCViewCurrentAudit_Load(object sender, System.EventArgs e)
		{
			// The group name label and its caption are hidden, although the group name is still
			// part of the audit file name.
			lbllblDoorGrpName.Visible = false;
			lblDoorGrpName.Visible = false;

			ErrorInfo eiRetErr = new ErrorInfo();
			picbUCIcon.SetTransparency();
			lblUCTitle.Text = "Audit Display";
			lblLockName.Text = m_LockName;
			lblDoorGrpName.Text = m_DoorGrpName;

			// The name is an underscore, then the group and lock names each passed through
			// PadToLength with 20, then the lock family code formatted with d2. d2 gives at least
			// two digits, so 5 would become "05".
			string sAuditFilename = "_" + 
				StringUtils.PadToLength(m_DoorGrpName, 20) + 
				StringUtils.PadToLength(m_LockName, 20) +
				string.Format("{0:d2}", (uint)EPLEXLockFamilies.Solitaire);
						
			UCViewCurrentAudit.m_rowcounter = 0;

			Cursor.Current = Cursors.WaitCursor;

			GlobalValues.CurrentDoorAuditSet_Enterprise_950 = new DoorAuditInfoSet_Enterprise_950();
			DBStore ds = (new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse)).DataStore;
			ds.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0];
			ds.DBTable.RowChanged += RowChange;
			
			ds.DBName = sAuditFilename;
			bool bReturn = ds.Read();

			if (!bReturn)
			{
				// A missing audit file is only recorded here; the audit type list is still read
				// and the grid still bound before the message is shown.
				eiRetErr.SetIfClear("Audit File not found for lock " + sAuditFilename, ErrorInfo.ErrorTypes.Unspecified );
			}

			// Retrieve the list of Audit Types
			GlobalValues.CurrentLockAuditTypesSet = new LockAuditTypesInfoSet();
			DBStore lat = (new DBStore_Enterprise(ConduitRemoting.MUGetGlobalInfoResponse)).DataStore;
			lat.DBTable = GlobalValues.CurrentLockAuditTypesSet.Tables[0];
			lat.DBName = MUTablePrefixes.LAD.ToString();
			bReturn = lat.Read();

			if (!bReturn)
			{
				throw new EPlexException("Error retrieving Lock Audit Event Codes");
			}

			ds.DBTable.TableName = "Table";
			
			Cursor.Current = Cursors.Default;

			labelLockType.Text = "Solitaire Series";

			if (ds.DBTable != null)
			{
				dgvLockAudit.DataSource = ds.DBTable;
				dgvLockAudit.Columns["LOG_INDEX"].HeaderText = "#";
				dgvLockAudit.Columns["LOG_INDEX"].Width = 30;
				dgvLockAudit.Columns["ACCESS_TYPE"].HeaderText = "Keycard Type/Event Type";
				dgvLockAudit.Columns["ACCESS_TYPE"].Visible = false; ;
				dgvLockAudit.Columns["ACCESS_DESC"].HeaderText = "Keycard/Event Type";
				dgvLockAudit.Columns["ACCESS_DESC"].Width = 150;
				dgvLockAudit.Columns["INS_NO"].HeaderText = "User ID";
				dgvLockAudit.Columns["INS_NO"].Width = 75;
				dgvLockAudit.Columns["SEQ_NO"].HeaderText = "Seq.";
				dgvLockAudit.Columns["SEQ_NO"].Width = 50;
				dgvLockAudit.Columns["CUR_DATE"].HeaderText = "Event Time";
				dgvLockAudit.Columns["CUR_DATE"].Width = 200;
				dgvLockAudit.Columns["ACCESS"].HeaderText = "Denied";
				dgvLockAudit.Columns["ACCESS"].Width = 75;
				dgvLockAudit.Columns["AUTH_ID"].HeaderText = "Auth. ID";
				dgvLockAudit.Columns["AUTH_ID"].Width = 75;
				dgvLockAudit.Columns["CARD_CREATE"].HeaderText = "Card Creation";
				dgvLockAudit.Columns["CARD_CREATE"].Width = 200;
				dgvLockAudit.Columns["CARD_COUNT"].HeaderText = "Card Count";
				dgvLockAudit.Columns["CARD_COUNT"].Width = 100;
				dgvLockAudit.Columns["LOCKAUDITID"].Visible = false;
				dgvLockAudit.Columns["LOCK_TYPE"].Visible = false;
				dgvLockAudit.Refresh();
			}
			
			if (eiRetErr.ErrorDetected)
			{
				MessageBox.Show
					(eiRetErr.ErrorMsg, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
				CloseUC();
			}
            
			if(dgvLockAudit.Rows.Count > 0)
			{
				// Column index 4 follows the loaded table's column order, so the table needs at
				// least five columns whenever a row exists.
				dgvLockAudit.CurrentCell = dgvLockAudit.Rows[0].Cells[4];
				dgvLockAudit.Select();
				Focus();  
			}
		}
	}
	#endregion UCViewCurrentAudit_Enterprise
}
