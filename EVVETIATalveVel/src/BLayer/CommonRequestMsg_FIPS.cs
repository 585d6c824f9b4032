using System;
using System.Net.Sockets;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Base of the 5800 lock messages. A request is [length lo][length hi][command][payload][FF][FF],
    /// the length counting every byte and the payload size coming from MessagePayloadSizes. A reply
    /// is [length lo][length hi][command][status][data...][FF][FF]; when the lock answers with a
    /// non-zero status the error is set and the reply is not parsed.
    /// </summary>
    internal abstract class CommonRequestMsg_FIPS : CommonRequestMsg
    {
        protected MessageTypes m_MsgType;
        protected byte[] m_Buf;
        protected int m_MsgSize;

        /// <summary>
        /// How long a reply may take before the send fails.
        /// </summary>
        private const int ReplyTimeoutMs = 10000;

        protected abstract void BuildSendMsg(ref ErrorInfo EI);

        protected abstract void ParseReceivedData(ref ErrorInfo EI);

        protected abstract string GetMsgName();

        /// <summary>
        /// Allocates the request buffer for the payload size of m_MsgType and writes the length,
        /// the command and the two FF end bytes.
        /// </summary>
        protected void FillHeader()
        {
            MessagePayloadSizes payload = (MessagePayloadSizes)Enum.Parse(typeof(MessagePayloadSizes), m_MsgType.ToString());
            m_MsgSize = (int)payload + 5;
            m_Buf = new byte[m_MsgSize];
            m_Buf[0] = (byte)(m_MsgSize % 256);
            m_Buf[1] = (byte)(m_MsgSize / 256);
            m_Buf[2] = (byte)m_MsgType;
            m_Buf[m_MsgSize - 2] = 0xFF;
            m_Buf[m_MsgSize - 1] = 0xFF;
        }

        public void Send(ref NetworkStream Stream, ref ErrorInfo EI)
        {
            Send(ref Stream, ref EI, true);
        }

        /// <summary>
        /// Builds and writes the request; when WaitForReply is set, reads the reply into m_Buf and
        /// parses it.
        /// </summary>
        public void Send(ref NetworkStream Stream, ref ErrorInfo EI, bool WaitForReply)
        {
            if (EI.ErrorDetected)
                return;
            try
            {
                BuildSendMsg(ref EI);
                if (EI.ErrorDetected)
                    return;
                Stream.Write(m_Buf, 0, m_Buf.Length);
                Stream.Flush();
                if (!WaitForReply)
                    return;

                Stream.ReadTimeout = ReplyTimeoutMs;
                byte[] length = ReadExactly(Stream, 2);
                int size = length[0] + (length[1] << 8);
                if (size < 4)
                {
                    EI.SetIfClear(GetMsgName() + ": invalid reply length " + size);
                    return;
                }
                m_Buf = new byte[size];
                m_Buf[0] = length[0];
                m_Buf[1] = length[1];
                Array.Copy(ReadExactly(Stream, size - 2), 0, m_Buf, 2, size - 2);

                if ((m_Buf[2] & (byte)MessageTypes.CMD_MASK) != (byte)m_MsgType)
                {
                    EI.SetIfClear(GetMsgName() + ": unexpected reply command " + m_Buf[2]);
                }
                else if (m_Buf[3] != 0)
                {
                    EI.SetIfClear(GetMsgName() + ": " + TalveVelConvert.ToMessageStatuses(m_Buf[3]));
                }
                else
                {
                    ParseReceivedData(ref EI);
                }
            }
            catch (Exception ex)
            {
                EI.SetIfClear(GetMsgName() + " failed: " + ex.Message, ErrorInfo.ErrorTypes.SocketException);
            }
        }

        private static byte[] ReadExactly(NetworkStream Stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = Stream.Read(data, read, count - read);
                if (n <= 0)
                    throw new System.IO.EndOfStreamException("connection closed by the lock");
                read += n;
            }
            return data;
        }
    }
}
