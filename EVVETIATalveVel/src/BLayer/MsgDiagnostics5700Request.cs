using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Reads a 5700 lock's diagnostic readings into a LockDiagnostic5700, in the 5800 message
    /// framing (CommonRequestMsg_FIPS). Request: the header only. Reply (31 bytes), numbers low
    /// byte first:
    ///   0-3   [1F][00][cmd][status]
    ///   4-7   lock clock, seconds since 1 Jan 2000
    ///   8-10  firmware major, minor, build
    ///   11-12 RF board major, minor; 13-15 Ember major, minor, build (all 0 when absent)
    ///   16-17 battery, 18-19 VCC, in hundredths of a volt; 20-21 processor, hundredths of a MHz
    ///   22    flags: 0x01 key override, 0x02 privacy, 0x04 door contact, 0x08 REX engaged,
    ///         0x10 DST in effect
    ///   23    lock function as its BHMA number (TalveVelConvert.ToBHMAVal)
    ///   24-27 seconds in use
    ///   28    last key pressed, an ASCII character, 0 for none
    ///   29-30 [FF][FF]
    /// </summary>
    internal class MsgDiagnostics5700Request : CommonRequestMsg_FIPS
    {
        private LockDiagnostic5700 m_LD;

        public MsgDiagnostics5700Request(LockDiagnostic5700 LD)
        {
            m_LD = LD;
            m_MsgType = MessageTypes.CMD_GET_DIAGNOSTICS;
            m_Buf = null;
            FillHeader();
        }

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            try
            {
                m_LD.LockClock = TalveVelConvert.ToDateTime(ToUInt32(4));
                m_LD.MajorVersion = m_Buf[8];
                m_LD.MinorVersion = m_Buf[9];
                m_LD.BuildVersion = m_Buf[10];
                m_LD.RF_MajorVer = m_Buf[11];
                m_LD.RF_MinorVer = m_Buf[12];
                m_LD.Ember_MajorVer = m_Buf[13];
                m_LD.Ember_MinorVer = m_Buf[14];
                m_LD.Ember_Build = m_Buf[15];
                m_LD.BatteryVoltage = m_Buf[16] | (m_Buf[17] << 8);
                m_LD.VCC = m_Buf[18] | (m_Buf[19] << 8);
                m_LD.ProcessorFrequency = m_Buf[20] | (m_Buf[21] << 8);
                m_LD.KeyOverrideEngaged = (m_Buf[22] & 0x01) != 0;
                m_LD.PrivacyEngaged = (m_Buf[22] & 0x02) != 0;
                m_LD.DoorContactEngaged = (m_Buf[22] & 0x04) != 0;
                m_LD.REXEngaged = (m_Buf[22] & 0x08) != 0;
                m_LD.DSTInEffect = (m_Buf[22] & 0x10) != 0;
                m_LD.LockFunction = TalveVelConvert.ToLockFunctions(m_Buf[23]);
                m_LD.SecondsInUse = ToUInt32(24);
                m_LD.LastKey = (m_Buf[28] == 0) ? string.Empty : Convert.ToChar(m_Buf[28]).ToString();
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("Index out of range in " + GetMsgName());
            }
        }

        private uint ToUInt32(int index)
        {
            return (uint)(m_Buf[index] | (m_Buf[index + 1] << 8) | (m_Buf[index + 2] << 16) | (m_Buf[index + 3] << 24));
        }

        protected override string GetMsgName()
        {
            return "5700 Diagnostics Request";
        }
    }
}
