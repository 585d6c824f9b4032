/*
 * Report kinds numbered by position, from None at 0 through Operators at 11, so moving a member
 * changes its number.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexReportTypes
    {
        None,
        AccessSchedule,
        DoorGroups,
        Doors,
        HolidayVacation,
        ArchivedPCLog,
        LockAudit,
        DoorUploads,
        DoorsByUser,
        PCActivityLog,
        Users,
        Operators
    }
}
