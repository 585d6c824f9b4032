/*
 * Requests the device clock and decodes the reply; the request carries no payload, so only the
 * header is filled at construction. ParseReceivedData reads the reply buffer at fixed offsets only
 * when the status byte reports success: a 32-bit little-endian seconds count from 2000-01-01, then
 * two six-byte daylight-saving rules (start and end) and a flag byte. The properties expose the
 * raw rule fields, and DSTStartStr/DSTEndStr turn them into readable text through three small
 * lookup helpers.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    internal class MsgGetClockRequest : CommonRequestMsg_FIPS
    {
        /// <summary>
        /// Raw seconds since 2000-01-01 as sent by the device, assembled from reply bytes 4 to 7.
        /// </summary>
        private int m_Timestamp;
        /// <summary>
        /// Device time derived from m_Timestamp; the DateTime has unspecified kind, so no time zone
        /// is applied.
        /// </summary>
        private System.DateTime m_MUnitDate;

        /// <summary>
        /// DST start rule fields, copied byte for byte from reply offsets 8 to 13.
        /// </summary>
        private int m_DSTStartMonth;
        private int m_DSTStartWeekOfMonth;
        private int m_DSTStartDayOfWeek;
        private int m_DSTStartHour;
        private int m_DSTStartMinutes;
        private int m_DSTStartMinutesBias;
        private int m_DSTEndMonth;
        private int m_DSTEndWeekOfMonth;
        private int m_DSTEndDayOfWeek;
        private int m_DSTEndHour;
        private int m_DSTEndMinutes;
        private int m_DSTEndMinutesBias;
        /// <summary>
        /// Set from reply byte 24, where any nonzero value means true; the setter can later
        /// overwrite it.
        /// </summary>
        private bool m_DSTUsedHere;


        #region Constructors
        /// <summary>
        /// m_MsgType is assigned before FillHeader runs, and the buffer is cleared.
        /// </summary>
        public MsgGetClockRequest()
        {
            m_MsgType = MessageTypes.CMD_GET_CLOCK;

            m_Buf = null;
            FillHeader();
        }
        #endregion
        #region Protected Members

        /// <summary>
        /// If the status is not success, every field keeps its previous value, which is the default
        /// zero or false on a new instance.
        /// </summary>
        protected override void ParseReceivedData(ref ErrorInfo EI)
        {
            try
            {
                if (TalveVelConvert.ToMessageStatuses(this.m_Buf[3]) == MessageStatuses.MUNITCOMM_STSERR_SUCCESS)
                {
                    // Little-endian assembly: bytes 4..7 = 0x10,0x00,0x00,0x00 give 16, so the
                    // date below is 2000-01-01 00:00:16. If byte 7 is 0x80 or higher, the shift
                    // sets the sign bit and the result is negative, which moves the date before
                    // 2000.
                    m_Timestamp = Convert.ToInt32(m_Buf[4]);
                    m_Timestamp = m_Timestamp | Convert.ToInt32(m_Buf[5] << 8);
                    m_Timestamp = m_Timestamp | Convert.ToInt32(m_Buf[6] << 16);
                    m_Timestamp = m_Timestamp | Convert.ToInt32(m_Buf[7] << 24);

                    m_MUnitDate = new System.DateTime(2000, 1, 1);
                    m_MUnitDate = m_MUnitDate.AddSeconds(m_Timestamp);

                    // Start rule layout: month, week of month, day of week, hour, minutes, bias.
                    m_DSTStartMonth = Convert.ToInt32(m_Buf[8]);
                    m_DSTStartWeekOfMonth = Convert.ToInt32(m_Buf[9]);
                    m_DSTStartDayOfWeek = Convert.ToInt32(m_Buf[10]);
                    m_DSTStartHour = Convert.ToInt32(m_Buf[11]);
                    m_DSTStartMinutes = Convert.ToInt32(m_Buf[12]);
                    m_DSTStartMinutesBias = Convert.ToInt32(m_Buf[13]);

                    // End rule uses the same six-field layout at offsets 14 to 19; bytes 20 to 23
                    // are not read here.
                    m_DSTEndMonth = Convert.ToInt32(m_Buf[14]);
                    m_DSTEndWeekOfMonth = Convert.ToInt32(m_Buf[15]);
                    m_DSTEndDayOfWeek = Convert.ToInt32(m_Buf[16]);
                    m_DSTEndHour = Convert.ToInt32(m_Buf[17]);
                    m_DSTEndMinutes = Convert.ToInt32(m_Buf[18]);
                    m_DSTEndMinutesBias = Convert.ToInt32(m_Buf[19]);

                    if (m_Buf[24] == 0)
                        m_DSTUsedHere = false;
                    else
                        m_DSTUsedHere = true;
                }
            }
            catch (IndexOutOfRangeException)
            {
                // A reply shorter than 25 bytes ends here, with the fields read so far kept and an
                // error text passed to the ErrorInfo.
                EI.SetIfClear("Index out of range in " + GetMsgName());
            }
        }

        /// <summary>
        /// Intentionally empty, because the clock request sends nothing beyond the header.
        /// </summary>
        protected override void BuildSendMsg(ref ErrorInfo EI)
        { // No parameters
        }


        /// <summary>
        /// Returns the start rule's bias; the end bias is stored but has no getter.
        /// </summary>
        public int Offset
        {
            get { return m_DSTStartMinutesBias; }
        }

        public int DSTStartMonth
        {
            get {return m_DSTStartMonth;}
        }

        public int DSTStartWeekOfMonth
        {
            get { return m_DSTStartWeekOfMonth; }
        }

        public int DSTStartDayOfWeek
        {
            get { return m_DSTStartDayOfWeek; }
        }

        public int DSTStartHour
        {
            get { return m_DSTStartHour; }
        }

        public int DSTStartMinutes
        {
            get { return m_DSTStartMinutes; }
        }

        public int DSTEndMonth
        {
            get { return m_DSTEndMonth; }
        }

        public int DSTEndWeekOfMonth
        {
            get { return m_DSTEndWeekOfMonth; }
        }

        public int DSTEndDayOfWeek
        {
            get { return m_DSTEndDayOfWeek; }
        }

        public int DSTEndHour
        {
            get { return m_DSTEndHour; }
        }

        public int DSTEndMinutes
        {
            get { return m_DSTEndMinutes; }
        }

        public bool DSTUsedHere
        {
            get { return m_DSTUsedHere; }
            set { m_DSTUsedHere = value; }
        }

        /// <summary>
        /// Maps week-of-month 1 to 4 to ordinals and 5 to "last"; any other value gives "?".
        /// </summary>
        private string WeekOrdinal(int OrdValue)
        {
            string RetVal = "?";

            switch (OrdValue)
            {
                case 1:
                    RetVal = "1st"; break;
                case 2:
                    RetVal = "2nd"; break;
                case 3:
                    RetVal = "3rd"; break;
                case 4:
                    RetVal = "4th"; break;
                case 5:
                    RetVal = "last"; break;
            }

            return RetVal;
        }

        /// <summary>
        /// Day numbering starts at 0 for Sunday; values outside 0 to 6 give "?".
        /// </summary>
        private string DayOfWeekAbbrev (int OrdValue)
        {
            string RetVal = "?";

            switch (OrdValue)
            {
                case 0:
                    RetVal = "Sun"; break;
                case 1:
                    RetVal = "Mon"; break;
                case 2:
                    RetVal = "Tue"; break;
                case 3:
                    RetVal = "Wed"; break;
                case 4:
                    RetVal = "Thu"; break;
                case 5:
                    RetVal = "Fri"; break;
                case 6:
                    RetVal = "Sat"; break;
            }

            return RetVal;
        }

        /// <summary>
        /// Months are 1-based; 0 or anything above 12 gives "?".
        /// </summary>
        private string MonthAbbrev(int OrdValue)
        {
            string RetVal = "?";

            switch (OrdValue)
            {
                case 1:
                    RetVal = "Jan"; break;
                case 2:
                    RetVal = "Feb"; break;
                case 3:
                    RetVal = "Mar"; break;
                case 4:
                    RetVal = "Apr"; break;
                case 5:
                    RetVal = "May"; break;
                case 6:
                    RetVal = "Jun"; break;
                case 7:
                    RetVal = "Jul"; break;
                case 8:
                    RetVal = "Aug"; break;
                case 9:
                    RetVal = "Sep"; break;
                case 10:
                    RetVal = "Oct"; break;
                case 11:
                    RetVal = "Nov"; break;
                case 12:
                    RetVal = "Dec"; break;
            }

            return RetVal;
        }
        /// <summary>
        /// Example: week 5, day 0, month 3, hour 2, minutes 0 gives "last Sun Mar 02h00".
        /// </summary>
        public string DSTStartStr
        {
            get
            {
                string RetVal = WeekOrdinal(m_DSTStartWeekOfMonth);
                RetVal += " " + DayOfWeekAbbrev(m_DSTStartDayOfWeek);
                RetVal += " " + MonthAbbrev(m_DSTStartMonth);
                // The "d02" format pads each number to at least two digits, so hour 2 and minute 5
                // become "02h05".
                RetVal += " " + string.Format("{0:d02}h{1:d02}", m_DSTStartHour, m_DSTStartMinutes);

                return RetVal;
            }
        }
        /// <summary>
        /// Same layout as DSTStartStr, built from the end rule fields.
        /// </summary>
        public string DSTEndStr
        {
            get
            {
                string RetVal = WeekOrdinal(m_DSTEndWeekOfMonth);
                RetVal += " " + DayOfWeekAbbrev(m_DSTEndDayOfWeek);
                RetVal += " " + MonthAbbrev(m_DSTEndMonth);
                RetVal += " " + string.Format("{0:d02}h{1:d02}", m_DSTEndHour, m_DSTEndMinutes);

                return RetVal;
            }
        }

        /// <summary>
        /// Also used in the index-out-of-range error text.
        /// </summary>
        protected override string GetMsgName()
        {
            return "Get Clock Request";
        }

        #endregion

    }
}
