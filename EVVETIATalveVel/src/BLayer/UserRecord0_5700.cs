/*
 * Reads two 16-bit root values, one for prox entries and one for PIN entries, from a raw 5700 user
 * record.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    class UserRecord0_5700 : LockRecordBase5700
    {
        private UInt16 m_AVLProxRoot;
        private UInt16 m_AVLPINRoot;

        public UInt16 AVLPINRoot
        {
            get { return m_AVLPINRoot; }
            set { m_AVLPINRoot = value; }
        }

        public UInt16 AVLProxRoot
        {
            get { return m_AVLProxRoot; }
            set { m_AVLProxRoot = value; }
        }


        public override bool ParseBufferData(byte[] data)
        {
            UInt16 tmp = 0;
            // The high byte comes first, so 0x01 at index 31 and 0x02 at index 32 give 258. Bytes
            // 33 and 34 are skipped, and the buffer needs at least 37 bytes.
            tmp = Convert.ToUInt16(data[31]);
            tmp *= 256;
            tmp += Convert.ToUInt16(data[32]);
            this.AVLProxRoot = tmp;
            tmp = 0;
            tmp = Convert.ToUInt16(data[35]);
            tmp *= 256;
            tmp += Convert.ToUInt16(data[36]);
            this.AVLPINRoot = tmp;

            return (true);
        }
    }
}
