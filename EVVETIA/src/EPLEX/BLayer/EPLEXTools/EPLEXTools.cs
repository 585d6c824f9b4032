/*
 * Defines serializable data records for time zones, holidays and vacations, door schedules,
 * per-user door access, operators, site setup and doors. Each type derives from CBaseWorkingClass
 * and overrides Init, which resets its fields to fixed defaults and returns true. Constructors
 * have empty bodies, so strings stay null and arrays unallocated until Init runs.
 * CDoorUserAccessInfo nests an array of CDoorUserSpecificAccess and CUserAccessInfo an array of
 * CDoorAccessSchedule, both sized by EPLEXStaticUtilities.MAX_SCHEDULES with null slots for
 * callers to fill. CTimeZoneLine packs its eight day flags into one byte through its Days
 * property.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// One time-zone entry: an ID and record ID, eight day flags, a start and end DateTime, and
    /// four Int64 values V1 to V4. The flags are kept as separate bools, and the Days property
    /// converts them to and from a single byte using the masks below.
    /// </summary>
    [Serializable]
    public class CTimeZoneLine : CBaseWorkingClass
    {
        /// <summary>
        /// One bit per flag, from holiday at the high bit (0x80) down to Saturday at the low bit
        /// (0x01). No two masks share a bit, so any combination sums to at most 0xFF and fits in a
        /// byte.
        /// </summary>
        public const byte TZ900_HOLIDAY_MASK	= 0x80;
		public const byte TZ900_SUNDAY_MASK		= 0x40;
		public const byte TZ900_MONDAY_MASK		= 0x20;
		public const byte TZ900_TUESDAY_MASK	= 0x10;
		public const byte TZ900_WEDNESDAY_MASK	= 0x08;
		public const byte TZ900_THURSAY_MASK	= 0x04;
		public const byte TZ900_FRIDAY_MASK		= 0x02;
		public const byte TZ900_SATURDAY_MASK	= 0x01;

        private byte m_days = 0;

        int m_TimeZoneID;
        int m_RecordID;
        bool m_Hol;
        bool m_Sun;
        bool m_Mon;
        bool m_Tue;
        bool m_Wed;
		bool m_Thu;
        bool m_Fri;
        bool m_Sat;

		DateTime m_Start;
		DateTime m_End;

        /// <summary>
        /// Stored and returned as given. Nothing in this class reads or interprets these four
        /// values, and Init sets each of them to zero.
        /// </summary>
        Int64 m_V1;
        Int64 m_V2;
        Int64 m_V3;
        Int64 m_V4;

        #region Properties

        public int TimeZoneID
        {
            get { return m_TimeZoneID; }
            set { m_TimeZoneID = value; }
        }
        public int RecordID
        {
            get { return m_RecordID; }
            set { m_RecordID = value; }
        }

        public bool Hol
        {
            get { return m_Hol; }
            set { m_Hol = value; }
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

		// Start and end of the time window as date/time values
		//
        public DateTime Start
        {
            get { return m_Start; }
            set { m_Start = value; }
		}
		public DateTime End
		{
			get { return m_End; }
			set { m_End = value; }
		}

        public Int64 V1
        {
            get { return m_V1; }
            set { m_V1 = value; }
        }
        public Int64 V2
        {
            get { return m_V2; }
            set { m_V2 = value; }
        }
        public Int64 V3
        {
            get { return m_V3; }
            set { m_V3 = value; }
        }
        public Int64 V4
        {
            get { return m_V4; }
            set { m_V4 = value; }
        }

        #endregion

        public CTimeZoneLine()
        {
        }

        /// <summary>
        /// Resets the line to an empty entry: both IDs zero, no days selected, Start and End at
        /// midnight 1 January 1900, and V1 to V4 zero. The flags are cleared through their
        /// properties, so the Days getter returns 0 right after Init.
        /// </summary>
        public override bool Init()
        {
            TimeZoneID = 0;
            RecordID = 0;
            m_days = 0;
            Hol = false;
            Sun = false;
            Mon = false;
            Tue = false;
            Wed = false;
            Thu = false;
            Fri = false;
            Sat = false;

			Start = new DateTime(1900, 1, 1, 0, 0, 0);
			End = new DateTime(1900, 1, 1, 0, 0, 0);
			
			V1 = 0;
            V2 = 0;
            V3 = 0;
            V4 = 0;
            return true;
        }

        /// <summary>
        /// Packed view of the eight day flags. Reads and writes both go through the bool
        /// properties, so a change made through Hol, Sun and the others shows up in Days at once,
        /// and setting Days updates every one of them.
        /// </summary>
        public byte Days
        {
            get            {
                // Adds the mask of each flag that is set. The masks are disjoint, so adding them
                // equals a bitwise OR and cannot overflow the byte. Example: with Hol and Mon set
                // and the rest clear, the result is 0x80 + 0x20 = 0xA0, or 160.
                byte v = 0;
                v += (Hol ?	TZ900_HOLIDAY_MASK : (byte)0);
                v += (Sun ?	TZ900_SUNDAY_MASK : (byte)0);
                v += (Mon ? TZ900_MONDAY_MASK : (byte)0);
                v += (Tue ? TZ900_TUESDAY_MASK : (byte)0);
                v += (Wed ? TZ900_WEDNESDAY_MASK : (byte)0);
                v += (Thu ? TZ900_THURSAY_MASK : (byte)0);
                v += (Fri ? TZ900_FRIDAY_MASK : (byte)0);
                v += (Sat ? TZ900_SATURDAY_MASK : (byte)0);
                return v;
            }
            set
            {
				// All eight flags are overwritten, not only those whose bit is set. For example,
				// value 0x41 turns Sun and Sat on and clears Hol and the other five days, whatever
				// they held before. Every byte value is accepted, since each of its bits maps to a
				// flag.
				m_days = value;
                Hol = (value & TZ900_HOLIDAY_MASK) != 0;
                Sun = (value & TZ900_SUNDAY_MASK) != 0;
                Mon = (value & TZ900_MONDAY_MASK) != 0;
                Tue = (value & TZ900_TUESDAY_MASK) != 0;
                Wed = (value & TZ900_WEDNESDAY_MASK) != 0;
                Thu = (value & TZ900_THURSAY_MASK) != 0;
                Fri = (value & TZ900_FRIDAY_MASK) != 0;
                Sat = (value & TZ900_SATURDAY_MASK) != 0;
            }
        }
    }

	/// <summary>
	/// A named holiday or vacation period linked to a site and door by ID. It holds start and end
	/// date-times plus flags for an all-day event, a holiday, and a solitaire vacation.
	/// </summary>
	[Serializable]
    public class CHolidayVacation : CBaseWorkingClass
    {
        uint m_ID;
        uint m_SiteID;
        uint m_DoorID;
        string m_Name;
        DateTime m_StartDateTime;
        DateTime m_EndDateTime;
        bool m_AllDayEvent;
        bool m_IsHoliday;
        bool m_IsSolitaireVacation;

        #region Properties

        public UInt32 ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public UInt32 SiteID
        {
            get { return m_SiteID; }
            set { m_SiteID = value; }
        }
        public UInt32 DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public DateTime StartDateTime
        {
            get { return m_StartDateTime; }
            set { m_StartDateTime = value; }
        }
        public DateTime EndDateTime
        {
            get { return m_EndDateTime; }
            set { m_EndDateTime = value; }
        }
        public bool AllDayEvent
        {
            get { return m_AllDayEvent; }
            set { m_AllDayEvent = value; }
        }
        public bool IsHoliday
        {
            get { return m_IsHoliday; }
            set { m_IsHoliday = value; }
        }
        public bool IsSolitaireVacation
        {
            get { return m_IsSolitaireVacation; }
            set { m_IsSolitaireVacation = value; }
        }

        #endregion

        public CHolidayVacation()
        {
        }

        /// <summary>
        /// Defaults to an unnamed all-day event that starts and ends at midnight 1 January 2000,
        /// with the holiday and solitaire-vacation flags off. Name becomes an empty string rather
        /// than null.
        /// </summary>
        public override bool Init()
        {
            m_ID = 0;
            m_SiteID = 0;
            m_DoorID = 0;
            m_Name = string.Empty;
            m_StartDateTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            m_EndDateTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            m_AllDayEvent = true;
            IsHoliday = false;
            IsSolitaireVacation = false;

            return true;
        }
    }

	/// <summary>
	/// Links a door at a site to an access schedule. It carries a profile type, description, alias,
	/// credential and passage-mode IDs, a selection flag, and solitaire time-zone ID, name and
	/// default flag.
	/// </summary>
	[Serializable]
    public class CDoorAccessSchedule : CBaseWorkingClass
    {
        bool m_ScheduleSelected;
        uint m_DASID;
        EPlexAccessProfileTypes m_AccessProfileTypeID;
        string m_Description;
        string m_Alias;
        uint m_SiteID;
        uint m_DoorID;
        uint m_ScheduleID;
        int m_CredentialID;
        uint m_PassageModeTypeID;
        uint m_SolTimeZoneID;
        string m_SolTimeZoneName;
        bool m_SolDefaultTimeZone;

        #region Properties

        public uint DASID
        {
            get { return m_DASID; }
            set { m_DASID = value; }
        }
        public EPlexAccessProfileTypes AccessProfileTypeID
        {
            get { return m_AccessProfileTypeID; }
            set { m_AccessProfileTypeID = value; }
        }
        public bool ScheduleSelected
        {
            get { return m_ScheduleSelected; }
            set { m_ScheduleSelected = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public string Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }
        public uint SiteID
        {
            get { return m_SiteID; }
            set { m_SiteID = value; }
        }
        public uint DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }
        public uint ScheduleID
        {
            get { return m_ScheduleID; }
            set { m_ScheduleID = value; }
        }
        public int CredentialID
        {
            get { return m_CredentialID; }
            set { m_CredentialID = value; }
        }
        public uint PassageModeTypeID
        {
            get { return m_PassageModeTypeID; }
            set { m_PassageModeTypeID = value; }
        }
        /// <summary>
        /// The public name uses Id casing while the backing field uses ID. Both refer to the same
        /// stored value.
        /// </summary>
        public uint SolTimeZoneId
        {
            get { return m_SolTimeZoneID; }
            set { m_SolTimeZoneID = value; }
        }
        public string SolTimeZoneName
        {
            get { return m_SolTimeZoneName; }
            set { m_SolTimeZoneName = value; }
        }
        public bool SolDefaultTimeZone
        {
            get { return m_SolDefaultTimeZone; }
            set { m_SolDefaultTimeZone = value; }
        }

        #endregion

        public CDoorAccessSchedule()
        {
        }

        /// <summary>
        /// Clears every ID to 0 and each string to empty, deselects the schedule, and sets the
        /// profile type to EPlexAccessProfileTypes.StandardUser. The three solitaire members are
        /// reset through their properties, which has the same effect as writing the fields
        /// directly.
        /// </summary>
        public override bool Init()
        {
            m_ScheduleSelected = false;
            m_DASID = 0;
            m_AccessProfileTypeID = EPlexAccessProfileTypes.StandardUser;
            m_Description = string.Empty;
            m_Alias = string.Empty;
            m_SiteID = 0;
            m_DoorID = 0;
            m_ScheduleID = 0;
            m_CredentialID = 0;
            m_PassageModeTypeID = 0;
            this.SolTimeZoneId = 0;
            this.SolTimeZoneName = string.Empty;
            this.SolDefaultTimeZone = false;
            return true;
        }
    }

	/// <summary>
	/// A user's access record for one door: user, site and door IDs, names, type and group IDs, an
	/// exception code, and a public array of per-schedule entries. The array is a bare public
	/// field, with no property around it.
	/// </summary>
	[Serializable]
	public class CDoorUserAccessInfo : CBaseWorkingClass
	{
		bool m_bNewAccess;
		UInt32 m_AccessUserID;
		UInt32 m_UserID;
		UInt32 m_SiteID;
		UInt32 m_DoorID;
		string m_LastName;
		string m_FirstName;
		UInt32 m_UserTypeID;
		UInt32 m_UserGroupID;
		EPLEXUserAccessExceptions m_ExceptionID;
		/// <summary>
		/// After Init this array is non-null, but every slot is null. Code that fills it must
		/// create each CDoorUserSpecificAccess itself, and code that reads it must allow for null
		/// slots.
		/// </summary>
		public CDoorUserSpecificAccess[] UserAccessArray;

		#region Properties

		public bool NewAccess
		{
			get { return m_bNewAccess; }
			set { m_bNewAccess = value; }
		}

		public UInt32 AccessUserID
		{
			get { return m_AccessUserID; }
			set { m_AccessUserID = value; }
		}

		public UInt32 UserID
		{
			get { return m_UserID; }
			set { m_UserID = value; }
		}

		public UInt32 SiteID
		{
			get { return m_SiteID; }
			set { m_SiteID = value; }
		}

		public UInt32 DoorID
		{
			get { return m_DoorID; }
			set { m_DoorID = value; }
		}

		public string LastName
		{
			get { return m_LastName; }
			set { m_LastName = value; }
		}

		public string FirstName
		{
			get { return m_FirstName; }
			set { m_FirstName = value; }
		}

		public UInt32 UserTypeID
		{
			get { return m_UserTypeID; }
			set { m_UserTypeID = value; }
		}

		public UInt32 UserGroupID
		{
			get { return m_UserGroupID; }
			set { m_UserGroupID = value; }
		}

		public EPLEXUserAccessExceptions ExceptionID
		{
			get { return m_ExceptionID; }
			set { m_ExceptionID = value; }
		}

		#endregion

		public CDoorUserAccessInfo()
		{
		}

		public override bool Init()
		{
			// NewAccess defaults to true, while the IDs go to zero, the names to empty strings and
			// the exception to EPLEXUserAccessExceptions.None.
			m_bNewAccess = true;
			m_AccessUserID = 0;
			m_UserID = 0;
			m_SiteID = 0;
			m_DoorID = 0;
			m_LastName = string.Empty;
			m_FirstName = string.Empty;
			m_UserTypeID = 0;
			m_UserGroupID = 0;
			m_ExceptionID = EPLEXUserAccessExceptions.None;

			// The array is allocated only when none exists. On later Init calls the existing array
			// is kept and each slot is set to null, so its length stays as it was. For example, a
			// 3-slot array assigned by a caller keeps 3 slots rather than being resized to
			// MAX_SCHEDULES. Entries previously held are dropped from this record but are not
			// themselves changed.
			if (UserAccessArray == null)
			{
				UserAccessArray = new CDoorUserSpecificAccess[EPLEXStaticUtilities.MAX_SCHEDULES];
			}
			else
			{
				for (int i = 0; i < UserAccessArray.Length; i++)
				{
					UserAccessArray.SetValue(null, i);
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Element type of CDoorUserAccessInfo.UserAccessArray. It records which access schedule
	/// applies to a user at a door, whether it is selected, the user type, the exception code, and
	/// flags for first authorization, holiday override, deadbolt override and resident status.
	/// </summary>
	[Serializable]
	public class CDoorUserSpecificAccess : CBaseWorkingClass
	{
		UInt32 m_AccessUserID;
		bool m_AccessSelected;
		UInt32 m_AccessScheduleID;
		UInt32 m_UserID;
		UInt32 m_UserTypeID;
		UInt32 m_SiteID;
		UInt32 m_DoorID;
		EPLEXUserAccessExceptions m_ExceptionID;
		bool m_FirstAuthorized;
		bool m_OverrideHoliday;
		bool m_OverrideDeadbolt;
		bool m_IsResident;

		#region Properties

		public UInt32 AccessUserID
		{
			get { return m_AccessUserID; }
			set { m_AccessUserID = value; }
		}

		public bool AccessSelected
		{
			get { return m_AccessSelected; }
			set { m_AccessSelected = value; }
		}

		public UInt32 AccessScheduleID
		{
			get { return m_AccessScheduleID; }
			set { m_AccessScheduleID = value; }
		}

		public UInt32 UserID
		{
			get { return m_UserID; }
			set { m_UserID = value; }
		}

		public UInt32 UserTypeID
		{
			get { return m_UserTypeID; }
			set { m_UserTypeID = value; }
		}

		public UInt32 SiteID
		{
			get { return m_SiteID; }
			set { m_SiteID = value; }
		}

		public UInt32 DoorID
		{
			get { return m_DoorID; }
			set { m_DoorID = value; }
		}

		public EPLEXUserAccessExceptions ExceptionID
		{
			get { return m_ExceptionID; }
			set { m_ExceptionID = value; }
		}

		public bool FirstAuthorized
		{
			get { return m_FirstAuthorized; }
			set { m_FirstAuthorized = value; }
		}

		public bool OverrideHoliday
		{
			get { return m_OverrideHoliday; }
			set { m_OverrideHoliday = value; }
		}

		public bool OverrideDeadbolt
		{
			get { return m_OverrideDeadbolt; }
			set { m_OverrideDeadbolt = value; }
		}

		public bool IsResident
		{
			get { return m_IsResident; }
			set { m_IsResident = value; }
		}

		#endregion

		public CDoorUserSpecificAccess()
		{
		}

		/// <summary>
		/// Returns every field to zero, false or EPLEXUserAccessExceptions.None, so a reset entry
		/// is unselected and carries no schedule ID.
		/// </summary>
		public override bool Init()
		{
			m_AccessUserID = 0;
			m_AccessSelected = false;
			m_AccessScheduleID = 0;
			m_UserID = 0;
			m_UserTypeID = 0;
			m_SiteID = 0;
			m_DoorID = 0;
			m_ExceptionID = EPLEXUserAccessExceptions.None;
			m_FirstAuthorized = false;
			m_OverrideHoliday = false;
			m_OverrideDeadbolt = false;
			m_IsResident = false;

			return true;
		}
	}

	/// <summary>
	/// A user summary that pairs user, type, group and access-user IDs with display strings for the
	/// user's names, group name and type description, plus an exception code.
	/// </summary>
	[Serializable]
    public class CDoorUserAssignmentBasicInfo : CBaseWorkingClass
    {
        uint m_UserID;
        uint m_UserTypeID;
        uint m_UserGroupID;
        uint m_AccessUserID;
        string m_LastName;
        string m_FirstName;
        string m_UserGroupName;
        string m_UserTypeDescription;
        EPLEXUserAccessExceptions m_ExceptionID;

        #region Properties

        public uint UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
        public uint UserTypeID
        {
            get { return m_UserTypeID; }
            set { m_UserTypeID = value; }
        }
        public uint UserGroupID
        {
            get { return m_UserGroupID; }
            set { m_UserGroupID = value; }
        }
        public uint AccessUserID
        {
            get { return m_AccessUserID; }
            set { m_AccessUserID = value; }
        }
        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }
        public string UserGroupName
        {
            get { return m_UserGroupName; }
            set { m_UserGroupName = value; }
        }
        public string UserTypeDescription
        {
            get { return m_UserTypeDescription; }
            set { m_UserTypeDescription = value; }
        }
        public EPLEXUserAccessExceptions ExceptionID
        {
            get { return m_ExceptionID; }
            set { m_ExceptionID = value; }
        }

        #endregion

        public CDoorUserAssignmentBasicInfo()
        {
        }

        /// <summary>
        /// Strings become empty rather than null, so code that displays them can read them without
        /// a null check once Init has run.
        /// </summary>
        public override bool Init()
        {
            m_UserID = 0;
            m_UserTypeID = 0;
            m_UserGroupID = 0;
            m_AccessUserID = 0;
            m_LastName = string.Empty;
            m_FirstName = string.Empty;
            m_UserGroupName = string.Empty;
            m_UserTypeDescription = string.Empty;
            m_ExceptionID = EPLEXUserAccessExceptions.None;

            return true;
        }
    }

	/// <summary>
	/// Associates a holiday or vacation, by HolidayVacationID, with a door and a door group at a
	/// site, plus a selection flag. It holds only IDs and the flag, with no dates of its own.
	/// </summary>
	[Serializable]
    public class CDoorAccessHolidayVacation : CBaseWorkingClass
    {
        uint m_AccessHolVacID;
        bool m_HolidayVacationSelected;
        uint m_SiteID;
        uint m_DoorID;
        uint m_DoorGroupID;
        uint m_HolidayVacationID;

        #region Properties

        public uint AccessHolVacID
        {
            get { return m_AccessHolVacID; }
            set { m_AccessHolVacID = value; }
        }
        public bool HolidayVacationSelected
        {
            get { return m_HolidayVacationSelected; }
            set { m_HolidayVacationSelected = value; }
        }
        public uint SiteID
        {
            get { return m_SiteID; }
            set { m_SiteID = value; }
        }
        public uint DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }
        public uint DoorGroupID
        {
            get { return m_DoorGroupID; }
            set { m_DoorGroupID = value; }
        }
        public uint HolidayVacationID
        {
            get { return m_HolidayVacationID; }
            set { m_HolidayVacationID = value; }
        }

        #endregion

        public CDoorAccessHolidayVacation()
        {
        }

        /// <summary>
        /// All IDs go to 0 and the entry is left unselected.
        /// </summary>
        public override bool Init()
        {
            m_AccessHolVacID = 0;
            m_HolidayVacationSelected = false;
            m_SiteID = 0;
            m_DoorID = 0;
            m_DoorGroupID = 0;
            m_HolidayVacationID = 0;

            return true;
        }
    }

    /// <summary>
    /// Per-user, per-door access settings: holiday and deadbolt override flags, a first-entry
    /// passage flag, a guest start and end date-time, a service duration, and an array of
    /// CDoorAccessSchedule entries.
    /// </summary>
    [Serializable]
    public class CUserAccessInfo : CBaseWorkingClass
    {
        UInt32 m_ID;
        UInt32 m_SiteID;
        UInt32 m_UserID;
        UInt32 m_DoorID;
        bool m_OverrideHoliday;
        bool m_OverrideDeadbolt;
        bool m_FirstEntryPassage;
        DateTime m_GuestStartDateTime;
        DateTime m_GuestEndDateTime;
        TimeSpan m_ServiceDuration;
        CDoorAccessSchedule[] m_DASArray;

        #region Properties

        public uint ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public uint SiteID
        {
            get { return m_SiteID; }
            set { m_SiteID = value; }
        }
        public uint UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
        public uint DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }
        public bool OverrideHoliday
        {
            get { return m_OverrideHoliday; }
            set { m_OverrideHoliday = value; }
        }
        public bool OverrideDeadbolt
        {
            get { return m_OverrideDeadbolt; }
            set { m_OverrideDeadbolt = value; }
        }
        public bool FirstEntryPassage
        {
            get { return m_FirstEntryPassage; }
            set { m_FirstEntryPassage = value; }
        }
        public DateTime GuestStartDateTime
        {
            get { return m_GuestStartDateTime; }
            set { m_GuestStartDateTime = value; }
        }
        public DateTime GuestEndDateTime
        {
            get { return m_GuestEndDateTime; }
            set { m_GuestEndDateTime = value; }
        }
        public TimeSpan ServiceDuration
        {
            get { return m_ServiceDuration; }
            set { m_ServiceDuration = value; }
        }
        /// <summary>
        /// Returns and stores the array reference itself, so changes a caller makes to its elements
        /// also change this object.
        /// </summary>
        public CDoorAccessSchedule[] DASArray
        {
            get { return m_DASArray; }
            set { m_DASArray = value; }
        }

        #endregion

        public CUserAccessInfo()
        {
        }

        /// <summary>
        /// Both guest dates are set to midnight 1 January 2000, so the guest window starts and ends
        /// at the same instant and has zero length. ServiceDuration becomes a zero TimeSpan.
        /// </summary>
        public override bool Init()
        {
            TimeSpan ts = new TimeSpan(0, 0, 0);
            m_ID = 0;
            m_SiteID = 0;
            m_UserID = 0;
            m_DoorID = 0;
            m_OverrideHoliday = false;
            m_OverrideDeadbolt = false;
            m_FirstEntryPassage = false;
            m_GuestStartDateTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            m_GuestEndDateTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            m_ServiceDuration = ts;

            // Unlike CDoorUserAccessInfo.Init, this allocates a new array on every call, replacing
            // any array held before or assigned through DASArray. All MAX_SCHEDULES slots start
            // null and must be filled with CDoorAccessSchedule objects before use.
            m_DASArray = new CDoorAccessSchedule[EPLEXStaticUtilities.MAX_SCHEDULES];
            return true;
        }
    }

	/// <summary>
	/// A privilege type as a numeric ID with a description. Init gives it ID 0 and an empty
	/// description.
	/// </summary>
	[Serializable]
    public class CUserPrivilegeTypes : CBaseWorkingClass
    {
        UInt32 m_PrivilegeTypeID;
        string m_Description;

        #region Properties

        public uint PrivilegeTypeID
        {
            get { return m_PrivilegeTypeID; }
            set { m_PrivilegeTypeID = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        #endregion

        public CUserPrivilegeTypes()
        {
        }

        public override bool Init()
        {
            m_PrivilegeTypeID = 0;
            m_Description = string.Empty;
            return true;
        }
    }

	/// <summary>
	/// Issuer record: a numeric ID, issuer text, a byte array named as a SHA-1 hash of that
	/// information, and a public-key byte array. Nothing here computes or checks the hash; all
	/// values are stored as given.
	/// </summary>
	[Serializable]
    public class CCACIssuerData : CBaseWorkingClass
    {
        UInt32 m_uiIssuerID;
        string m_sIssuerInformation;
        byte[] m_byteIssuerInfoSHA1Hash;
        byte[] m_byteIssuerPublicKey;

        #region Properties
        public uint uiIssuerID
        {
            get { return m_uiIssuerID; }
            set { m_uiIssuerID = value; }
        }

        public string sIssuerInformation
        {
            get { return m_sIssuerInformation; }
            set { m_sIssuerInformation = value; }
        }

        /// <summary>
        /// Both byte-array properties hand out the stored array itself, so a caller that changes
        /// its bytes changes this record. Both arrays are null after Init, so readers must allow
        /// for null.
        /// </summary>
        public byte[] byteIssuerInfoSHA1Hash
        {
            get { return m_byteIssuerInfoSHA1Hash; }
            set { m_byteIssuerInfoSHA1Hash = value; }
        }

        public byte[] byteIssuerPublicKey
        {
            get { return m_byteIssuerPublicKey; }
            set { m_byteIssuerPublicKey = value; }
        }

        #endregion

        public CCACIssuerData()
        {
        }

        public override bool Init()
        {
            m_uiIssuerID = 0;
            m_sIssuerInformation = string.Empty;
            m_byteIssuerInfoSHA1Hash = null;
            m_byteIssuerPublicKey = null;
            return true;
        }
    }

	/// <summary>
	/// Operator account data held in public fields rather than properties: operator, user and site
	/// IDs, a login, two password strings, a level ID, and a language choice.
	/// </summary>
	[Serializable]
	public class COperatorData : CBaseWorkingClass
	{
		public Int64 lOperatorId;
		public Int64 lUserId;
		public Int64 lSiteId;
		public string sLogin;
		public string sPassword;
		public string sMUnitPassword;
		public Int32 iLevelId;
		public EVVETIA.GEN.Tools.eSymelorLanguages eLanguageId;
		public COperatorData()
		{
		}

		public override bool Init()
		{
			lOperatorId = 0;
			lUserId = 0;
			lSiteId = 0;
			sLogin = string.Empty;
			sPassword = string.Empty;
			sMUnitPassword = string.Empty;
			iLevelId = 0;
			// Assigning 0 sets the enum to its zero value, whether or not eSymelorLanguages names
			// a member with that value.
			eLanguageId = 0;

			return true;
		}
	}

	/// <summary>
	/// Site-wide setup values held in public fields: site name and IDs, PIN length, credential type
	/// and card-format settings, reader names, feature switches, wireless settings, temporary-card
	/// expiry, the solitaire setting, and auto-programming settings.
	/// </summary>
	[Serializable]
    public class CSystemSetupData : CBaseWorkingClass
    {
        public string sSiteName;
        public Int64 lSiteId;
        public Int32 iPINLength;
        public Int32 iMasterCredentialType;
        public Boolean bTimeFormat12H;
        public string sDefaultPathReports;
        public Boolean bProxWiegand26BitFormat;
        public Boolean bSmartWiegand26BitFormat;

        public string sSitePrivateId;
        public string sFIPSReaderName;
        public string sDESFireReaderName;

        /// <summary>
        /// These settings are Int32 rather than bool, unlike the Boolean switches around them. Init
        /// sets each of them to 0.
        /// </summary>
        public Int32 ProxEnabled;
        public Int32 SmartCardEnabled;
        public Int32 MagCardEnabled;
        public Int32 MagFacilityID;
        public Int32 PINOnlyEnabled;
        public Int32 UserDefaultSiteCredential;
        public Int32 DoorDefaultLockModel;
        public Boolean OpLevel3RemoteEmergencyPassageEnabled;
        public Boolean OpLevel3RemoteEmergencyShutdownEnabled;
        public bool WirelessEnabled;
        public string WirelessLicense;

        // Added for 950 TempCards
        // 4.6 support 
        public Int32 TemporaryCard950Expiry;        

        // 5.0.3.0 Solitaire support
        // RULE: Only one user group can be flagged SolitaireEnabled and it is used for all 
        // clock-in devices    
        public Int32 SolitaireEnabled; 
        public Boolean AutoProgrammingEnabled;
        public DateTime AutoProgrammingTime;

        #region Methods

        public CSystemSetupData()
        {
        }

        /// <summary>
        /// Starts with empty strings, zero numbers and switches off, with four exceptions.
        /// bTimeFormat12H and both Wiegand 26-bit flags start true, and TemporaryCard950Expiry
        /// starts at 7.
        /// </summary>
        public override bool Init()
        {
            WirelessLicense = string.Empty;
            sSiteName = string.Empty;
            lSiteId = 0;
            iPINLength = 0;
            iMasterCredentialType = 0;
            bTimeFormat12H = true;
            sDefaultPathReports = string.Empty;
            bProxWiegand26BitFormat = true;
            bSmartWiegand26BitFormat = true;
            sSitePrivateId = string.Empty;
            sFIPSReaderName = string.Empty;
            sDESFireReaderName = string.Empty;
            ProxEnabled = 0;
            SmartCardEnabled = 0;
            MagCardEnabled = 0;
            MagFacilityID = 0;
            PINOnlyEnabled = 0;
            UserDefaultSiteCredential = 0;
            DoorDefaultLockModel = 0;
            OpLevel3RemoteEmergencyPassageEnabled = false;
            OpLevel3RemoteEmergencyShutdownEnabled = false;
            WirelessEnabled = false;
            TemporaryCard950Expiry = 7;	// default 1 week
            SolitaireEnabled = 0;
            AutoProgrammingEnabled = false;
            // Uses DateTime.MinValue, midnight 1 January 0001, rather than the fixed 1900 or 2000
            // dates used by the other Init methods in this namespace.
            AutoProgrammingTime = DateTime.MinValue;

            return true;
        }
        #endregion
    }

	/// <summary>
	/// Ties a user at a door of a site to an access schedule ID through four public uint fields.
	/// Init sets all four to zero.
	/// </summary>
	[Serializable]
    public class CSpecificUserAccessSchedule : CBaseWorkingClass
    {
        public uint lSiteId;
        public uint lUserId;
        public uint lDoorId;
        public uint lAccessScheduleId;

        #region Methods

        public CSpecificUserAccessSchedule()
        {
        }

        public override bool Init()
        {
            lSiteId = 0;
            lUserId = 0;
            lDoorId = 0;
            lAccessScheduleId = 0;

            return true;
        }
        #endregion
    }

	/// <summary>
	/// Per-user, per-door flags held in public fields: holiday override, a flag named bOverPriv,
	/// first authorization, and resident status, alongside site, door and user IDs.
	/// </summary>
	[Serializable]
    public class CUserPrivileges : CBaseWorkingClass
    {
        public UInt32 lSiteId;
        public UInt32 lDoorId;
        public UInt32 lUserId;
        public Boolean bOverHol;
        public Boolean bOverPriv;
        public Boolean bFirstAuth;
        public Boolean bIsResident;

        #region Methods

        public CUserPrivileges()
        {
        }

        public override bool Init()
        {
            lSiteId = 0;
            lDoorId = 0;
            bOverHol = false;
            bOverPriv = false;
            bFirstAuth = false;
            bIsResident = false;

            return true;
        }
        #endregion
    }

	/// <summary>
	/// A door's ID and name with its gateway ID, lock-state text, and switches for PM_Enabled,
	/// remote unlock and accepting wireless commands.
	/// </summary>
	[Serializable]
    public class CDoorIDNamePair : CBaseWorkingClass
    {
        uint m_DoorID;
        string m_DoorName;
        uint m_GatewayID;
        bool m_PM_Enabled;
        bool m_AllowRemoteUnlock;
        bool m_AcceptWrlssCmd;
		string m_sLockState;
		/// <summary>
		/// Auto-property whose initializer runs at construction. Init does not touch it, so a value
		/// set before Init is kept after Init.
		/// </summary>
		public bool ProgramCmdSent { set; get; } = false;

        #region Properties

        public uint DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }
        public string DoorName
        {
            get { return m_DoorName; }
            set { m_DoorName = value; }
        }
        public uint GatewayID
        {
            get { return m_GatewayID; }
            set { m_GatewayID = value; }
        }
        public bool PM_Enabled
        {
            get { return m_PM_Enabled; }
            set { m_PM_Enabled = value; }
        }
		/// <summary>
		/// sLockState and LockState are two names for the same field, so a write through either one
		/// is seen by both.
		/// </summary>
		public string sLockState
		{
			get { return m_sLockState; }
			set { m_sLockState = value; }
		}
		public string LockState
		{
			get { return m_sLockState; }
			set { m_sLockState = value; }
		}
		public bool AllowRemoteUnlock
        {
            get { return m_AllowRemoteUnlock; }
            set { m_AllowRemoteUnlock = value; }
        }
        public bool AcceptWirelessCmd
        {
            get { return m_AcceptWrlssCmd; }
            set { m_AcceptWrlssCmd = value; }
        }

        #endregion

        public CDoorIDNamePair()
        {
        }

        /// <summary>
        /// Resets the ID, name, gateway and the three switches. The lock state becomes an empty
        /// string rather than null, so both lock-state properties read as empty afterwards.
        /// </summary>
        public override bool Init()
        {
            m_DoorID = 0;
            m_DoorName = string.Empty;
            m_GatewayID = 0;
            m_PM_Enabled = false;
            m_AllowRemoteUnlock = false;
            AcceptWirelessCmd = false;
			m_sLockState = string.Empty;
            return true;
        }
    }
}
