/*
 * Derives from LockConfigInfo and adds no members, so it behaves exactly like its base.
 */
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel.BLayer
{
    internal class LockConfigInfo_Enterprise : LockConfigInfo
    {
   
 
    }
}
