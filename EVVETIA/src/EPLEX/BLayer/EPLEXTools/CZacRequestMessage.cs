/*
 * Carries one ZAC request about a lock as a client message: the message type, the Zigbee MAC
 * address, a node ID, the lock's ZAC ID and its lock ID. Properties are direct field accessors,
 * and Init clears all five fields.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CZacRequestMessage : CBaseClientMessage
    {
        private eZACMessagesType m_eZACMessageType;
        private string m_ZigbeeMAC;
        private UInt16 m_NodeID;
        private UInt32  m_LockZACID;
        private UInt16  m_LockID;
        public eZACMessagesType eZACMessageType
        {
            get { return m_eZACMessageType; }
            set { m_eZACMessageType = value; }
        }
        public string ZigbeeMAC
        {
            get { return m_ZigbeeMAC; }
            set { m_ZigbeeMAC = value; }
        }
        public UInt16 NodeID
        {
            get { return m_NodeID; }
            set { m_NodeID = value; }
        }
        public UInt32 LockZACID
        {
            get { return m_LockZACID; }
            set { m_LockZACID = value; }
        }
        public UInt16 LockID
        {
            get { return m_LockID; }
            set { m_LockID = value; }
        }

        public CZacRequestMessage()
        { }
        /// <summary>
        /// The MAC becomes an empty string rather than null, so string operations on it are safe
        /// before a caller sets it.
        /// </summary>
        protected override void Init()
        {
            m_eZACMessageType = eZACMessagesType.None;
            m_ZigbeeMAC =  string.Empty;
            m_NodeID = 0;
            m_LockZACID = 0;
            m_LockID= 0;
        }
    }
}
