/*
 * Answers the ping with the same session and mobile fields, plus an error code, an error message
 * and a response kind. Init clears every one of them and returns true.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CAppPingResponse : CBaseWorkingClass
    {
        public CSessionAuthenticationInfo SessionInfo;

        public string MobileName;

        public int ErrorCode;

        public string ErrorMessage;

        public ConduitRemoting TypeOfResponse;

        #region CBaseWorkingClass Interface Implementation

        public override bool Init()
        {
            SessionInfo = new CSessionAuthenticationInfo();
            MobileName = string.Empty;
            // ErrorCode 0 with an empty ErrorMessage is the reset state; nothing here maps codes
            // to text.
            ErrorCode = 0;
            ErrorMessage = string.Empty;
            TypeOfResponse = ConduitRemoting.MUNone;
            return true;
        }

        #endregion
    }
}
