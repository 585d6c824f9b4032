namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Opens the connection to a 5800 lock and learns which program the lock is running.
    /// Request: the header with five payload bytes, sent as zeros.
    /// Reply (7 bytes): [07][00][cmd][status][mode][FF][FF]; the mode byte is a ConnectionModes
    /// value, 1 = Firmware (normal use) or 0 = Bootstrapper (during a firmware update).
    /// </summary>
    internal class MsgOpenRequest5800 : CommonRequestMsg_FIPS
    {
        private int m_Mode;

        #region [ Boiler Code ]

        public MsgOpenRequest5800()
        {
            m_Mode      = -1;
            m_MsgType   = MessageTypes.CMD_OPEN_CONNECTION;
            m_Buf       = null;

            FillHeader();
        }

        #endregion

        #region [ Msg Build & Parse ]

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            m_Mode = m_Buf[4];
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Throws EPlexException for a mode byte that is not a known mode (or before a reply);
        /// IrDA_LockHandshake turns that into an error.
        /// </summary>
        public ConnectionModes Connection
        {
            get { return TalveVelConvert.ToConnectionModes(m_Mode); }
        }

        protected override string GetMsgName()
        {
            return ("Open Connection Request");
        }

        #endregion

    }
}
