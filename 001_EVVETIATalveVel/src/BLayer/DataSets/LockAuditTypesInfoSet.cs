namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Audit event texts (LAD store), filtered by LockEventGroup in the UCViewCurrentAudit_* views.
    /// </summary>
    public class LockAuditTypesInfoSet : TypedTableSet<LockAuditTypesInfoSet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("LockEventGroup");
                Col<int>("LOCKEVENTID");
                Col<string>("DESCRIPTION");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int LockEventGroup, int LOCKEVENTID, string DESCRIPTION)
            {
                return this.AddRowValues(LockEventGroup, LOCKEVENTID, DESCRIPTION);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int LockEventGroup
            {
                get { return this.Get<int>("LockEventGroup"); }
                set { this.Set("LockEventGroup", value); }
            }

            public int LOCKEVENTID
            {
                get { return this.Get<int>("LOCKEVENTID"); }
                set { this.Set("LOCKEVENTID", value); }
            }

            public string DESCRIPTION
            {
                get { return this.Get<string>("DESCRIPTION"); }
                set { this.Set("DESCRIPTION", value); }
            }
        }
    }
}
