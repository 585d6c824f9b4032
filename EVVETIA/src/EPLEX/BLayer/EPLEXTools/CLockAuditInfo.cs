/*
 * Holds audit records read from one lock, together with the door, firmware version, site,
 * operator, transaction and lock family they belong to.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[Serializable()]
	public class CLockAuditInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable AuditsResultTable;
		public UInt32 DoorID;
		public DateTime AuditDate;
		public String FirmwareVersion;
		public String SiteName;
		public String DoorName;
		public UInt32 AuditOperatorID;
        public UInt32 TransactionNo;
		public EPLEXLockFamilies lockFamily;

		public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
			DoorID = 0;
			// AuditDate defaults to the local time when Init runs, not to an empty value. Init
			// does not assign SiteName or DoorName.
			AuditDate = DateTime.Now;
			FirmwareVersion = String.Empty;
			AuditOperatorID = 0;
            TransactionNo = 0;
			lockFamily = EPLEXLockFamilies.Unknown;

			// Init builds a new, empty table with twelve named columns. Columns.Add with only a
			// name creates a string column, so each audit value is stored as text.
			AuditsResultTable = new DataTable();
			AuditsResultTable.Columns.Add("LOCKAUDITCARDTYPE");
			AuditsResultTable.Columns.Add("SEQNO");
			AuditsResultTable.Columns.Add("LOCKEVENTID");
			AuditsResultTable.Columns.Add("LOCKEVENTGROUPID");
			AuditsResultTable.Columns.Add("EVENTTIMESTAMP");
			AuditsResultTable.Columns.Add("PIN");
			AuditsResultTable.Columns.Add("FASCN");
			AuditsResultTable.Columns.Add("USERID");
			AuditsResultTable.Columns.Add("LOCKEVENTTYPEID");
			AuditsResultTable.Columns.Add("USERCARDSEQ");
			AuditsResultTable.Columns.Add("LOCKAUDITID");
			AuditsResultTable.Columns.Add("RawAuditData");
			return true;
		}

	}
}
