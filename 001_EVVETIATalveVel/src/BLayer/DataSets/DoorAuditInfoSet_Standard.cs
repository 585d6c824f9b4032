namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// The "Table" table of DoorAuditInfoSet_Standard (see there).
    /// </summary>
    [Serializable]
    public class DoorAuditInfoTable : TypedTable<DoorAuditInfoSet_Standard._TableRow>
    {
        public DoorAuditInfoTable()
        {
            Col<uint>("LOCKID");
            Col<uint>("AUDITTIME");
            Col<uint>("EVENTTIME");
            Col<uint>("LOCKEVENTID");
            Col<uint>("PIN");
        }

        protected DoorAuditInfoTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override DoorAuditInfoSet_Standard._TableRow CreateRow(DataRowBuilder builder)
        {
            return new DoorAuditInfoSet_Standard._TableRow(builder);
        }

        public DoorAuditInfoSet_Standard._TableRow Add_TableRow(uint LOCKID, uint AUDITTIME, uint EVENTTIME, uint LOCKEVENTID, uint PIN)
        {
            return this.AddRowValues(LOCKID, AUDITTIME, EVENTTIME, LOCKEVENTID, PIN);
        }
    }

    /// <summary>
    /// Standard audit events of one lock read: written by LockInterface_Standard.SaveAuditEvents as
    /// Add_TableRow(LockID, audit time, 4-byte event time, 1-byte event ID, PIN), read by
    /// UCImportFrom_Standard (EVENTTIME as 8 hex digits, LOCKEVENTID as index of the event texts)
    /// and UCDoorsTree_Standard (LOCKID). The table class is the namespace-level DoorAuditInfoTable,
    /// because LockInterface_Standard casts Tables[0] to it.
    /// </summary>
    public class DoorAuditInfoSet_Standard : TypedTableSet<DoorAuditInfoTable>
    {
        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public uint LOCKID
            {
                get { return this.Get<uint>("LOCKID"); }
                set { this.Set("LOCKID", value); }
            }

            public uint AUDITTIME
            {
                get { return this.Get<uint>("AUDITTIME"); }
                set { this.Set("AUDITTIME", value); }
            }

            public uint EVENTTIME
            {
                get { return this.Get<uint>("EVENTTIME"); }
                set { this.Set("EVENTTIME", value); }
            }

            public uint LOCKEVENTID
            {
                get { return this.Get<uint>("LOCKEVENTID"); }
                set { this.Set("LOCKEVENTID", value); }
            }

            public uint PIN
            {
                get { return this.Get<uint>("PIN"); }
                set { this.Set("PIN", value); }
            }
        }
    }
}
