/*
 * Carries a ping from a mobile client. Init gives it a fresh, reset session block and an empty
 * MobileName, and returns true.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CAppPingRequest : CBaseWorkingClass
    {
        public CSessionAuthenticationInfo SessionInfo;

        public string MobileName;

        #region CBaseWorkingClass Interface Implementation

        public override bool Init()
        {
            SessionInfo = new CSessionAuthenticationInfo();
            MobileName = string.Empty;
            return true;
        }

        #endregion
    }
}
