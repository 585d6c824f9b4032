/*
 * Declares plain serializable data holders for door, user, event and subscription details. They
 * have no behaviour; each field starts from an inline default so a new instance is never half
 * null.
 */
using System;

using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CDoorInfo
    {
        public String DoorName      = String.Empty;
        public Int32 DoorId          = 0;
        /// <summary>
        /// Starts at NoSelection and, on the next field, NotInService, so a door nobody has filled
        /// in does not look configured or working.
        /// </summary>
        public LockType LockType     = LockType.NoSelection;
        public LockStatus LockStatus = LockStatus.NotInService;
    } 

    [Serializable]
    public class CUserInfo
    {
        public String UserName    = String.Empty;
        public Int32 UserId        = 0;
        public Int32 AccessGroupId = 0;
    }

    [Serializable]
    public class CEventInfo
    {
        public String EventName    = String.Empty;
        public String EventDescription  = String.Empty;
        public Int32 EventId        = 0;
        public String EventDetail   = String.Empty;
    } 

    [Serializable]
    public class CSubscriptionInfo
    {
        String          SubscriptionName = String.Empty; 
        Int32           SubscriptionId   = 0;
        String          Destination      = String.Empty;    
        /// <summary>
        /// Events and Doors start as null rather than empty arrays.
        /// </summary>
        CEventInfo[]    Events           = null;
        CDoorInfo[]     Doors            = null;
        String          ExternalName     = String.Empty; 
    } 
}
