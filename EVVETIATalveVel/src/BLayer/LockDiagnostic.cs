using System;

namespace EVVETIA.TalveVel.BLayer
{
    public class LockDiagnosticBase
    {
    }

    /// <summary>
    /// Diagnostic values read from a standard lock.
    /// </summary>
    public class LockDiagnostic_Standard : LockDiagnosticBase
    {
        private ModelPhasesStandard m_EPlexVersion;
        private DateTime m_LockTime;
        private TimeSpan m_TimeCorrection;
        private int m_BatteryVolts;
        private int m_MicroControllerVolts;
        private int m_ReconnectVolts;
        private int m_MircoControllerFrequency;

        private string m_FWVersion;

        private char m_LastKeyPressed;
        private char m_KeyOverrideSwitch;

        private char m_Deadbolt;

        private bool m_FlashDetected;

        private string m_MicroControllerModel;

        private char m_BatteryType;


        private UInt16 m_DaysInUse;

        private char m_RemoteUnlock;
        private char m_RemoteUnlockStatus;

        private UInt16 m_BHMALockFunctionVal;

        private char m_Thumbturn;
        private byte m_HardwareVersion;

        private char m_HomeSwitch;
        private char m_HomeSwitchStatus;

        private PCMULockTypes m_LockType;

        #region Property Gets/Sets
                                
        /// <summary>
        /// Get the time difference between the lock's clock and this software's clock
        /// </summary>
        public TimeSpan TimeCorrection
        {
            get { return this.m_TimeCorrection; }
        }

        public PCMULockTypes LockType
        {
            get { return this.m_LockType; }
            set { this.m_LockType = value; }
        }
        
        /// <summary>
        /// Get/Set the Major, Minor, and Zero values for this lock
        /// </summary>
        public ModelPhasesStandard EPlexVersion
        {
            get { return this.m_EPlexVersion; }
            set { this.m_EPlexVersion = value; }
        }

        /// <summary>
        /// Get/Set the lock's time. When the lock's time is set the TimeCorrection is also saved.
        /// </summary>
        public DateTime LockTime
        {
            get { return this.m_LockTime; }
            // The correction is taken when LockTime is set, so it is only as current as the moment
            // of that set.
            set { this.m_LockTime = value; this.m_TimeCorrection = DateTime.Now - this.m_LockTime; }
        }
        /// <summary>
        /// Get/Set the Battery Voltage
        /// </summary>
        public int BatteryVolts
        {
            get { return this.m_BatteryVolts; }
            set { this.m_BatteryVolts = value; }
        }
        
        /// <summary>
        /// Get/Set the Microcontroller Voltage
        /// </summary>
        public int MicroControllerVolts
        {
            get { return this.m_MicroControllerVolts; }
            set { this.m_MicroControllerVolts = value; }
        }
        
        /// <summary>
        /// Get/Set the Reconnect Voltage
        /// </summary>
        public int ReconnectVolts
        {
            get { return this.m_ReconnectVolts; }
            set { this.m_ReconnectVolts = value; }
        }
        
        /// <summary>
        /// Get/Set the Microcontroller Frequency
        /// </summary>
        public int MicroControllerFrequency
        {
            get { return this.m_MircoControllerFrequency; }
            set { this.m_MircoControllerFrequency = value; }
        }

        /// <summary>
        /// Get/Set the Firmware Version
        /// </summary>
        public string FWVersion
        {
            get { return this.m_FWVersion; }
            set { this.m_FWVersion = value; }
        }

        /// <summary>
        /// Get the Firmware as a integer
        /// For example, if FW is "3.10", a 310 will be returned
        /// </summary>
        public int FWVerVal
        {
            get
            {
                // Reads characters 0, 2 and 3 of a version like "3.10"; this needs a single-digit
                // major and exactly two minor digits, or the Substring or Convert calls throw.
                int rv;
                rv = Convert.ToInt32(this.FWVersion.Substring(0, 1));
                rv *= 100;
                rv += Convert.ToInt32(this.FWVersion.Substring(2, 1)) * 10;
                rv += Convert.ToInt32(this.FWVersion.Substring(3, 1));
                return (rv);
            }

        }

        /// <summary>
        /// Get/Set the last key pressed. Will be a '*' for no pin, '#' for pin, or '1'..'0'.
        /// </summary>
        public char LastKeyPressed
        {
            get { return this.m_LastKeyPressed; }
            set { this.m_LastKeyPressed = value; }
        }
        
        /// <summary>
        /// Get/Set the key override switch
        /// </summary>
        public char KeyOverrideSwitch
        {
            get { return this.m_KeyOverrideSwitch; }
            set { this.m_KeyOverrideSwitch = value; }
        }
        
        /// <summary>
        /// Get/Set the deadbolt
        /// </summary>
        public char Deadbolt
        {
            get { return this.m_Deadbolt; }
            set { this.m_Deadbolt = value; }
        }

        /// <summary>
        /// Get/Set the Flash Detected flag
        /// </summary>
        public bool FlashDetected
        {
            get { return this.m_FlashDetected; }
            set { this.m_FlashDetected = value; }
        }
        
        /// <summary>
        /// Get/Set the Microcontroller Model
        /// </summary>
        public string MicroControllerModel
        {
            get { return this.m_MicroControllerModel; }
            set { this.m_MicroControllerModel = value; }
        }
        
        /// <summary>
        /// Get/Set the Battery Type
        /// </summary>
        public char BatteryType
        {
            get { return this.m_BatteryType; }
            set { this.m_BatteryType = value; }
        }

        /// <summary>
        /// Get/Set the Days In Use count
        /// </summary>
        public UInt16 DaysInUse
        {
            get { return this.m_DaysInUse; }
            set { this.m_DaysInUse = value; }
        }

        /// <summary>
        /// Get/Set the Remote Unlock switch setting
        /// </summary>
        public char RemoteUnlock
        {
            get { return this.m_RemoteUnlock; }
            set { this.m_RemoteUnlock = value; }
        }

        /// <summary>
        /// Get/Set the RemoteUnlock status
        /// </summary>
        public char RemoteUnlockStatus
        {
            get { return this.m_RemoteUnlockStatus; }
            set { this.m_RemoteUnlockStatus = value; }
        }

        /// <summary>
        /// Get/Set the LockFunction from the BHMA range - 0x 80 - 0x89
        /// </summary>
        public UInt16 BHMALockFunctionVal
        {
            get { return this.m_BHMALockFunctionVal; }
            set { this.m_BHMALockFunctionVal = value; }
        }

        /// <summary>
        /// Get/Set the thumbturn switch setting
        /// </summary>
        public Char Thumbturn
        {
            get { return this.m_Thumbturn; }
            set { this.m_Thumbturn = value; }
        }

        /// <summary>
        /// Get/Set the Hardware version
        /// </summary>
        public byte HardwareVersion
        {
            get { return this.m_HardwareVersion; }
            set { this.m_HardwareVersion = value; }
        }

        /// <summary>
        /// Get/Set the Home switch setting
        /// </summary>
        public Char HomeSwitch
        {
            get { return this.m_HomeSwitch; }
            set { this.m_HomeSwitch = value; }
        }

        /// <summary>
        /// Get/Set the Home Switch status.
        /// </summary>
        public Char HomeSwitchStatus
        {
            get { return this.m_HomeSwitchStatus; }
            set { this.m_HomeSwitchStatus = value; }
        }

        #endregion //End Property Gets/Sets

    }
}
