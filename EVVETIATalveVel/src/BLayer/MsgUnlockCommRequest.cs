using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Unlocks the lock's communication so that it accepts reads and writes; until then it answers
    /// them with COMMLOCKED, and a wrong key with INV_KEY.
    /// Request: the header with the 16-byte communication key. Reply: the status only.
    /// The key sent is the default key, a new CommunicationKey (16 zero bytes): the only key the
    /// program ever writes to a lock is LockConfig_FIPS.CommKey, which nothing fills but a GetConfig
    /// reply, so every lock programmed here holds that key; and this message is sent before any
    /// configuration is known (audit and diagnostics have none).
    /// </summary>
    internal class MsgUnlockCommRequest : CommonRequestMsg_FIPS
    {
        private static readonly CommunicationKey DefaultKey = new CommunicationKey();

        #region [ Boiler Code ]

        public MsgUnlockCommRequest()
        {
            m_MsgType   = MessageTypes.CMD_UNLOCK_COMM;
            m_Buf       = null;

            FillHeader();
        }

        #endregion

        #region [ Msg Build & Parse ]

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            Array.Copy(DefaultKey.key, 0, m_Buf, 3, 16);
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
        }

        #endregion

        #region [ Private & Protected Methods ]

        protected override string GetMsgName()
        {
            return ("Unlock Comm Request");
        }

        #endregion

    }
}
