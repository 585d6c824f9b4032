namespace EVVETIA.TalveVel.BLayer
{
    using System;

    /// <summary>
    /// Holiday and vacation periods of a door (MsgSetHolidaysRequest, UCViewDoor_* holidays grid).
    /// </summary>
    public class DoorHolVacSet : TypedTableSet<DoorHolVacSet._TableDataTable>
    {
        public class _TableDataTable : SetTable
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
        }
    }
}
