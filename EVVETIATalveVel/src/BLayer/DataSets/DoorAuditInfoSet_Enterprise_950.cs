/*
 * Defines the column layout of the 950 audit grid, and a row-adding method whose parameters follow
 * that same order. PerformLockAudit950 numbers the rows from 1, writes 0 for LOCKAUDITID and
 * repeats the audit's lock type on every row.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;

    /// <summary>
    /// Solitaire 950 audit log (UCViewCurrentAudit_Enterprise_950 grid). Field types follow
    /// Data.cs LogAuditRecord950 (bytes as int, ins_no uint as long).
    /// </summary>
    public class DoorAuditInfoSet_Enterprise_950 : TypedTableSet<DoorAuditInfoSet_Enterprise_950._TableDataTable>
    {
        public class _TableDataTable : SetTable
        {
            public _TableDataTable()
            {
                // Column order is the order Add_TableRow passes values in, because Rows.Add
                // assigns them by position.
                Col<int>("LOG_INDEX");
                Col<int>("ACCESS_TYPE");
                Col<string>("ACCESS_DESC");
                Col<long>("INS_NO");
                Col<int>("SEQ_NO");
                Col<DateTime>("CUR_DATE");
                Col<int>("ACCESS");
                Col<int>("AUTH_ID");
                Col<DateTime>("CARD_CREATE");
                Col<int>("CARD_COUNT");
                Col<int>("LOCKAUDITID");
                Col<int>("LOCK_TYPE");
            }

            public void Add_TableRow(int LOG_INDEX, int ACCESS_TYPE, string ACCESS_DESC, long INS_NO, int SEQ_NO, DateTime CUR_DATE, int ACCESS, int AUTH_ID, DateTime CARD_CREATE, int CARD_COUNT, int LOCKAUDITID, int LOCK_TYPE)
            {
                // Twelve values for twelve columns. Any column added above also needs an argument
                // here, or Rows.Add fails on the type mismatch or leaves the column empty.
                this.Rows.Add(LOG_INDEX, ACCESS_TYPE, ACCESS_DESC, INS_NO, SEQ_NO, CUR_DATE, ACCESS, AUTH_ID, CARD_CREATE, CARD_COUNT, LOCKAUDITID, LOCK_TYPE);
            }
        }
    }
}
