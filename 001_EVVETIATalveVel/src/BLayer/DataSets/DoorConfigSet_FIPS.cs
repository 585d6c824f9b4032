namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// FIPS door configuration (CFG&lt;id&gt; store), read by LockConfig_FIPS.MapFromDBStore.
    /// </summary>
    public class DoorConfigSet_FIPS : TypedTableSet<DoorConfigSet_FIPS._TableDataTable>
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
                table.Col<int>("DOORID");
                table.Col<string>("DOORGROUPNAME");
                table.Col<string>("DOORNAME");
                table.Col<int>("LOCKTYPEID");
                table.Col<int>("LOCKFUNCTIONTYPEID");
                table.Col<int>("PINLENGTH");
                table.Col<int>("MANUALPASSAGEMODEDURATION");
                table.Col<int>("ASSURANCELEVELID");
                table.Col<int>("BUZZERVOL");
                table.Col<int>("UNLOCKTIME");
                table.Col<int>("TAMPERTIME");
                table.Col<int>("TAMPERCOUNT");
                table.Col<bool>("REMOTEUNLOCK");
                table.Col<bool>("PASSAGEMODEENABLED");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int DOORID, string DOORGROUPNAME, string DOORNAME, int LOCKTYPEID, int LOCKFUNCTIONTYPEID, int PINLENGTH, int MANUALPASSAGEMODEDURATION, int ASSURANCELEVELID, int BUZZERVOL, int UNLOCKTIME, int TAMPERTIME, int TAMPERCOUNT, bool REMOTEUNLOCK, bool PASSAGEMODEENABLED)
            {
                return this.AddRowValues(DOORID, DOORGROUPNAME, DOORNAME, LOCKTYPEID, LOCKFUNCTIONTYPEID, PINLENGTH, MANUALPASSAGEMODEDURATION, ASSURANCELEVELID, BUZZERVOL, UNLOCKTIME, TAMPERTIME, TAMPERCOUNT, REMOTEUNLOCK, PASSAGEMODEENABLED);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
                set { this.Set("DOORID", value); }
            }

            public string DOORGROUPNAME
            {
                get { return this.Get<string>("DOORGROUPNAME"); }
                set { this.Set("DOORGROUPNAME", value); }
            }

            public string DOORNAME
            {
                get { return this.Get<string>("DOORNAME"); }
                set { this.Set("DOORNAME", value); }
            }

            public int LOCKTYPEID
            {
                get { return this.Get<int>("LOCKTYPEID"); }
                set { this.Set("LOCKTYPEID", value); }
            }

            public int LOCKFUNCTIONTYPEID
            {
                get { return this.Get<int>("LOCKFUNCTIONTYPEID"); }
                set { this.Set("LOCKFUNCTIONTYPEID", value); }
            }

            public int PINLENGTH
            {
                get { return this.Get<int>("PINLENGTH"); }
                set { this.Set("PINLENGTH", value); }
            }

            public int MANUALPASSAGEMODEDURATION
            {
                get { return this.Get<int>("MANUALPASSAGEMODEDURATION"); }
                set { this.Set("MANUALPASSAGEMODEDURATION", value); }
            }

            public int ASSURANCELEVELID
            {
                get { return this.Get<int>("ASSURANCELEVELID"); }
                set { this.Set("ASSURANCELEVELID", value); }
            }

            public int BUZZERVOL
            {
                get { return this.Get<int>("BUZZERVOL"); }
                set { this.Set("BUZZERVOL", value); }
            }

            public int UNLOCKTIME
            {
                get { return this.Get<int>("UNLOCKTIME"); }
                set { this.Set("UNLOCKTIME", value); }
            }

            public int TAMPERTIME
            {
                get { return this.Get<int>("TAMPERTIME"); }
                set { this.Set("TAMPERTIME", value); }
            }

            public int TAMPERCOUNT
            {
                get { return this.Get<int>("TAMPERCOUNT"); }
                set { this.Set("TAMPERCOUNT", value); }
            }

            public bool REMOTEUNLOCK
            {
                get { return this.Get<bool>("REMOTEUNLOCK"); }
                set { this.Set("REMOTEUNLOCK", value); }
            }

            public bool PASSAGEMODEENABLED
            {
                get { return this.Get<bool>("PASSAGEMODEENABLED"); }
                set { this.Set("PASSAGEMODEENABLED", value); }
            }
        }
    }
}
