/*
 * Builds the Enterprise door configuration table by adding the FIPS columns first and then the
 * Enterprise ones. CreateRow makes every row an Enterprise _TableRow. That type derives from the
 * FIPS row, so code written for FIPS rows, such as reading DOORID or PINLENGTH, also works on
 * Enterprise rows. Each typed property reads its column by name through Get. Columns without a
 * property, such as DESCRIPTION, ROOM or the remaining PMApplies days, are read by column name.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;

    /// <summary>
    /// Enterprise door configuration (CFG&lt;id&gt; store), read by LockConfig_Enterprise.MapFromDBStore
    /// and the UCViewDoor_* config tabs (which look up AREA/SECTION/FLOOR/DEADBOLT: DataRow column
    /// lookup ignores case).
    /// </summary>
    public class DoorConfigSet_Enterprise : TypedTableSet<DoorConfigSet_Enterprise._TableDataTable>
    {
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                // Calls the same shared helper the FIPS table uses. Any column added there also
                // shows up here, ahead of MASTERUSERCREDENTIALTYPEID.
                DoorConfigSet_FIPS._TableDataTable.AddColumns(this);
                Col<int>("MASTERUSERCREDENTIALTYPEID");
                Col<int>("DeviceID");
                Col<int>("PROXMODEID");
                Col<string>("LOCKFUNCTIONTYPE");
                Col<string>("DESCRIPTION");
                // Mixed-case names such as Area, Section and Floor still match the upper-case
                // lookups in the views, since DataRow column lookup ignores case.
                Col<int>("Area");
                Col<int>("Section");
                Col<int>("Floor");
                Col<string>("ROOM");
                Col<int>("SOLDOORID");
                Col<int>("Solitaire950SiteID");
                Col<bool>("Deadbolt");
                Col<bool>("PMByThumbturn");
                // The start and end times are each stored as two int columns, an hour and a
                // minute, rather than as one time value.
                Col<int>("PMStartHr");
                Col<int>("PMStartMinute");
                Col<int>("PMEndHr");
                Col<int>("PMEndMinute");
                Col<bool>("PMAppliesSunday");
                Col<bool>("PMAppliesMonday");
                Col<bool>("PMAppliesTuesday");
                Col<bool>("PMAppliesWednesday");
                Col<bool>("PMAppliesThursday");
                Col<bool>("PMAppliesFriday");
                Col<bool>("PMAppliesSaturday");
                Col<bool>("PMAppliesHoliday");
                Col<long>("MASTERUSERID");
                Col<bool>("RemoteCommandsEnabled");
                Col<int>("UserProgrammingType");
                Col<DateTime>("CfgTimeStamp");
                Col<DateTime>("ExpectedCfgTime");
            }

            /// <summary>
            /// Without this override, the table would hand out plain rows, and casting them to
            /// _TableRow would throw.
            /// </summary>
            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }
        }

        public class _TableRow : DoorConfigSet_FIPS._TableRow
        {
            /// <summary>
            /// The constructor is internal, so these rows come only from the table's CreateRow and
            /// not from outside code.
            /// </summary>
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int MASTERUSERCREDENTIALTYPEID
            {
                get { return this.Get<int>("MASTERUSERCREDENTIALTYPEID"); }
            }

            public int DeviceID
            {
                get { return this.Get<int>("DeviceID"); }
            }

            public int PROXMODEID
            {
                get { return this.Get<int>("PROXMODEID"); }
            }

            /// <summary>
            /// Same column as "Area". The property name and the column name match exactly, so the
            /// lookup succeeds even where case rules are strict.
            /// </summary>
            public int Area
            {
                get { return this.Get<int>("Area"); }
            }

            public int Section
            {
                get { return this.Get<int>("Section"); }
            }

            public int Floor
            {
                get { return this.Get<int>("Floor"); }
            }

            public int SOLDOORID
            {
                get { return this.Get<int>("SOLDOORID"); }
            }

            public bool Deadbolt
            {
                get { return this.Get<bool>("Deadbolt"); }
            }

            public bool PMByThumbturn
            {
                get { return this.Get<bool>("PMByThumbturn"); }
            }

            public int PMStartHr
            {
                get { return this.Get<int>("PMStartHr"); }
            }

            public int PMStartMinute
            {
                get { return this.Get<int>("PMStartMinute"); }
            }

            public int PMEndHr
            {
                get { return this.Get<int>("PMEndHr"); }
            }

            public int PMEndMinute
            {
                get { return this.Get<int>("PMEndMinute"); }
            }

            public bool PMAppliesSunday
            {
                get { return this.Get<bool>("PMAppliesSunday"); }
            }

            public bool PMAppliesMonday
            {
                get { return this.Get<bool>("PMAppliesMonday"); }
            }

            /// <summary>
            /// MASTERUSERID is stored as a long, unlike the int IDs around it, so the column type
            /// and Get&lt;long&gt; must stay in step.
            /// </summary>
            public long MASTERUSERID
            {
                get { return this.Get<long>("MASTERUSERID"); }
            }

            public int UserProgrammingType
            {
                get { return this.Get<int>("UserProgrammingType"); }
            }

            /// <summary>
            /// CfgTimeStamp and ExpectedCfgTime are separate columns, so a stored configuration
            /// carries both times.
            /// </summary>
            public DateTime CfgTimeStamp
            {
                get { return this.Get<DateTime>("CfgTimeStamp"); }
            }

            public DateTime ExpectedCfgTime
            {
                get { return this.Get<DateTime>("ExpectedCfgTime"); }
            }
        }
    }
}
