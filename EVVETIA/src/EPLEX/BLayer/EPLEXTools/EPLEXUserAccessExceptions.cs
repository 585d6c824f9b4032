/*
 * None is 0; the two exceptions keep their fixed numbers, 3 and 4.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPLEXUserAccessExceptions
    {
        None,
        AssignedToDoor_NoDAS = 3,         // #3
        FlagToDelete = 4                  // #4
    }
}
