/*
 * Defines the FIPS door configuration table and its typed row. AddColumns is static and takes any
 * SetTable, which lets the Enterprise configuration table reuse the same leading columns. The
 * public _TableRow is the base of the Enterprise row class. Its properties therefore read the same
 * column names in both sets.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System.Data;

    /// <summary>
    /// FIPS door configuration (CFG&lt;id&gt; store), read by LockConfig_FIPS.MapFromDBStore.
    /// </summary>
    public class DoorConfigSet_FIPS : TypedTableSet<DoorConfigSet_FIPS._TableDataTable>
    {
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                // The constructor only adds the shared columns, so this table's layout and the
                // start of the Enterprise layout can never drift apart.
                AddColumns(this);
            }

            /// <summary>
            /// The columns, which the Enterprise set's table starts with too.
            /// </summary>
            internal static void AddColumns(SetTable table)
            {
                // Both tables get this column order. Editing it here changes the Enterprise table
                // as well.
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
                // The two flags are bool columns. Every other column here holds an int ID or a
                // string.
                table.Col<bool>("REMOTEUNLOCK");
                table.Col<bool>("PASSAGEMODEENABLED");
            }

            /// <summary>
            /// Lets rows of this table be cast to _TableRow. The Enterprise table overrides this
            /// again to return its derived row.
            /// </summary>
            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }
        }

        public class _TableRow : TypedRow
        {
            /// <summary>
            /// The constructor is internal and is called from derived rows through base(builder),
            /// so only this assembly's tables create rows.
            /// </summary>
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
            }

            public string DOORGROUPNAME
            {
                get { return this.Get<string>("DOORGROUPNAME"); }
            }

            public string DOORNAME
            {
                get { return this.Get<string>("DOORNAME"); }
            }

            /// <summary>
            /// Only some columns have a property. LOCKFUNCTIONTYPEID and MANUALPASSAGEMODEDURATION
            /// are reached by column name.
            /// </summary>
            public int LOCKTYPEID
            {
                get { return this.Get<int>("LOCKTYPEID"); }
            }

            public int PINLENGTH
            {
                get { return this.Get<int>("PINLENGTH"); }
            }

            public int ASSURANCELEVELID
            {
                get { return this.Get<int>("ASSURANCELEVELID"); }
            }

            public int BUZZERVOL
            {
                get { return this.Get<int>("BUZZERVOL"); }
            }

            public int UNLOCKTIME
            {
                get { return this.Get<int>("UNLOCKTIME"); }
            }

            public int TAMPERTIME
            {
                get { return this.Get<int>("TAMPERTIME"); }
            }

            public int TAMPERCOUNT
            {
                get { return this.Get<int>("TAMPERCOUNT"); }
            }

            public bool REMOTEUNLOCK
            {
                get { return this.Get<bool>("REMOTEUNLOCK"); }
            }

            public bool PASSAGEMODEENABLED
            {
                get { return this.Get<bool>("PASSAGEMODEENABLED"); }
            }
        }
    }
}
