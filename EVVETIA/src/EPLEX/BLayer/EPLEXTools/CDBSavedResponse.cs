/*
 * Reports the result of a database save for one door and transaction, with session info and error
 * details. Init resets every field and returns true.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CDBSavedResponse : CBaseWorkingClass
    {
        public CSessionAuthenticationInfo SessionInfo;

        public bool bSuccess;

        public int ErrorCode;

        public string ErrorMessage;

        public ConduitRemoting TypeOfResponse;

        public UInt32 DoorID;

        public UInt32 TransactionNo;

        public override bool Init()
        {
            SessionInfo = new CSessionAuthenticationInfo();
            // bSuccess starts true, so a response whose fields are never set reads as a success
            // with ErrorCode 0.
            bSuccess = true;
            ErrorCode = 0;
            ErrorMessage = string.Empty;
            TypeOfResponse = ConduitRemoting.MUNone;
            this.DoorID = 0;
            this.TransactionNo = 0;
            return true;
        }
    }
}
