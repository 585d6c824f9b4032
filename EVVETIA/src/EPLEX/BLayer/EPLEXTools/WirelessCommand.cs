/*
 * Serializable message classes for the wireless lock network, all derived from CBaseClientMessage:
 * a command to the network, lock status, update progress, audits, user lists, controller status,
 * network map entries, transaction results and lock identification. Each class keeps its state in
 * private fields behind properties, or in public fields, and overrides Init to return some of them
 * to defaults. The constructors add nothing, so any field that Init leaves alone keeps its
 * declared initializer or the value a caller last set. CWirelessCommandMessage nests
 * DoorDeviceGatwayCombo to pair a door with its gateway and device, and CBaseArray stands apart as
 * an IDisposable with no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVVETIA.GEN.Tools;
using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Command sent to the wireless network. It carries the target door or devices, the priority
    /// and the timing options.
    /// </summary>
    [Serializable]
    public class CWirelessCommandMessage : CBaseClientMessage
    {
        /// <summary>
        /// Ceiling in minutes for keeping the ZNetwork open. The NbOfMinutes setter does not
        /// enforce it.
        /// </summary>
        public const int MAXMinutesZNetworkOpened = 120;

        /// <summary>
        /// Init does not touch this flag, so it keeps the value a caller last set.
        /// </summary>
        private bool m_FullProgramming = false;
        private EVVETIA.Wireless.BLayer.WirelessTools.eWirelessCommandType m_eCommandType;
        private EVVETIA.Wireless.BLayer.WirelessTools.eDeviceTypes m_DeviceType;
        private ushort m_DoorID;
        /// <summary>
        /// Init does not reset the priority either, so Medium holds only until a caller changes it.
        /// </summary>
        private ePriorityLevel m_PriorityLevel = ePriorityLevel.Medium;
        /// <summary>
        /// The initializer gives 10, the same floor that the NbOfMinutes setter applies.
        /// </summary>
        private ushort m_NbOfMinutes = 10;

        /// <summary>
        /// An untyped ArrayList, so nothing checks what is added and readers must cast each
        /// element. Init replaces it with a new empty list.
        /// </summary>
        private System.Collections.ArrayList m_DeviceList;
        /// <summary>
        /// Holds null until a caller assigns a list, so readers must check for null before they
        /// iterate.
        /// </summary>
        private System.Collections.ArrayList m_DoorIDList;
        /// <summary>
        /// These two exit flags are independent booleans. Init clears both, and nothing here stops
        /// a caller from setting both at once.
        /// </summary>
        private bool m_ExitZNetworkAferAllDoorsInService;
        private bool m_ExitZNetworkAfterMinutes;
        /// <summary>
        /// Init sets this to true, while an instance whose Init has not run holds false.
        /// </summary>
        private bool m_RequestStatusAllReport;

        /// <summary>
        /// Built by Init under the "Wireless" name and null before that. No property exposes it.
        /// </summary>
        private EVVETIA.GEN.Tools.LogMessages m_EventLog;
        /// <summary>
        /// Init does not reset the operator ID, and it has no initializer, so it starts at 0.
        /// </summary>
        private UInt32 m_iOperatorID;
        private int m_NbrOfAudits = 0;
        /// <summary>
        /// Starts at 0, and Init does not reset it, so a channel set earlier survives a later Init.
        /// </summary>
        private byte m_ZigbeeChannel = 0;

        public byte ZigbeeChannel
        {
            get { return m_ZigbeeChannel; }
            set { m_ZigbeeChannel = value; }
        }

        public int NbrOfAudits
        {
            get { return m_NbrOfAudits; }
            set { m_NbrOfAudits = value; }
        }

        public ePriorityLevel Priority
        {
            get { return m_PriorityLevel; }
            set { m_PriorityLevel = value; }
        }

        public bool FullProgramming
        {
            get { return m_FullProgramming; }
            set { m_FullProgramming = value; }
        }


        public EVVETIA.Wireless.BLayer.WirelessTools.eWirelessCommandType CommandType
        {
            get { return m_eCommandType; }
            set { m_eCommandType = value; }
        }

        public EVVETIA.Wireless.BLayer.WirelessTools.eDeviceTypes DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        public ushort DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }

        /// <summary>
        /// A value of exactly 10 takes the else branch and is stored as 10. Because the type is
        /// ushort, negative values cannot reach the setter.
        /// </summary>
        public ushort NbOfMinutes
        {
            get { return m_NbOfMinutes; }
            // Stores at least 10. For example, 5 becomes 10, and 30 is kept as 30.
            set { if (value > 10) m_NbOfMinutes = value; else m_NbOfMinutes = 10; }
        }

        public System.Collections.ArrayList DeviceList
        {
            get { return m_DeviceList; }
            set { m_DeviceList = value; }
        }

        public System.Collections.ArrayList DoorIDList
        {
            get { return m_DoorIDList; }
            set { m_DoorIDList = value; }
        }

        public bool ExitZNetworkAferAllDoorsInService
        {
            get { return m_ExitZNetworkAferAllDoorsInService; }
            set { m_ExitZNetworkAferAllDoorsInService = value; }
        }

        public bool ExitZNetworkAfterMinutes
        {
            get { return m_ExitZNetworkAfterMinutes; }
            set { m_ExitZNetworkAfterMinutes = value; }
        }

        public bool RequestStatusAllReport
        {
            get { return m_RequestStatusAllReport; }
            set { m_RequestStatusAllReport = value; }
        }

        public UInt32  OperatorID
        {
            get { return m_iOperatorID; }
            set { m_iOperatorID = value; }
        }

        /// <summary>
        /// Adds nothing. Defaults come only from the field initializers and from Init.
        /// </summary>
        public CWirelessCommandMessage( )
        {
        }

        /// <summary>
        /// Writes the fields directly, so NbOfMinutes can read 0 here even though its setter never
        /// stores less than 10. DoorIDList is not created here.
        /// </summary>
        protected override void Init()
        {
            m_EventLog = new EVVETIA.GEN.Tools.LogMessages("Wireless");
            // Init resets the command type to received and the device type to Lock, whatever they
            // held before.
            m_eCommandType = eWirelessCommandType.received;
            m_DeviceType = eDeviceTypes.Lock;
            m_DoorID = 0;
            m_NbOfMinutes = 0;

            // Init makes a new list each time. A list a caller got earlier through DeviceList no
            // longer belongs to this message.
            m_DeviceList = new System.Collections.ArrayList();
            m_ExitZNetworkAferAllDoorsInService = false;
            m_ExitZNetworkAfterMinutes = false;
            m_NbrOfAudits = 0;

            // A status-all report is requested unless the caller turns it off.
            m_RequestStatusAllReport = true;
        }

        /// <summary>
        /// Links a door to its gateway and device, with the door name and the message time.
        /// MessageTime is DateTime.MinValue until it is set.
        /// </summary>
        [Serializable]
        public class DoorDeviceGatwayCombo
        {
            private UInt16 m_DoorID;
            private UInt16 m_GatewayID;
            /// <summary>
            /// Unlike the UInt16 door and gateway IDs, this is an int, and the constructor does not
            /// set it, so it stays at 0.
            /// </summary>
            private int m_DeviceID;
            private string m_strDoorName;
            private System.DateTime m_MessageTime;

            /// <summary>
            /// Sets the IDs to 0 and the name to an empty string, so DoorName is never null unless
            /// a caller assigns null.
            /// </summary>
            public DoorDeviceGatwayCombo()
            {
                m_DoorID = 0;
                m_GatewayID = 0;
                m_strDoorName = string.Empty;
                m_MessageTime = DateTime.MinValue;
            }

            public UInt16 DoorID
            {
                get { return m_DoorID; }
                set { m_DoorID = value; }
            }


            public UInt16 GatewayID
            {
                get { return m_GatewayID; }
                set { m_GatewayID = value; }
            }

            public int DeviceID
            {
                get { return m_DeviceID; }
                set { m_DeviceID = value; }
            }

            public string DoorName
            {
                get { return m_strDoorName; }
                set { m_strDoorName = value; }
            }

            public System.DateTime MessageTime
            {
                get { return m_MessageTime; }
                set { m_MessageTime = value; }
            }
        }
    }

    /// <summary>
    /// Lock status notification. DoorIDs holds the door identifiers as one string.
    /// </summary>
    [Serializable()]
    public class CLockStatusMessage : CBaseClientMessage
    {
        /// <summary>
        /// One string for all door IDs. Init empties it, and the code that fills it decides any
        /// separator between the IDs.
        /// </summary>
        public string DoorIDs;
        public string DoorName;
        public string OperatorName;
        public string EventName;
        public int EventID;

        public CLockStatusMessage()
        {
        }

        protected override void Init()
        {
            // Init sets every string field to empty rather than null, so readers can call string
            // methods on them without a null check.
            DoorIDs = string.Empty;
            DoorName = string.Empty;
            OperatorName = string.Empty;
            EventName = string.Empty;
            EventID = 0;
        }

    }

    /// <summary>
    /// Progress report for a lock update, giving the device name, the time and a progress value.
    /// </summary>
    [Serializable()]
    public class CLockUpdateProgressMessage : CBaseClientMessage
    {
        private string m_DeviceName;
        private System.DateTime m_Timestamp;
        private int m_UpdateProgress;

        public string DeviceName
        {
            get { return m_DeviceName; }
            set { m_DeviceName = value; }
        }

        public System.DateTime Timestamp
        {
            get { return m_Timestamp; }
            set { m_Timestamp = value; }
        }

        /// <summary>
        /// Any int is accepted, with no range check, so 0, negative values and values above 100 are
        /// all stored as given.
        /// </summary>
        public int UpdateProgress
        {
            get { return m_UpdateProgress; }
            set { m_UpdateProgress = value; }
        }

        public CLockUpdateProgressMessage()
        {
        }

        protected override void Init()
        {
            m_DeviceName = string.Empty;
            // Defaults to the local time when the message is initialised, not when the update
            // happens.
            m_Timestamp = DateTime.Now;
            // A new or re-initialised message reports progress 0 until a caller sets it.
            m_UpdateProgress = 0;
        }


    }
    /// <summary>
    /// Lock audit notification. AuditList can hold several audits in one message.
    /// </summary>
    [Serializable()]
    public class CLockAuditMessage : CBaseClientMessage
    {
        /// <summary>
        /// An int here, while the command message uses ushort. A ushort door ID fits without a
        /// cast, but going back needs an explicit cast.
        /// </summary>
        public int DoorID;
        public string DoorName;
        public string OperatorName;
        public string EventName;
        public int EventID;

        /// <summary>
        /// Static, so a single value is shared by every instance.
        /// </summary>
        private static int m_ItemID = 0;
        /// <summary>
        /// Each entry is itself a CLockAuditMessage with its own AuditList, so audits can nest. The
        /// setter also accepts null.
        /// </summary>
        private List<CLockAuditMessage> m_AuditList;
        public List<CLockAuditMessage> AuditList
        {
            get { return m_AuditList; }
            set { m_AuditList = value; }
        }
        public CLockAuditMessage()
        {
        }

        protected override void Init()
        {
            // Init replaces any earlier list with a new empty one, so audits added before it are
            // dropped from this message.
            m_AuditList = new List<CLockAuditMessage>();
            DoorID = 0;
            DoorName = string.Empty;
            OperatorName = string.Empty;
            EventName = string.Empty;
            EventID = 0;
        }

        /// <summary>
        /// A null item is ignored. Any failure while adding is rethrown as a plain Exception, with
        /// the original message in its text.
        /// </summary>
        private void AddToList(CLockAuditMessage item)
        {
            // A null item returns before the list is touched. If m_AuditList was set to null
            // through the property, Add throws, and the catch turns that into a plain Exception.
            try
            {
                if (item == null) return;
                int ind = m_AuditList.Count;
                m_AuditList.Add(item);
                ind = m_AuditList.Count;
            }
            catch (Exception ex)
            {
                // The new exception carries only the message text. The original exception is not
                // attached as InnerException, so its stack trace is lost.
                throw (new Exception("CLockAuditMessage:Add failed ==> " + ex.Message));
            }
            finally
            {

            }
        }

    }

    [Serializable()]
    public class CUserListMessage : CBaseClientMessage
    {
        /// <summary>
        /// UInt32, so it cannot be negative. Init sets it to 0.
        /// </summary>
        private System.UInt32 m_UserID;

        public UInt32 UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        public CUserListMessage()
        {
        }

        protected override void Init()
        {
            m_UserID = 0;
        }
    }

    /// <summary>
    /// Snapshot of a controller's state: lock counts, join and unjoin counts, uptime and ZigBee
    /// network status.
    /// </summary>
    [Serializable()]
    public class CControllerStatusInfo : CBaseClientMessage
    {
        private eControllerType m_ControllerType;
        private UInt16 m_ControllerID;
        private string m_ControllerName;
        private UInt16 m_NodeID;
        /// <summary>
        /// LockCount and TotalLockCount are separate UInt16 values. Nothing here keeps one at or
        /// below the other, and each tops out at 65535.
        /// </summary>
        private UInt16 m_LockCount;
        private UInt16 m_JoinCount;
        private UInt16 m_UnjoinCount;
        /// <summary>
        /// UInt32, unlike the UInt16 counters. The unit is whatever the sender uses.
        /// </summary>
        private UInt32 m_ControllerUpTime;
        private UInt16 m_TotalLockCount;
        /// <summary>
        /// A raw byte kept alongside the eZigbeeNetworkStatus enum. Nothing here converts one into
        /// the other or keeps them in step.
        /// </summary>
        private byte m_ByteZigBeeState;
        private eZigbeeNetworkStatus m_NetworkStatus;
        private string m_NetworkStatusDescription;

        public eControllerType ControllerType
        {
            get { return m_ControllerType; }
            set { m_ControllerType = value; }
        }

        public UInt16 ControllerID
        {
            get { return m_ControllerID; }
            set { m_ControllerID = value; }
        }

        public string ControllerName
        {
            get { return m_ControllerName; }
            set { m_ControllerName = value; }
        }

        public UInt16 NodeID
        {
            get { return m_NodeID; }
            set { m_NodeID = value; }
        }

        public UInt16 LockCount
        {
            get { return m_LockCount; }
            set { m_LockCount = value; }
        }

        public UInt16 JoinCount
        {
            get { return m_JoinCount; }
            set { m_JoinCount = value; }
        }

        public UInt16 UnjoinCount
        {
            get { return m_UnjoinCount; }
            set { m_UnjoinCount = value; }
        }

        public UInt32 ControllerUpTime
        {
            get { return m_ControllerUpTime; }
            set { m_ControllerUpTime = value; }
        }


        public eZigbeeNetworkStatus NetworkStatus
        {
            get { return m_NetworkStatus; }
            set { m_NetworkStatus = value; }
        }

        public string NetworkStatusDescription
        {
            get { return m_NetworkStatusDescription; }
            set { m_NetworkStatusDescription = value; }
        }
        public byte ByteZigBeeState
        {
            get { return m_ByteZigBeeState; }
            set { m_ByteZigBeeState = value; }
        }

        public UInt16 TotalLockCount
        {
            get { return m_TotalLockCount; }
            set { m_TotalLockCount = value; }
        }
        public CControllerStatusInfo()
        {
        }

        protected override void Init()
        {
            // Init resets both enums to their None member and every string to empty.
            m_ControllerType = eControllerType.None;
            m_ControllerID = 0;
            m_ControllerName = string.Empty;
            m_NodeID = 0;
            m_LockCount = 0;
            m_JoinCount = 0;
            m_UnjoinCount = 0;
            m_ControllerUpTime = 0;
            m_TotalLockCount = 0;
            m_NetworkStatus = eZigbeeNetworkStatus.None;
            // ByteZigBeeState is not reset here and keeps the value it was given before.
            m_NetworkStatusDescription = string.Empty;
        }

    }
    /// <summary>
    /// Holds no resources; Dispose does nothing.
    /// </summary>
    [Serializable()]
    public class CBaseArray : IDisposable
    {
        /// <summary>
        /// Adds nothing. Dispose is also empty, so a using block around it only marks scope.
        /// </summary>
        public CBaseArray()
        {
        }

        public void Dispose()
        {
        }
    }
    [Serializable()]
    public class CNetworkMapInfoMessage : CBaseClientMessage
    {
        /// <summary>
        /// The explicit numbers let the message type be exchanged as an integer. Keep existing
        /// values unchanged.
        /// </summary>
        public enum NetworkMessageType
        {
            /// <summary>
            /// HubIdentification is 0, so a zero read from an integer source maps to it.
            /// </summary>
            HubIdentification = 0,
            LockIdentification = 1,
            HubStatus = 2,
            LockStatus = 3,
            LockRFState = 4,
            RSSI = 5,
            LockEvent = 6
        }
        /// <summary>
        /// m_iEventID and m_sMACAddress have no initializer, so they start as 0 and null. The MAC
        /// is stored as text with no format check.
        /// </summary>
        public int m_iEventID;
        public string m_sMACAddress;
        public eControllerType m_ControllerType;
        public int m_iNodeId = 0;
        /// <summary>
        /// Defaults to LockEvent, which is 6, not to the 0 member, so a message built without
        /// setting this counts as a lock event.
        /// </summary>
        public NetworkMessageType m_NetowrkMessageType = NetworkMessageType.LockEvent;

        public CNetworkMapInfoMessage()
        {
        }
        /// <summary>
        /// Nothing is reset here; fields keep their declared initial values.
        /// </summary>
        protected override void Init()
        {
        }
    }

    /// <summary>
    /// Result of a wireless transaction, as an enum value plus a text description.
    /// </summary>
    [Serializable()]
    public class CTransactionResponseMessage : CBaseClientMessage
    {
        /// <summary>
        /// The enum value and the text are set separately. Nothing here keeps the description
        /// matching the status.
        /// </summary>
        private eWTransactionStatus m_eTransactionStatus;
        private string m_TransactionStatus;

        public eWTransactionStatus eTransactionStatus
        {
            get { return m_eTransactionStatus; }
            set { m_eTransactionStatus = value; }
        }

        public string TransactionStatus
        {
            get { return m_TransactionStatus; }
            set { m_TransactionStatus = value; }
        }
        public CTransactionResponseMessage()
        {
        }

        protected override void Init()
        {
            // Init sets the status to None and the text to empty, so a message that is never
            // filled in still reads as a valid "None" result.
            m_eTransactionStatus = eWTransactionStatus.None;
            m_TransactionStatus = string.Empty;
        }
    }

    /// <summary>
    /// Identification data reported by a lock: product string, firmware and boot versions,
    /// configuration time and ZigBee MAC.
    /// </summary>
    [Serializable()]
    public class CLockIdentificationMessage : CBaseClientMessage
    {

        /// <summary>
        /// Typed UInt16, while its property is declared ushort. Both are the same type, so no
        /// conversion takes place.
        /// </summary>
        private UInt16 m_LockInternalID;

        private string m_ProductString;
        private string m_LockFWVersion;
        private string m_AVRBootVersion;
        private string m_AVRVersion;
        private string m_EmberVersion;
        private string m_LockBootVersion;
        /// <summary>
        /// A DateTime with no time-zone handling here. Init fills it with DateTime.Now, which is
        /// local time.
        /// </summary>
        private System.DateTime m_ConfigTimeStamp;
        private string m_ZigBeeMAC;
        /// <summary>
        /// Has no initializer, so it holds null until a caller sets it.
        /// </summary>
        private string m_DoorName;

        public string DoorName
        {
            get { return m_DoorName; }
            set { m_DoorName = value; }
        }

        public ushort LockInternalID
        {
            get { return m_LockInternalID; }
            set { m_LockInternalID = value; }
        }

        public string ProductString
        {
            get { return m_ProductString; }
            set { m_ProductString = value; }
        }

        public string LockFWVersion
        {
            get { return m_LockFWVersion; }
            set { m_LockFWVersion = value; }
        }

        public string AVRBootVersion
        {
            get { return m_AVRBootVersion; }
            set { m_AVRBootVersion = value; }
        }

        public string AVRVersion
        {
            get { return m_AVRVersion; }
            set { m_AVRVersion = value; }
        }

        public string EmberVersion
        {
            get { return m_EmberVersion; }
            set { m_EmberVersion = value; }
        }

        public string LockBootVersion
        {
            get { return m_LockBootVersion; }
            set { m_LockBootVersion = value; }
        }

        public DateTime ConfigTimeStamp
        {
            get { return m_ConfigTimeStamp; }
            set { m_ConfigTimeStamp = value; }
        }

        public string ZigBeeMAC
        {
            get { return m_ZigBeeMAC; }
            set { m_ZigBeeMAC = value; }
        }

        public CLockIdentificationMessage()
        {
        }

        protected override void Init()
        {
            // Init resets every version and product string to empty, so a lock that reports no
            // version leaves an empty string rather than null.
            m_LockInternalID = 0;
            m_ProductString = string.Empty;
            m_LockFWVersion = string.Empty;
            m_AVRVersion = string.Empty;
            m_AVRBootVersion = string.Empty;
            m_EmberVersion = string.Empty;
            m_LockBootVersion = string.Empty;
            // Defaults to the local time at initialisation until the lock reports its real value.
            m_ConfigTimeStamp = DateTime.Now;
            // DoorName is not reset here.
            m_ZigBeeMAC = string.Empty;
        }
    }

}
