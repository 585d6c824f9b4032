/*
 * Builds the Enterprise audit table from the FIPS audit table's columns plus a trailing LOCK_TYPE,
 * and adds rows by position. PerformLockAudit5700 fills it and SaveAudit stores it.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;

    /// <summary>
    /// Enterprise (5700) audit events: the FIPS audit columns plus LOCK_TYPE
    /// (UCViewCurrentAudit_Enterprise, UCImportFrom_Enterprise, UCDoorsTree_Enterprise).
    /// </summary>
    public class DoorAuditInfoSet_Enterprise : TypedTableSet<DoorAuditInfoSet_Enterprise._TableDataTable>
    {
        public class _TableDataTable : SetTable
        {
            public _TableDataTable()
            {
                // The FIPS columns must come first, because Add_TableRow gives its values by
                // position, and LOCK_TYPE is the thirteenth and last.
                DoorAuditInfoSet_FIPS._TableDataTable.AddColumns(this);
                Col<int>("LOCK_TYPE");
            }

            public void Add_TableRow(int LOCKAUDITCARDTYPE, long SEQNO, int LOCKEVENTID, int LOCKEVENTGROUPID, DateTime EVENTTIMESTAMP, int PIN, string FASCN, long USERID, int LOCKEVENTTYPEID, int USERCARDSEQ, int LOCKAUDITID, int RawAuditData, int LOCK_TYPE)
            {
                // Rows.Add matches values to columns by index. Reordering the parameters or the
                // columns above puts values in the wrong columns, or fails the type conversion.
                this.Rows.Add(LOCKAUDITCARDTYPE, SEQNO, LOCKEVENTID, LOCKEVENTGROUPID, EVENTTIMESTAMP, PIN, FASCN, USERID, LOCKEVENTTYPEID, USERCARDSEQ, LOCKAUDITID, RawAuditData, LOCK_TYPE);
            }
        }
    }
}
