namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Access schedules of a door (MsgSetSchedulesRequest, UCViewDoor_* schedules grid; 23 columns,
    /// the FIPS grid moves the credential name to display index 22). The grids of the Enterprise
    /// views use CREDENTIALTYPENAME; the FIPS view asks for CredentialTypeName, which only a
    /// case-insensitive grid lookup finds. Expr1-3 are unnamed query columns, kept as text.
    /// </summary>
    public class DoorSchedulesSet : TypedTableSet<DoorSchedulesSet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("ACCESSSCHEDULEID");
                Col<string>("Expr1");
                Col<int>("DOORID");
                Col<string>("Expr2");
                Col<byte>("CREDENTIALTYPEID");
                Col<byte>("PASSAGEMODEID");
                Col<string>("Expr3");
                Col<int>("SCHEDULEID");
                Col<int>("SITEID");
                Col<string>("CREDENTIALTYPENAME");
                Col<string>("SCHEDULENAME");
                Col<bool>("SUNDAY");
                Col<bool>("MONDAY");
                Col<bool>("TUESDAY");
                Col<bool>("WEDNESDAY");
                Col<bool>("THURSDAY");
                Col<bool>("FRIDAY");
                Col<bool>("SATURDAY");
                Col<DateTime>("SCHEDULESTART");
                Col<DateTime>("SCHEDULEEND");
                Col<DateTime>("LASTUPDATE");
                Col<string>("ALIAS");
                Col<string>("PASSAGEMODE");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int ACCESSSCHEDULEID, string Expr1, int DOORID, string Expr2, byte CREDENTIALTYPEID, byte PASSAGEMODEID, string Expr3, int SCHEDULEID, int SITEID, string CREDENTIALTYPENAME, string SCHEDULENAME, bool SUNDAY, bool MONDAY, bool TUESDAY, bool WEDNESDAY, bool THURSDAY, bool FRIDAY, bool SATURDAY, DateTime SCHEDULESTART, DateTime SCHEDULEEND, DateTime LASTUPDATE, string ALIAS, string PASSAGEMODE)
            {
                return this.AddRowValues(ACCESSSCHEDULEID, Expr1, DOORID, Expr2, CREDENTIALTYPEID, PASSAGEMODEID, Expr3, SCHEDULEID, SITEID, CREDENTIALTYPENAME, SCHEDULENAME, SUNDAY, MONDAY, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY, SCHEDULESTART, SCHEDULEEND, LASTUPDATE, ALIAS, PASSAGEMODE);
            }
        }

        public class _TableRow : TypedRow
        {
            internal _TableRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ACCESSSCHEDULEID
            {
                get { return this.Get<int>("ACCESSSCHEDULEID"); }
                set { this.Set("ACCESSSCHEDULEID", value); }
            }

            public string Expr1
            {
                get { return this.Get<string>("Expr1"); }
                set { this.Set("Expr1", value); }
            }

            public int DOORID
            {
                get { return this.Get<int>("DOORID"); }
                set { this.Set("DOORID", value); }
            }

            public string Expr2
            {
                get { return this.Get<string>("Expr2"); }
                set { this.Set("Expr2", value); }
            }

            public byte CREDENTIALTYPEID
            {
                get { return this.Get<byte>("CREDENTIALTYPEID"); }
                set { this.Set("CREDENTIALTYPEID", value); }
            }

            public byte PASSAGEMODEID
            {
                get { return this.Get<byte>("PASSAGEMODEID"); }
                set { this.Set("PASSAGEMODEID", value); }
            }

            public string Expr3
            {
                get { return this.Get<string>("Expr3"); }
                set { this.Set("Expr3", value); }
            }

            public int SCHEDULEID
            {
                get { return this.Get<int>("SCHEDULEID"); }
                set { this.Set("SCHEDULEID", value); }
            }

            public int SITEID
            {
                get { return this.Get<int>("SITEID"); }
                set { this.Set("SITEID", value); }
            }

            public string CREDENTIALTYPENAME
            {
                get { return this.Get<string>("CREDENTIALTYPENAME"); }
                set { this.Set("CREDENTIALTYPENAME", value); }
            }

            public string SCHEDULENAME
            {
                get { return this.Get<string>("SCHEDULENAME"); }
                set { this.Set("SCHEDULENAME", value); }
            }

            public bool SUNDAY
            {
                get { return this.Get<bool>("SUNDAY"); }
                set { this.Set("SUNDAY", value); }
            }

            public bool MONDAY
            {
                get { return this.Get<bool>("MONDAY"); }
                set { this.Set("MONDAY", value); }
            }

            public bool TUESDAY
            {
                get { return this.Get<bool>("TUESDAY"); }
                set { this.Set("TUESDAY", value); }
            }

            public bool WEDNESDAY
            {
                get { return this.Get<bool>("WEDNESDAY"); }
                set { this.Set("WEDNESDAY", value); }
            }

            public bool THURSDAY
            {
                get { return this.Get<bool>("THURSDAY"); }
                set { this.Set("THURSDAY", value); }
            }

            public bool FRIDAY
            {
                get { return this.Get<bool>("FRIDAY"); }
                set { this.Set("FRIDAY", value); }
            }

            public bool SATURDAY
            {
                get { return this.Get<bool>("SATURDAY"); }
                set { this.Set("SATURDAY", value); }
            }

            public DateTime SCHEDULESTART
            {
                get { return this.Get<DateTime>("SCHEDULESTART"); }
                set { this.Set("SCHEDULESTART", value); }
            }

            public DateTime SCHEDULEEND
            {
                get { return this.Get<DateTime>("SCHEDULEEND"); }
                set { this.Set("SCHEDULEEND", value); }
            }

            public DateTime LASTUPDATE
            {
                get { return this.Get<DateTime>("LASTUPDATE"); }
                set { this.Set("LASTUPDATE", value); }
            }

            public string ALIAS
            {
                get { return this.Get<string>("ALIAS"); }
                set { this.Set("ALIAS", value); }
            }

            public string PASSAGEMODE
            {
                get { return this.Get<string>("PASSAGEMODE"); }
                set { this.Set("PASSAGEMODE", value); }
            }
        }
    }
}
