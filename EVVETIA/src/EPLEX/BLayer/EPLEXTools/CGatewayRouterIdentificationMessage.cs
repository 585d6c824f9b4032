/*
 * Identifies a gateway or router: its unique ID bytes, gateway and device names, device type, MAC
 * text, an event description and a Zigbee channel. Each value is a plain get/set property over a
 * private field.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[System.SerializableAttribute()]
	public class CGatewayRouterIdentificationMessage : CBaseClientMessage
	{
		private byte[] m_GatewayUniqueID;
		/// <summary>
		/// byte[]
		/// </summary>
		public byte[] GatewayUniqueID
		{
			get { return m_GatewayUniqueID; }
			set { m_GatewayUniqueID = value; }
		}

		private string m_GatewayName;
		/// <summary>
		/// string
		/// </summary>
		public string GatewayName
		{
			get { return m_GatewayName; }
			set { m_GatewayName = value; }
		}

		private string m_DeviceName;
		/// <summary>
		/// string
		/// </summary>
		public string DeviceName
		{
			get { return m_DeviceName; }
			set { m_DeviceName = value; }
		}


		private EVVETIA.Wireless.BLayer.WirelessTools.eDeviceTypes m_DeviceType;
		/// <summary>
        /// eDeviceTypes
		/// </summary>
        public EVVETIA.Wireless.BLayer.WirelessTools.eDeviceTypes DeviceType
		{
			get { return m_DeviceType; }
			set { m_DeviceType = value; }
		}

		private string m_MACAddress;
		/// <summary>
		/// string
		/// </summary>
		public string MACAddress
		{
			get { return m_MACAddress; }
			set { m_MACAddress = value; }
		}


		private string m_EventDesc;
		/// <summary>
		/// string
		/// </summary>
		public string EventDesc
		{
			get { return m_EventDesc; }
			set { m_EventDesc = value; }
		}

        /// <summary>
        /// Starts at 0 through its initializer. Init does not assign it, so it keeps any value set
        /// before Init runs.
        /// </summary>
        private byte m_ZigbeeChannel = 0;
        /// <summary>
        /// byte
        /// </summary>
        public byte ZigbeeChannel
        {
            get { return m_ZigbeeChannel; }
            set { m_ZigbeeChannel = value; }
        }

		#region ctor & Init

		public CGatewayRouterIdentificationMessage() : base()
		{}

		protected override void Init()
		{
			// Init allocates a fresh six-byte array of zeros, so the getter returns a non-null
			// array after Init. The setter accepts an array of any length, or null.
			m_GatewayUniqueID	= new byte[6];
			m_GatewayName		= String.Empty;
			m_DeviceName		= String.Empty;
            // The device type stays None until a caller sets one.
            m_DeviceType		= EVVETIA.Wireless.BLayer.WirelessTools.eDeviceTypes.None;
			m_MACAddress		= String.Empty;
			m_EventDesc			= String.Empty;
		}

		#endregion
	}
}
