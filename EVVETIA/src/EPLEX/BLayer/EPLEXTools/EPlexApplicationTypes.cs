/*
 * Application kinds numbered 0 to 6, with Unknown at 9, so 7 and 8 are unused.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexApplicationTypes
    {
        EPlex5800 = 0,
        EPlexEnterprise = 1,
        EPlex5800Lite = 2,
        CARDOP = 3,
        ACCESS = 4,
        APP_BADGING = 5,
        APP_MANAGER = 6,
        Unknown = 9
    }
}
