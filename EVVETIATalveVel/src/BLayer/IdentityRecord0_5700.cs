/*
 * Decodes one 5700 lock event record from a raw byte buffer into a door group name and a palm file
 * counter. The property setters enforce limits by throwing EPlexException: names longer than 20
 * characters are rejected, and so are negative counters.
 */
using System;


namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Usual EPlex Event format;
    /// EventID - 5700;
    /// Chars 3-23 - Door Group name
    /// Char 24-27 - Palm File Counter
    /// Remaining chars unused
    /// </summary>
    class IdentityRecord0_5700 : LockRecordBase5700
    {
        String m_DoorGroup;
        Int32 m_PalmFileCounter;

        //Ctor
        public IdentityRecord0_5700()
        {
            DoorGroupName = string.Empty;
            PalmFileCounter = 0;
        }

        #region LockRecordBase5700 overrides

        public override bool ParseBufferData(byte[] data)
        {
            //Record0 - 5700;
            //Extract Door Group name over 3..23;
            int index = 3;
            bool bDone = false;

            // The name is reset first so a reused object never keeps an old one. Bytes are
            // appended as characters until a zero byte, index 23 or the buffer end, so a full
            // 21-byte name makes the setter throw.
            DoorGroupName = string.Empty;

            while (index <= 23 && index < data.Length && !bDone)
            {
                if (data[index] == 0)
                {
                    bDone = true;
                }
                else
                {
                    DoorGroupName += Convert.ToChar(data[index]);
                }
                index++;
            }

            //Extract counter over 24..27;
            PalmFileCounter = 0;
            // Bytes 24..27 are read most significant first, so 00 00 01 02 gives 1*256 + 2 = 258.
            index = 24;
            //Counter in chars swapped;
            while (index <= 27)
            {
                PalmFileCounter *= 256;
                PalmFileCounter += data[index];
                index++;
            }

            return true;
        }
        #endregion

        #region Members

        public Int32 PalmFileCounter
        {
            get { return m_PalmFileCounter; }
            set { if (value >= 0) m_PalmFileCounter = value; else throw new EPlexException("Invalid Palm File Count"); }
        }

        public String DoorGroupName
        {
            get { return m_DoorGroup; }
            set
            {
                if (value.Length > 20)
                {
                    throw new EPlexException("Invalid Door Group name");
                }
                m_DoorGroup = value;
            }
        }

        #endregion
    }
}
