/*
 * Holds one time zone: an ID, a name, flags, and a list of CTimeZoneLine records.
 * InsertTimeZoneLine keeps the list in ascending RecordID order, and GetTimeZoneLine searches it.
 * Init must run before either method, because it creates the list both of them use.
 */
using System;
using System.Collections.Generic;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region Timezone Class
    [Serializable()]
    public class CTimeZone : CBaseWorkingClass
    {
        /// <summary>
        /// Public fields, unlike the rest of the class; Init sets both to false.
        /// </summary>
        public bool IsAlways;
        public bool IsNever;
        private Int32 m_ID;
        private string m_Name;
        private bool m_Default;
        private bool m_UsedBySchedule;
        private List<CTimeZoneLine> m_TimeZoneList;

        public Int32 ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool Default
        {
            get { return m_Default; }
            set { m_Default = value; }
        }

        public bool UsedBySchedule
        {
            get { return m_UsedBySchedule; }
            set { m_UsedBySchedule = value; }
        }

        public List<CTimeZoneLine> TimeZoneList
        {
            get { return m_TimeZoneList; }
            set { m_TimeZoneList = value; }
        }

        public CTimeZone()
        {

        }

        public override bool Init()
        {
            ID = 0;
            Name = string.Empty;
            Default = false;
            UsedBySchedule = false;
            TimeZoneList = new List<CTimeZoneLine>(4);
            IsAlways = false;
            IsNever= false;

            return true;
        }

        /// <summary>
        /// Linear search that returns the first line with the given RecordID, or null if none
        /// matches.
        /// </summary>
        public CTimeZoneLine GetTimeZoneLine(UInt32 recId)
        {
            foreach (CTimeZoneLine rec in TimeZoneList)
            {
                if (rec.RecordID == recId)
                    return rec;
            }
            return null;
        }

        /// <summary>
        /// Inserts before the first line with a larger RecordID. Lines with equal IDs therefore
        /// stay in arrival order, and a new largest ID goes to the end. For example, with IDs 1, 3,
        /// 5, inserting 4 lands at index 2.
        /// </summary>
        public void InsertTimeZoneLine(CTimeZoneLine rec)
        {
            if (TimeZoneList.Count == 0)
                TimeZoneList.Add(rec);
            else 
            {
                bool inserted = false;
                int i = 0;
                foreach (CTimeZoneLine record in TimeZoneList)
                {
                    if (record.RecordID > rec.RecordID)
                    {                        
                        // Breaking straight after Insert matters: continuing a foreach over a List
                        // that has just changed would throw InvalidOperationException.
                        TimeZoneList.Insert(i, rec);
                        inserted = true;
                        break;
                    }
                    i++;
                }
                // No larger RecordID was found, so i equals Count and Insert appends.
                if (!inserted)
                    TimeZoneList.Insert(i, rec);
            }
            
        }
    }
    #endregion
}
