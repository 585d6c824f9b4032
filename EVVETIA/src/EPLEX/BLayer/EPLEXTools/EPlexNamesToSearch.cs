/*
 * Which kind of name a search targets, with None as 0 followed by eight name kinds.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexNamesToSearch
    {
        None,
        DGName,
        DoorName,
        UserName,
        ScheduleName,
        HolidayName,
        AccessGroupName,
        OperatorName,
        UserGroupName,
    }
}
