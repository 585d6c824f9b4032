namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enterprise door configuration (CFG&lt;id&gt; store), read by LockConfig_Enterprise.MapFromDBStore
    /// and the UCViewDoor_* config tabs (which look up AREA/SECTION/FLOOR/DEADBOLT: DataRow column
    /// lookup ignores case).
    /// </summary>
    public class DoorConfigSet_Enterprise : TypedTableSet<DoorConfigSet_Enterprise._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                DoorConfigSet_FIPS._TableDataTable.AddColumns(this);
                Col<int>("MASTERUSERCREDENTIALTYPEID");
                Col<int>("DeviceID");
                Col<int>("PROXMODEID");
                Col<string>("LOCKFUNCTIONTYPE");
                Col<string>("DESCRIPTION");
                Col<int>("Area");
                Col<int>("Section");
                Col<int>("Floor");
                Col<string>("ROOM");
                Col<int>("SOLDOORID");
                Col<int>("Solitaire950SiteID");
                Col<bool>("Deadbolt");
                Col<bool>("PMByThumbturn");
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

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int DOORID, string DOORGROUPNAME, string DOORNAME, int LOCKTYPEID, int LOCKFUNCTIONTYPEID, int PINLENGTH, int MANUALPASSAGEMODEDURATION, int ASSURANCELEVELID, int BUZZERVOL, int UNLOCKTIME, int TAMPERTIME, int TAMPERCOUNT, bool REMOTEUNLOCK, bool PASSAGEMODEENABLED, int MASTERUSERCREDENTIALTYPEID, int DeviceID, int PROXMODEID, string LOCKFUNCTIONTYPE, string DESCRIPTION, int Area, int Section, int Floor, string ROOM, int SOLDOORID, int Solitaire950SiteID, bool Deadbolt, bool PMByThumbturn, int PMStartHr, int PMStartMinute, int PMEndHr, int PMEndMinute, bool PMAppliesSunday, bool PMAppliesMonday, bool PMAppliesTuesday, bool PMAppliesWednesday, bool PMAppliesThursday, bool PMAppliesFriday, bool PMAppliesSaturday, bool PMAppliesHoliday, long MASTERUSERID, bool RemoteCommandsEnabled, int UserProgrammingType, DateTime CfgTimeStamp, DateTime ExpectedCfgTime)
            {
                return this.AddRowValues(DOORID, DOORGROUPNAME, DOORNAME, LOCKTYPEID, LOCKFUNCTIONTYPEID, PINLENGTH, MANUALPASSAGEMODEDURATION, ASSURANCELEVELID, BUZZERVOL, UNLOCKTIME, TAMPERTIME, TAMPERCOUNT, REMOTEUNLOCK, PASSAGEMODEENABLED, MASTERUSERCREDENTIALTYPEID, DeviceID, PROXMODEID, LOCKFUNCTIONTYPE, DESCRIPTION, Area, Section, Floor, ROOM, SOLDOORID, Solitaire950SiteID, Deadbolt, PMByThumbturn, PMStartHr, PMStartMinute, PMEndHr, PMEndMinute, PMAppliesSunday, PMAppliesMonday, PMAppliesTuesday, PMAppliesWednesday, PMAppliesThursday, PMAppliesFriday, PMAppliesSaturday, PMAppliesHoliday, MASTERUSERID, RemoteCommandsEnabled, UserProgrammingType, CfgTimeStamp, ExpectedCfgTime);
            }
        }

        public class _TableRow : DoorConfigSet_FIPS._TableRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int MASTERUSERCREDENTIALTYPEID
            {
                get { return this.Get<int>("MASTERUSERCREDENTIALTYPEID"); }
                set { this.Set("MASTERUSERCREDENTIALTYPEID", value); }
            }

            public int DeviceID
            {
                get { return this.Get<int>("DeviceID"); }
                set { this.Set("DeviceID", value); }
            }

            public int PROXMODEID
            {
                get { return this.Get<int>("PROXMODEID"); }
                set { this.Set("PROXMODEID", value); }
            }

            public string LOCKFUNCTIONTYPE
            {
                get { return this.Get<string>("LOCKFUNCTIONTYPE"); }
                set { this.Set("LOCKFUNCTIONTYPE", value); }
            }

            public string DESCRIPTION
            {
                get { return this.Get<string>("DESCRIPTION"); }
                set { this.Set("DESCRIPTION", value); }
            }

            public int Area
            {
                get { return this.Get<int>("Area"); }
                set { this.Set("Area", value); }
            }

            public int Section
            {
                get { return this.Get<int>("Section"); }
                set { this.Set("Section", value); }
            }

            public int Floor
            {
                get { return this.Get<int>("Floor"); }
                set { this.Set("Floor", value); }
            }

            public string ROOM
            {
                get { return this.Get<string>("ROOM"); }
                set { this.Set("ROOM", value); }
            }

            public int SOLDOORID
            {
                get { return this.Get<int>("SOLDOORID"); }
                set { this.Set("SOLDOORID", value); }
            }

            public int Solitaire950SiteID
            {
                get { return this.Get<int>("Solitaire950SiteID"); }
                set { this.Set("Solitaire950SiteID", value); }
            }

            public bool Deadbolt
            {
                get { return this.Get<bool>("Deadbolt"); }
                set { this.Set("Deadbolt", value); }
            }

            public bool PMByThumbturn
            {
                get { return this.Get<bool>("PMByThumbturn"); }
                set { this.Set("PMByThumbturn", value); }
            }

            public int PMStartHr
            {
                get { return this.Get<int>("PMStartHr"); }
                set { this.Set("PMStartHr", value); }
            }

            public int PMStartMinute
            {
                get { return this.Get<int>("PMStartMinute"); }
                set { this.Set("PMStartMinute", value); }
            }

            public int PMEndHr
            {
                get { return this.Get<int>("PMEndHr"); }
                set { this.Set("PMEndHr", value); }
            }

            public int PMEndMinute
            {
                get { return this.Get<int>("PMEndMinute"); }
                set { this.Set("PMEndMinute", value); }
            }

            public bool PMAppliesSunday
            {
                get { return this.Get<bool>("PMAppliesSunday"); }
                set { this.Set("PMAppliesSunday", value); }
            }

            public bool PMAppliesMonday
            {
                get { return this.Get<bool>("PMAppliesMonday"); }
                set { this.Set("PMAppliesMonday", value); }
            }

            public bool PMAppliesTuesday
            {
                get { return this.Get<bool>("PMAppliesTuesday"); }
                set { this.Set("PMAppliesTuesday", value); }
            }

            public bool PMAppliesWednesday
            {
                get { return this.Get<bool>("PMAppliesWednesday"); }
                set { this.Set("PMAppliesWednesday", value); }
            }

            public bool PMAppliesThursday
            {
                get { return this.Get<bool>("PMAppliesThursday"); }
                set { this.Set("PMAppliesThursday", value); }
            }

            public bool PMAppliesFriday
            {
                get { return this.Get<bool>("PMAppliesFriday"); }
                set { this.Set("PMAppliesFriday", value); }
            }

            public bool PMAppliesSaturday
            {
                get { return this.Get<bool>("PMAppliesSaturday"); }
                set { this.Set("PMAppliesSaturday", value); }
            }

            public bool PMAppliesHoliday
            {
                get { return this.Get<bool>("PMAppliesHoliday"); }
                set { this.Set("PMAppliesHoliday", value); }
            }

            public long MASTERUSERID
            {
                get { return this.Get<long>("MASTERUSERID"); }
                set { this.Set("MASTERUSERID", value); }
            }

            public bool RemoteCommandsEnabled
            {
                get { return this.Get<bool>("RemoteCommandsEnabled"); }
                set { this.Set("RemoteCommandsEnabled", value); }
            }

            public int UserProgrammingType
            {
                get { return this.Get<int>("UserProgrammingType"); }
                set { this.Set("UserProgrammingType", value); }
            }

            public DateTime CfgTimeStamp
            {
                get { return this.Get<DateTime>("CfgTimeStamp"); }
                set { this.Set("CfgTimeStamp", value); }
            }

            public DateTime ExpectedCfgTime
            {
                get { return this.Get<DateTime>("ExpectedCfgTime"); }
                set { this.Set("ExpectedCfgTime", value); }
            }
        }
    }
}
