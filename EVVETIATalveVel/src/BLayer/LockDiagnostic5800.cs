/*
 * Holds one diagnostic snapshot of a lock as a plain set of read-write properties, with no parsing
 * or validation of its own. The constructor puts every field into a known default state. Each
 * property then reads or replaces its backing field directly, so the code that fills the object
 * decides what the values mean and keeps them consistent, for example LockTime against TimeStamp.
 */
using System;

using EVVETIA.GEN;


namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Adds only storage to LockDiagnosticBase; nothing here overrides base members or calls them
    /// beyond the default base constructor.
    /// </summary>
    public class LockDiagnostic5800 : LockDiagnosticBase
    {
        private LockConfig m_LC;
        private LockFunctions m_LF;    
        /// <summary>
        /// Backs LockTime and holds midnight on 1 January 2000 until a caller sets it.
        /// </summary>
        private DateTime m_DT;
        private uint m_TimeStamp;
        private string m_Battery;
        private string m_VCC;
        /// <summary>
        /// Firmware version as raw bytes; it starts as a four-byte array of zeros, but the setter
        /// accepts an array of any length, or null.
        /// </summary>
        private byte[] m_FWVerBin;
        private string m_HWVersion;
        private uint m_DaysInService; 
        private uint m_NumberOfAccesses;
        private bool m_RemoteUnlockEnabled;
        private bool m_PrivacyEngaged;
        private bool m_RemoteUnlockEngaged;
        private bool m_KeyOverrideActive;
        private bool m_DoorContactClosed;
        private bool m_DSTActive;
        private bool m_DSTUsedHere;
        private string m_LastKeyPressed;
        private string m_DSTStartString;
        private string m_DSTEndString;

        public LockDiagnostic5800()
            : base()
        {
            // Config starts null, so readers must check it before use; the other reference fields
            // start as empty strings or a zeroed array rather than null.
            m_LC = null;
            m_LF = LockFunctions.Unknown;
            m_DT = new DateTime(2000, 1, 1, 0, 0, 0);
            m_TimeStamp = 0;
            m_Battery = "";
            m_VCC = "";
            m_FWVerBin = new byte[4];
            m_HWVersion = "";
            m_DaysInService = 0;
            m_NumberOfAccesses = 0;
            m_RemoteUnlockEnabled = false;
            m_PrivacyEngaged = false;
            m_RemoteUnlockEngaged = false;
            m_KeyOverrideActive = false;
            m_DoorContactClosed = false;
            m_DSTActive = false;
            m_DSTUsedHere = false;
            m_LastKeyPressed = "";

            m_DSTStartString = string.Empty;
            m_DSTEndString = string.Empty;
        }

        public string LastKeyPressed
        {
            get { return m_LastKeyPressed;  }
            set { m_LastKeyPressed = value; }
        }
        public bool DSTActive
        {
            get { return m_DSTActive; }
            set { m_DSTActive = value; }
        }
        public bool KeyOverrideActive
        {
            get { return m_KeyOverrideActive; }
            set { m_KeyOverrideActive = value; }
        }
        public bool DoorContactClosed
        {
            get { return m_DoorContactClosed; }
            set { m_DoorContactClosed = value; }
        }
        public bool RemoteUnlockEngaged
        {
            get { return m_RemoteUnlockEngaged; }
            set { m_RemoteUnlockEngaged = value; }
        }
        public bool PrivacyEngaged
        {
            get { return m_PrivacyEngaged; }
            set { m_PrivacyEngaged = value; }
        }
        public bool RemoteUnlockEnabled
        {
            get { return m_RemoteUnlockEnabled; }
            set { m_RemoteUnlockEnabled = value; }
        }
        public uint NumberOfAccesses
        {
            get { return m_NumberOfAccesses; }
            set { m_NumberOfAccesses = value; }
        }
        public uint DaysInService
        {
            get { return m_DaysInService;}
            set { m_DaysInService = value; }
        }
        public string HWVersion
        {
            get { return m_HWVersion; }
            set { m_HWVersion = value; }
        }
        /// <summary>
        /// Returns and stores the array reference itself, so changing an element through the
        /// getter, or through the array passed to the setter, changes this object's firmware bytes.
        /// </summary>
        public byte[] FWVerBin
        {
            get { return m_FWVerBin; }
            set { m_FWVerBin = value; }
        }
        public string VCC
        {
            get { return m_VCC; }
            set { m_VCC = value; }
        }
        public string Battery
        {
            get { return m_Battery;  }
            set { m_Battery = value; }
        }
        /// <summary>
        /// A raw unsigned value kept apart from LockTime; nothing here converts one into the other
        /// or keeps them in step.
        /// </summary>
        public uint TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }
        public DateTime LockTime
        {
            get { return m_DT; }
            set { m_DT = value; }
        }
        public LockFunctions LockFunction
        {
            get { return m_LF; }
            set { m_LF = value; }
        }
        public LockConfig Config
        {
            get { return m_LC; }
            set { m_LC = value; }
        }
        public bool DSTUsedHere
        {
            get { return m_DSTUsedHere; }
            set { m_DSTUsedHere = value; }
        }

        /// <summary>
        /// DSTStartString and DSTEndString start as string.Empty and are stored as given; they are
        /// not parsed here or checked against DSTUsedHere or DSTActive.
        /// </summary>
        public string DSTStartString
        {
            get { return m_DSTStartString; }
            set { m_DSTStartString = value; }
        }

        public string DSTEndString
        {
            get { return m_DSTEndString; }
            set { m_DSTEndString = value; }
        }
    }


}
