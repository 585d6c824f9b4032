/*
 * Carries one lock audit event to a client: the lock and device that reported it, the user type
 * and PIN, operator, user, door and department names, the event ID with its name, the lock's error
 * status, and flags for showing the user photo and for bulk delivery. Properties map straight to
 * private fields. The message can also carry a CCommandProgressMessage so that progress travels
 * with the event. Init resets only part of the state.
 */
using System;
using EVVETIA.TalveVel.BLayer;


namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region CLockEventMessage
    [Serializable]
    public class CLockEventMessage : CBaseClientMessage
    {

        private const int iEventsBytesNO = 8;
        #region Private members
        private Byte m_LockErrorStatus;
        private UserTypes m_UserType;
        private Int32 m_iUserPIN;
        private UInt16 m_usLockID;
        private Wireless.BLayer.WirelessTools.eDeviceTypes m_DeviceType;
        private UInt32 m_uiDeviceID;
        private int m_iEventID;
        private TalveVel.BLayer.AuditEvents5700 m_iLockEventID;
        private string m_sEventName;
        private UInt32 m_uiOperatorID;
        private String m_sUserName;
        private String m_sDoorName;
        private String m_sDeptName;
        private bool m_bShowUserPhoto;
        /// <summary>
        /// Set to false twice, here and again in Init, so it holds false whether or not Init has
        /// run.
        /// </summary>
        private bool m_bBulkMessage = false;
        /// <summary>
        /// A public field that callers fill directly; Init never touches it, so it stays null
        /// unless a caller assigns one.
        /// </summary>
        public CCommandProgressMessage cmdProgressMessage = null;
        #endregion

        #region public properties
        public String UserName
        {
            get { return m_sUserName; }
            set { m_sUserName = value; }
        }
        public bool bShowUserPhoto
        {
            get { return m_bShowUserPhoto; }
            set { m_bShowUserPhoto = value; }
        }
        public String DoorName
        {
            get { return m_sDoorName; }
            set { m_sDoorName = value; }
        }
        public String DeptName
        {
            get { return m_sDeptName; }
            set { m_sDeptName = value; }
        }
        public int EventID
        {
            get { return m_iEventID; }
            set { m_iEventID = value; }
        }

        public TalveVel.BLayer.AuditEvents5700 LockEventID
        {
            get { return m_iLockEventID; }
            set { m_iLockEventID = value; }
        }
        public string EventName
        {
            get { return m_sEventName; }
            set { m_sEventName = value; }
        }

        public Byte LockErrorStatus
        {
            get { return m_LockErrorStatus; }
            set { m_LockErrorStatus = value; }
        }

        public UserTypes UserType
        {
            get { return m_UserType; }
            set { m_UserType = value; }
        }

        public Int32 UserPIN
        {
            get { return m_iUserPIN; }
            set { m_iUserPIN = value; }
        }

        public UInt16 LockID
        {
            get { return m_usLockID; }
            set { m_usLockID = value; }
        }

        public Wireless.BLayer.WirelessTools.eDeviceTypes DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        public UInt32 OperatorID
        {
            get { return m_uiOperatorID; }
            set { m_uiOperatorID = value; }
        }

        public bool bBulkMessage
        {
            get { return m_bBulkMessage; }
            set { m_bBulkMessage = value; }
        }
        #endregion

        #region constructor

        public CLockEventMessage()
        { }

        /// <summary>
        /// Resets the error status, PIN, user type, lock ID, the three names, operator ID and both
        /// flags. Device type, device ID, EventID, LockEventID and EventName are left as they were,
        /// so they keep their previous values or the CLR defaults (0, or null for EventName).
        /// </summary>
        protected override void Init()
        {
            m_LockErrorStatus = 0;
            m_iUserPIN = 0;
            // Unknown rather than a real user type, so a message nobody has filled in cannot be
            // taken for one with a known user.
            m_UserType = UserTypes.Unknown;

            m_usLockID = 0;
            m_sUserName = string.Empty;
            m_sDoorName = string.Empty;
            m_sDeptName = string.Empty;

            m_uiOperatorID = 0;
            m_bShowUserPhoto = false;
            m_bBulkMessage = false;
        } 


        #endregion
    }
    #endregion
}
