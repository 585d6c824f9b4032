/*
 * Builds a get-audits command that asks the lock for a run of audit records. The constructor
 * stores the audit event set and the message type, then calls Initialize. BuildSendMsg writes the
 * first audit number and the audit count into the send buffer. The two setters must be called
 * before that buffer is built, or the defaults of audit 0 and a count of 1 are sent.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// This class represents the Start lock audit request message and all the bytes that constitute it.
    /// </summary>
    class MsgGetLockAuditStartRequest : MsgGetLockAuditRequest
    {
        private int FirstAuditNumber;
        private int NumberOfAudits;

        public void setFirstAudit(int FirstAudit)
        {
            FirstAuditNumber = FirstAudit;
        }
        public void setNumberOfAudits(int TotalAudits)
        {
            NumberOfAudits = TotalAudits;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public MsgGetLockAuditStartRequest(ref DoorAuditInfoSet_FIPS AuditEventList)
        {
            // The defaults request a single audit starting at audit 0.
            FirstAuditNumber = 0;
            NumberOfAudits = 1;

            m_AuditEventSet = AuditEventList;

            m_MsgType = MessageTypes.CMD_GET_AUDITS;

            Initialize();
        }

        /// <summary>
        /// Builds msg to send.
        /// </summary>
        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            // Each value is written as 32 bits, lowest byte first, at bytes 3–6 and 7–10; for
            // example, a first audit of 300 (0x12C) gives the bytes 2C 01 00 00.
            m_Buf[3] = (byte)(FirstAuditNumber);
            m_Buf[4] = (byte)(FirstAuditNumber >> 8);
            m_Buf[5] = (byte)(FirstAuditNumber >> 16);
            m_Buf[6] = (byte)(FirstAuditNumber >> 24);

            m_Buf[7] = (byte)(NumberOfAudits);
            m_Buf[8] = (byte)(NumberOfAudits >> 8);
            m_Buf[9] = (byte)(NumberOfAudits >> 16);
            m_Buf[10] = (byte)(NumberOfAudits >> 24);
        }

        protected override String GetMsgName()
        {
            return "Start Lock Audit Request";
        }
    }
}
