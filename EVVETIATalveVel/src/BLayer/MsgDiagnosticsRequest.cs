using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Reads the lock's diagnostic readings; the lock answers it before communication is unlocked.
    /// Request: the header only. Reply (31 bytes), multi-byte values low byte first:
    ///   0-3   [1F][00][cmd][status]
    ///   4-7   lock time, seconds since 1 Jan 2000
    ///   8-11  firmware version as FormDiagnosticDisplay shows it: [major][0x21][minor][build]
    ///         (binary) or the same as ASCII characters with 0x2E in byte 9
    ///   12-13 hardware version, major and minor
    ///   14-15 battery in millivolts
    ///   16-17 VCC in millivolts
    ///   18-21 days in service
    ///   22-25 number of accesses
    ///   26    flags: 0x01 door contact closed, 0x02 DST active, 0x04 key override active,
    ///         0x08 privacy engaged, 0x10 remote unlock enabled, 0x20 remote unlock engaged
    ///   27    lock function as its BHMA number (TalveVelConvert.ToBHMAVal)
    ///   28    last key pressed, an ASCII character, 0 for none
    ///   29-30 [FF][FF]
    /// </summary>
    internal class MsgDiagnosticsRequest : CommonRequestMsg_FIPS
    {
        private uint m_TimeStamp;
        private DateTime m_LockTime;
        private byte[] m_FWVerBin;
        private string m_HWVersion;
        private string m_BatteryState;
        private string m_VCC;
        private uint m_DaysInService;
        private uint m_NumberOfAccesses;
        private byte m_Flags;
        private LockFunctions m_LockFunction;
        private string m_LastKeyPressed;

        #region [ Boiler Code ]

        public MsgDiagnosticsRequest()
        {
            m_FWVerBin = new byte[4];
            m_HWVersion = m_BatteryState = m_VCC = m_LastKeyPressed = string.Empty;
            m_LockFunction = LockFunctions.Unknown;
            m_MsgType   = MessageTypes.CMD_GET_DIAGNOSTICS;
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
            m_TimeStamp = ToUInt32(4);
            m_LockTime = TalveVelConvert.ToDateTime(m_TimeStamp);
            Array.Copy(m_Buf, 8, m_FWVerBin, 0, 4);
            m_HWVersion = string.Format("{0:d}.{1:d}", m_Buf[12], m_Buf[13]);
            m_BatteryState = ToVolts(14);
            m_VCC = ToVolts(16);
            m_DaysInService = ToUInt32(18);
            m_NumberOfAccesses = ToUInt32(22);
            m_Flags = m_Buf[26];
            m_LockFunction = TalveVelConvert.ToLockFunctions(m_Buf[27]);
            m_LastKeyPressed = (m_Buf[28] == 0) ? string.Empty : Convert.ToChar(m_Buf[28]).ToString();
        }

        private uint ToUInt32(int index)
        {
            return (uint)(m_Buf[index] | (m_Buf[index + 1] << 8) | (m_Buf[index + 2] << 16) | (m_Buf[index + 3] << 24));
        }

        /// <summary>
        /// Millivolts to text, e.g. 6120 gives "6.12 V".
        /// </summary>
        private string ToVolts(int index)
        {
            int mv = m_Buf[index] | (m_Buf[index + 1] << 8);
            return string.Format("{0:d}.{1:d02} V", mv / 1000, (mv % 1000) / 10);
        }

        #endregion

        #region [ Properties ]

        public uint TimeStamp { get { return m_TimeStamp; } }
        public DateTime LockTime { get { return m_LockTime; } }
        public byte[] FWVerBin { get { return m_FWVerBin; } }
        public string HWVersion { get { return m_HWVersion; } }
        public string BatteryState { get { return m_BatteryState; } }
        public string VCC { get { return m_VCC; } }
        public uint DaysInService { get { return m_DaysInService; } }
        public uint NumberOfAccesses { get { return m_NumberOfAccesses; } }
        public bool DoorContactClosed { get { return (m_Flags & 0x01) != 0; } }
        public bool DSTActive { get { return (m_Flags & 0x02) != 0; } }
        public bool KeyOverrideActive { get { return (m_Flags & 0x04) != 0; } }
        public bool PrivacyEngaged { get { return (m_Flags & 0x08) != 0; } }
        public bool RemoteUnlockEnabled { get { return (m_Flags & 0x10) != 0; } }
        public bool RemoteUnlockEngaged { get { return (m_Flags & 0x20) != 0; } }
        public LockFunctions LockFunction { get { return m_LockFunction; } }
        public string LastKeyPressed { get { return m_LastKeyPressed; } }

        protected override string GetMsgName()
        {
            return ("Diagnostics Request");
        }

        #endregion

    }
}
