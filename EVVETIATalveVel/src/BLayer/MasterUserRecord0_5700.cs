/*
 * Models the master user record of a 5700 lock: a numeric PIN of 4 to 8 digits, an 11-byte prox
 * token ID and 2 bytes of user flags. ParseBufferData fills all three from a raw record buffer.
 * The PIN goes through the checking setter, so a bad PIN throws EPlexException before the token
 * and flags are copied. The token and flag arrays are private, so only parsing sets them.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    class MasterUserRecord0_5700 : LockRecordBase5700
    {
        private string m_MasterUserPIN;
        private byte[] m_ProxTokenID;
        private byte[] m_UserFlags;

        public MasterUserRecord0_5700()
        {
            int idx = 0;
            // The setter ignores an empty string, so this assignment stores nothing and the
            // property reads null until a PIN is accepted.
            this.MasterUserPIN = string.Empty;
            // The length of 11 matches the token bytes 7 to 17 that ParseBufferData copies into
            // this array.
            this.m_ProxTokenID = new byte[11];
            for (idx = 0; idx < 11; idx++)
            {
                this.ProxTokenID[idx] = 0;
            }
            this.UserFlags = new byte[2];
            for (idx = 0; idx < 2; idx++)
            {
                this.UserFlags[idx] = 0;
            }
        }

        private byte[] UserFlags
        {
            get { return m_UserFlags; }
            set { m_UserFlags = value; }
        }

        private byte[] ProxTokenID
        {
            get { return m_ProxTokenID; }
            set { m_ProxTokenID = value; }
        }
        
        public string MasterUserPIN
        {
            get { return m_MasterUserPIN; }
            set 
            {
                // An empty value is skipped and the earlier PIN is kept. A null value throws
                // NullReferenceException when Length is read.
                if (value.Length > 0)
                {
                    if (value.Length < 4)
                    {
                        throw new EPlexException("Master PIN too short");
                    }
                    else if (value.Length > 8)
                    {
                        throw new EPlexException("Master PIN too long");
                    }
                    else
                    {
                        try
                        {
                            // Convert.ToInt32 is called only to test that the string parses as a
                            // number. For example, "12a4" raises FormatException and is reported
                            // with the offending text.
                            int pinVal = Convert.ToInt32(value);
                        }
                        catch (FormatException)
                        {
                            throw new EPlexException("Invalid numeric string for Master PIN (" + value + ")");
                        }
                        this.m_MasterUserPIN = value;
                    }
                }
            }
        }

        /// <summary>
        /// Bytes 3 to 6 hold the PIN as packed nibbles, high nibble first, so 0x12,0x34,0x56,0x78
        /// gives "12345678". The PIN ends at the first nibble above 9, so 0x12,0x34,0xFF,0xFF
        /// gives "1234" and an erased PIN (all 0xFF) gives an empty one, which the setter ignores.
        /// The result passes through the PIN setter checks.
        /// </summary>
        public override bool ParseBufferData(byte[] data)
        {
            int idx = 3;
            string pin = string.Empty;
            for (idx = 3; idx <= 6; idx++)
            {
                int v = data[idx] / 16;
                if (v > 9)
                    break;
                string tmpstr = Convert.ToString(v);
                pin += tmpstr;
                v = data[idx] % 16;
                if (v > 9)
                    break;
                tmpstr = Convert.ToString(v);
                pin += tmpstr;
            }
            this.MasterUserPIN = pin;

            // These copies run only if the PIN setter above did not throw. The buffer must hold at
            // least 20 bytes, or indexing throws IndexOutOfRangeException.
            for (idx = 7; idx <= 17; idx++)
            {
                this.ProxTokenID[idx-7] = data[idx];
            }
            for (idx = 18; idx <= 19; idx++)
            {
                this.UserFlags[idx-18] = data[idx];
            }

            // The method always returns true, so failures show up only as exceptions.
            return (true);
        }
    }
}
