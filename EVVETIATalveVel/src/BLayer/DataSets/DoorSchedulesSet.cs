namespace EVVETIA.TalveVel.BLayer
{
    using System;

    /// <summary>
    /// Access schedules of a door (MsgSetSchedulesRequest, UCViewDoor_* schedules grid; 23 columns,
    /// the FIPS grid moves the credential name to display index 22). The grids of the Enterprise
    /// views use CREDENTIALTYPENAME; the FIPS view asks for CredentialTypeName, which only a
    /// case-insensitive grid lookup finds. Expr1-3 are unnamed query columns, kept as text.
    /// </summary>
    public class DoorSchedulesSet : TypedTableSet<DoorSchedulesSet._TableDataTable>
    {
        public class _TableDataTable : SetTable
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
        }
    }
}
