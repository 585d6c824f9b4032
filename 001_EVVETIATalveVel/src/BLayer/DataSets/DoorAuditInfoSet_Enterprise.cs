namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enterprise (5700) audit events: the FIPS audit columns plus LOCK_TYPE
    /// (UCViewCurrentAudit_Enterprise, UCImportFrom_Enterprise, UCDoorsTree_Enterprise).
    /// </summary>
    public class DoorAuditInfoSet_Enterprise : TypedTableSet<DoorAuditInfoSet_Enterprise._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                DoorAuditInfoSet_FIPS._TableDataTable.AddColumns(this);
                Col<int>("LOCK_TYPE");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int LOCKAUDITCARDTYPE, long SEQNO, int LOCKEVENTID, int LOCKEVENTGROUPID, DateTime EVENTTIMESTAMP, int PIN, string FASCN, long USERID, int LOCKEVENTTYPEID, int USERCARDSEQ, int LOCKAUDITID, int RawAuditData, int LOCK_TYPE)
            {
                return this.AddRowValues(LOCKAUDITCARDTYPE, SEQNO, LOCKEVENTID, LOCKEVENTGROUPID, EVENTTIMESTAMP, PIN, FASCN, USERID, LOCKEVENTTYPEID, USERCARDSEQ, LOCKAUDITID, RawAuditData, LOCK_TYPE);
            }
        }

        public class _TableRow : DoorAuditInfoSet_FIPS._TableRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int LOCK_TYPE
            {
                get { return this.Get<int>("LOCK_TYPE"); }
                set { this.Set("LOCK_TYPE", value); }
            }
        }
    }
}
