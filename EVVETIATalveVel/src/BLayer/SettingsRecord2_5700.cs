/*
 * Decodes the lock's DST settings record into transition limits and three flags. An all-zero block
 * from byte 3 through byte 16 means DST is undefined. In that case the limits stay empty and the
 * flags keep their earlier values.
 */
using EVVETIA.TalveVel.PLayer.Properties;

namespace EVVETIA.TalveVel.BLayer
{
    public class SettingsRecord2_5700 : LockRecordBase5700
    {
        private bool m_IsDefined;

        private bool m_DSTDSTByDate;
        private bool m_DSTAutoDST;
        private bool m_DSTInEffect;

        private DSTLimits m_DSTLimits;

        public SettingsRecord2_5700()
        {
            // DSTLimits stays null until ParseBufferData runs.
            this.DSTLimits = null;

            this.DSTInEffect = false;
            this.DSTAutoDST = true;
            this.DSTDSTByDate = false;

            this.IsDefined = false;
        }

        public bool IsDefined
        {
            get { return m_IsDefined; }
            set { m_IsDefined = value; }
        }

        public bool DSTDSTByDate
        {
            get { return m_DSTDSTByDate; }
            set { m_DSTDSTByDate = value; }
        }

        public bool DSTAutoDST
        {
            get { return m_DSTAutoDST; }
            set { m_DSTAutoDST = value; }
        }

        public bool DSTInEffect
        {
            get { return m_DSTInEffect; }
            set { m_DSTInEffect = value; }
        }

        public DSTLimits DSTLimits
        {
            get { return m_DSTLimits; }
            set { m_DSTLimits = value; }
        }


        /// <summary>
        /// Take the raw data returned from the lock and convert it to properties within the class.
        /// </summary>
        /// <param name="data">passed simply for consistency in the calling indexing</param>
        public override bool ParseBufferData(byte[] data)
        {
            this.DSTLimits = new DSTLimits();

            IsDefined = false;

            // Stops at the first nonzero byte. The buffer needs at least 17 bytes even when the
            // record is empty.
            for (int i = 3; i <= 16 && !IsDefined; i++)
            {
                IsDefined = (data[i] != 0x00);
            }

            if (IsDefined)
            {

                // Bytes 3, 5, 10 and 12 count only toward IsDefined and are never decoded.
                this.DSTLimits.DSTStart.Month = data[4];
                this.DSTLimits.DSTStart.Hour = data[6];
                this.DSTLimits.DSTStart.Minute = data[7];
                this.DSTLimits.DeltaMinutes = data[8];
                // The high nibble is the week and the low nibble is the day. For example, 0x21
                // gives week 2 and ToDayOfWeek(1).
                this.DSTLimits.DSTStart.Week = (int)((data[9] & 0xF0) >> 4);
                this.DSTLimits.DSTStart.DayOfTheWeek = TalveVelConvert.ToDayOfWeek((int)(data[9] & 0x0F));
                
                this.DSTLimits.DSTEnd.Month = data[11];
                this.DSTLimits.DSTEnd.Hour = data[13];
                this.DSTLimits.DSTEnd.Minute = data[14];

                //check that this matches the start delta since we only keep one variable: can't have different amounts
                if (data[15] != data[8])
                {
                    // Only one DeltaMinutes is stored, so different start and end deltas are
                    // rejected.
                    throw (new EPlexException(Resources.StrErrInconsistentDelta));
                }

                this.DSTLimits.DSTEnd.Week = (int)((data[16] & 0xF0) >> 4);
                this.DSTLimits.DSTEnd.DayOfTheWeek = TalveVelConvert.ToDayOfWeek((int)(data[16] & 0x0F));

                // Byte 17 must exist when the record is defined, so the buffer needs 18 bytes.
                this.DSTInEffect = ((data[17] & 0x80) != 0x00);
                this.DSTAutoDST = ((data[17] & 0x02) != 0x00);
                this.DSTDSTByDate = ((data[17] & 0x01) != 0x00);

                if (this.m_DSTDSTByDate)
                {
                    // The flags have already been assigned when this is thrown.
                    throw (new EPlexException("Hard-coded DST Date received from the lock"));
                }

            }

            return true;
        }
    }
}
