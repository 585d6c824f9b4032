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
                Col<int>("LOCKAUDITCARDTYPE");
                Col<long>("SEQNO");
                Col<int>("LOCKEVENTID");
                Col<int>("LOCKEVENTGROUPID");
                Col<DateTime>("EVENTTIMESTAMP");
                Col<int>("PIN");
                Col<string>("FASCN");
                Col<long>("USERID");
                Col<int>("LOCKEVENTTYPEID");
                Col<int>("USERCARDSEQ");
                Col<int>("LOCKAUDITID");
                Col<int>("RawAuditData");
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

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int LOCKAUDITCARDTYPE
            {
                get { return this.Get<int>("LOCKAUDITCARDTYPE"); }
                set { this.Set("LOCKAUDITCARDTYPE", value); }
            }

            public long SEQNO
            {
                get { return this.Get<long>("SEQNO"); }
                set { this.Set("SEQNO", value); }
            }

            public int LOCKEVENTID
            {
                get { return this.Get<int>("LOCKEVENTID"); }
                set { this.Set("LOCKEVENTID", value); }
            }

            public int LOCKEVENTGROUPID
            {
                get { return this.Get<int>("LOCKEVENTGROUPID"); }
                set { this.Set("LOCKEVENTGROUPID", value); }
            }

            public DateTime EVENTTIMESTAMP
            {
                get { return this.Get<DateTime>("EVENTTIMESTAMP"); }
                set { this.Set("EVENTTIMESTAMP", value); }
            }

            public int PIN
            {
                get { return this.Get<int>("PIN"); }
                set { this.Set("PIN", value); }
            }

            public string FASCN
            {
                get { return this.Get<string>("FASCN"); }
                set { this.Set("FASCN", value); }
            }

            public long USERID
            {
                get { return this.Get<long>("USERID"); }
                set { this.Set("USERID", value); }
            }

            public int LOCKEVENTTYPEID
            {
                get { return this.Get<int>("LOCKEVENTTYPEID"); }
                set { this.Set("LOCKEVENTTYPEID", value); }
            }

            public int USERCARDSEQ
            {
                get { return this.Get<int>("USERCARDSEQ"); }
                set { this.Set("USERCARDSEQ", value); }
            }

            public int LOCKAUDITID
            {
                get { return this.Get<int>("LOCKAUDITID"); }
                set { this.Set("LOCKAUDITID", value); }
            }

            public int RawAuditData
            {
                get { return this.Get<int>("RawAuditData"); }
                set { this.Set("RawAuditData", value); }
            }

            public int LOCK_TYPE
            {
                get { return this.Get<int>("LOCK_TYPE"); }
                set { this.Set("LOCK_TYPE", value); }
            }
        }
    }
}
