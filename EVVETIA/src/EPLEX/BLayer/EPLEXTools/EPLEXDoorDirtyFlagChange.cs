/*
 * Names which kind of door change occurred, with None as 0.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPLEXDoorDirtyFlagChange
    {
        None,
        DoorAttribute,
        AccessSchedule,
        AccessHolidayVacation,
        DoorGroup,
        Users,
        Schedule,
        HolidayVacation
    };
}
