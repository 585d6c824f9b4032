using System;
using EVVETIA.Wireless.BLayer.WirelessTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// One audit record read from a lock buffer: event, user type, user PIN and timestamp.
    /// </summary>
    public class AuditRecord_5700 : LockRecordBase5700
    {
        #region Constructor(s)

        public AuditRecord_5700()
        {
            m_AuditEvent = AuditEvents5700.Unknown;
            m_UserPIN = 0;
            m_TimeStamp = 0;
            m_UserType = UserTypes.Unknown;
			m_RawAuditData = 0;
        }

        #endregion

        #region Member Variables

        private AuditEvents5700 m_AuditEvent;
        private int m_RawAuditData;

        /// <summary>
        /// Stores the User PIN (or an unusually large number (uint.MaxValue) if the User
        /// PIN is unknown.  This can happen for some standard-user lock events.)
        /// </summary>
        private uint m_UserPIN;
        private uint m_TimeStamp;

        private UserTypes m_UserType;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the AuditEvent Type.
        /// </summary>
        public AuditEvents5700 AuditEvent
        {
            get
            {
                return m_AuditEvent;
            }
        }

        /// <summary>
        /// Returns the User PIN or -1 if the User PIN is unknown.
        /// </summary>
        public Int32 UserPIN
        {
            get
            {
                // The unknown-user marker uint.MaxValue is above Int32.MaxValue, so it comes out
                // as -1. An 8-digit PIN, at most 99999999, always fits.
                if (m_UserPIN > Int32.MaxValue)
                {
                    return -1;
                }
                else
                {
                    return Convert.ToInt32(m_UserPIN);
                }
            }
        }

        /// <summary>
        /// Returns the Time of Event in DateTime format.
        /// </summary>
        public DateTime EventTime
        {
            get
            {
                // The timestamp counts seconds from 2000-01-01, and a TimeSpan tick is 100 ns, so
                // each second is 10,000,000 ticks. For example, 86400 gives 2000-01-02.
                DateTime time = new DateTime(2000, 1, 1);
                TimeSpan t = new TimeSpan((long)m_TimeStamp * 10000000);
                return (time + t);
            }
        }

        public UserTypes UserType
        {
            get
            {
                return m_UserType;
            }
        }

		public Int32 RawAuditData
		{
			get
			{
				return m_RawAuditData;
			}
		}

        #endregion

        #region Public Method(s)
        /// <summary>
        /// This method is called to parse the Audit Records received from the lock. 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool ParseBufferData(byte[] data)
        {
            // The buffer needs at least 13 bytes, indexes 0 to 12, or an IndexOutOfRangeException
            // is thrown. The method always returns true.
            int iIndex = 0;

            // extract the user type
            m_UserType = TalveVelConvert.LockByteToUserType(data[3]);
            //byte event
            byte by = ((byte)((data[4] >= 0x00 && data[4] <= 0xFF) ? data[4] : (byte)0x00));
            m_AuditEvent = TalveVelConvert.ToAuditEvents5700(m_UserType, by);

            //This is prevent some strange audit like Max_audit_flag => 0x77 enum.
            if (m_AuditEvent == AuditEvents5700.Unknown)
                m_AuditEvent = AuditEvents5700.Unknown;

            // Combines the user-type byte and the event byte. For example, 0x02 and 0x15 give
            // 0x0215, which is 533.
            m_RawAuditData = Convert.ToInt32((data[3] * 0x100) + data[4]);

            // Look for the special unknown user code
            iIndex = 5;
            // Four 0xFF bytes mark an unknown user.
            if ((data[iIndex] == 0xFF) &&
                (data[iIndex + 1] == 0xFF) &&
                (data[iIndex + 2] == 0xFF) &&
                (data[iIndex + 3] == 0xFF))
            {
                m_UserPIN = uint.MaxValue;
            }
            else
            {
                uint intConvert = 0;
                // Reads bytes 5 to 8 as a big-endian value, for example 00 12 34 56 becomes
                // 0x00123456.
                while (iIndex <= 8)
                {
                    intConvert *= 0x100;
                    intConvert += Convert.ToUInt32(data[iIndex]);
                    iIndex++;
                }
                m_UserPIN = 0;
                iIndex = 0;
                // Takes the 8 hex nibbles from high to low and appends each one as a decimal
                // digit, so 0x00123456 becomes PIN 123456.
                while (iIndex < 8)
                {
                    m_UserPIN *= 10;
                    m_UserPIN += intConvert / (uint)0x10000000;
                    intConvert %= 0x10000000;
                    intConvert *= 0x10;
                    iIndex++;
                }
            }

            m_TimeStamp = 0;
            iIndex = 9;
            // Bytes 9 to 12 hold the seconds count, big-endian.
            while (iIndex <= 12)
            {
                m_TimeStamp *= 0x100;
                m_TimeStamp += Convert.ToUInt32(data[iIndex]);
                iIndex++;
            }

            return (true);
        }
        #endregion
    }
}
