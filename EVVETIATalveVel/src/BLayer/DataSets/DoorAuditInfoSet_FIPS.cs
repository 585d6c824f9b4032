namespace EVVETIA.TalveVel.BLayer
{
    using System;

    /// <summary>
    /// FIPS audit events (MsgGetLockAudit_FIPS Add_TableRow, UCViewCurrentAudit_FIPS). Same column
    /// order as CLockAuditInfo.AuditsResultTable; EVENTTIMESTAMP is cell 4 of the audit grid.
    /// LOCKAUDITID -1 marks an uploaded audit.
    /// </summary>
    public class DoorAuditInfoSet_FIPS : TypedTableSet<DoorAuditInfoSet_FIPS._TableDataTable>
    {
        public class _TableDataTable : SetTable
        {
            public _TableDataTable()
            {
                AddColumns(this);
            }

            /// <summary>
            /// The columns, which the Enterprise set's table starts with too.
            /// </summary>
            internal static void AddColumns(SetTable table)
            {
                table.Col<int>("LOCKAUDITCARDTYPE");
                table.Col<long>("SEQNO");
                table.Col<int>("LOCKEVENTID");
                table.Col<int>("LOCKEVENTGROUPID");
                table.Col<DateTime>("EVENTTIMESTAMP");
                table.Col<int>("PIN");
                table.Col<string>("FASCN");
                table.Col<long>("USERID");
                table.Col<int>("LOCKEVENTTYPEID");
                table.Col<int>("USERCARDSEQ");
                table.Col<int>("LOCKAUDITID");
                table.Col<int>("RawAuditData");
            }

            public void Add_TableRow(int LOCKAUDITCARDTYPE, long SEQNO, int LOCKEVENTID, int LOCKEVENTGROUPID, DateTime EVENTTIMESTAMP, int PIN, string FASCN, long USERID, int LOCKEVENTTYPEID, int USERCARDSEQ, int LOCKAUDITID, int RawAuditData)
            {
                this.Rows.Add(LOCKAUDITCARDTYPE, SEQNO, LOCKEVENTID, LOCKEVENTGROUPID, EVENTTIMESTAMP, PIN, FASCN, USERID, LOCKEVENTTYPEID, USERCARDSEQ, LOCKAUDITID, RawAuditData);
            }
        }
    }
}
