using System;

using EVVETIA.TalveVel.PLayer.Properties;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// One access schedule record: the active weekdays, a start and end time, the passage mode and
    /// the credential type.
    /// </summary>
    class ScheduleRecord_5700 : LockRecordBase5700
    {

        #region Internal Constants for Bit Manipulation
        /// <summary>
        /// Bits 0 to 6 of byte 3 hold Sunday to Saturday, so 0x3E means Monday to Friday.
        /// </summary>
        private const byte DOWSunday = (byte)0x01; // Lock DOW value is a BitFlag
        private const byte DOWMonday = (byte)0x02; // Lock DOW value is a BitFlag
        private const byte DOWTuesday = (byte)0x04; // Lock DOW value is a BitFlag
        private const byte DOWWednesday = (byte)0x08; // Lock DOW value is a BitFlag
        private const byte DOWThursday = (byte)0x10; // Lock DOW value is a BitFlag
        private const byte DOWFriday = (byte)0x20; // Lock DOW value is a BitFlag
        private const byte DOWSaturday = (byte)0x40; // Lock DOW value is a BitFlag
        /// <summary>
        /// Bits of the special-flags byte 8: the two auto-passage bits exclude each other, and so
        /// do the two access-only bits.
        /// </summary>
        private const byte SchedFlagsAutoPassSched = (byte)0x80; // >SchedSpecialFlags: Auto-Passage Based on Schedule?        
        private const byte SchedFlagsAutoPass1stUser = (byte)0x40; // >SchedSpecialFlags: Auto-Passage Based on 1st Access Code?        
        private const byte SchedFlagsProxOnly = (byte)0x02; // >SchedSpecialFlags: Proximity-Access Only?
        private const byte SchedFlagsPINOnly = (byte)0x01;  // > SchedSpecialFlags: PIN-Access Only?
        #endregion

        #region Internal Constants for Setting String Property Values
        private const int HourMin = 0; // Min Hour value for Sched Start and End Times
        private const int HourMax = 23; // Max Hour value for Sched Start and End Times
        private const int MinuteMin = 0; // Min Minute value for Sched Start and End Times
        private const int MinuteMax = 59; // Max Minute value for Sched Start and End Times     
        #endregion

        #region Member fields
        private bool m_Sunday;
        private bool m_Monday;
        private bool m_Tuesday;
        private bool m_Wednesday;
        private bool m_Thursday;
        private bool m_Friday;
        private bool m_Saturday;
        private int m_StartHr;
        private int m_StartMinute;
        private int m_EndHr;
        private int m_EndMinute;
        private PassageModeTypes m_PMType;
        private AccessCredentialType m_AccessType;
        #endregion

        /// <summary>
        /// Constructor to initialize the schedule as closed
        /// </summary>
        public ScheduleRecord_5700()
        {
            this.Sunday = false;
            this.Monday = false;
            this.Tuesday = false;
            this.Wednesday = false;
            this.Thursday = false;
            this.Friday = false;
            this.Saturday = false;
            this.StartHour = ScheduleRecord_5700.HourMin;
            this.StartMinute = ScheduleRecord_5700.MinuteMin;
            this.EndHour = ScheduleRecord_5700.HourMin;
            this.EndMinute = ScheduleRecord_5700.MinuteMin;
            this.PMType = PassageModeTypes.Unknown;
            this.AccessType = AccessCredentialType.Unknown;
        }

        /// <summary>
        /// Take the raw data returned from the lock and convert it to properties within the class.
        /// </summary>
        /// <param name="data">passed simply for consistency in the calling indexing</param>
        public override bool ParseBufferData(byte[] data)
        {
            try
            {
                int rv = 0;
                this.Sunday = ((data[3] & DOWSunday) != 0);
                this.Monday = ((data[3] & DOWMonday) != 0);
                this.Tuesday = ((data[3] & DOWTuesday) != 0);
                this.Wednesday = ((data[3] & DOWWednesday) != 0);
                this.Thursday = ((data[3] & DOWThursday) != 0);
                this.Friday = ((data[3] & DOWFriday) != 0);
                this.Saturday = ((data[3] & DOWSaturday) != 0);
                // Times are big-endian minutes since midnight, e.g. 0x02 0x1C = 540 gives 09:00.
                rv = (data[4] * 0x0100);
                rv += data[5];
                this.StartHour = rv / 60;
                this.StartMinute = rv % 60;
                rv = (data[6] * 0x0100);
                rv += data[7];
                // An end value of 1440 gives 24:00; this works only because the EndMinute of 0
                // already passes the check in EndHour.
                this.EndHour = rv / 60;
                // Hour must be set before minute, because the EndMinute check reads the current
                // EndHour.
                this.EndMinute = rv % 60;
                if ((data[8] & SchedFlagsAutoPassSched) != 0)
                {
                    this.PMType = PassageModeTypes.Automatic;
                }
                else if ((data[8] & SchedFlagsAutoPass1stUser) != 0)
                {
                    this.PMType = PassageModeTypes.FirstAuthorized;
                }
                else
                {
                    this.PMType = PassageModeTypes.None;
                }

                // Both passage bits set is checked only after PMType is assigned, so the object is
                // left holding Automatic when this throws.
                if ((data[8] & SchedFlagsAutoPassSched) != 0 && (data[8] & SchedFlagsAutoPass1stUser) != 0)
                {
                    throw (new EPlexException("Invalid auto passage schedule settings - both ON SCHEDULE and ON 1ST USER are set"));
                }

                if ((data[8] & SchedFlagsProxOnly) != 0)
                {
                    this.AccessType = AccessCredentialType.CardOnly;
                }
                else if ((data[8] & SchedFlagsPINOnly) != 0)
                {
                    this.AccessType = AccessCredentialType.PINOnly;
                }
                else
                {
                    this.AccessType = AccessCredentialType.PINAndCard;
                }

                // Both access bits set is likewise checked after AccessType was assigned CardOnly.
                if ((data[8] & SchedFlagsProxOnly) != 0 && (data[8] & SchedFlagsPINOnly) != 0)
                {
                    throw (new EPlexException("Invalid Access Type schedule settings - both PIN ONLY and PIN & PROX are set"));
                }

            }
            catch (EPlexException ex)
            {
                string Buffer = "Error parsing Schedule record from lock: " + ex.Message;
                throw (new EPlexException(Buffer));
            }
            return (true);
        }

        #region Property Get/Set

        /// <summary>
        /// Get/Set the AccessType
        /// Set can only pass valid AccessTypes
        /// 
        /// This is the type of access check used during this day and time of this Access Schedule Record 
        /// (only relevant when the lock is a PIN Device and is in SCHEDULED ACCESS locking mode). See
        /// AccessCredentialType for more information.         
        /// </summary>
        public AccessCredentialType AccessType
        {
            get
            {
                return (this.m_AccessType);
            }
            set
            {
                this.m_AccessType = value;
            }
        }

        /// <summary>
        /// Get/Set the Passage Mode Type
        /// Set can only pass valid PassageModeTypes
        /// 
        /// This byte determines in the building is in Passage Mode during this access schedule record. 
        /// Passage Mode is the NORMALLY OPEN state. Passage Mode cannot exist without an access schedule and only one
        /// schedule can enable passage mode at any given time (
        /// </summary>
        public PassageModeTypes PMType
        {
            get
            {
                return (this.m_PMType);
            }
            set
            {
                // Only the four listed modes are accepted; any other enum value throws.
                if (value == PassageModeTypes.Automatic
                    || value == PassageModeTypes.FirstAuthorized
                    || value == PassageModeTypes.None
                    || value == PassageModeTypes.Unknown)
                {
                    this.m_PMType = value;
                }
                else
                {
                    throw (new EPlexException("Invalid PassageMode Type in Schedule record"));
                }
            }
        }

        /// <summary>
        /// Get/Set the EndMinute
        /// Set can only pass 0-59
        /// </summary>
        public int EndMinute
        {
            get
            {
                return (this.m_EndMinute);
            }
            set
            {
                // A minute is rejected if it is outside 0 to 59, or if it is non-zero while the
                // end hour is 24.
                if (value < MinuteMin || value > MinuteMax || (this.EndHour == 24 && value != 0))
                {
                    string buf = "Invalid End Time (" + string.Format("{0:D02}", this.EndHour) + ":" + string.Format("{0:D02}", value) + ")";
                    throw (new EPlexException(buf));
                }
                else
                {
                    this.m_EndMinute = value;
                }
            }
        }

        /// <summary>
        /// Get /Set the EndHour
        /// Set can only pass 0-24 (24 with EndMinute = 0 only)
        /// </summary>
        public int EndHour
        {
            get
            {
                return (this.m_EndHr);
            }
            set
            {
                // Hour 24 is allowed only while EndMinute is 0, so 24:00 is the only valid end
                // past 23:59.
                if (value < HourMin || value > HourMax)
                {
                    if (value == 24 && (this.EndMinute == 0))
                    {
                        this.m_EndHr = value;
                    }
                    else
                    {

                        string buf = "Invalid End Time (" + string.Format("{0:D02}", value) + ":" + string.Format("{0:D02}", this.EndMinute) + ")";
                        throw (new EPlexException(buf));
                    }
                }
                else
                {
                    this.m_EndHr = value;
                }
            }
        }

        /// <summary>
        /// Get /Set the StartMinute
        /// Set can only pass 0-59    
        /// </summary>
        public int StartMinute
        {
            get
            {
                return (this.m_StartMinute);
            }
            set
            {
                if (value < MinuteMin || value > MinuteMax)
                {
                    throw (new EPlexException("Invalid Minute value (" + value.ToString() + ")"));
                }
                this.m_StartMinute = value;
            }
        }

        /// <summary>
        /// Get /Set the StartHour
        /// Set can only pass 0-23    
        /// </summary>
        public int StartHour
        {
            get
            {
                return (this.m_StartHr);
            }
            set
            {
                if (value < HourMin || value > HourMax)
                {
                    throw (new EPlexException("Invalid Hour value (" + value.ToString() + ")"));
                }
                this.m_StartHr = value;
            }
        }
        /// <summary>
        /// Get/Set the Sunday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Sunday
        {
            get
            {
                return (m_Sunday);
            }
            set
            {
                m_Sunday = value;
            }
        }

        /// <summary>
        /// Get/Set the Monday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Monday
        {
            get
            {
                return (m_Monday);
            }
            set
            {
                m_Monday = value;
            }
        }

        /// <summary>
        /// Get/Set the Tuesday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Tuesday
        {
            get
            {
                return (m_Tuesday);
            }
            set
            {
                m_Tuesday = value;
            }
        }

        /// <summary>
        /// Get/Set the Wednesday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Wednesday
        {
            get
            {
                return (m_Wednesday);
            }
            set
            {
                m_Wednesday = value;
            }
        }

        /// <summary>
        /// Get/Set the Thursday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Thursday
        {
            get
            {
                return (m_Thursday);
            }
            set
            {
                m_Thursday = value;
            }
        }
        /// <summary>
        /// Get/Set the Friday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Friday
        {
            get
            {
                return (m_Friday);
            }
            set
            {
                m_Friday = value;
            }
        }
        /// <summary>
        /// Get/Set the Saturday flag. TRUE = this day of the week is active in the Access Schedule Record
        /// </summary>
        public bool Saturday
        {
            get
            {
                return (m_Saturday);
            }
            set
            {
                m_Saturday = value;
            }
        }
        #endregion


    }
}
