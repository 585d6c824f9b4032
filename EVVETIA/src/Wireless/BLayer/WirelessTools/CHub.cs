/*
 * Describes one hub: its database and server IDs, type, name, description, MAC, network addresses,
 * port, protocol, channel mask, firmware text, and the server it reports to. Most values are
 * private fields behind plain get/set properties, alongside three public version strings. Init
 * resets most of them, and GetXML builds a small registration document from the hub ID, server ID
 * and name.
 */
using System;

using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
	[Serializable()]
	public class CHub : CBaseWorkingClass
	{
        #region Release16
        private string m_FirmwareHUB;
        public string FirmwareHUB
        {
            get { return m_FirmwareHUB; }
            set { m_FirmwareHUB = value; }
        }
        #endregion

        /// <summary>
        /// Init sets HubServerID to 44 rather than 0. The class gives that number no meaning, so a
        /// hub whose server ID is never assigned reports 44.
        /// </summary>
        private ulong m_HubServerID;
        public ulong HubServerID
        {
            get { return m_HubServerID; }
            set { m_HubServerID = value; }
        }

        /// <summary>
        /// Gets or sets the Hub id as represented in the database. 
        /// This represents a physical device.
        /// </summary>
        /// <value>The HUB id.</value>
        private ulong m_HubID;
        public ulong HubID
        {
            get { return m_HubID; }
            set { m_HubID = value; }
        }

        private bool m_UseDHCP;
        public bool UseDHCP
        {
            get { return m_UseDHCP; }
            set { m_UseDHCP = value; }
        }


        private int m_HubTypeID;
        public int HubTypeID
        {
            get { return m_HubTypeID; }
            set { m_HubTypeID = value; }
        }

        private string m_HubTypeName;
        public string HubTypeName
        {
            get { return m_HubTypeName; }
            set { m_HubTypeName = value; }
        }

        private string m_HubName;
        public string HubName
        {
            get { return m_HubName; }
            set { m_HubName = value; }
        }

        private string m_HubDescription;
        public string HubDescription
        {
            get { return m_HubDescription; }
            set { m_HubDescription = value; }
        }

        private string m_MAC;
        public string MAC
        {
            get { return m_MAC; }
            set { m_MAC = value; }
        }

        private ulong m_MessengerHubID;
        public ulong MessengerHubID
        {
            get { return m_MessengerHubID; }
            set { m_MessengerHubID = value; }
        }

        private eCommunicationProtocol m_CommunicationProtocol;
        public eCommunicationProtocol CommunicationProtocol
        {
            get { return m_CommunicationProtocol; }
            set { m_CommunicationProtocol = value; }
        }

        private string m_IPAddress;
        public string IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        private string m_SubnetMask;
        public string SubnetMask
        {
            get { return m_SubnetMask; }
            set { m_SubnetMask = value; }
        }

        private string m_DefaultGatewayIPAddress;
        public string DefaultGatewayIPAddress
        {
            get { return m_DefaultGatewayIPAddress; }
            set { m_DefaultGatewayIPAddress = value; }
        }

        private uint m_HubPort;
        public uint HubPort
        {
            get { return m_HubPort; }
            set { m_HubPort = value; }
        }

        /// <summary>
        /// LastUpdate resets to DateTime.MinValue, so a hub that was never updated shows that
        /// value.
        /// </summary>
        private DateTime m_LastUpdate;
        public DateTime LastUpdate
        {
            get { return m_LastUpdate; }
            set { m_LastUpdate = value; }
        }


        private uint m_HubExternalID;
        public uint HubExternalID
        {
            get { return m_HubExternalID; }
            set { m_HubExternalID = value; }
        }

        private uint m_ZigbeeChannelMask;
        public uint ZigbeeChannelMask
        {
            get { return m_ZigbeeChannelMask; }
            set { m_ZigbeeChannelMask = value; }
        }

        public string ServerName
        {
            get { return m_ServerName; }
            set { m_ServerName = value; }
        }
        private string m_ServerName;

        public string ServerIP
        {
            get { return m_ServerIP; }
            set { m_ServerIP = value; }
        }
        private string m_ServerIP;


        #region extra fields not fromreal HUB command structure

        /// <summary>
        /// These three version strings are public fields rather than properties, so callers set
        /// them directly; Init resets each one to empty.
        /// </summary>
        public string HUBRFBoardVersion;
        public string HubRFBOOTFirmwareVersion;
        public string HUBEmberVersion;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor adds no work of its own beyond calling the base constructor.
        /// </summary>
        public CHub() : base()
        {}

        #endregion

        #region CBaseWorkingClass Implementation

        /// <summary>
        /// Init does not assign UseDHCP, HubPort, HubExternalID, ServerName, ServerIP or
        /// FirmwareHUB. After Init these hold whatever they held before, or their type default on a
        /// new object.
        /// </summary>
        public override bool Init()
        {
            m_HubServerID = 44;
            m_HubID = 0;
            m_HubName = string.Empty;
            m_HubDescription	= String.Empty;
            m_MAC	= String.Empty;
            m_MessengerHubID = 0;
            m_IPAddress = String.Empty;
            m_SubnetMask = String.Empty;
            m_DefaultGatewayIPAddress = String.Empty;
            m_CommunicationProtocol = eCommunicationProtocol.NONE;
            m_LastUpdate = DateTime.MinValue;

            m_HubTypeID = 0;
            m_HubTypeName = string.Empty;
            HUBRFBoardVersion = String.Empty;
            HubRFBOOTFirmwareVersion = String.Empty;
            HUBEmberVersion = String.Empty;
            m_ZigbeeChannelMask = 0;

			return true;
        }
        #endregion

        /// <summary>
        /// Joins fixed tags with the hub ID, the server ID, the hub name and the caller's Message,
        /// inserting the text unchanged; a null name or message adds nothing. For example, with
        /// HubID 7, server ID 44, name A and Message OK, it returns "&lt;Registration&gt; &lt;HUB
        /// ID='7'&gt;&lt;HUBServerID&gt;44&lt;/HUBServerID&gt; &lt;HUBName&gt;A&lt;/HUBName&gt;
        /// &lt;Status&gt;OK&lt;/Status&gt; &lt;/HUB&gt;&lt;/Registration&gt;".
        /// </summary>
        public string GetXML(string Message)
        {
            string buffer = "<Registration>" +
                            " <HUB ID='" + m_HubID.ToString() + "'>" + "<HUBServerID>" + m_HubServerID.ToString() + "</HUBServerID> <HUBName>" + m_HubName + "</HUBName> <Status>" + Message + "</Status> " +
                            "</HUB>" +
                            "</Registration>";

            return buffer;
        }
		
	}
}
