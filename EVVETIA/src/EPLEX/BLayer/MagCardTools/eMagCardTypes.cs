using EVVETIA.GEN.Tools;   // Needed for StringValue extension method

namespace EVVETIA.EPLEX.BLayer.MagCardTools
{
    /// <summary>
    /// Codes for each kind of programming and user key card. Values are not contiguous: the cancel
    /// codes jump from 0x49 to 0x50, room one-shot is decimal 24 (0x18), and the user codes count
    /// down from 0x80. Cards with no StringValue attribute have no string name to look up, so a
    /// lookup by name cannot find them. Keep every numeric value unchanged, since the code itself
    /// identifies the card type.
    /// </summary>
    public enum eMagCardTypes
    {
        /// \brief Credential type: Initialize the filter
        [StringValue("Initialization")]
        KCTYPE_INITLOCK = 0x01,

        /// \brief Credential type: Get/clear audit trail
        KCTYPE_GETSTATUS = 0x02,

        /// \brief Credential type: Battery check
        [StringValue("BatteryTest")]
        KCTYPE_BATTCHECK = 0x03,

        /// \brief Credential type: Program the filter
        [StringValue("Programming")]
        KCTYPE_PROGRAM = 0x04,

        /// \brief Credential type: Put lock into emergency 
        [StringValue("Emergency")]
        KCTYPE_EMERGENCY = 0x05,

        /// \brief Credential type: Lockout the lock
        [StringValue("Lockout")]
        KCTYPE_LOCKOUT = 0x06,

        /// \brief Credential type: Test card during staging
        KCTYPE_TESTCARD = 0x07,

        /// \brief Credential type: Set spring time
        [StringValue("SpringTime")]
        KCTYPE_SPRING_TIME = 0x08,

        /// \brief Credential type: Set fall time
        [StringValue("FallTime")]
        KCTYPE_FALL_TIME = 0x09,

        /// \brief Credential type: Set area
        [StringValue("Area")]
        KCTYPE_AREA = 0x0A,

        /// \brief Credential type: Set section
        [StringValue("Section")]
        KCTYPE_SECTION = 0x0B,

        /// \brief Credential type: Set floor
        [StringValue("Floor")]
        KCTYPE_FLOOR = 0x0C,

        /// \brief Credential type: Set room
        [StringValue("Room")]
        KCTYPE_ROOM = 0x0D,

        /// \brief Credential type: Set room lockout
        [StringValue("RoomLockout")]
        KCTYPE_RM_LKOUT = 0x0E,

        /// \brief Credential type: Set room oneshot
        [StringValue("RoomOneShot")]
        KCTYPE_ONE_SHOTRM = 24,

        /// \brief Credential type: Cancel emergency 
        [StringValue("ResetEmergency")]
        KCTYPE_CANCEL_EMERGENCY = 0x45,

        /// \brief Credential type: Cancel lockout
        [StringValue("ResetLockout")]
        KCTYPE_CANCEL_LOCKOUT = 0x46,

        /// \brief Credential type: Cancel area
        [StringValue("ResetArea")]
        KCTYPE_AREA_RESET = 0x47,

        /// \brief Credential type: Cancel section
        [StringValue("ResetSection")]
        KCTYPE_SECTION_RESET = 0x48,

        /// \brief Credential type: Cancel floor
        [StringValue("ResetFloor")]
        KCTYPE_FLOOR_RESET = 0x49,

        /// \brief Credential type: Cancel room
        [StringValue("ResetRoom")]
        KCTYPE_ROOM_RESET = 0x50,

        /// \brief Credential type: Cancel room lockout
        [StringValue("ResetRoomLockout")]
        KCTYPE_RMRESET_LKOUT = 0x51,

        /// \brief Credential type: User code
        KCTYPE_USERCARD = 0x80,

        /// \brief Credential type: Temporary use code
        KCTYPE_USERTEMPCARD = 0x7F,

        /// \brief Credential type: Cancel user code
        KCTYPE_CANCEL_USERCARD = 0x7E
    }
}
