using System;
using InTheHand.Net;
using InTheHand.Net.Sockets;
using System.Windows.Forms;

namespace EVVETIA.TalveVel.BLayer
{
    internal class MsgStoreCode : CommonRequestMsg_FIPS
	{
		private byte[] m_Payload;
		private int m_PacketNo;

		public MsgStoreCode()
		{
			m_PacketNo = 0; // set in case of fault...
			m_Payload = null;

			m_MsgType = MessageTypes.CMD_STORE_CODE;	
			m_Buf = null;
		}

		protected override void ParseReceivedData(ref ErrorInfo EI)
		{						
		} // ParseReceivedData

		protected override void BuildSendMsg(ref ErrorInfo EI)
		{
			// Frame is 7 header bytes, the payload, then 2 trailing bytes; e.g. a 100-byte payload
			// gives n = 109, with the payload at indexes 7 to 106 and 0xFF at 107 and 108. Payload
			// must be set first.
			int n = m_Payload.Length + 9;
			
			m_Buf = new byte[n];

			// Total frame length is written low byte first.
			m_Buf[0] = Convert.ToByte(n % 256);
			m_Buf[1] = Convert.ToByte((n % 65536) / 256);

			m_Buf[2] = Convert.ToByte((int)m_MsgType);
			
			// Convert.ToByte throws if PacketNo is negative or 65536 or more, since the high byte
			// would exceed 255.
			m_Buf[3] = Convert.ToByte(m_PacketNo % 256);
			m_Buf[4] = Convert.ToByte(m_PacketNo / 256);

			m_Buf[5] = Convert.ToByte(m_Payload.Length % 256);
			m_Buf[6] = Convert.ToByte((m_Payload.Length / 256) % 256);

			m_Payload.CopyTo(m_Buf, 7);

			m_Buf[n-2] = 0xFF; // stop bits...
			m_Buf[n-1] = 0xFF;
		} // BuildSendMsg

		public int PacketNo
		{
			set
			{
				m_PacketNo = value;
			}
		} // PacketNo

		public byte[] Payload
		{
			get
			{ 
				return m_Payload; 
			}
			set 
			{
				// Caps the payload so its length fits the two-byte field at indexes 5 and 6.
				if ((value.Length < 0) || (value.Length > 65535))
				{
					throw new EPlexException("Out of range Value received for StoreCode Payload");
				}	
			
			    m_Payload = value;
			}
		} // Payload

		protected override string GetMsgName() { return "Store Code Request"; }
	}
}
