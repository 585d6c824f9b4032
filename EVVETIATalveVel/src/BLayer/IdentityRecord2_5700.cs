/*
 * Parses an identity record buffer into a 16-byte customer key, a lock model and a 32-bit lock ID.
 * The constructor sets a zeroed key and an Unknown model, so the object can be read before
 * parsing. ParseBufferData overwrites all three from fixed offsets and recomputes whether the key
 * is all zero.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    class IdentityRecord2_5700:LockRecordBase5700
    {
        public IdentityRecord2_5700()
        {
            CustomerKey = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                CustomerKey[i] = 0;
            }
            Model = PCMULockTypes.Unknown;
            m_CustomerKeyDefault = true;

            LockID = 0;
        }

        public override bool ParseBufferData(byte[] data)
        {

            // Key bytes sit at offsets 3 through 18 and fill CustomerKey[0..15]; the flag stays
            // true only if all of them are zero.
            int index = 3;

            m_CustomerKeyDefault = true;

            // The length check stops early on a short buffer, but the reads below index up to 24.
            // They throw IndexOutOfRangeException if data holds fewer than 25 bytes.
            for (; index <= 18 && index < data.Length; index++)
            {
                CustomerKey[index-3] = data[index];
                if (data[index] != 0)
                {
                    m_CustomerKeyDefault = false;
                }
            }

            // Byte 19 selects the model and byte 20 must be zero; any other pair gives Unknown.
            if ((data[19] == 87)
                    && (data[20] == 0) )
            {
                Model = PCMULockTypes.EPlex5700;
            }
            else if ((data[19] == 88)
                    && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex5800;
            }
            else if ((data[19] == 82)
                   && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex5200;
            }
            else if ((data[19] == 50)
                    && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex3200;
            }

            else if ((data[19] == 55)
                   && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex3700;
            }
            else if ((data[19] == 86)
                        && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex5600;
            }
            else if ((data[19] == 54)
                       && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex3600;
            }

            else if ((data[19] == 103)
                      && (data[20] == 0))
            {
                Model = PCMULockTypes.EPlex6700;
            }

            else
            {
                Model = PCMULockTypes.Unknown;
            }

            // Bytes 21 to 24 form the ID, most significant first. For bytes 00 01 02 03 the total
            // goes 0, 1, 258, 66051.
            LockID = 0;

            for (index = 21; index <= 24; index++)
            {
                LockID = LockID * 256;
                LockID = LockID + Convert.ToUInt32(data[index]);
            }

            // Returns true on every path that does not throw; an unrecognised model shows only as
            // Unknown.
            return true;
        }
        #region Accessors

        private byte[] m_CustomerKey;
        private PCMULockTypes m_Model;
        private bool m_CustomerKeyDefault;
        private uint m_LockID;

        public bool CustomerKeyDefault
        {
            get { return m_CustomerKeyDefault; }
            set { m_CustomerKeyDefault = value; }
        }

        public PCMULockTypes Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

        public byte[] CustomerKey
        {
            get { return m_CustomerKey; }
            set { m_CustomerKey = value; }
        }
        public uint LockID
        {
            get { return m_LockID; }
            set { m_LockID = value; }
        }
        #endregion
    }
}
