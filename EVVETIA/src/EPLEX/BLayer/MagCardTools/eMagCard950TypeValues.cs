using EVVETIA.GEN.Tools;   // Needed for StringValue extension method

namespace EVVETIA.EPLEX.BLayer.MagCardTools
{
    /// <summary>
    /// Card type codes as imported from the older 950 system, each paired with a "Mag" name. These
    /// values overlap the numbering of eMagCardTypes without matching it (for example, programming
    /// is 1 here and 0x04 there), so convert by member meaning, never by numeric value. Values mix
    /// hex and decimal; 17 to 19 and 22 are the same as 0x11 to 0x13 and 0x16.
    /// </summary>
    public enum eMagCard950TypeValues
    {
        /// \brief Credential type: User code
        [StringValue("MagABAPermanentUser")]
        KCTYPE_USERCARD_VALUE = 0,

        /// \brief Credential type: Program the filter
        [StringValue("MagProgramming")]
        KCTYPE_PROGRAM_VALUE = 1,

        /// \brief Credential type: Initialize the filter
        [StringValue("MagInitialization")]
        KCTYPE_INITLOCK_VALUE = 2,

        /// \brief Credential type: Battery check
        [StringValue("MagBatteryTest")]
        KCTYPE_BATTCHECK_VALUE = 3,

        /// \brief Credential type: Set spring time
        [StringValue("MagSpring")]
        KCTYPE_SPRING_TIME_VALUE = 4,

        /// \brief Credential type: Set fall time
        [StringValue("MagFall")]
        KCTYPE_FALL_TIME_VALUE = 5,

        /// \brief Credential type: Cancel lockout / lockout the lock
        [StringValue("MagCancelLockout")]
        KCTYPE_CANCEL_LOCKOUT_VALUE = 0x17,
        /// <summary>
        /// Lockout shares the comment above with cancel lockout, but its value 0x15 is lower than
        /// the cancel value 0x17.
        /// </summary>
        [StringValue("MagLockout")]
        KCTYPE_LOCKOUT_VALUE = 0x15,

        /// \brief Credential type: Cancel emergency / put lock into emergency 
        [StringValue("MagEmergencyCancel")]
        KCTYPE_CANCEL_EMERGENCY_VALUE = 0x0F,
        /// <summary>
        /// Emergency (0x0A) and cancel emergency (0x0F) share the comment above, but their values
        /// are not adjacent.
        /// </summary>
        [StringValue("MagEmergency")]
        KCTYPE_EMERGENCY_VALUE = 0x0A,

        /// \brief Credential type: Set area
        [StringValue("MagArea")]
        KCTYPE_AREA_VALUE = 0x0B,

        /// \brief Credential type: Set section
        [StringValue("MagSection")]
        KCTYPE_SECTION_VALUE = 0x0C,

        /// \brief Credential type: Set floor
        [StringValue("MagFloor")]
        KCTYPE_FLOOR_VALUE = 0x0D,

        /// \brief Credential type: Set room
        [StringValue("MagRoom")]
        KCTYPE_ROOM_VALUE = 0x0E,

        /// \brief Credential type: Set room lockout
        [StringValue("MagRoomLockout")]
        KCTYPE_RM_LKOUT_VALUE = 0x14,

        /// \brief Credential type: Set room oneshot
        [StringValue("MagRoomOneshot")]
        KCTYPE_ONE_SHOTRM_VALUE = 0x18,

        /// \brief Credential type: Cancel area, section and floor
        [StringValue("MagAreaReset")]
        KCTYPE_AREA_RESET_VALUE = 0x10,
        /// <summary>
        /// This member carries its own string, distinct from KCTYPE_PROGRAM_VALUE, so a lookup by
        /// the name "MagProgramming" matches only the programming member.
        /// </summary>
        [StringValue("MagSectionReset")]
        KCTYPE_SECTION_RESET_VALUE = 17,
        /// <summary>
        /// Floor and section reset share the comment on area reset above.
        /// </summary>
        [StringValue("MagFloorReset")]
        KCTYPE_FLOOR_RESET_VALUE = 18,

        /// \brief Credential type: Cancel room / room lockout
        [StringValue("MagRoomReset")]
        KCTYPE_ROOM_RESET_VALUE = 19,
        /// <summary>
        /// Room reset lockout (22) shares the comment on room reset above and does not directly
        /// follow it.
        /// </summary>
        [StringValue("MagRoomResetLockout")]
        KCTYPE_RMRESET_LKOUT_VALUE = 22,

        /// \brief Credential type: Temporary user code
        [StringValue("MagTemporaryUser")]
        KCTYPE_USERTEMPCARD_VALUE = 0x08,

        /// \brief Credential type: Cancel user code
        [StringValue("MagCancelUserCard")]
        KCTYPE_CANCEL_USERCARD_VALUE = 7,
    }
}
