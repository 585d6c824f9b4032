/*
 * Lockdown override choices numbered explicitly from None 0 to All 3.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexEmergencyLockdownOverrideOptions
    {
        None = 0,
        MasterOnly = 1,
        MasterManager = 2,
        All = 3
    }
}
