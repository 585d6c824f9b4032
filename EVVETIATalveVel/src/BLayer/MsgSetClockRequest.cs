using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Sets the lock's clock and daylight-saving rules from the PC. The payload mirrors bytes 4 to
    /// 24 of the GetClock reply, starting at byte 3: 3-6 seconds since 2000 (low byte first,
    /// through ToSecondsSinceY2K, so standard time), 7-12 DST start as month, week (5 = last),
    /// weekday (0 = Sunday), hour, minutes, bias in minutes, 13-18 DST end in the same order,
    /// 19-22 zero, 23 DST used (1) or not (0); then [FF][FF]. Reply: the status only.
    /// </summary>
    internal class MsgSetClockRequest : CommonRequestMsg_FIPS
    {
        #region [ Boiler Code ]

        public MsgSetClockRequest()
        {
            m_MsgType   = MessageTypes.CMD_SET_CLOCK;
            m_Buf       = null;

            FillHeader();
        }

        #endregion

        #region [ Msg Build & Parse ]

        protected override void BuildSendMsg(ref ErrorInfo EI)
        {
            uint seconds = TalveVelConvert.ToSecondsSinceY2K(DateTime.Now);
            m_Buf[3] = (byte)(seconds);
            m_Buf[4] = (byte)(seconds >> 8);
            m_Buf[5] = (byte)(seconds >> 16);
            m_Buf[6] = (byte)(seconds >> 24);

            DSTLimits DST;
            try
            {
                // Without daylight saving here the rules keep their defaults and the flag is 0.
                DST = new DSTLimits(true);
            }
            catch (EPlexException ex)
            {
                EI.SetIfClear(GetMsgName() + ": " + ex.Message);
                return;
            }
            WriteRule(7, DST.DSTStart, DST.DeltaMinutes);
            WriteRule(13, DST.DSTEnd, DST.DeltaMinutes);
            m_Buf[23] = (byte)(DST.IsDSTUsedHere ? 1 : 0);
        }

        private void WriteRule(int index, DSTDelimiter Rule, int Bias)
        {
            m_Buf[index] = Convert.ToByte(Rule.Month);
            m_Buf[index + 1] = Convert.ToByte(Rule.Week);
            m_Buf[index + 2] = Convert.ToByte((int)Rule.DayOfTheWeek);
            m_Buf[index + 3] = Convert.ToByte(Rule.Hour);
            m_Buf[index + 4] = Convert.ToByte(Rule.Minute);
            m_Buf[index + 5] = Convert.ToByte(Bias);
        }

        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
        }

        #endregion

        #region [ Private & Protected Methods ]

        protected override string GetMsgName()
        {
            return ("Set Clock Request");
        }

        #endregion

    }
}
