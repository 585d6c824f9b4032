/*
 * Collects the settings used to commission a hub on a site. These are site and property IDs, a
 * messenger server name, a host address and port, a network mask, DNS and gateway addresses, a
 * security key, the hub ID and name, Zigbee radio values, and several flags. Every value is a
 * private field behind a get/set property that stores it unchecked, so any validation falls to
 * callers. Init returns everything to zero or empty with two exceptions: DHCP is on and the hub IP
 * is 0.0.0.0.
 */
using System;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
	[Serializable]
	public class CHubCommissionSiteSettings : CBaseWorkingClass
	{
		#region private fields

		private uint m_SiteID;
		private string  m_MessengerServerName;
		private string m_HostIP;
		/// <summary>
		/// HostPort is a uint, while HubPort further down is a ushort limited to 0 to 65535.
		/// Copying HostPort into HubPort needs a range check or a cast.
		/// </summary>
		private uint m_HostPort;
		private string m_NetworkMask;
		private string m_DNSIP;
		private uint m_PropertyID;
		private string m_SecurityKey;
		private string m_GatewayIP;
		private uint m_HubID;
		private string m_HubName;
		private uint m_ZigbeeChannelMask;
		private uint m_PandID;
		/// <summary>
		/// TxPower is the only signed radio value, so it can hold negative numbers.
		/// </summary>
		private int m_TxPower;
		private uint m_RadioChannel;
		/// <summary>
		/// ExtPanID is a string while PandID is a number; the class does not relate the two.
		/// </summary>
		private string m_ExtPanID;
		private uint m_eventMask;
		private uint m_DeviceStatusUpdate;
		private uint m_MHAL_Flag;
		private bool m_UseDHCP;
		private bool m_AutoriseHubComm;
		private uint m_HubExternalID;

		#endregion

		#region public properties

		public uint SiteID
		{
			get
			{
				return m_SiteID;
			}
			set
			{
				m_SiteID = value;
			}
		}

		public string MessengerServerName
		{
			get
			{
				return m_MessengerServerName;
			}
			set
			{
				m_MessengerServerName = value;
			}
		}

		public string HostIP
		{
			get
			{
				return m_HostIP;
			}
			set
			{
				m_HostIP = value;
			}
		}

		public uint HostPort
		{
			get
			{
				return m_HostPort;
			}
			set
			{
				m_HostPort = value;
			}
		}

		public string NetworkMask
		{
			get
			{
				return m_NetworkMask;
			}
			set
			{
				m_NetworkMask = value;
			}
		}

		public string DNSIP
		{
			get
			{
				return m_DNSIP;
			}
			set
			{
				m_DNSIP = value;
			}
		}

		public uint PropertyID
		{
			get
			{
				return m_PropertyID;
			}
			set
			{
				m_PropertyID = value;
			}
		}

		public string SecurityKey
		{
			get
			{
				return m_SecurityKey;
			}
			set
			{
				m_SecurityKey = value;
			}
		}

		public string GatewayIP
		{
			get
			{
				return m_GatewayIP;
			}
			set
			{
				m_GatewayIP = value;
			}
		}

		public uint HubID
		{
			get
			{
				return m_HubID;
			}
			set
			{
				m_HubID = value;
			}
		}

		public string HubName
		{
			get
			{
				return m_HubName;
			}
			set
			{
				m_HubName = value;
			}
		}

		public uint ZigbeeChannelMask
		{
			get
			{
				return m_ZigbeeChannelMask;
			}
			set
			{
				m_ZigbeeChannelMask = value;
			}
		}

		public uint PandID
		{
			get
			{
				return m_PandID;
			}
			set
			{
				m_PandID = value;
			}
		}

		public int TxPower
		{
			get
			{
				return m_TxPower;
			}
			set
			{
				m_TxPower = value;
			}
		}

		public uint RadioChannel
		{
			get
			{
				return m_RadioChannel;
			}
			set
			{
				m_RadioChannel = value;
			}
		}
		
		public string ExtPanID
		{
			get
			{
				return m_ExtPanID;
			}
			set
			{
				m_ExtPanID = value;
			}
		}

		public uint eventMask
		{
			get
			{
				return m_eventMask;
			}
			set
			{
				m_eventMask = value;
			}
		}

		public uint DeviceStatusUpdate
		{
			get
			{
				return m_DeviceStatusUpdate;
			}
			set
			{
				m_DeviceStatusUpdate = value;
			}
		}

		public uint MHAL_Flag
		{
			get
			{
				return m_MHAL_Flag;
			}
			set
			{
				m_MHAL_Flag = value;
			}
		}

		public bool UseDHCP
		{
			get
			{
				return m_UseDHCP;
			}
			set
			{
				m_UseDHCP = value;
			}
		}

		public bool AutoriseHubComm
		{
			get
			{
				return m_AutoriseHubComm;
			}
			set
			{
				m_AutoriseHubComm = value;
			}
		}

        public uint HubExternalID
        {
            get
            {
                return m_HubExternalID;
            }
            set
            {
                m_HubExternalID = value;
            }
        }
		#endregion

        #region IP related fields

        /// <summary>
        /// HubIP and HubPort are kept separate from HostIP and HostPort. The hub address is a
        /// parsed IPAddress, while the host address is stored as text.
        /// </summary>
        private System.Net.IPAddress m_HubIP;
        public System.Net.IPAddress HubIP
        {
            get { return m_HubIP; }
            set { m_HubIP = value; }
        }

        private ushort m_HubPort;
        public ushort HubPort
        {
            get { return m_HubPort; }
            set { m_HubPort = value; }
        }

        #endregion

		#region Constructor
		/// <summary>
		/// The constructor adds no work of its own beyond calling the base constructor.
		/// </summary>
		public CHubCommissionSiteSettings()
			: base()
		{
		}
		#endregion

		#region public methods
		public override bool Init()
		{
			m_SiteID = 0;
			m_MessengerServerName = string.Empty;
			m_HostIP = string.Empty;
			m_HostPort = 0;
			m_NetworkMask = string.Empty;
			m_DNSIP = string.Empty;
			m_PropertyID = 0;
			m_SecurityKey = string.Empty;
			m_GatewayIP = string.Empty;
			m_HubID = 0;
			m_HubName = string.Empty;
			m_ZigbeeChannelMask = 0;
			m_PandID = 0;
			m_TxPower = 0;
			m_RadioChannel = 0;
			m_ExtPanID = string.Empty;
			m_eventMask = 0;
			m_DeviceStatusUpdate = 0;
			m_MHAL_Flag = 0;
			// UseDHCP starts true and is the only flag Init turns on; AutoriseHubComm starts
			// false.
			m_UseDHCP = true;
			m_AutoriseHubComm = false;
			m_HubExternalID = 0;
            m_HubPort = 0;
            m_HubIP = System.Net.IPAddress.Parse("0.0.0.0");
			return true;
		}
		#endregion
	}
}
