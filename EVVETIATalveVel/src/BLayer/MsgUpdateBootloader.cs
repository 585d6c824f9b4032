/*
 * Builds the CMD_UPDATE_BOOTLOADER request, which carries a packet count and a byte size that
 * callers set through the write-only properties before the message is built.
 */
using System;

using EVVETIA.GEN;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel.BLayer
{
    internal class MsgUpdateBootloader : CommonRequestMsg_FIPS
    {
        private int m_NumPackets;
        private int m_BootloaderSize;

        public MsgUpdateBootloader() : base()
        {
            NumPackets = 0;
            m_BootloaderSize = 0;
            m_MsgType = MessageTypes.CMD_UPDATE_BOOTLOADER;
            m_Buf = null;
            // The header is filled at construction; BuildSendMsg later writes only payload bytes 3
            // to 8 into m_Buf.
            FillHeader();
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            // Nothing more to parse.
        }


        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            // Each check is skipped once EI reports an error, so an error already present on entry
            // also keeps the payload from being written.
            if (!EI.ErrorDetected && m_NumPackets <= 0)
            {
                EI.SetIfClear("Invalid Number of Packets specified");
            }
            if (!EI.ErrorDetected && m_BootloaderSize <= 0)
            {
                EI.SetIfClear("Invalid Bootloader Size specified");
            }
            if (!EI.ErrorDetected)
            {
                // The packet count goes out as two bytes, low byte first, so 300 becomes 44 then
                // 1. Counts above 65535 make Convert.ToByte throw OverflowException, because the
                // high byte is not reduced modulo 256.
                m_Buf[3] = Convert.ToByte(m_NumPackets % 256);
                m_Buf[4] = Convert.ToByte(m_NumPackets / 256);
                
                // The size goes out as four bytes, least significant first, so 70000 becomes 112,
                // 17, 1, 0.
                m_Buf[5] = Convert.ToByte(m_BootloaderSize % 256);
                m_Buf[6] = Convert.ToByte((m_BootloaderSize / 256) % 256);
                m_Buf[7] = Convert.ToByte((m_BootloaderSize / 65536) % 256);
                m_Buf[8] = Convert.ToByte((m_BootloaderSize / 16777216) % 256);
            }
        }

        #region Public Properties
        public int BootloaderSize
        {
            set
            {
                m_BootloaderSize = value;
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
            return "Update Bootloader";
        }
    }
}
