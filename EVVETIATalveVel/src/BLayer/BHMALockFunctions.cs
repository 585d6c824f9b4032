namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// BHMA function numbers as the locks report them. Entry, storeroom, apartment corridor,
    /// privacy, latch lock, exit trim and function four are the values TalveVelConvert.ToBHMAVal
    /// writes; the others only need to be distinct (and not 64 or 65, which ToLockFunctions
    /// accepts as plain numbers).
    /// </summary>
    public enum BHMALockFunctions
    {
        ENTRY_LOCK = 0x04,
        STOREROOM_LOCK = 0x07,
        APARTMENT_CORRIDOR_LOCK = 0x08,
        SERVICE_STATION_LOCK = 0x09,
        OFFICE_INNER_DOOR_LOCK = 0x0A,
        INSTITUTIONAL_LOCK = 0x0E,
        PRIVACY_LOCK = 0x0F,
        LATCH_LOCK_FUNC = 0x54,
        LATCH_HOLDBACK = 0x55,
        EXIT_TRIM = 100,
        FUNC_FOUR = 101,
        LEARN_LOCK = 0x56
    }
}
