using System;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Identity record 1 of a 5700 lock: the door name, zero-terminated over bytes 3..23, laid
    /// out like the door group name of record 0.
    /// </summary>
    class IdentityRecord1_5700 : LockRecordBase5700
    {
        public String DoorName = string.Empty;

        public override bool ParseBufferData(byte[] data)
        {
            DoorName = string.Empty;
            for (int index = 3; index <= 23 && index < data.Length && data[index] != 0; index++)
            {
                DoorName += Convert.ToChar(data[index]);
            }
            return true;
        }
    }
}
