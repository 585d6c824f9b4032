/*
 * System activity categories numbered explicitly from None 0 to LockManagement 6, so reordering
 * the members keeps each value.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexSysActivityOperationTypes
    {
        None = 0,
        SiteConfiguration = 1,
        UsersOperations = 2,
        DatabaseManagement = 3,
        SystemManagement = 4,
        OperatorLoginLogout = 5,
        LockManagement = 6
    }   // EPlexSysActivityOperationTypes
}
