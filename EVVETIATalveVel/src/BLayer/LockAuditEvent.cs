/*
 * Carries one lock audit event as plain get/set properties with no checks. The constructor gives
 * nearly every field a sentinel, so a value that was never filled in can be told apart from a real
 * one.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    class LockAuditEvent
    {
        private CardTypes m_CardType;
        private EventDataTypes m_EventDataType;
        private int m_LockAuditEventType;
        private DateTime m_EventTime;
        private UInt32 m_SeqNo;
        private UInt16 m_CardNumber;
        private byte[] m_Data;
        private int m_PIN;
        private int m_RawAuditData;

        /// <summary>
        /// The sentinels are -1 for PIN and event type, 65535 for card number, the largest UInt32
        /// for sequence number, DateTime.MinValue for time and Unknown for both enums. RawAuditData
        /// starts at 0 and Data starts null, so neither shows whether it was ever set.
        /// </summary>
        public LockAuditEvent()
        {
            this.PIN = -1;
            this.Data = null;
            this.CardNumber = UInt16.MaxValue;
            this.SeqNo = UInt32.MaxValue;
            this.EventTime = DateTime.MinValue;
            this.CardType = CardTypes.Unknown;
            this.EventDataType = EventDataTypes.Unknown;
            this.LockAuditEventType = -1;
            this.RawAuditData = 0;
        }

        public int RawAuditData
        {
            get { return m_RawAuditData; }
            set { m_RawAuditData = value; }
        }

        public int LockAuditEventType
        {
            get { return m_LockAuditEventType; }
            set { this.m_LockAuditEventType = value; }
        }

        public int PIN
        {
            get { return m_PIN; }
            set { this.m_PIN = value; }
        }

        public byte[] Data
        {
            get { return m_Data; }
            set { this.m_Data = value; }
        }

        public UInt16 CardNumber
        {
            get { return m_CardNumber; }
            set { m_CardNumber = value; }
        }

        public UInt32 SeqNo
        {
            get { return m_SeqNo; }
            set { this.m_SeqNo = value; }
        }

        public DateTime EventTime
        {
            get { return m_EventTime; }
            set { this.m_EventTime = value; }
        }

        public EventDataTypes EventDataType
        {
            get { return m_EventDataType; }
            set { this.m_EventDataType = value; }
        }

        public CardTypes CardType
        {
            get { return m_CardType; }
            set { this.m_CardType = value; }
        }

 
    }
}
