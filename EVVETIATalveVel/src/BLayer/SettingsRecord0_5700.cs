/*
 * Decodes a SETTINGS 0 lock record into counters and flags. ParseBufferData reads four big-endian
 * integers from fixed byte offsets and eight flags from one status byte, storing each through its
 * public property. Because values pass through the property setters, PageRefreshCounter's range
 * check applies during parsing as well as to outside callers. Callers can also set the properties
 * directly, so an object can be filled without a buffer.
 */
using System;
using EVVETIA.RegEx;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// The SettingsRecord0_5700 object is used to parse the Buffer that contains a SETTINGS 0 Record.
    /// </summary>
    public class SettingsRecord0_5700 : LockRecordBase5700
    {
        private UInt32 m_LockOpenings;
        private UInt32 m_EngineRunTime;
        private UInt16 m_PageRefreshCounter;
        private UInt32 m_TimedPMEnd;
        private bool m_LockoutActive;
        private bool m_ClockResetDetected;
        private bool m_ThumbturnPresent;
        private bool m_RemoteUnlockEnabled;
        private bool m_UnlockPMOnDBUnlock;
        private bool m_UnlockPMOnLockOpen;
        private bool m_UnlockPMOnSched;
        private bool m_UnlockInManPM;

        public bool UnlockInManPM
        {
            get { return this.m_UnlockInManPM; }
            set { this.m_UnlockInManPM = value; }
        }

        public bool UnlockPMOnSched
        {
            get { return this.m_UnlockPMOnSched; }
            set { this.m_UnlockPMOnSched = value; }
        }

        public bool UnlockPMOnLockOpen
        {
            get { return this.m_UnlockPMOnLockOpen; }
            set { this.m_UnlockPMOnLockOpen = value; }
        }

        public bool UnlockPMOnDBUnlock
        {
            get { return this.m_UnlockPMOnDBUnlock; }
            set { this.m_UnlockPMOnDBUnlock = value; }
        }

        public bool RemoteUnlockEnabled
        {
            get { return this.m_RemoteUnlockEnabled; }
            set { this.m_RemoteUnlockEnabled = value; }
        }

        public bool ThumbturnPresent
        {
            get { return this.m_ThumbturnPresent; }
            set { this.m_ThumbturnPresent = value; }
        }

        public bool ClockResetDetected
        {
            get { return m_ClockResetDetected; }
            set { m_ClockResetDetected = value; }
        }

        public bool LockoutActive
        {
            get { return this.m_LockoutActive; }
            set { m_LockoutActive = value; }
        }

        public UInt32 TimedPMEnd
        {
            get { return m_TimedPMEnd; }
            set { m_TimedPMEnd = value; }
        }

        public UInt16 PageRefreshCounter
        {
            get { return m_PageRefreshCounter; }
            set
            {
                // The check runs before the field is assigned, so a rejected value leaves the
                // previous counter in place; 4095 is the largest value that fits in 12 bits.
                if (value < 0 || value > 4095)
                {
                    throw new ValdaViaException("Invalid Page Refresh Counter: (" + value.ToString() + ")");
                }
                m_PageRefreshCounter = value;

            }
        }

        public UInt32 EngineRunTime
        {
            get { return m_EngineRunTime; }
            set
            {
                if (value < 0)
                {
                    throw new ValdaViaException("Invalid Engine Run Time: (" + value.ToString() + ")");
                }
                m_EngineRunTime = value;
            }
        }

        public UInt32 LockOpenings
        {
            get { return m_LockOpenings; }
            set
            {
                if (value < 0)
                {

                    throw new ValdaViaException("Invalid Lock Openings: (" + value.ToString() + ")");
                }
                m_LockOpenings = value;
            }
        }

        /// <summary>
        /// Constructs a SettingsRecord0_5700 object with default values.
        /// </summary>
        public SettingsRecord0_5700()
        {       
            // PageRefreshCounter is not reset here and keeps its field default of 0.
            this.LockOpenings = 0x00;
            this.EngineRunTime = 0x00;

            this.TimedPMEnd = 0x00;
            this.LockoutActive = false;
            this.ClockResetDetected = false;

            this.ThumbturnPresent = false;
            this.RemoteUnlockEnabled = false;
            this.UnlockPMOnDBUnlock = false;

            this.UnlockPMOnLockOpen = false;
            this.UnlockPMOnSched = false;
            this.UnlockInManPM = false;
        }

        /// <summary>
        /// Sets the data for this SettingsRecord0_5700 object from the bytes of a SETTINGS 0 Log File Record.
        /// </summary>
        /// <param name="data">The buffer used to load the properties of this object.</param>
        /// <returns>
        /// true - The parse completed sucessfully.
        /// false - The parse failed.
        /// </returns>
        public override bool ParseBufferData(byte[] data)
        {
            int idx = 0;
            this.LockOpenings = 0;
            // Bytes 0 to 2 are not read by this method. The buffer needs at least 18 bytes because
            // byte 17 is read last; a shorter one throws IndexOutOfRangeException partway through,
            // leaving the properties set before it already changed.
            idx = 3;
            for (; idx <= 6; idx++)
            {
                // Each pass shifts the running total left one byte and adds the next byte, so
                // bytes 3 to 6 are read big-endian: 0x00 0x00 0x01 0x02 gives 0x102, which is 258.
                // Four bytes fill exactly 32 bits, so the sum cannot overflow.
                this.LockOpenings *= 0x100;
                this.LockOpenings += Convert.ToUInt32(data[idx]);
            }

            this.EngineRunTime = 0;
            idx = 7;
            for (; idx <= 10; idx++)
            {
                // Same big-endian accumulation over bytes 7 to 10; bytes 0x00 0x01 0x00 0x00 give
                // 65536.
                this.EngineRunTime *= 0x100;
                this.EngineRunTime += Convert.ToUInt32(data[idx]);
            }

            // The setter checks every intermediate value. The high byte must be 0x00-0x0F: 0x0F
            // 0xFF gives 4095, but a high byte of 0x10 becomes 4096 at the multiply and throws
            // ValdaViaException.
            this.PageRefreshCounter = 0;
            idx = 11;
            for (; idx <= 12; idx++)
            {
                // The running value is at most 15 after the first byte, so multiplying by 0x100
                // here gives at most 3840 before the low byte is added.
                this.PageRefreshCounter *= 0x100;
                this.PageRefreshCounter += Convert.ToUInt16(data[idx]);
            }

            this.TimedPMEnd = 0;
            idx = 13;
            for (; idx <= 16; idx++)
            {
                this.TimedPMEnd *= 0x100;
                // Same big-endian accumulation over bytes 13 to 16.
                this.TimedPMEnd += Convert.ToUInt32(data[idx]);
            }

            // All eight flags come from byte 17, one mask each from BitMask_7 down to BitMask_0. A
            // flag is true when its masked bits are nonzero, so the other bits of the byte never
            // affect it.
            this.LockoutActive = (data[17] & LockRecordBase5700.BitMask_7) != 0x00;
            this.ClockResetDetected = (data[17] & LockRecordBase5700.BitMask_6) != 0x00;
            this.ThumbturnPresent = (data[17] & LockRecordBase5700.BitMask_5) != 0x00;
            this.RemoteUnlockEnabled = (data[17] & LockRecordBase5700.BitMask_4) != 0x00;
            this.UnlockPMOnDBUnlock = (data[17] & LockRecordBase5700.BitMask_3) != 0x00;
            this.UnlockPMOnLockOpen = (data[17] & LockRecordBase5700.BitMask_2) != 0x00;
            this.UnlockPMOnSched = (data[17] & LockRecordBase5700.BitMask_1) != 0x00;
            this.UnlockInManPM = (data[17] & LockRecordBase5700.BitMask_0) != 0x00;

            // Returns true whenever it reaches the end. Bad input shows up as an exception from
            // indexing or from the PageRefreshCounter setter, never as a false result.
            return true;
        }
    }
}
