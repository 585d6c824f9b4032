namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// FIPS audit events (MsgGetLockAudit_FIPS Add_TableRow, UCViewCurrentAudit_FIPS). Same column
    /// order as CLockAuditInfo.AuditsResultTable; EVENTTIMESTAMP is cell 4 of the audit grid.
    /// LOCKAUDITID -1 marks an uploaded audit.
    /// </summary>
    public class DoorAuditInfoSet_FIPS : TypedTableSet<DoorAuditInfoSet_FIPS._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                AddColumns(this);
            }

            /// <summary>
            /// The columns, which the Enterprise set's table starts with too.
            /// </summary>
            internal static void AddColumns<TRow>(TypedTable<TRow> table) where TRow : DataRow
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

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int LOCKAUDITCARDTYPE, long SEQNO, int LOCKEVENTID, int LOCKEVENTGROUPID, DateTime EVENTTIMESTAMP, int PIN, string FASCN, long USERID, int LOCKEVENTTYPEID, int USERCARDSEQ, int LOCKAUDITID, int RawAuditData)
            {
                return this.AddRowValues(LOCKAUDITCARDTYPE, SEQNO, LOCKEVENTID, LOCKEVENTGROUPID, EVENTTIMESTAMP, PIN, FASCN, USERID, LOCKEVENTTYPEID, USERCARDSEQ, LOCKAUDITID, RawAuditData);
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
        }
    }
}
