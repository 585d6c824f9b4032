/*
 * Builds the firmware update request. After both counts are set, BuildSendMsg validates them and
 * lays out an eleven-byte message: length, zero, message type, packet count, file size and two
 * 0xFF bytes.
 */
using System;

using EVVETIA.GEN;

namespace EVVETIA.TalveVel.BLayer
{
    internal class MsgUpdateFirmware : CommonRequestMsg_FIPS
    {
        private const int MsgSize = 11;
        private int m_NumPackets;
        private int m_FileSize;

        public MsgUpdateFirmware() : base()
        {
            NumPackets = 0;
            m_FileSize = 0;
            m_MsgType = MessageTypes.CMD_UPDATE_FIRMWARE;
            // No buffer exists until BuildSendMsg allocates one, so the message has no content
            // before that call succeeds.
            m_Buf = null;
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            // Nothing more to parse.
        }
        
        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            if (!EI.ErrorDetected && m_NumPackets <= 0)
            {
                EI.SetIfClear("Invalid Number of Packets specified");
            }
            if (!EI.ErrorDetected && m_FileSize <= 0)
            {
                EI.SetIfClear("Invalid Bootloader Size specified");
            }
            if (!EI.ErrorDetected)
            {
                // A fresh buffer is made on every build, so a rebuild after changing FileSize or
                // NumPackets keeps none of the old bytes.
                m_Buf = new byte[MsgSize];
                m_Buf[0] = Convert.ToByte(MsgSize);
                m_Buf[1] = Convert.ToByte(0);
                m_Buf[2] = Convert.ToByte(m_MsgType);

                // The packet count is two bytes, low byte first, so 300 gives 44 and 1. Counts
                // above 65535 make Convert.ToByte throw.
                m_Buf[3] = Convert.ToByte(m_NumPackets % 256);
                m_Buf[4] = Convert.ToByte(m_NumPackets / 256);

                // The file size is four bytes, least significant first, so 70000 gives 112, 17, 1,
                // 0.
                m_Buf[5] = Convert.ToByte(m_FileSize % 256);
                m_Buf[6] = Convert.ToByte((m_FileSize / 256) % 256);
                m_Buf[7] = Convert.ToByte((m_FileSize / 65536) % 256);
                m_Buf[8] = Convert.ToByte((m_FileSize / 16777216) % 256);

                m_Buf[9] = 0xFF;
                m_Buf[10] = 0xFF;
            }
        }

        #region Public Properties
        public int FileSize
        {
            set
            {
                m_FileSize = value;
            }
        }

        public int NumPackets
        {
            set
            {
                m_NumPackets = value;
            }
        }
        #endregion Public Properties

        protected override string GetMsgName()
        {
            return "Update FW Request";
        }

    }
}
