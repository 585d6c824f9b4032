/*
 * Holds one named weekly schedule: a flag for each day of the week, a start and end time, a record
 * ID and the SolTimeZoneId it refers to. Init clears every field, leaving no day selected and both
 * times at zero.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region Schedule Class
    [Serializable()]
    public class CSchedule : CBaseWorkingClass
    {
        private uint m_ID;
        private string m_Name;
        private bool m_Sun;
        private bool m_Mon;
        private bool m_Tue;
        private bool m_Wed;
        private bool m_Thu;
        private bool m_Fri;
        private bool m_Sat;
        /// <summary>
        /// Start and End are plain TimeSpan values. Nothing in this class checks that End comes
        /// after Start or that either stays under one day.
        /// </summary>
        private TimeSpan m_Start;
        private TimeSpan m_End;
        private uint m_SolTimeZoneID;

        public uint ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool Sun
        {
            get { return m_Sun; }
            set { m_Sun = value; }
        }

        public bool Mon
        {
            get { return m_Mon; }
            set { m_Mon = value; }
        }

        public bool Tue
        {
            get { return m_Tue; }
            set { m_Tue = value; }
        }

        public bool Wed
        {
            get { return m_Wed; }
            set { m_Wed = value; }
        }

        public bool Thu
        {
            get { return m_Thu; }
            set { m_Thu = value; }
        }

        public bool Fri
        {
            get { return m_Fri; }
            set { m_Fri = value; }
        }

        public bool Sat
        {
            get { return m_Sat; }
            set { m_Sat = value; }
        }

        public TimeSpan Start
        {
            get { return m_Start; }
            set { m_Start = value; }
        }

        public TimeSpan End
        {
            get { return m_End; }
            set { m_End = value; }
        }
        public uint SolTimeZoneId
        {
            get { return m_SolTimeZoneID; }
            set { m_SolTimeZoneID = value;}
        }

        public CSchedule()
        {

        }

        /// <summary>
        /// SolTimeZoneId is reset through its property, which stores the value straight into
        /// m_SolTimeZoneID, so the effect matches the field assignments.
        /// </summary>
        public override bool Init()
        {
            m_ID = 0;
            m_Name = string.Empty;
            m_Sun = false;
            m_Mon = false;
            m_Tue = false;
            m_Wed = false;
            m_Thu = false;
            m_Fri = false;
            m_Sat = false;
            m_Start = new TimeSpan(0,0,0);
            m_End = new TimeSpan(0, 0, 0);
            SolTimeZoneId = 0;
           return true; 
        }
    }
    #endregion
}
