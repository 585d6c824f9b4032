/*
 * Declares an empty abstract base class with no members or behavior.
 */
namespace EVVETIA.TalveVel.BLayer
{
    abstract class CommonRequestMsg
    {
    }
}
