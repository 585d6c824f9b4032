/*
 * User-type combinations numbered 1 to 7; they are not bit flags, since StandardUser | ServiceUser
 * gives 3, which is MUnitUser.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexAccessProfileTypes
    {
        StandardUser = 1,
        ServiceUser = 2,
        MUnitUser = 3,
        StandardAndServiceUser = 4,
        StandardAndMUnitUser = 5,
        ServiceAndMUnitUser = 6,
        AllTypes = 7
    }   // EPlexAccessProfileTypes
}
