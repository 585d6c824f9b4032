namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Solitaire 950 audit log (UCViewCurrentAudit_Enterprise_950 grid). Field types follow
    /// Data.cs LogAuditRecord950 (bytes as int, ins_no uint as long).
    /// </summary>
    public class DoorAuditInfoSet_Enterprise_950 : TypedTableSet<DoorAuditInfoSet_Enterprise_950._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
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

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int LOG_INDEX, int ACCESS_TYPE, string ACCESS_DESC, long INS_NO, int SEQ_NO, DateTime CUR_DATE, int ACCESS, int AUTH_ID, DateTime CARD_CREATE, int CARD_COUNT, int LOCKAUDITID, int LOCK_TYPE)
            {
                return this.AddRowValues(LOG_INDEX, ACCESS_TYPE, ACCESS_DESC, INS_NO, SEQ_NO, CUR_DATE, ACCESS, AUTH_ID, CARD_CREATE, CARD_COUNT, LOCKAUDITID, LOCK_TYPE);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int LOG_INDEX
            {
                get { return this.Get<int>("LOG_INDEX"); }
                set { this.Set("LOG_INDEX", value); }
            }

            public int ACCESS_TYPE
            {
                get { return this.Get<int>("ACCESS_TYPE"); }
                set { this.Set("ACCESS_TYPE", value); }
            }

            public string ACCESS_DESC
            {
                get { return this.Get<string>("ACCESS_DESC"); }
                set { this.Set("ACCESS_DESC", value); }
            }

            public long INS_NO
            {
                get { return this.Get<long>("INS_NO"); }
                set { this.Set("INS_NO", value); }
            }

            public int SEQ_NO
            {
                get { return this.Get<int>("SEQ_NO"); }
                set { this.Set("SEQ_NO", value); }
            }

            public DateTime CUR_DATE
            {
                get { return this.Get<DateTime>("CUR_DATE"); }
                set { this.Set("CUR_DATE", value); }
            }

            public int ACCESS
            {
                get { return this.Get<int>("ACCESS"); }
                set { this.Set("ACCESS", value); }
            }

            public int AUTH_ID
            {
                get { return this.Get<int>("AUTH_ID"); }
                set { this.Set("AUTH_ID", value); }
            }

            public DateTime CARD_CREATE
            {
                get { return this.Get<DateTime>("CARD_CREATE"); }
                set { this.Set("CARD_CREATE", value); }
            }

            public int CARD_COUNT
            {
                get { return this.Get<int>("CARD_COUNT"); }
                set { this.Set("CARD_COUNT", value); }
            }

            public int LOCKAUDITID
            {
                get { return this.Get<int>("LOCKAUDITID"); }
                set { this.Set("LOCKAUDITID", value); }
            }

            public int LOCK_TYPE
            {
                get { return this.Get<int>("LOCK_TYPE"); }
                set { this.Set("LOCK_TYPE", value); }
            }
        }
    }
}
