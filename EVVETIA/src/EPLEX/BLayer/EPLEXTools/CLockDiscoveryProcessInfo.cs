/*
 * Reports the state of one hub during lock discovery: its ID and name, a device status ID and
 * name, three Zigbee network flags, whether joining is enabled, and a free-text network status.
 * Each value sits in a private field behind a plain get/set property with no checks. Unlike most
 * classes in this namespace, it carries no session block. Init returns every value to zero, false
 * or empty and reports true.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CLockDiscoveryProcessInfo : CBaseWorkingClass
    {
        /// <summary>
        /// int
        /// </summary>
        private int m_HubID;

        /// <summary>
        /// string
        /// </summary>
        private string m_HubName;

        /// <summary>
        /// int
        /// </summary>
        private int m_HubDeviceStatusID;

        /// <summary>
        /// string
        /// </summary>
        private string m_HubDeviceStatusName;

        /// <summary>
        /// bool
        /// </summary>
        private bool m_ZigbeeNoNetwork;

        /// <summary>
        /// bool
        /// </summary>
        private bool m_ZigbeeNetworkUp;

        /// <summary>
        /// bool
        /// </summary>
        private bool m_ZigbeeNetworkDownRFFailure;

        /// <summary>
        /// bool
        /// </summary>
        private bool m_JoinEnabled; 

        /// <summary>
        /// string
        /// </summary>
        private string m_ZigbeeNetworkStatus;

        /// <summary>
        /// int
        /// </summary>
        public int HubID
        {
            get { return m_HubID; }
            set { m_HubID = value; }
        }

        /// <summary>
        /// string
        /// </summary>
        public string HubName
        {
            get { return m_HubName; }
            set { m_HubName = value; }
        }

        /// <summary>
        /// int
        /// </summary>
        public int HubDeviceStatusID
        {
            get { return m_HubDeviceStatusID; }
            set { m_HubDeviceStatusID = value; }
        }

        /// <summary>
        /// string
        /// </summary>
        public string HubDeviceStatusName
        {
            get { return m_HubDeviceStatusName; }
            set { m_HubDeviceStatusName = value; }
        }
        
        /// <summary>
        /// bool
        /// </summary>
        public bool ZigbeeNoNetwork
        {
            get { return m_ZigbeeNoNetwork; }
            set { m_ZigbeeNoNetwork = value; }
        }
        
        /// <summary>
        /// bool
        /// </summary>
        public bool ZigbeeNetworkUp
        {
            get { return m_ZigbeeNetworkUp; }
            set { m_ZigbeeNetworkUp = value; }
        }
       
        /// <summary>
        /// bool
        /// </summary>
        public bool ZigbeeNetworkDownRFFailure
        {
            get { return m_ZigbeeNetworkDownRFFailure; }
            set { m_ZigbeeNetworkDownRFFailure = value; }
        }

        /// <summary>
        /// bool
        /// </summary>
        public bool JoinEnabled
        {
            get { return m_JoinEnabled; }
            set { m_JoinEnabled = value; }
        }

        /// <summary>
        /// string
        /// </summary>
        public string ZigbeeNetworkStatus
        {
            get { return m_ZigbeeNetworkStatus; }
            set { m_ZigbeeNetworkStatus = value; }
        }

        #region ctor & Init

        /// <summary>
        /// The constructor adds nothing of its own and passes straight to the base constructor.
        /// </summary>
        public CLockDiscoveryProcessInfo()
            : base()
        { }

        public override bool Init()
        {
            // Both IDs reset to 0, a value this class gives no special meaning.
            m_HubID = 0;
            m_HubName = String.Empty;
            m_HubDeviceStatusID = 0;
            m_HubDeviceStatusName = String.Empty;
            // All three network flags start false. Nothing in the class keeps them exclusive, so a
            // reader may see none, one or several set and has to decide which one wins.
            m_ZigbeeNoNetwork = false;
            m_ZigbeeNetworkUp = false;
            m_ZigbeeNetworkDownRFFailure = false;
            // Joining starts disabled.
            m_JoinEnabled = false;
            // The status text starts empty rather than null, so it can be compared or shown
            // without a null test.
            m_ZigbeeNetworkStatus = String.Empty;

            return true;
        }

        #endregion
    }
}
