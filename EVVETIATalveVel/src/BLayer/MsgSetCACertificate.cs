/*
 * Builds the outgoing request that sends a list of CA public keys to the device. The message type
 * is fixed when the object is made, and BuildSendMsg serializes m_CAC into m_Buf for the
 * CommonRequestMsg_FIPS base to send. The reply carries nothing to parse. The key list must be
 * set, through the constructor or the CAC property, before the message is built.
 */
using System;
using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.PLayer;
using System.Collections.Generic;

namespace EVVETIA.TalveVel.BLayer
{
    class MsgSetCACertificate : CommonRequestMsg_FIPS
    {
        private List<CACertificate> m_CAC;

        public MsgSetCACertificate(List<CACertificate> CAC)
        {
            m_CAC = CAC;
            Initialize();
        }

        public MsgSetCACertificate()
        {
            // Left null here, so CAC must be assigned before BuildSendMsg runs, or m_CAC.Count
            // throws.
            m_CAC = null;
            Initialize();
        }

        private void Initialize()
        {
            m_MsgType = MessageTypes.CMD_SET_CA_CERT;
            m_Buf = null;
        }

        /// <summary>
        /// Sizes the buffer in a first pass, then fills it in a second. Layout: total length (low
        /// byte first), type, a two-byte record index of 0, a key count byte, then for each key a
        /// two-byte size (low first) and the key bytes, then two 0xFF end bytes. Example: one
        /// 64-byte key gives 3+2+1+2+64+2 = 74, so m_Buf[0]=74 and m_Buf[1]=0.
        /// </summary>
        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            int buflen = 0;
            int i;
            int j;

            buflen = 3; // Header
            buflen += 2; // Record Index - dont care what it is - so just make it 0
            buflen++; // Number of Keys
            for (i = 0; i < m_CAC.Count; i++)
            {
                buflen += 2;
                buflen += m_CAC[i].PublicKeySize;
            }
            buflen += 2; // EOP

            m_Buf = new byte[buflen];
            m_Buf[0] = Convert.ToByte(buflen % 256);
            m_Buf[1] = Convert.ToByte(buflen / 256);
            m_Buf[2] = Convert.ToByte(MessageTypes.CMD_SET_CA_CERT);

            // Record index - don't care so just make it 0
            i = 3;
            m_Buf[i] = Convert.ToByte(0 % 256);
            i++;
            m_Buf[i] = Convert.ToByte(0 / 256);
            i++;
            // Convert.ToByte throws OverflowException for more than 255 keys.
            m_Buf[i] = Convert.ToByte(m_CAC.Count);
            i++;
            for (j = 0; j < m_CAC.Count; j++)
            {
                m_Buf[i] = Convert.ToByte(m_CAC[j].PublicKeySize % 256);
                i++;
                m_Buf[i] = Convert.ToByte(m_CAC[j].PublicKeySize / 256);
                i++;
                // The sizing pass counts PublicKeySize, but this copy uses PublicKey.Length, so
                // the two must match for the end bytes to land on the last two slots.
                for (int k = 0; k < m_CAC[j].PublicKey.Length; k++)
                {
                    m_Buf[i] = m_CAC[j].PublicKey[k];
                    i++;
                }
            }
            m_Buf[i] = 0xff;
            i++;
            m_Buf[i] = 0xff;
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {}

        public List<CACertificate> CAC
        {
            get { return m_CAC; }
            set { m_CAC = value; }
        }

        protected override string GetMsgName()
        {
            return "Set CA Certificate";
        }
    }
}
