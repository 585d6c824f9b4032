using System;
using System.Security.Permissions;

using EVVETIA.TalveVel.PLayer;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// This class handles the date setting for the daylight savings time
    /// </summary>
    public class DSTDelimiter
    {
        /// <summary>
        /// lower bound of the month value
        /// </summary>
        private const int MonthMin = 1;
        /// <summary>
        /// upper bound of the month value
        /// </summary>
        private const int MonthMax = 12;
        /// <summary>
        /// lower bound of the week value
        /// </summary>
        private const int WeekMin = 1;
        /// <summary>
        /// upper bound of the week value
        /// </summary>
        private const int WeekMax = 5;
        /// <summary>
        /// lower bound of the hour value
        /// </summary>
        private const int HourMin = 0;
        /// <summary>
        /// upper bound of the hour value
        /// </summary>
        private const int HourMax = 23;
        /// <summary>
        /// lower bound of the minutes value
        /// </summary>
        private const int MinuteMin = 0;
        /// <summary>
        /// upper bound of the minutes value
        /// </summary>
        private const int MinuteMax = 59;
        /// <summary>
        /// Local variable to hold the month value
        /// </summary>
        private int m_Month;
        /// <summary>
        /// Local variable to hold the hour value
        /// </summary>
        private int m_Hour;
        /// <summary>
        /// Local variable to hold the minutes value
        /// </summary>
        private int m_Minute;
        /// <summary>
        /// Local variable to hold the weeks value
        /// </summary>
        private int m_Week;
        /// <summary>
        /// Local variable to hold the day of the week value
        /// </summary>
        private DayOfWeek m_DayOfTheWeek;
        /// <summary>
        /// local variable to hold the hard date value
        /// </summary>
        private int m_HardDate;
        /// <summary>
        /// Local variable to hold if it is the Hard Date or not
        /// </summary>
        private bool m_UseHardDate;
        /// <summary>
        /// Local variable to hold the year value
        /// </summary>
        private int m_Year;

        /// <summary>
        /// Class constructor
        /// </summary>
        public DSTDelimiter()
        {
            // Goes through the setters so each value is range-checked. An unset field would be 0,
            // which makes the Month and Week getters throw.
            Month = 1;
            Hour = 0;
            Minute = 0;
            Week = 1;
            DayOfTheWeek = DayOfWeek.Sunday;
            m_HardDate = 0;
            UsingHardDate = false;
            // The rule-based form (week and weekday) defaults to the current year, read at
            // construction.
            Year = DateTime.Now.Year;

        }

        /// <summary>
        /// Class constructor with entered values
        /// </summary>
        /// <param name="_Month">Month</param>
        /// <param name="_Hour">Hour</param>
        /// <param name="_Minute">Minute</param>
        /// <param name="_Week">Week</param>
        /// <param name="_DayOfTheWeek">Day of the week</param>
        public DSTDelimiter(int _Month, int _Hour, int _Minute, int _Week, DayOfWeek _DayOfTheWeek)
        {
            Month = _Month;
            Hour = _Hour;
            Minute = _Minute;
            Week = _Week;
            DayOfTheWeek = _DayOfTheWeek;
            m_HardDate = 0;
            UsingHardDate = false;
            Year = DateTime.Now.Year;
        }
        /// <summary>
        /// Fixed-date form. Week and DayOfTheWeek get placeholder values only so their getters stay
        /// valid, and _Year is stored without any range check.
        /// </summary>
        public DSTDelimiter(int _Month, int _Hour, int _Minute, int _Year, int _HardDate)
        {
            Month = _Month;
            Hour = _Hour;
            Minute = _Minute;
            Week = 1;
            DayOfTheWeek = DayOfWeek.Sunday;
            m_HardDate = _HardDate;
            Year = _Year;
            // Set after the other fields, so the object only reports the fixed-date form once
            // every setter has passed. A setter exception leaves no half-built object.
            UsingHardDate = true;
        }

        /// <summary>
        /// Property handling day of the week
        /// </summary>
        public DayOfWeek DayOfTheWeek
        {
            get { return m_DayOfTheWeek; }
            set { m_DayOfTheWeek = value; }
        }

        /// <summary>
        /// Property handling week
        /// </summary>
        /// <remarks>Limiting value</remarks>
        /// <exception cref="EPlexException">Thrown if the weeks value is out ouf range</exception>
        public int Week
        {
            // Both getter and setter check the range 1 to 5. Because the setter rejects bad
            // values, the getter check only fails if the field was never assigned.
            get
            {
                if (m_Week >= WeekMin && m_Week <= WeekMax)
                    return m_Week;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
            set
            {
                // An out-of-range value throws EPlexException and keeps the previous value. For
                // example, Week = 6 throws and the old value remains.
                if (value >= WeekMin && value <= WeekMax)
                    m_Week = value;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
        }

        /// <summary>
        /// Property handling month
        /// </summary>
        /// <remarks>Limiting value</remarks>
        /// <exception cref="EPlexException">Thrown if the month value is out ouf range</exception>
        public int Month
        {
            get
            {
                if (m_Month >= MonthMin && m_Month <= MonthMax)
                    return m_Month;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
            // Accepts 1 to 12; 0 or 13 throws EPlexException.
            set
            {
                if (value >= MonthMin && value <= MonthMax)
                    m_Month = value;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
        }

        /// <summary>
        /// Property handling hour
        /// </summary>
        /// <remarks>Limiting value</remarks>
        /// <exception cref="EPlexException">Thrown if the Hour value is out ouf range</exception>
        public int Hour
        {
            get
            {
                if (m_Hour >= HourMin && m_Hour <= HourMax)
                    return m_Hour;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
            // Accepts 0 to 23 on a 24-hour clock; 24 throws.
            set
            {
                if (value >= HourMin && value <= HourMax)
                    m_Hour = value;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
        }

        /// <summary>
        /// Property handling minutes
        /// </summary>
        /// <remarks>Limiting value</remarks>
        /// <exception cref="EPlexException">Thrown if the Minute value is out ouf range</exception>
        public int Minute
        {
            get
            {
                if (m_Minute >= MinuteMin && m_Minute <= MinuteMax)
                    return m_Minute;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
            // Accepts 0 to 59; 60 throws.
            set
            {
                if (value >= MinuteMin && value <= MinuteMax)
                    m_Minute = value;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
        }

        /// <summary>
        /// Property to determine if it is HardDate or not
        /// </summary>
        public bool UsingHardDate
        {
            get { return m_UseHardDate; }
            set { m_UseHardDate = value; }
        }
        /// <summary>
        /// Property handling year
        /// </summary>
        public int Year
        {
            // Unlike the other fields, any int is accepted, including zero or negative values.
            get
            { return m_Year; }
            set { m_Year = value; }
        }


    }
}
