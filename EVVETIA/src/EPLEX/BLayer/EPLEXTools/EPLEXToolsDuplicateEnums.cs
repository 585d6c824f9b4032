// Copies of enums that BLayer/BLayerTypes.cs also declares in EVVETIA.TalveVel.BLayer, moved
// here from EPLEXToolsEnums.cs. The build leaves this file out: the BLayerTypes.cs copies, whose
// numbering TalveVelConvert relies on, are the ones compiled.
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region MessageStatuses
    /// <summary>
    /// Status byte of a lock reply. Zero means success, and CommonRequestMsg_FIPS.Send parses a
    /// reply only when that byte is zero. Any other value stops the parse and is reported as the
    /// error.
    /// </summary>
    internal enum MessageStatuses
    {
        /// <summary>
        /// Zero, and so the value of a field of this type that was never assigned.
        /// </summary>
        MUNITCOMM_STSERR_SUCCESS     = 0,
        MUNITCOMM_STSERR_CRC   = 1,
        MUNITCOMM_STSERR_INV_LEN   = 2,
        MUNITCOMM_STSERR_INV_PAYLOAD_LEN     = 3,
        MUNITCOMM_STSERR_TX_OVL    = 4,
        MUNITCOMM_STSERR_INV_PARAMETER        = 5,
        MUNITCOMM_STSERR_UNKNOWN  = 6,
        MUNITCOMM_STSERR_UNKNOWN_CMD       = 7,
        /// <summary>
        /// The numbering jumps from 7 to 16, so a cast of a byte from 8 to 15 gives a value with no
        /// named member.
        /// </summary>
        MUNITCOMM_STSERR_SETRTC  = 16,
        MUNITCOMM_STSERR_CONNCLOSED       = 17,
        MUNITCOMM_STSERR_COMMLOCKED  = 18,
        MUNITCOMM_STSERR_INV_KEY       = 19,
        MUNITCOMM_STSERR_CONFIG_STORE        = 20,
        MUNITCOMM_STSERR_WRONG_LOCKFUNC   = 21,
        MUNITCOMM_STSERR_INV_NBSCHED    = 22,
        MUNITCOMM_STSERR_SCHED_RESET  = 23,
        MUNITCOMM_STSERR_SCHED_STORE        = 24,
        MUNITCOMM_STSERR_INV_NBHOL  = 25,
        MUNITCOMM_STSERR_HOL_RESET        = 26,
        MUNITCOMM_STSERR_HOL_STORE   = 27,
        MUNITCOMM_STSERR_INV_FIRSTUSER        = 28,
        MUNITCOMM_STSERR_USER_RESET        = 29,
        MUNITCOMM_STSERR_MASTERPIN_STORE        = 30,
        MUNITCOMM_STSERR_USER_STORE       = 31,
        MUNITCOMM_STSERR_INV_FIRSTCERT    = 32,
        MUNITCOMM_STSERR_CERT_RESET     = 33,
        MUNITCOMM_STSERR_CERT_STORE     = 34,
        /// <summary>
        /// The numbering skips 35, so a cast of 35 also gives an unnamed value.
        /// </summary>
        MUNITCOMM_STSERR_INVALID_CODEPACKET      = 36,
        MUNITCOMM_STSERR_STORING_CODE     = 37,
        MUNITCOMM_STSERR_CODE_DOES_NOT_FIT     = 38,
        MUNITCOMM_STSERR_INVALIDBOOTLOADER      = 39,
        MUNITCOMM_STSERR_INVALIDSIGNATURE     = 40,
        MUNITCOMM_STSERR_NO_MASTER_FOUND     = 41,
        MNUITCOMM_STSERR_2ND_MASTER_NOT_ALLOWED      = 42,
        MUNITCOMM_STSERR_INV_CARD_DATA_ORDER     = 43,
        MUNITCOMM_STSERR_INV_USER_TYPE      = 44,
        MUNITCOMM_STSERR_INV_CARD_TYPE   = 45,
        MUNITCOMM_STSERR_INV_MASTER_PIN        = 46,
        MUNITCOMM_STSERR_INV_USER_START   = 47,
        MUNITCOMM_STSERR_INV_NB_HOUR        = 48,
        MUNITCOMM_STSERR_INV_LOCK_MODEL     = 49,
        MUNITCOMM_STSERR_INV_START_DST     = 50,
        MUNITCOMM_STSERR_INV_END_DST     = 51,
        MUNITCOMM_STSERR_INV_LOCK_FX      = 52,
        MUNITCOMM_STSERR_INV_TAMPER_COUNT        = 53,
        MUNITCOMM_STSERR_INV_TAMPER_SHDN      = 54,
        MUNITCOMM_STSERR_INV_BUZZER_VOLUME      = 55,
        MUNITCOMM_STSERR_INV_UNLOCK_DEL     = 56,
        MUNITCOMM_STSERR_INV_PASSAGE_DEL     = 57,
        MUNITCOMM_STSERR_INV_USER_PIN_LEN        = 58,
        MUNITCOMM_STSERR_INV_FIPS_LEVEL        = 59,
        MUNITCOMM_STSERR_INV_MASTER_CRED        = 60,
        MUNITCOMM_STSERR_INV_DAYOFWEEK     = 61,
        MUNITCOMM_STSERR_SCH_HAS_DAYOFWEEK        = 62,
        MUNITCOMM_STSERR_2ND_ALWAYS_FOUND       = 63,
        MUNITCOMM_STSERR_INV_SCHEDULE_TIME       = 64,
        MUNITCOMM_STSERR_SCHEDULE_OVERLAP       = 65,
        MUNITCOMM_STSERR_INV_SCH_CREDENTIALS        = 66,
        MUNITCOMM_STSERR_INV_PASSAGE_MODE        = 67,
        MUNITCOMM_STSERR_INV_PASSAGE_MODE_ALW        = 68,
        MUNITCOMM_STSERR_INV_HOLIDAY_TIMESTAMP        = 69,
        MUNITCOMM_STSERR_INV_CERT_KEY_SIZE        = 70,
        /// <summary>
        /// Its value of 71 is one above every other member, so the highest status byte this enum
        /// names is 71.
        /// </summary>
        MUNITCOMM_STSERR_UNKNOWN_STATUS  = 71
    }
    #endregion

    #region LockFiles_5700
    /// <summary>
    /// The numbers run from 0 to 9 with no gaps. Unknown is last at 9, so an unassigned field reads
    /// as Identity, not Unknown.
    /// </summary>
    public enum LockFiles_5700
    {
        Identity = 0,
        Settings = 1,
        Holidays = 2,
        Schedules = 3,
        MasterUser = 4,
        UserList = 5,
        VoidFile = 6,
        AuditList = 7,
        BootFile = 8,
        Unknown = 9
    }
    #endregion

    #region FileTypes
    /// <summary>
    /// The numbers run from 0 to 5 with no gaps. An unassigned field reads as SystemFile, because
    /// its value is 0.
    /// </summary>
    public enum FileTypes
    {
        SystemFile = 0,
        RecordFile = 1,
        CircularFile = 2,
        AVLFile = 3,
        DeletedFile = 4,
        Unknown = 5
    }
    #endregion

    #region PassageModeTypes
    /// <summary>
    /// None is 0 and Unknown is 4. An unassigned field reads as None, not Unknown.
    /// </summary>
    public enum PassageModeTypes
    {
        None = 0,
        Automatic = 1,
        FirstAuthorized = 2,
        Manual = 3,
        Unknown = 4
    }
    #endregion

    #region PCMULockTypes
    /// <summary>
    /// Unknown is 0 here, unlike most enums in this file. So default(PCMULockTypes) and an
    /// unassigned field both read as Unknown, and the lock models run from 1 to 14.
    /// </summary>
    public enum PCMULockTypes
    {
        Unknown = 0,
        EPlex2000 = 1,
        EPlex2000PS = 2,
        EPlex3000 = 3,
        EPlex3200 = 4,
        EPlex3600 = 5,
        EPlex3700 = 6,
        EPlex5000 = 7,
        EPlex5200 = 8,
        EPlex5600 = 9,
        EPlex5700 = 10,
        EPlex5800 = 11,
        EPlex6200 = 12,
        EPlex6600 = 13,
        EPlex6700 = 14
    }
    #endregion

    #region UserTypes
    /// <summary>
    /// Manager is 0, so an unassigned field reads as Manager. Unknown is 6, between Master (5) and
    /// Software (7), and None is 8.
    /// </summary>
    public enum UserTypes
    {
        Manager = 0,
        Access = 1,
        Guest = 2,
        Service = 3,
        MUnit = 4,
        Master = 5,
        Unknown = 6,
        Software = 7,
        None = 8
    }
    #endregion

    #region FIPSAssuranceLevels
    /// <summary>
    /// Standard is 0 and is therefore the default. Unknown is 2.
    /// </summary>
    public enum FIPSAssuranceLevels
    {
        Standard = 0,
        High = 1,
        Unknown = 2
    }
    #endregion

    #region ProxModes
    /// <summary>
    /// Unknown is declared last but has the value 0, so it is the default. The four modes are
    /// numbered 1 to 4. Each member carries a StringValue attribute with its own text.
    /// </summary>
    public enum ProxModes
    {
        [GEN.Tools.StringValue("Raw 25 Digits")]
        Raw25Digits = 1,

        [GEN.Tools.StringValue("HID Facility 34")]
        HIDFacility34 = 2,

        [GEN.Tools.StringValue("HID Default 34")]
        HIDDefault34 = 3,

        [GEN.Tools.StringValue("HID Default 26")]
        HIDDefault26 = 4,

        [GEN.Tools.StringValue("Unknown")]
        Unknown = 0
    }
    #endregion

    #region eEventDataTypes
    /// <summary>
    /// It has no access modifier, so it is internal. Its members have no explicit values and so
    /// number 0, 1 and 2 in declaration order.
    /// </summary>
    enum EventDataTypes
    {
        ACS_UID,
        CardData,
        Unknown
    }
    #endregion
}
