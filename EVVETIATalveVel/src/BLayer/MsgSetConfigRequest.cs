using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Writes a whole configuration to the lock. The payload mirrors bytes 4 to 49 of the GetConfig
    /// reply, starting at byte 3: 3-6 lock ID (low byte first), 7-22 comm key, 23-38 DES key,
    /// 39 lock function index, 40 flags (0x01 remote unlock enabled), 41 tamper count,
    /// 42 tamper shutdown time, 43 unlock time, 44 buzzer volume, 45 passage hours,
    /// 46 PIN length, 47 FIPS assurance level, 48 master credential; then [FF][FF].
    /// Reply: the status only.
    /// </summary>
    internal class MsgSetConfigRequest : CommonRequestMsg_FIPS
    {
        LockConfig_FIPS m_LC;

        #region [ Boiler Code ]

        public MsgSetConfigRequest()
        {
            m_LC = null;
            m_MsgType   = MessageTypes.CMD_SET_CONFIG;
            m_Buf       = null;

            FillHeader();
        }

        #endregion

        #region [ Msg Build & Parse ]

        /// <summary>
        /// A value the converters cannot encode sets EI, so the message is not sent.
        /// </summary>
        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            if (m_LC == null)
            {
                EI.SetIfClear("No configuration to send in " + GetMsgName());
                return;
            }
            m_Buf[3] = (byte)(m_LC.LockID);
            m_Buf[4] = (byte)(m_LC.LockID >> 8);
            m_Buf[5] = (byte)(m_LC.LockID >> 16);
            m_Buf[6] = (byte)(m_LC.LockID >> 24);
            Array.Copy(m_LC.CommKey.key, 0, m_Buf, 7, 16);
            Array.Copy(m_LC.DESKey.key, 0, m_Buf, 23, 16);
            m_Buf[39] = TalveVelConvert.LockFunctionToIndexByte(m_LC.LockFunction, ref EI);
            m_Buf[40] = (byte)(m_LC.RemoteUnlockEnabled ? 0x01 : 0x00);
            m_Buf[41] = Convert.ToByte(m_LC.TamperCount);
            m_Buf[42] = Convert.ToByte(m_LC.TamperShutdownTime);
            m_Buf[43] = Convert.ToByte(m_LC.UnlockTime);
            m_Buf[44] = Convert.ToByte(m_LC.BuzzerVol);
            m_Buf[45] = Convert.ToByte(m_LC.PassageHrs);
            m_Buf[46] = Convert.ToByte(m_LC.PINLength);
            m_Buf[47] = Convert.ToByte(TalveVelConvert.ToInt(m_LC.FIPSAssuranceLevel, ref EI));
            m_Buf[48] = Convert.ToByte(TalveVelConvert.ToInt(m_LC.MasterAccessCredential, ref EI));
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
        }

        #endregion

        #region [ Properties ]

        public LockConfig_FIPS LC
        {
            get { return m_LC; }
            set { m_LC = value; }
        }

        protected override string GetMsgName()
        {
            return ("Set Config Request");
        }

        #endregion

    }
}
