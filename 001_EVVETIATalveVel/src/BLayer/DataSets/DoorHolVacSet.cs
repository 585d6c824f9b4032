namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Holiday and vacation periods of a door (MsgSetHolidaysRequest, UCViewDoor_* holidays grid).
    /// </summary>
    public class DoorHolVacSet : TypedTableSet<DoorHolVacSet._TableDataTable>
    {
        [Serializable]
        public class _TableDataTable : TypedTable<_TableRow>
        {
            public _TableDataTable()
            {
                Col<int>("DOORID");
                Col<string>("HOLIDAYVACATIONNAME");
                Col<DateTime>("STARTDATE");
                Col<DateTime>("ENDDATE");
                Col<int>("HOLIDAYVACATIONID");
                Col<int>("SITEID");
            }

            protected _TableDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            protected override _TableRow CreateRow(DataRowBuilder builder)
            {
                return new _TableRow(builder);
            }

            public _TableRow Add_TableRow(int DOORID, string HOLIDAYVACATIONNAME, DateTime STARTDATE, DateTime ENDDATE, int HOLIDAYVACATIONID, int SITEID)
            {
                return this.AddRowValues(DOORID, HOLIDAYVACATIONNAME, STARTDATE, ENDDATE, HOLIDAYVACATIONID, SITEID);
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

            public string HOLIDAYVACATIONNAME
            {
                get { return this.Get<string>("HOLIDAYVACATIONNAME"); }
                set { this.Set("HOLIDAYVACATIONNAME", value); }
            }

            public DateTime STARTDATE
            {
                get { return this.Get<DateTime>("STARTDATE"); }
                set { this.Set("STARTDATE", value); }
            }

            public DateTime ENDDATE
            {
                get { return this.Get<DateTime>("ENDDATE"); }
                set { this.Set("ENDDATE", value); }
            }

            public int HOLIDAYVACATIONID
            {
                get { return this.Get<int>("HOLIDAYVACATIONID"); }
                set { this.Set("HOLIDAYVACATIONID", value); }
            }

            public int SITEID
            {
                get { return this.Get<int>("SITEID"); }
                set { this.Set("SITEID", value); }
            }
        }
    }
}
