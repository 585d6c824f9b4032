/*
 * License kinds: Trial is 0, Full is 1, and Unknown is set apart at 9.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexLicenseTypes
    {
        Trial = 0,
        Full = 1,
        Unknown = 9
    }
}
