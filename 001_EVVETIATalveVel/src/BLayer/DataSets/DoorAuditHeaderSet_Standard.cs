namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Standard audit headers, one row per audit read (LockInterface_Standard.SaveAuditEvents
    /// Add_TableRow; UCImportFrom_Standard matches the header by AUDITTIME). LOCKMODEL may be null
    /// (Std lock type numbering 8-12).
    /// </summary>
    public class DoorAuditHeaderSet_Standard : TypedTableSet<DoorAuditHeaderSet_Standard._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<uint>("LOCKID");
                Col<uint>("AUDITTIME");
                Col<uint>("LOCKTIME");
                Col<uint>("BATTERYVOLTAGE");
                Col<string>("FWVERSION");
                Col<uint>("NUMEVENTS");
                Col<int>("TIMECORRECTION");
                Col<uint>("LOCKFUNCTION");
                Col<int>("LOCKMODEL");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(uint LOCKID, uint AUDITTIME, uint LOCKTIME, uint BATTERYVOLTAGE, string FWVERSION, uint NUMEVENTS, int TIMECORRECTION, uint LOCKFUNCTION, int LOCKMODEL)
            {
                return this.AddRowValues(LOCKID, AUDITTIME, LOCKTIME, BATTERYVOLTAGE, FWVERSION, NUMEVENTS, TIMECORRECTION, LOCKFUNCTION, LOCKMODEL);
            }
        }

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

            public uint LOCKTIME
            {
                get { return this.Get<uint>("LOCKTIME"); }
                set { this.Set("LOCKTIME", value); }
            }

            public uint BATTERYVOLTAGE
            {
                get { return this.Get<uint>("BATTERYVOLTAGE"); }
                set { this.Set("BATTERYVOLTAGE", value); }
            }

            public string FWVERSION
            {
                get { return this.Get<string>("FWVERSION"); }
                set { this.Set("FWVERSION", value); }
            }

            public uint NUMEVENTS
            {
                get { return this.Get<uint>("NUMEVENTS"); }
                set { this.Set("NUMEVENTS", value); }
            }

            public int TIMECORRECTION
            {
                get { return this.Get<int>("TIMECORRECTION"); }
                set { this.Set("TIMECORRECTION", value); }
            }

            public uint LOCKFUNCTION
            {
                get { return this.Get<uint>("LOCKFUNCTION"); }
                set { this.Set("LOCKFUNCTION", value); }
            }

            public int LOCKMODEL
            {
                get { return this.Get<int>("LOCKMODEL"); }
                set { this.Set("LOCKMODEL", value); }
            }

            public bool IsLOCKMODELNull()
            {
                return this.IsNull("LOCKMODEL");
            }

            public void SetLOCKMODELNull()
            {
                this["LOCKMODEL"] = DBNull.Value;
            }
        }
    }
}
