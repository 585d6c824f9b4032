/*
 * Builds the five-byte request that tells the lock to run its bootloader; nothing is parsed back
 * because no reply comes.
 */
using System;
using System.Linq;
using InTheHand.Net.Sockets;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel.BLayer
{
    class MsgRunBootloader : CommonRequestMsg_FIPS
    {
        /// <summary>
        /// Written into byte 0 as the message length; the buffer below is sized to the same five
        /// bytes.
        /// </summary>
        const int MsgLength = 5;

        public MsgRunBootloader()
        {
            m_MsgType = MessageTypes.CMD_RUN_BOOTLOADER;
            m_Buf = null;
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            // no response expected from boootloader.
        }

        //********************* Build PCMU Command Message That Is To Be Sent To The Lock ***

        protected override void BuildSendMsg(ref ErrorInfo EI)  
        { 
            m_Buf = new byte[5];
            //MsgHeader 0
            m_Buf[0] = Convert.ToByte(MsgLength);
            m_Buf[1] = Convert.ToByte(0);
            // The message type goes in as its integer value, so it must fit in a byte or
            // Convert.ToByte throws an OverflowException.
            m_Buf[2] = Convert.ToByte(Convert.ToInt32(m_MsgType));
            m_Buf[3] = Convert.ToByte(255);
            m_Buf[4] = Convert.ToByte(255);
        }

        protected override String GetMsgName()  
        {
            return "Run Bootloader Request";
        }

    }
}
