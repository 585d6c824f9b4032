/*
 * Describes a daylight saving time rule as a start and an end DSTDelimiter plus a shift in
 * minutes, either supplied by the caller or read from the current system time zone.
 * SetToSystemValues checks that the zone uses DST and that its start falls on the same weekday
 * this year and next. It then turns this year's start and end instants into week-of-month
 * delimiters through GetSystemVals, which uses AreThereFiveDOWsInMonth to pick a sample year.
 */
using System;
using System.Globalization;

namespace EVVETIA.TalveVel.BLayer
{
    public class DSTLimits
    {
        private enum StartOrEnd { Start, End };
        private int m_DeltaMinutes;
        private DSTDelimiter m_DSTStart;
        private DSTDelimiter m_DSTEnd;

        /// <summary>
        /// Shared by the first two constructors so the delimiters are never null and the shift
        /// starts at zero before any system values are read.
        /// </summary>
        private void Init()
        {
            DSTStart = new DSTDelimiter();
            DSTEnd = new DSTDelimiter();
            DeltaMinutes = 0;
        }

        public DSTLimits()
        {
            Init();
        }

        public DSTLimits(bool SystemValues)
        {
            Init();
            if (SystemValues)
            {
                SetToSystemValues();
            }
        }

        /// <summary>
        /// The shift passes through its setter, so a negative value throws here; the delimiters are
        /// stored as given.
        /// </summary>
        public DSTLimits(DSTDelimiter _DSTStart, DSTDelimiter _DSTEnd, int _DeltaMinutes)
        {
            DSTStart = _DSTStart;
            DSTEnd = _DSTEnd;
            DeltaMinutes = _DeltaMinutes;
        }

        public bool IsDSTUsedHere
        {
            get
            {
                TimeZone thisZone = TimeZone.CurrentTimeZone;
                // A positive Delta for the current year means the zone applies a shift; a zone
                // without DST reports zero.
                DaylightTime daylightTime = thisZone.GetDaylightChanges(DateTime.Now.Year);
                if (daylightTime.Delta.Ticks > 0)
                    return true;
                return false;
            }
        }

        private bool IsFloatingDSTDate
        {
            get
            {
                if (IsDSTUsedHere)
                {
                    TimeZone thisZone = TimeZone.CurrentTimeZone;
                    DaylightTime thisDLT = thisZone.GetDaylightChanges(DateTime.Now.Year);
                    DaylightTime nextDLT = thisZone.GetDaylightChanges(DateTime.Now.Year + 1);
                    // The same start weekday in two consecutive years points to a weekday-based
                    // rule rather than a fixed calendar date; false is also returned when DST is
                    // unused.
                    if (thisDLT.Start.DayOfWeek == nextDLT.Start.DayOfWeek)
                    {
                        return true;
                    }
               }
                return false;
            }
        }
        private bool AreThereFiveDOWsInMonth(int Year, int Month, DayOfWeek DOW)
        {
            DateTime DT = new DateTime(Year, Month, 1);
            DateTime MondayInMonth = DT;
            int cntr = 0;
            // Steps forward from the 1st until the wanted weekday; cntr caps the loop at eight
            // steps.
            while(DOW != MondayInMonth.DayOfWeek && cntr++<8)
            {
                MondayInMonth += new TimeSpan(1, 0,0,0);
            }
            // A 31-day month whose 1st is the wanted weekday gives the 1st and then the 29th,
            // still in the month, so true; a 28-day February gives March 1st, so false.
            DateTime SameDowNextMonth = MondayInMonth + new TimeSpan(28, 0,0,0); //28 Days in advance;
            return (MondayInMonth.Month == SameDowNextMonth.Month);
        }

        private DSTDelimiter GetSystemVals(DateTime DTVal, StartOrEnd Delim)
        {
            DSTDelimiter returnVal = new DSTDelimiter();

            int cycle = 0;
            // Tries DTVal's year and up to seven later ones until the month holds five of DTVal's
            // weekday, so a transition on the last such weekday lands in week 5; February skips
            // the search and cycle stays zero.
            if(DTVal.Month != 2) //No years without Feb 22-28 week, since that would not have five DOWs.
            {
                bool FiveDaysWeAreLookingFor = false;
                while (cycle <= 7 && !FiveDaysWeAreLookingFor)
                {
                   FiveDaysWeAreLookingFor = AreThereFiveDOWsInMonth(DTVal.Year + cycle, DTVal.Month, DTVal.DayOfWeek);
                   if (!FiveDaysWeAreLookingFor)
                   {
                        cycle++;
                   }
                }
                if (!FiveDaysWeAreLookingFor) //should have been found.
                {
                    throw new EPlexException("No year found with five Weekdays in month");
                }
            }
            TimeZone thisZone = TimeZone.CurrentTimeZone;
            DaylightTime daylightTime = thisZone.GetDaylightChanges(DTVal.Year + cycle);
            // The week comes from the sample year's transition day: day 29 gives 29 / 7 + 1 = 5,
            // and day 10 gives 2.
            if (Delim == StartOrEnd.Start)
                returnVal.Week = daylightTime.Start.Day / 7 + 1;
            else
                returnVal.Week = daylightTime.End.Day / 7 + 1;
            returnVal.UsingHardDate = false;
            // Month, weekday and time come from DTVal itself, not from the sample year.
            returnVal.Month = DTVal.Month;
            returnVal.DayOfTheWeek = DTVal.DayOfWeek;
            returnVal.Hour = DTVal.Hour;
            returnVal.Minute = DTVal.Minute;
            return returnVal;
        }

        public void SetToSystemValues() //This works when having one floating DST date
        {                               //If having a hard date, we bail out!
            // With no DST in the zone, nothing changes and the object keeps its current delimiters
            // and shift.
            if (IsDSTUsedHere)
            {
                if (IsFloatingDSTDate)
                {
                    TimeZone thisZone = TimeZone.CurrentTimeZone;
                    DaylightTime thisDLT = thisZone.GetDaylightChanges(DateTime.Now.Year);
                    DSTStart = GetSystemVals(thisDLT.Start, StartOrEnd.Start);
                    DSTEnd = GetSystemVals(thisDLT.End, StartOrEnd.End);
                    // Written straight to the field, bypassing the setter check.
                    m_DeltaMinutes = Convert.ToInt32(thisDLT.Delta.TotalMinutes);
                }
                else
                {
                    // The flags are set before the throw, so after a caller catches the exception
                    // the delimiters stay marked as hard dates.
                    DSTStart.UsingHardDate = true;
                    DSTEnd.UsingHardDate = true;
                    throw new EPlexException("Hard Date DST - not coded");
                }       
            }
        }

        public DSTDelimiter DSTStart 
        {
            get
            {
                return m_DSTStart;
            }
            set
            {
                m_DSTStart = value;
            }
        }

        public DSTDelimiter DSTEnd
        {
            get
            {
                return m_DSTEnd;
            }
            set
            {
                m_DSTEnd = value;
            }
        }

        public int DeltaMinutes
        {
            get
            {
                if (m_DeltaMinutes >= 0)
                    return m_DeltaMinutes;
                else
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
            }
            set
            {
                if (value >= 0)
                {
                    m_DeltaMinutes = value;
                }
                else
                {
                    throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrDSTFieldOutOfRange);
                }
            }
        }



    }
}
