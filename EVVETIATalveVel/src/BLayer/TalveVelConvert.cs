/*
 * Translates between the business-layer enumerations and the raw numbers, bytes, strings and times
 * that the lock, the database and the user interface use. Most methods are plain lookups.
 * ToUserType also depends on GlobalValues.SystemType, so that value must be set before it is
 * called. Audit records are decoded in three steps: LockByteToUserType decodes the user byte,
 * ToAuditEvents5700 uses that user type to pick the event table for the event byte, and
 * ToDBEventVal renumbers the event into a contiguous database code. Bad input is handled in three
 * ways: some methods return an Unknown or -1 sentinel, some throw EPlexException, and those taking
 * a ref ErrorInfo record a message there and return a fallback value.
 */
using System;
using PCMU = EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel.BLayer 
{
    /// <summary>
    /// Holds only static conversions and keeps no fields besides the three index constants, so no
    /// call depends on an earlier call to this class.
    /// </summary>
    static class TalveVelConvert
    {
        #region SystemType Conversion Code
        /// <summary>
        /// These index constants serve as the values returned by ToInt(SystemTypes) and as the case
        /// labels in ToSystemTypes(int), which keeps the two methods inverse to each other: FIPS is
        /// 0, Enterprise 1 and Standard 2. Changing a constant changes both directions together.
        /// </summary>
        public const int SystemTypeIndexFIPS = 0;
        public const int SystemTypeIndexEnterprise = 1;
        public const int SystemTypeIndexStandard = 2;
        /// <summary>
        /// Returns the index for a system type. Unknown, and any value outside the three listed,
        /// gives -1, which ToSystemTypes(int) maps back to Unknown through its default branch.
        /// </summary>
        public static int ToInt(PCMU.SystemTypes DM)
        {
            switch (DM)
            {
                case PCMU.SystemTypes.FIPS:
                    return (SystemTypeIndexFIPS);
                case PCMU.SystemTypes.Enterprise:
                    return (SystemTypeIndexEnterprise);
                case PCMU.SystemTypes.Standard:
                    return (SystemTypeIndexStandard);
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Matches the name regardless of letter case by lowering it first, so "FIPS", "Fips" and
        /// "fips" all give FIPS. Only an exact match counts: surrounding spaces or any other text
        /// give Unknown. A null argument throws NullReferenceException from ToLower before any
        /// comparison is made.
        /// </summary>
        public static PCMU.SystemTypes ToSystemTypes(string strVal)
        {
            strVal = strVal.ToLower();
            // CompareTo returns 0 only when the two strings compare equal, so each test here is an
            // equality check using the current culture's ordering.
            if (strVal.CompareTo("fips") == 0)
            {
                return PCMU.SystemTypes.FIPS;
            }
            if (strVal.CompareTo("enterprise") == 0)
            {
                return PCMU.SystemTypes.Enterprise;
            }
            if (strVal.CompareTo("standard") == 0)
            {
                return PCMU.SystemTypes.Standard;
            }
            return PCMU.SystemTypes.Unknown;
        }
        /// <summary>
        /// Inverse of ToInt(SystemTypes): 0, 1 and 2 give FIPS, Enterprise and Standard, and every
        /// other integer, including the -1 that ToInt returns for Unknown, gives Unknown.
        /// </summary>
        public static PCMU.SystemTypes ToSystemTypes(int IndexVal)
        {
            switch (IndexVal)
            {
                case SystemTypeIndexFIPS:
                    return (PCMU.SystemTypes.FIPS);
                case SystemTypeIndexEnterprise:
                    return (PCMU.SystemTypes.Enterprise);
                case SystemTypeIndexStandard:
                    return (PCMU.SystemTypes.Standard);
                default:
                    return (PCMU.SystemTypes.Unknown);
            }
        }
        #endregion
        /// <summary>
        /// Builds the display name of a lock model phase. Values that are not listed, including
        /// Unknown, keep the lowercase "unknown" start value, unlike the capitalised "Unknown" that
        /// ToString(FileTypes) and ToString(PCMULockTypes) fall back to.
        /// </summary>
        public static string ToString(PCMU.ModelPhasesStandard EV)
        {
            string retVal = "unknown";
            switch (EV)
            {
                case PCMU.ModelPhasesStandard.EPlex1500:
                    retVal = "E-Plex 1500";
                    break;
                case PCMU.ModelPhasesStandard.EPlex2000:
                    retVal = "E-Plex 2000";
                    break;
                case PCMU.ModelPhasesStandard.EPlex3000:
                    retVal = "E-Plex 3000";
                    break;
                case PCMU.ModelPhasesStandard.EPlex5000PhaseI:
                    retVal = "E-Plex 5000 Phase 1";
                    break;
                case PCMU.ModelPhasesStandard.EPlex5000PhaseII:
                    retVal = "E-Plex 5000 Phase 2";
                    break;
                case PCMU.ModelPhasesStandard.EPlex5000PhaseIII:
                    retVal = "E-Plex 5000 Phase 3";
                    break;
                // EPlex2000PS is shown here as PowerPlex 2000, whereas ToString(PCMULockTypes)
                // labels both EPlex2000 and EPlex2000PS as "E/P 2000".
                case PCMU.ModelPhasesStandard.EPlex2000PS:
                    retVal = "PowerPlex 2000";
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Decodes the model byte read from a lock. The codes fall into two groups, 0 to 4 and 0x10
        /// to 0x12, and every other byte gives Unknown. For example, 3 gives EPlex5000PhaseIII and
        /// 0x12 gives EPlex1500.
        /// </summary>
        public static PCMU.ModelPhasesStandard ToModelPhasesStandard(byte val)
        {
            PCMU.ModelPhasesStandard ret;
            switch (val)
            {
                case 0:
                    ret = PCMU.ModelPhasesStandard.EPlex5000PhaseI;
                    break;
                case 1:
                    ret = PCMU.ModelPhasesStandard.EPlex5000PhaseII;
                    break;
                // Both 2 and 0x10 decode to EPlex2000, so this mapping is many-to-one: once
                // decoded, the two codes can no longer be told apart.
                case 2:
                case 0x10:
                    ret = PCMU.ModelPhasesStandard.EPlex2000;
                    break;
                case 3:
                    ret = PCMU.ModelPhasesStandard.EPlex5000PhaseIII;
                    break;
                case 4:
                    ret = PCMU.ModelPhasesStandard.EPlex3000;
                    break;
                case 0x11:
                    ret = PCMU.ModelPhasesStandard.EPlex2000PS;
                    break;
                case 0x12:
                    ret = PCMU.ModelPhasesStandard.EPlex1500;
                    break;
                default:
                    ret = PCMU.ModelPhasesStandard.Unknown;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Reinterprets a signed int as the unsigned value with the same 32-bit two's complement
        /// pattern. Non-negative input passes through unchanged, so 7 gives 7.
        /// </summary>
        public static uint ConvertToUInt32(int val)
        {
            uint retVal = 0;
            if (val >= 0)
            {
                retVal = (uint)val;
            }
            else
            {
                // Adding 1 before negating keeps this step inside int range even for int.MinValue,
                // whose plain negation would overflow. XOR with uint.MaxValue then flips every
                // bit, which equals the two's complement form of val. Traces: -1 gives absVal 0
                // and result 0xFFFFFFFF; -5 gives 4 and 0xFFFFFFFB; int.MinValue gives 0x7FFFFFFF
                // and 0x80000000.
                int absVal = -(val + 1);
                retVal = (uint)absVal;
                retVal ^= uint.MaxValue;
            }
            return (retVal);
        }
        /// <summary>
        /// Maps lock type numbers 8 to 12 to the older lock families; anything else gives Unknown.
        /// The numbers 8, 9 and 10 also appear in DBValToLockType with different meanings there
        /// (EPlex6200, EPlex6600 and EPlex6700), so the caller must know which source a number came
        /// from.
        /// </summary>
        public static PCMU.PCMULockTypes StdValToLockType(int LockTypeIntVal)
        {
            PCMU.PCMULockTypes retVal = PCMU.PCMULockTypes.Unknown;
            switch (LockTypeIntVal)
            {
                case 8:
                    retVal = PCMU.PCMULockTypes.EPlex5000;
                    break;
                case 9:
                    retVal = PCMU.PCMULockTypes.EPlex3000;
                    break;
                case 10:
                    retVal = PCMU.PCMULockTypes.EPlex2000;
                    break;
                case 11:
                    retVal = PCMU.PCMULockTypes.EPlex2000PS;
                    break;
                case 12:
                    retVal = PCMU.PCMULockTypes.EPlex1500;
                    break;
                default:
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Decodes the lock type number stored in the database, 1 to 10. Zero, negative numbers and
        /// anything above 10 give Unknown.
        /// </summary>
        public static PCMU.PCMULockTypes DBValToLockType(int LockTypeIntVal)
        {
            PCMU.PCMULockTypes returnVal = PCMU.PCMULockTypes.Unknown;
            switch (LockTypeIntVal)
            {
                case 1:
                    returnVal = PCMU.PCMULockTypes.EPlex5800;
                    break;
                case 2:
                    returnVal = PCMU.PCMULockTypes.EPlex5700;
                    break;
                case 3:
                    returnVal = PCMU.PCMULockTypes.EPlex5200;
                    break;
                case 4:
                    returnVal = PCMU.PCMULockTypes.EPlex3700;
                    break;
                case 5:
                    returnVal = PCMU.PCMULockTypes.EPlex3200;
                    break;
                case 6:
                    returnVal = PCMU.PCMULockTypes.EPlex5600;
                    break;
                case 7:
                    returnVal = PCMU.PCMULockTypes.EPlex3600;
                    break;
                case 8:
                    returnVal = PCMU.PCMULockTypes.EPlex6200;
                    break;
                case 9:
                    returnVal = PCMU.PCMULockTypes.EPlex6600;
                    break;
                case 10:
                    returnVal = PCMU.PCMULockTypes.EPlex6700;
                    break;
                default:
                    break;
            }
            return (returnVal);
        }
        /// <summary>
        /// Encodes a lock type for the database. The mapping is many-to-one: EPlex3200, EPlex3700,
        /// EPlex5200 and EPlex5700 all store 2, and DBValToLockType reads 2 back as EPlex5700, so
        /// the exact model is not recovered. EPlex5800 stores 1. Every other type returns -1,
        /// including EPlex3600, EPlex5600, EPlex6200, EPlex6600 and EPlex6700, which
        /// DBValToLockType can produce.
        /// </summary>
        public static int ToDBIntVal(PCMU.PCMULockTypes val)
        {
            int retVal = -1;
            switch (val)
            {
                case PCMU.PCMULockTypes.EPlex3200:
                case PCMU.PCMULockTypes.EPlex3700:
                case PCMU.PCMULockTypes.EPlex5200:
                case PCMU.PCMULockTypes.EPlex5700:
                    retVal = 2;
                    break;
                case PCMU.PCMULockTypes.EPlex5800:
                    retVal = 1;
                    break;
                default:
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Renumbers an audit event into a contiguous database code from 0 to 107. The lock's own
        /// event bytes, decoded by ToAuditEvents5700, have gaps and reuse numbers across user
        /// types. This method gives each event one code, so stored codes can be compared without
        /// knowing the user type.
        /// </summary>
        public static int ToDBEventVal(PCMU.AuditEvents5700 val)
        {
            // -1 is the result for Unknown and for any event value that has no case below.
            int retVal = -1;

            switch (val)
            {
                // Codes 0 to 24 equal the lock bytes for the same events under user type None in
                // ToAuditEvents5700. For example, byte 8 with user None gives CLOCK_POWER_FAILURE,
                // which is stored here as 8.
                case PCMU.AuditEvents5700.BATTERY_CONNECTED:
                    retVal = 0;
                    break;
                case PCMU.AuditEvents5700.KEY_OVERRIDE_DETECTED:
                    retVal = 1;
                    break;
                case PCMU.AuditEvents5700.HARD_RESET:
                    retVal = 2;
                    break;
                case PCMU.AuditEvents5700.FAILED_ATTEMPT_PENALTY:
                    retVal = 3;
                    break;
                case PCMU.AuditEvents5700.DEADBOLT_PROJECTED:
                    retVal = 4;
                    break;
                case PCMU.AuditEvents5700.DEADBOLT_REMOVED:
                    retVal = 5;
                    break;
                case PCMU.AuditEvents5700.LOW_VOLTAGE_SHUTDOWN:
                    retVal = 6;
                    break;
                case PCMU.AuditEvents5700.START_LOW_BATTERY_WARNING:
                    retVal = 7;
                    break;
                case PCMU.AuditEvents5700.CLOCK_POWER_FAILURE:
                    retVal = 8;
                    break;
                case PCMU.AuditEvents5700.PROX_DEVICE_ERROR:
                    retVal = 9;
                    break;
                case PCMU.AuditEvents5700.AUTOMATIC_PASSAGE_MODE_START:
                    retVal = 10;
                    break;
                case PCMU.AuditEvents5700.AUTOMATIC_PASSAGE_MODE_END:
                    retVal = 11;
                    break;
                case PCMU.AuditEvents5700.ENABLE_REMOTE_UNLOCK:
                    retVal = 12;
                    break;
                case PCMU.AuditEvents5700.DISABLE_REMOTE_UNLOCK:
                    retVal = 13;
                    break;
                case PCMU.AuditEvents5700.PRIVACY_ENABLED:
                    retVal = 14;
                    break;
                case PCMU.AuditEvents5700.PRIVACY_DISABLED:
                    retVal = 15;
                    break;
                case PCMU.AuditEvents5700.REMOTE_UNLOCK:
                    retVal = 16;
                    break;
                case PCMU.AuditEvents5700.CLOCK_DEVICE_ERROR:
                    retVal = 17;
                    break;
                case PCMU.AuditEvents5700.INVALID_PIN:
                    retVal = 18;
                    break;
                case PCMU.AuditEvents5700.INVALID_PROX:
                    retVal = 19;
                    break;
                case PCMU.AuditEvents5700.DST_START:
                    retVal = 20;
                    break;
                case PCMU.AuditEvents5700.DST_END:
                    retVal = 21;
                    break;
                case PCMU.AuditEvents5700.HOLIDAY_START:
                    retVal = 22;
                    break;
                case PCMU.AuditEvents5700.HOLIDAY_END:
                    retVal = 23;
                    break;
                // TIMED_PASSAGE_MODE_END closes the block that mirrors the None-user bytes. From
                // the next code, 25, onward, a stored code and the lock byte for the same event
                // differ.
                case PCMU.AuditEvents5700.TIMED_PASSAGE_MODE_END:
                    retVal = 24;
                    break;
                // OPEN_PIN_ONLY arrives from the lock as event byte 0 with a real user type but is
                // stored as 25. A lock event byte and a database code are therefore different
                // numbers, and one cannot be used in place of the other.
                case PCMU.AuditEvents5700.OPEN_PIN_ONLY:
                    retVal = 25;
                    break;
                case PCMU.AuditEvents5700.OPEN_PROX_ONLY:
                    retVal = 26;
                    break;
                case PCMU.AuditEvents5700.OPEN_PIN_AND_PROX:
                    retVal = 27;
                    break;
                case PCMU.AuditEvents5700.LOCKED_BY_USER:
                    retVal = 28;
                    break;
                case PCMU.AuditEvents5700.ACCESS_OUT_OF_SCHEDULE:
                    retVal = 29;
                    break;
                // The lock sends the programming and communication events as user bytes 32 to 38;
                // here they continue the contiguous sequence as 30 to 36.
                case PCMU.AuditEvents5700.START_MANUAL_PROGRAMMING_MODE:
                    retVal = 30;
                    break;
                case PCMU.AuditEvents5700.END_MANUAL_PROGRAMMING_MODE:
                    retVal = 31;
                    break;
                case PCMU.AuditEvents5700.START_COMMUNICATIONS:
                    retVal = 32;
                    break;
                case PCMU.AuditEvents5700.END_COMMUNICATIONS:
                    retVal = 33;
                    break;
                case PCMU.AuditEvents5700.AUDIT_DOWNLOAD:
                    retVal = 34;
                    break;
                case PCMU.AuditEvents5700.SET_DATE:
                    retVal = 35;
                    break;
                case PCMU.AuditEvents5700.SET_TIME:
                    retVal = 36;
                    break;
                // User-management and setting events come from user bytes 64 to 85 and are stored
                // as 37 to 58, in the same order.
                case PCMU.AuditEvents5700.ENABLE_ACCESS_USER:
                    retVal = 37;
                    break;
                case PCMU.AuditEvents5700.DISABLE_ACCESS_USER:
                    retVal = 38;
                    break;
                case PCMU.AuditEvents5700.ENABLE_MUNIT_USER:
                    retVal = 39;
                    break;
                case PCMU.AuditEvents5700.DISABLE_MUNIT_USER:
                    retVal = 40;
                    break;
                case PCMU.AuditEvents5700.ENABLE_SERVICE_USER:
                    retVal = 41;
                    break;
                case PCMU.AuditEvents5700.DISABLE_SERVICE_USER:
                    retVal = 42;
                    break;
                case PCMU.AuditEvents5700.ENABLE_GUEST:
                    retVal = 43;
                    break;
                case PCMU.AuditEvents5700.DISABLE_GUEST:
                    retVal = 44;
                    break;
                case PCMU.AuditEvents5700.ENABLE_ALL_USERS:
                    retVal = 45;
                    break;
                case PCMU.AuditEvents5700.DISABLE_ALL_USERS:
                    retVal = 46;
                    break;
                case PCMU.AuditEvents5700.DELETE_ALL_USERS:
                    retVal = 47;
                    break;
                case PCMU.AuditEvents5700.ENABLE_MANUAL_PASSAGE_MODE:
                    retVal = 48;
                    break;
                case PCMU.AuditEvents5700.DISABLE_PASSAGE_MODE:
                    retVal = 49;
                    break;
                case PCMU.AuditEvents5700.ENABLE_LOCKOUT_MODE:
                    retVal = 50;
                    break;
                case PCMU.AuditEvents5700.DISABLE_LOCKOUT_MODE:
                    retVal = 51;
                    break;
                case PCMU.AuditEvents5700.SET_UNLOCK_TIME:
                    retVal = 52;
                    break;
                case PCMU.AuditEvents5700.SET_TAMPER_LIMIT:
                    retVal = 53;
                    break;
                case PCMU.AuditEvents5700.SET_TAMPER_PENALTY:
                    retVal = 54;
                    break;
                case PCMU.AuditEvents5700.RESET_DEFAULTS:
                    retVal = 55;
                    break;
                case PCMU.AuditEvents5700.MANUAL_DIAGNOSTIC:
                    retVal = 56;
                    break;
                case PCMU.AuditEvents5700.SET_BUZZER_VOLUME:
                    retVal = 57;
                    break;
                case PCMU.AuditEvents5700.SET_PASSAGE_MODE_DURATION:
                    retVal = 58;
                    break;
                // MASTER_COMBO_CHANGE through THUMBTURN_NOT_PRESENT are user bytes 96 to 100,
                // stored as 59 to 63.
                case PCMU.AuditEvents5700.MASTER_COMBO_CHANGE:
                    retVal = 59;
                    break;
                case PCMU.AuditEvents5700.ENABLE_MANAGER:
                    retVal = 60;
                    break;
                case PCMU.AuditEvents5700.DISABLE_MANAGER:
                    retVal = 61;
                    break;
                case PCMU.AuditEvents5700.THUMBTURN_PRESENT:
                    retVal = 62;
                    break;
                case PCMU.AuditEvents5700.THUMBTURN_NOT_PRESENT:
                    retVal = 63;
                    break;
                // The BHMA lock function reports, user bytes 112 to 115, are stored as 64 to 67.
                // BOOTLOADER_ENTRY, byte 116, follows as 68, and PRIVILEDGED_USER_PASSAGE_MODE,
                // byte 128, is stored as 69.
                case PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_ENTRY_LOCK:
                    retVal = 64;
                    break;
                case PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_FRONT_DOOR_LOCK:
                    retVal = 65;
                    break;
                case PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_APARTMENT_CORRIDOR_LOCK:
                    retVal = 66;
                    break;
                case PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_PRIVACY_LOCK:
                    retVal = 67;
                    break;
                case PCMU.AuditEvents5700.BOOTLOADER_ENTRY:
                    retVal = 68;
                    break;
                case PCMU.AuditEvents5700.PRIVILEDGED_USER_PASSAGE_MODE:
                    retVal = 69;
                    break;
                // Codes 70 to 72 come from None-user bytes 25 to 27, and codes 73 to 77 come from
                // user bytes 5 to 9, so this block mixes both of the lock's tables.
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_WITH_KEY_OVERRIDE:
                    retVal = 70;
                    break;
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_END_WITH_KEY_OVERRIDE:
                    retVal = 71;
                    break;
                case PCMU.AuditEvents5700.SWINGBOLT_MOVEMENT_WITH_KEY_OVERRIDE:
                    retVal = 72;
                    break;
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_ENGAGED_DISENGAGED_TIMEOUT:
                    retVal = 73;
                    break;
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_ENGAGED:
                    retVal = 74;
                    break;
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_DISENGAGED:
                    retVal = 75;
                    break;
                case PCMU.AuditEvents5700.SWINGBOLT_ENGAGE_RETRACT_TIMEOUT:
                    retVal = 76;
                    break;
                case PCMU.AuditEvents5700.SWINGBOLT_ENGAGE_RETRACT:
                    retVal = 77;
                    break;
                // Codes 78 and 79 come from user bytes 86 and 87, and codes 80 and 81 come from
                // user bytes 117 and 118.
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_ENABLED:
                    retVal = 78;
                    break;
                case PCMU.AuditEvents5700.LATCH_HOLDBACK_DISABLED:
                    retVal = 79;
                    break;
                case PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_LATCH_HOLDBACK:
                    retVal = 80;
                    break;
                case PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_SWINGBOLT:
                    retVal = 81;
                    break;
                // The WI_ events are user bytes 144 to 169 in an unbroken run and are stored as 82
                // to 107. Within this run the code is always the byte minus 62; for example,
                // WI_STATUS, byte 162, is stored as 100.
                case PCMU.AuditEvents5700.WI_ZAC_ENTERED:
                    retVal = 82;
                    break;
                case PCMU.AuditEvents5700.WI_ZAC_ACCEPTED:
                    retVal = 83;
                    break;
                case PCMU.AuditEvents5700.WI_ZAC_REJECTED:
                    retVal = 84;
                    break;
                case PCMU.AuditEvents5700.WI_PAGE_LOCK:
                    retVal = 85;
                    break;
                case PCMU.AuditEvents5700.WI_EMERGENCY_LOCKDOWN:
                    retVal = 86;
                    break;
                case PCMU.AuditEvents5700.WI_EMERGENCY_PASSAGE:
                    retVal = 87;
                    break;
                case PCMU.AuditEvents5700.WI_CANCEL_EMERGENCY:
                    retVal = 88;
                    break;
                case PCMU.AuditEvents5700.WI_INDIVIDUAL_PASSAGE:
                    retVal = 89;
                    break;
                case PCMU.AuditEvents5700.WI_INDIVIDUAL_LOCKDOWN:
                    retVal = 90;
                    break;
                case PCMU.AuditEvents5700.WI_CANCEL_INDIVIDDUAL:
                    retVal = 91;
                    break;
                case PCMU.AuditEvents5700.WI_RF_BOARD_DETECTED:
                    retVal = 92;
                    break;
                case PCMU.AuditEvents5700.WI_RF_BOARD_NOT_DETECTED:
                    retVal = 93;
                    break;
                case PCMU.AuditEvents5700.WI_CONNECTED_TO_NETWORK:
                    retVal = 94;
                    break;
                case PCMU.AuditEvents5700.WI_ROGRAMMING:
                    retVal = 95;
                    break;
                case PCMU.AuditEvents5700.WI_REPROGRAMMING:
                    retVal = 96;
                    break;
                case PCMU.AuditEvents5700.WI_DIAGNOSTICS:
                    retVal = 97;
                    break;
                case PCMU.AuditEvents5700.WI_REMOTE_UNLOCK:
                    retVal = 98;
                    break;
                case PCMU.AuditEvents5700.WI_CLOCK_UPDATED:
                    retVal = 99;
                    break;
                case PCMU.AuditEvents5700.WI_STATUS:
                    retVal = 100;
                    break;
                case PCMU.AuditEvents5700.WI_AUDIT:
                    retVal = 101;
                    break;
                case PCMU.AuditEvents5700.WI_REMOTE_COMMAND_FAILED:
                    retVal = 102;
                    break;
                case PCMU.AuditEvents5700.WI_KEYPAD_EMERGENCY_CANCEL:
                    retVal = 103;
                    break;
                case PCMU.AuditEvents5700.WI_KEYPAD_EMERGENCY_LOCKDOWN:
                    retVal = 104;
                    break;
                case PCMU.AuditEvents5700.WI_KEYPAD_EMERGENCY_PASSAGE:
                    retVal = 105;
                    break;
                case PCMU.AuditEvents5700.WI_WIRELESS_PROGRAMMING_DONE:
                    retVal = 106;
                    break;
                case PCMU.AuditEvents5700.WI_WIRELESS_PROGRAMMING_FAILED:
                    retVal = 107;
                    break;
                default:
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Decodes the user-type byte of an audit record. Only 0 and the single-bit values 1, 2, 4,
        /// 8, 16, 32 and 64 are recognised. A byte with several bits set, such as 3, or a byte such
        /// as 128 gives Unknown, which ToAuditEvents5700 then turns into an Unknown event.
        /// </summary>
        public static PCMU.UserTypes LockByteToUserType(byte Value)
        {
            PCMU.UserTypes retVal;
            switch (Value)
            {
                case 0:
                    retVal = PCMU.UserTypes.None;
                    break;
                case 1:
                    retVal = PCMU.UserTypes.Master;
                    break;
                case 2:
                    retVal = PCMU.UserTypes.Manager;
                    break;
                case 4:
                    retVal = PCMU.UserTypes.Access;
                    break;
                case 8:
                    retVal = PCMU.UserTypes.Guest;
                    break;
                case 16:
                    retVal = PCMU.UserTypes.Service;
                    break;
                case 32:
                    retVal = PCMU.UserTypes.MUnit;
                    break;
                case 64:
                    retVal = PCMU.UserTypes.Software;
                    break;
                default:
                    retVal = PCMU.UserTypes.Unknown;
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Picks the event table by user type. None selects the lock's own events, bytes 0 to 27;
        /// any of the seven real user types selects the user-action events. The same byte therefore
        /// means different events: byte 0 is BATTERY_CONNECTED for None and OPEN_PIN_ONLY for
        /// Access. Unknown user types, and bytes with no case, give AuditEvents5700.Unknown.
        /// </summary>
        public static PCMU.AuditEvents5700 ToAuditEvents5700(PCMU.UserTypes UserType, byte EventType)
        {
            PCMU.AuditEvents5700 retVal = PCMU.AuditEvents5700.Unknown;
            switch (UserType)
            {
                case PCMU.UserTypes.None:
                    // The lock's own events are numbered 0 to 27 without gaps; bytes 28 and above
                    // give Unknown.
                    switch (EventType)
                    {
                        case 0:
                            retVal = PCMU.AuditEvents5700.BATTERY_CONNECTED;
                            break;
                        case 1:
                            retVal = PCMU.AuditEvents5700.KEY_OVERRIDE_DETECTED;
                            break;
                        case 2:
                            retVal = PCMU.AuditEvents5700.HARD_RESET;
                            break;
                        case 3:
                            retVal = PCMU.AuditEvents5700.FAILED_ATTEMPT_PENALTY;
                            break;
                        case 4:
                            retVal = PCMU.AuditEvents5700.DEADBOLT_PROJECTED;
                            break;
                        case 5:
                            retVal = PCMU.AuditEvents5700.DEADBOLT_REMOVED;
                            break;
                        case 6:
                            retVal = PCMU.AuditEvents5700.LOW_VOLTAGE_SHUTDOWN;
                            break;
                        case 7:
                            retVal = PCMU.AuditEvents5700.START_LOW_BATTERY_WARNING;
                            break;
                        case 8:
                            retVal = PCMU.AuditEvents5700.CLOCK_POWER_FAILURE;
                            break;
                        case 9:
                            retVal = PCMU.AuditEvents5700.PROX_DEVICE_ERROR;
                            break;
                        case 10:
                            retVal = PCMU.AuditEvents5700.AUTOMATIC_PASSAGE_MODE_START;
                            break;
                        case 11:
                            retVal = PCMU.AuditEvents5700.AUTOMATIC_PASSAGE_MODE_END;
                            break;
                        case 12:
                            retVal = PCMU.AuditEvents5700.ENABLE_REMOTE_UNLOCK;
                            break;
                        case 13:
                            retVal = PCMU.AuditEvents5700.DISABLE_REMOTE_UNLOCK;
                            break;
                        case 14:
                            retVal = PCMU.AuditEvents5700.PRIVACY_ENABLED;
                            break;
                        case 15:
                            retVal = PCMU.AuditEvents5700.PRIVACY_DISABLED;
                            break;
                        case 16:
                            retVal = PCMU.AuditEvents5700.REMOTE_UNLOCK;
                            break;
                        case 17:
                            retVal = PCMU.AuditEvents5700.CLOCK_DEVICE_ERROR;
                            break;
                        case 18:
                            retVal = PCMU.AuditEvents5700.INVALID_PIN;
                            break;
                        case 19:
                            retVal = PCMU.AuditEvents5700.INVALID_PROX;
                            break;
                        case 20:
                            retVal = PCMU.AuditEvents5700.DST_START;
                            break;
                        case 21:
                            retVal = PCMU.AuditEvents5700.DST_END;
                            break;
                        case 22:
                            retVal = PCMU.AuditEvents5700.HOLIDAY_START;
                            break;
                        case 23:
                            retVal = PCMU.AuditEvents5700.HOLIDAY_END;
                            break;
                        case 24:
                            retVal = PCMU.AuditEvents5700.TIMED_PASSAGE_MODE_END;
                            break;
                        case 25:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_WITH_KEY_OVERRIDE;
                            break;
                        case 26:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_END_WITH_KEY_OVERRIDE;
                            break;
                        case 27:
                            retVal = PCMU.AuditEvents5700.SWINGBOLT_MOVEMENT_WITH_KEY_OVERRIDE;
                            break;
                        default:
                            retVal = PCMU.AuditEvents5700.Unknown;
                            break;
                    }
                    break;
                case PCMU.UserTypes.Manager:
                case PCMU.UserTypes.Access:
                case PCMU.UserTypes.Guest:
                case PCMU.UserTypes.Service:
                case PCMU.UserTypes.MUnit:
                case PCMU.UserTypes.Master:
                case PCMU.UserTypes.Software:
                    // All seven user types share one table, so the user type only chooses the
                    // table and does not change the event. The codes come in blocks starting at 0,
                    // 32, 64, 96, 112, 128 and 144, with gaps between them. A byte inside a gap,
                    // such as 10 or 40, gives Unknown.
                    switch (EventType)
                    {
                        case 0:
                            retVal = PCMU.AuditEvents5700.OPEN_PIN_ONLY;
                            break;
                        case 1:
                            retVal = PCMU.AuditEvents5700.OPEN_PROX_ONLY;
                            break;
                        case 2:
                            retVal = PCMU.AuditEvents5700.OPEN_PIN_AND_PROX;
                            break;
                        case 3:
                            retVal = PCMU.AuditEvents5700.LOCKED_BY_USER;
                            break;
                        case 4:
                            retVal = PCMU.AuditEvents5700.ACCESS_OUT_OF_SCHEDULE;
                            break;
                        case 5:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_ENGAGED_DISENGAGED_TIMEOUT;
                            break;
                        case 6:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_ENGAGED;
                            break;
                        case 7:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_DISENGAGED;
                            break;
                        case 8:
                            retVal = PCMU.AuditEvents5700.SWINGBOLT_ENGAGE_RETRACT_TIMEOUT;
                            break;
                        case 9:
                            retVal = PCMU.AuditEvents5700.SWINGBOLT_ENGAGE_RETRACT;
                            break;
                        case 32:
                            retVal = PCMU.AuditEvents5700.START_MANUAL_PROGRAMMING_MODE;
                            break;
                        case 33:
                            retVal = PCMU.AuditEvents5700.END_MANUAL_PROGRAMMING_MODE;
                            break;
                        case 34:
                            retVal = PCMU.AuditEvents5700.START_COMMUNICATIONS;
                            break;
                        case 35:
                            retVal = PCMU.AuditEvents5700.END_COMMUNICATIONS;
                            break;
                        case 36:
                            retVal = PCMU.AuditEvents5700.AUDIT_DOWNLOAD;
                            break;
                        case 37:
                            retVal = PCMU.AuditEvents5700.SET_DATE;
                            break;
                        case 38:
                            retVal = PCMU.AuditEvents5700.SET_TIME;
                            break;
                        case 64:
                            retVal = PCMU.AuditEvents5700.ENABLE_ACCESS_USER;
                            break;
                        case 65:
                            retVal = PCMU.AuditEvents5700.DISABLE_ACCESS_USER;
                            break;
                        case 66:
                            retVal = PCMU.AuditEvents5700.ENABLE_MUNIT_USER;
                            break;
                        case 67:
                            retVal = PCMU.AuditEvents5700.DISABLE_MUNIT_USER;
                            break;
                        case 68:
                            retVal = PCMU.AuditEvents5700.ENABLE_SERVICE_USER;
                            break;
                        case 69:
                            retVal = PCMU.AuditEvents5700.DISABLE_SERVICE_USER;
                            break;
                        case 70:
                            retVal = PCMU.AuditEvents5700.ENABLE_GUEST;
                            break;
                        case 71:
                            retVal = PCMU.AuditEvents5700.DISABLE_GUEST;
                            break;
                        case 72:
                            retVal = PCMU.AuditEvents5700.ENABLE_ALL_USERS;
                            break;
                        case 73:
                            retVal = PCMU.AuditEvents5700.DISABLE_ALL_USERS;
                            break;
                        case 74:
                            retVal = PCMU.AuditEvents5700.DELETE_ALL_USERS;
                            break;
                        case 75:
                            retVal = PCMU.AuditEvents5700.ENABLE_MANUAL_PASSAGE_MODE;
                            break;
                        case 76:
                            retVal = PCMU.AuditEvents5700.DISABLE_PASSAGE_MODE;
                            break;
                        case 77:
                            retVal = PCMU.AuditEvents5700.ENABLE_LOCKOUT_MODE;
                            break;
                        case 78:
                            retVal = PCMU.AuditEvents5700.DISABLE_LOCKOUT_MODE;
                            break;
                        case 79:
                            retVal = PCMU.AuditEvents5700.SET_UNLOCK_TIME;
                            break;
                        case 80:
                            retVal = PCMU.AuditEvents5700.SET_TAMPER_LIMIT;
                            break;
                        case 81:
                            retVal = PCMU.AuditEvents5700.SET_TAMPER_PENALTY;
                            break;
                        case 82:
                            retVal = PCMU.AuditEvents5700.RESET_DEFAULTS;
                            break;
                        case 83:
                            retVal = PCMU.AuditEvents5700.MANUAL_DIAGNOSTIC;
                            break;
                        case 84:
                            retVal = PCMU.AuditEvents5700.SET_BUZZER_VOLUME;
                            break;
                        case 85:
                            retVal = PCMU.AuditEvents5700.SET_PASSAGE_MODE_DURATION;
                            break;
                        case 86:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_ENABLED;
                            break;
                        case 87:
                            retVal = PCMU.AuditEvents5700.LATCH_HOLDBACK_DISABLED;
                            break;
                        case 96:
                            retVal = PCMU.AuditEvents5700.MASTER_COMBO_CHANGE;
                            break;
                        case 97:
                            retVal = PCMU.AuditEvents5700.ENABLE_MANAGER;
                            break;
                        case 98:
                            retVal = PCMU.AuditEvents5700.DISABLE_MANAGER;
                            break;
                        case 99:
                            retVal = PCMU.AuditEvents5700.THUMBTURN_PRESENT;
                            break;
                        case 100:
                            retVal = PCMU.AuditEvents5700.THUMBTURN_NOT_PRESENT;
                            break;
                        case 112:
                            retVal = PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_ENTRY_LOCK;
                            break;
                        case 113:
                            retVal = PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_FRONT_DOOR_LOCK;
                            break;
                        case 114:
                            retVal = PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_APARTMENT_CORRIDOR_LOCK;
                            break;
                        case 115:
                            retVal = PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_PRIVACY_LOCK;
                            break;
                        case 116:
                            retVal = PCMU.AuditEvents5700.BOOTLOADER_ENTRY;
                            break;
                        case 117:
                            retVal = PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_LATCH_HOLDBACK;
                            break;
                        case 118:
                            retVal = PCMU.AuditEvents5700.LOCK_FUNCTION_BHMA_SWINGBOLT;
                            break;
                        case 128:
                            retVal = PCMU.AuditEvents5700.PRIVILEDGED_USER_PASSAGE_MODE;
                            break;
                        case 144:
                            retVal = PCMU.AuditEvents5700.WI_ZAC_ENTERED;
                            break;
                        case 145:
                            retVal = PCMU.AuditEvents5700.WI_ZAC_ACCEPTED;
                            break;
                        case 146:
                            retVal = PCMU.AuditEvents5700.WI_ZAC_REJECTED;
                            break;
                        case 147:
                            retVal = PCMU.AuditEvents5700.WI_PAGE_LOCK;
                            break;
                        case 148:
                            retVal = PCMU.AuditEvents5700.WI_EMERGENCY_LOCKDOWN;
                            break;
                        case 149:
                            retVal = PCMU.AuditEvents5700.WI_EMERGENCY_PASSAGE;
                            break;
                        case 150:
                            retVal = PCMU.AuditEvents5700.WI_CANCEL_EMERGENCY;
                            break;
                        case 151:
                            retVal = PCMU.AuditEvents5700.WI_INDIVIDUAL_PASSAGE;
                            break;
                        case 152:
                            retVal = PCMU.AuditEvents5700.WI_INDIVIDUAL_LOCKDOWN;
                            break;
                        case 153:
                            retVal = PCMU.AuditEvents5700.WI_CANCEL_INDIVIDDUAL;
                            break;
                        case 154:
                            retVal = PCMU.AuditEvents5700.WI_RF_BOARD_DETECTED;
                            break;
                        case 155:
                            retVal = PCMU.AuditEvents5700.WI_RF_BOARD_NOT_DETECTED;
                            break;
                        case 156:
                            retVal = PCMU.AuditEvents5700.WI_CONNECTED_TO_NETWORK;
                            break;
                        case 157:
                            retVal = PCMU.AuditEvents5700.WI_ROGRAMMING;
                            break;
                        case 158:
                            retVal = PCMU.AuditEvents5700.WI_REPROGRAMMING;
                            break;
                        case 159:
                            retVal = PCMU.AuditEvents5700.WI_DIAGNOSTICS;
                            break;
                        case 160:
                            retVal = PCMU.AuditEvents5700.WI_REMOTE_UNLOCK;
                            break;
                        case 161:
                            retVal = PCMU.AuditEvents5700.WI_CLOCK_UPDATED;
                            break;
                        case 162:
                            retVal = PCMU.AuditEvents5700.WI_STATUS;
                            break;
                        case 163:
                            retVal = PCMU.AuditEvents5700.WI_AUDIT;
                            break;
                        case 164:
                            retVal = PCMU.AuditEvents5700.WI_REMOTE_COMMAND_FAILED;
                            break;
                        case 165:
                            retVal = PCMU.AuditEvents5700.WI_KEYPAD_EMERGENCY_CANCEL;
                            break;
                        case 166:
                            retVal = PCMU.AuditEvents5700.WI_KEYPAD_EMERGENCY_LOCKDOWN;
                            break;
                        case 167:
                            retVal = PCMU.AuditEvents5700.WI_KEYPAD_EMERGENCY_PASSAGE;
                            break;
                        case 168:
                            retVal = PCMU.AuditEvents5700.WI_WIRELESS_PROGRAMMING_DONE;
                            break;
                        case 169:
                            retVal = PCMU.AuditEvents5700.WI_WIRELESS_PROGRAMMING_FAILED;
                            break;
                        default:
                            retVal = PCMU.AuditEvents5700.Unknown;
                            break;
                    }
                    break;
                // Unknown, and any enumeration value not named above, gives Unknown without
                // EventType being examined.
                case PCMU.UserTypes.Unknown:
                default:
                    retVal = PCMU.AuditEvents5700.Unknown;
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Reads a byte as an 8-bit two's complement value. Bytes below 128 are returned unchanged.
        /// Bytes above 128 are negated by inverting the bits and adding one: 0xFF becomes 0, then
        /// 1, then -1, and 0x81 becomes 0x7E, then 0x7F, then -127. The byte 0x80, which would be
        /// -128, throws EPlexException instead, so results range from -127 to 127.
        /// </summary>
        public static int UnsignedToInt32(byte val)
        {
            int retVal = 0;
            if (val < 128)
            {
                retVal = val;
            }
            else if (val > 128)
            {
                val ^= 0xFF;
                val++;
                retVal = -val;
            }
            else
            {
                retVal = 0;
                // Only the byte 0x80 reaches this branch, so the message always reads "Invalid
                // Signed Value (0x80)", with the hex digits in lowercase.
                string strMsg;
                strMsg = "Invalid Signed Value (";
                strMsg += string.Format("0x{0:x}", val);
                strMsg += ")";
                throw new EPlexException(strMsg);
            }
            return (retVal);
        }
        /// <summary>
        /// Gives the numeric file type codes. Unknown returns -1, and any enumeration value not
        /// listed throws EPlexException rather than returning a sentinel. The codes are not
        /// consecutive: system 0x00, record 0x03, circular 0x06, AVL 0x0A and deleted 0x0D.
        /// </summary>
        public static int ToInt(PCMU.FileTypes val)
        {
            int retVal = 0;
            switch (val)
            {
                case PCMU.FileTypes.AVLFile:
                    retVal = (int)(0x0A);
                    break;
                case PCMU.FileTypes.CircularFile:
                    retVal = (int)(0x06);
                    break;
                case PCMU.FileTypes.DeletedFile:
                    retVal = (int)(0x0D);
                    break;
                case PCMU.FileTypes.RecordFile:
                    retVal = (int)(0x03);
                    break;
                case PCMU.FileTypes.SystemFile:
                    retVal = (int)(0x00);
                    break;
                case PCMU.FileTypes.Unknown:
                    retVal = -1;
                    break;
                default:
                    throw new EPlexException("Unknown File Type");
            }
            return (retVal);
        }
        /// <summary>
        /// Gives the upper-case file type names that ToLockFileType_5700 parses, so the two methods
        /// are inverses for the five named types. Unknown and unlisted values give "Unknown", which
        /// that parser maps back to Unknown through its default branch.
        /// </summary>
        public static string ToString(PCMU.FileTypes val)
        {
            string retVal = "Unknown";
            switch (val)
            {
                case PCMU.FileTypes.AVLFile:
                    retVal = "AVLFILE";
                    break;
                case PCMU.FileTypes.CircularFile:
                    retVal = "CIRCULARFILE";
                    break;
                case PCMU.FileTypes.DeletedFile:
                    retVal = "DELETEDFILE";
                    break;
                case PCMU.FileTypes.RecordFile:
                    retVal = "RECORDFILE";
                    break;
                case PCMU.FileTypes.SystemFile:
                    retVal = "SYSTEMFILE";
                    break;
                default:
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Parses a file type name regardless of case by upper-casing it first, so "recordfile"
        /// gives RecordFile. Text that does not match gives Unknown, and a null string throws
        /// NullReferenceException from ToUpper.
        /// </summary>
        public static PCMU.FileTypes ToLockFileType_5700(string val)
        {
            PCMU.FileTypes ret = PCMU.FileTypes.Unknown;
            switch (val.ToUpper())
            {
                case "SYSTEMFILE":
                    ret = PCMU.FileTypes.SystemFile;
                    break;
                case "RECORDFILE":
                    ret = PCMU.FileTypes.RecordFile;
                    break;
                case "CIRCULARFILE":
                    ret = PCMU.FileTypes.CircularFile;
                    break;
                case "AVLFILE":
                    ret = PCMU.FileTypes.AVLFile;
                    break;
                case "DELETEDFILE":
                    ret = PCMU.FileTypes.DeletedFile;
                    break;
                default:
                    break;
            }
            return (ret);
        }
        /// <summary>
        /// Gives the eight-character lock file names, such as "MASTRUSR" and "AUDITLST";
        /// ToLockFiles_5700 is the inverse. Unlisted values give "Unknown".
        /// </summary>
        public static string ToString(PCMU.LockFiles_5700 val)
        {
            string retVal = "Unknown";
            switch (val)
            {
                case PCMU.LockFiles_5700.Identity:
                    retVal = "IDENTITY";
                    break;
                case PCMU.LockFiles_5700.Settings:
                    retVal = "SETTINGS";
                    break;
                case PCMU.LockFiles_5700.Holidays:
                    retVal = "HOLIDAYS";
                    break;
                case PCMU.LockFiles_5700.Schedules:
                    retVal = "SCHEDULE";
                    break;
                case PCMU.LockFiles_5700.MasterUser:
                    retVal = "MASTRUSR";
                    break;
                case PCMU.LockFiles_5700.UserList:
                    retVal = "USERLIST";
                    break;
                case PCMU.LockFiles_5700.VoidFile:
                    retVal = "VOIDFILE";
                    break;
                case PCMU.LockFiles_5700.AuditList:
                    retVal = "AUDITLST";
                    break;
                case PCMU.LockFiles_5700.BootFile:
                    retVal = "BOOTFILE";
                    break;
                default:
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Parses the names written by ToString(LockFiles_5700). Unlike ToLockFileType_5700, the
        /// match is case-sensitive, so "identity" gives Unknown. A null string also reaches the
        /// default branch and gives Unknown instead of throwing, because a switch on a null string
        /// matches no case.
        /// </summary>
        public static PCMU.LockFiles_5700 ToLockFiles_5700(string val)
        {
            PCMU.LockFiles_5700 retVal = PCMU.LockFiles_5700.Unknown;
            switch (val)
            {
                case "IDENTITY":
                    retVal = PCMU.LockFiles_5700.Identity;
                    break;
                case "SETTINGS":
                    retVal = PCMU.LockFiles_5700.Settings;
                    break;
                case "HOLIDAYS":
                    retVal = PCMU.LockFiles_5700.Holidays;
                    break;
                case "SCHEDULE":
                    retVal = PCMU.LockFiles_5700.Schedules;
                    break;
                case "MASTRUSR":
                    retVal = PCMU.LockFiles_5700.MasterUser;
                    break;
                case "USERLIST":
                    retVal = PCMU.LockFiles_5700.UserList;
                    break;
                case "VOIDFILE":
                    retVal = PCMU.LockFiles_5700.VoidFile;
                    break;
                case "AUDITLST":
                    retVal = PCMU.LockFiles_5700.AuditList;
                    break;
                case "BOOTFILE":
                    retVal = PCMU.LockFiles_5700.BootFile;
                    break;
                default:
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Decodes passage mode numbers 0 to 3. Any other number gives Unknown rather than raising
        /// an error.
        /// </summary>
        public static PCMU.PassageModeTypes ToPassageModeTypes(int val)
        {
            PCMU.PassageModeTypes ret = PCMU.PassageModeTypes.Unknown;
            switch (val)
            {
                case 0:
                    ret = PCMU.PassageModeTypes.None;
                    break;
                case 1:
                    ret = PCMU.PassageModeTypes.Automatic;
                    break;
                case 2:
                    ret = PCMU.PassageModeTypes.FirstAuthorized;
                    break;
                case 3:
                    ret = PCMU.PassageModeTypes.Manual;
                    break;
                default:
                    break;
            }

            return (ret);
        }
        /// <summary>
        /// Narrows the ToInt64 result. That result is always between -1 and 5, so Convert.ToInt32
        /// cannot overflow here.
        /// </summary>
        public static Int32 ToInt32(PCMU.UserTypes val)
        {
            return (Convert.ToInt32(ToInt64(val)));
        }
        /// <summary>
        /// Numbers user types to match the FIPS and Enterprise table in ToUserType, from Manager 0
        /// through Master 5. None, Software, Unknown and any other value give -1, even though
        /// ToUserType reads 6 as Software.
        /// </summary>
        public static Int64 ToInt64(PCMU.UserTypes val)
        {
            // -1 marks every type that has no number in this table.
            long retVal = -1;
            switch (val)
            {
                case PCMU.UserTypes.Manager:
                    retVal = 0;
                    break;
                case PCMU.UserTypes.Access:
                    retVal = 1;
                    break;
                case PCMU.UserTypes.Guest:
                    retVal = 2;
                    break;
                case PCMU.UserTypes.Service:
                    retVal = 3;
                    break;
                case PCMU.UserTypes.MUnit:
                    retVal = 4;
                    break;
                case PCMU.UserTypes.Master:
                    retVal = 5;
                    break;
                default:
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Decodes a user type number using the table chosen by GlobalValues.SystemType, so the
        /// same number can give different types. FIPS and Enterprise read 0 to 6 as Manager,
        /// Access, Guest, Service, MUnit, Master and Software. Standard reads 0 to 2 as Access,
        /// Manager and Service. For example, 1 gives Access on FIPS and Manager on Standard.
        /// Out-of-range numbers, and any other system type, give Unknown.
        /// </summary>
        public static PCMU.UserTypes ToUserType(Int64 val)
        {
            PCMU.UserTypes retVal = PCMU.UserTypes.Unknown;
            //lets figure out what type of system type we have
            switch (GlobalValues.SystemType)
            {
                case PCMU.SystemTypes.FIPS:
                case PCMU.SystemTypes.Enterprise:
                    // The range test runs before the cast to int, so a large Int64 cannot wrap
                    // into the range 0 to 6 and be read as a valid type.
                    if ((val <= 6) && (val >= 0))
                    {
                        switch ((int)val)
                        {
                            case 0:
                                retVal = PCMU.UserTypes.Manager;
                                break;
                            case 1:
                                retVal = PCMU.UserTypes.Access;
                                break;
                            case 2:
                                retVal = PCMU.UserTypes.Guest;
                                break;
                            case 3:
                                retVal = PCMU.UserTypes.Service;
                                break;
                            case 4:
                                retVal = PCMU.UserTypes.MUnit;
                                break;
                            case 5:
                                retVal = PCMU.UserTypes.Master;
                                break;
                            case 6:
                                retVal = PCMU.UserTypes.Software;
                                break;
                        }
                    }
                    break;
                // The Standard numbering differs from the one ToInt64 produces, which follows the
                // FIPS and Enterprise table above.
                case PCMU.SystemTypes.Standard:
                    if ((val <= 2) && (val >= 0))
                    {
                        switch ((int)val)
                        {
                            case 0:
                                retVal = PCMU.UserTypes.Access;
                                break;
                            case 1:
                                retVal = PCMU.UserTypes.Manager;
                                break;
                            case 2:
                                retVal = PCMU.UserTypes.Service;
                                break;
                        }
                    }
                    break;
            }

            return (retVal);
        }
        /// <summary>
        /// Display names for user types. None, Unknown and any other value give "Unknown".
        /// </summary>
        public static string ToString(PCMU.UserTypes val)
        {
            string retVal = "Unknown";
            switch (val)
            {
                case PCMU.UserTypes.Manager:
                    retVal = "Manager";
                    break;
                case PCMU.UserTypes.Access:
                    retVal = "Access";
                    break;
                case PCMU.UserTypes.Guest:
                    retVal = "Guest";
                    break;
                case PCMU.UserTypes.Service:
                    retVal = "Service";
                    break;
                case PCMU.UserTypes.MUnit:
                    retVal = "MUnit";
                    break;
                case PCMU.UserTypes.Master:
                    retVal = "Master";
                    break;
                case PCMU.UserTypes.Software:
                    retVal = "Software";
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Numbers days 0 to 6 from Sunday to Saturday, the same order as System.DayOfWeek. Any
        /// other value throws EPlexException, so the Sunday start value is never returned for bad
        /// input.
        /// </summary>
        public static DayOfWeek ToDayOfWeek(int val)
        {
            DayOfWeek retVal = DayOfWeek.Sunday;
            switch (val)
            {
                case 0:
                    retVal = DayOfWeek.Sunday;
                    break;
                case 1:
                    retVal = DayOfWeek.Monday;
                    break;
                case 2:
                    retVal = DayOfWeek.Tuesday;
                    break;
                case 3:
                    retVal = DayOfWeek.Wednesday;
                    break;
                case 4:
                    retVal = DayOfWeek.Thursday;
                    break;
                case 5:
                    retVal = DayOfWeek.Friday;
                    break;
                case 6:
                    retVal = DayOfWeek.Saturday;
                    break;
                default:
                    throw new EPlexException("Invalid int received for DayOfWeek conversion");
            }
            return (retVal);
        }
        /// <summary>
        /// Looks up the localized display text for a prox mode from the presentation layer's
        /// resources. Unknown has its own text, and any other enumeration value throws
        /// EPlexException instead of returning the empty start value.
        /// </summary>
        public static string ToString(PCMU.ProxModes val)
        {
            string retVal = string.Empty;
            switch (val)
            {
                case PCMU.ProxModes.HIDDefault26:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrProxHIDDef26;
                    break;
                case PCMU.ProxModes.HIDDefault34:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrProxHIDDef34;
                    break;
                case PCMU.ProxModes.HIDFacility34:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrProxHIDFac34;
                    break;
                case PCMU.ProxModes.Raw25Digits:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrProxRaw25;
                    break;
                case PCMU.ProxModes.Unknown:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrUnknown;
                    break;
                default:
                    throw new EPlexException("Unknown ProxMode encountered in EPlexConvert.ToString(ProxModes)");
            }

            return (retVal);
        }
        /// <summary>
        /// Compares the number against each mode's underlying enumeration integer in turn, so it
        /// accepts exactly the values that casting a ProxModes value to int produces, Unknown
        /// included. Any other number throws EPlexException.
        /// </summary>
        public static PCMU.ProxModes ToProxMode(int val)
        {
            PCMU.ProxModes retVal = PCMU.ProxModes.Unknown;
            if (Convert.ToInt32(PCMU.ProxModes.Unknown) == val)
            {
                retVal = PCMU.ProxModes.Unknown;
            }
            else if (Convert.ToInt32(PCMU.ProxModes.Raw25Digits) == val)
            {
                retVal = PCMU.ProxModes.Raw25Digits;
            }
            else if (Convert.ToInt32(PCMU.ProxModes.HIDFacility34) == val)
            {
                retVal = PCMU.ProxModes.HIDFacility34;
            }
            else if (Convert.ToInt32(PCMU.ProxModes.HIDDefault34) == val)
            {
                retVal = PCMU.ProxModes.HIDDefault34;
            }
            else if (Convert.ToInt32(PCMU.ProxModes.HIDDefault26) == val)
            {
                retVal = PCMU.ProxModes.HIDDefault26;
            }
            else
            {
                throw new EPlexException("Invalid Prox Data Format encountered in EPlexConvert.ToProxMode(int)");
            }
            return (retVal);
        }
        /// <summary>
        /// Encodes the prox mode as a single-bit byte: 0x01, 0x02, 0x04 or 0x08. Unknown and
        /// unlisted modes throw EPlexException, so callers holding a mode that may be Unknown need
        /// to check for it first.
        /// </summary>
        public static byte ToByte(PCMU.ProxModes val)
        {
            byte retVal = 0;
            switch (val)
            {
                case PCMU.ProxModes.HIDDefault26:
                    retVal = 0x01;
                    break;
                case PCMU.ProxModes.HIDDefault34:
                    retVal = 0x02;
                    break;
                case PCMU.ProxModes.HIDFacility34:
                    retVal = 0x04;
                    break;
                case PCMU.ProxModes.Raw25Digits:
                    retVal = 0x08;
                    break;
                default:
                    throw new EPlexException("Invalid Prox Data Format encountered in EPlexConvert.ToByte(ProxModes)");
            }

            return (retVal);
        }
        /// <summary>
        /// Turns a count of seconds from the year-2000 base into a DateTime. One second is
        /// 10,000,000 ticks of 100 nanoseconds, hence the two multipliers; for example, 86400 gives
        /// one day after the base. The result has Unspecified kind and no time zone shift, and a
        /// negative count gives a time before the base.
        /// </summary>
        public static DateTime ToDateTime(Int64 SecsSinceY2K)
        {
            DateTime Convert2K = new DateTime(2000, 1, 1, 0, 0, 0);
            TimeSpan ts = new TimeSpan(SecsSinceY2K * 1000 * 10000);
            Convert2K += ts;
            return (Convert2K);
        }
        /// <summary>
        /// Counts whole seconds from the year-2000 base. Both the argument and the base pass
        /// through ToUniversalTime. The base has Unspecified kind, so it is treated as local time
        /// and shifted. For a local argument the two shifts cancel, except where the offset differs
        /// between the two instants; a UTC argument is not shifted, so only the base moves.
        /// </summary>
        public static UInt32 ToSecondsSinceY2K(DateTime val)
        {
            UInt32 RetVal = 0;
            DateTime UtcNow = val.ToUniversalTime();
            DateTime Base = new DateTime(2000, 1, 1).ToUniversalTime();
            // Times equal to or earlier than the base skip the subtraction, which keeps a negative
            // TotalSeconds away from Convert.ToUInt32, where it would throw OverflowException.
            if (UtcNow > Base)
            {
                TimeSpan ts = UtcNow - Base;
                // Convert.ToUInt32 rounds fractional seconds to the nearest whole number, with
                // halves going to the even neighbour, so 90.5 gives 90 and 91.5 gives 92. It
                // throws OverflowException once the span exceeds uint.MaxValue seconds.
                RetVal = Convert.ToUInt32(ts.TotalSeconds);
            }
            return (RetVal);
        }
        /// <summary>
        /// Accepts only the integer values of ConnectionModes.Firmware and
        /// ConnectionModes.Bootstrapper. Any other number throws EPlexException, with the number
        /// included in the message.
        /// </summary>
        public static PCMU.ConnectionModes ToConnectionModes(int val)
        {
            switch (val)
            {
                case (int)PCMU.ConnectionModes.Firmware:
                    return (PCMU.ConnectionModes.Firmware);
                case (int)PCMU.ConnectionModes.Bootstrapper:
                    return (PCMU.ConnectionModes.Bootstrapper);
                default:
                    {
                        // an error happened
                        string err = String.Format("Invalid Connection Type value: ({0:d})", val);
                        throw new EPlexException(err);
                    }
            }

        }
        /// <summary>
        /// Keeps the low 16 bits of an int's two's complement form. Non-negative values are reduced
        /// modulo 65536, so 70000 gives 4464.
        /// </summary>
        public static UInt16 ToUInt16Trunc(int val)
        {
            UInt16 retVal = 0;
            if (val >= 0)
            {
                retVal = (UInt16)(val % 65536);
            }
            else
            {
                // For negative values, the positive magnitude is negated by inverting its bits and
                // adding one, which rebuilds the 32-bit pattern of val; the modulo then keeps the
                // low 16 bits. Trace for -1: 1, then 0xFFFFFFFE, then 0xFFFFFFFF, then 0xFFFF,
                // which is 65535. Likewise, -2 gives 65534.
                UInt32 i = (UInt32)(-val);
                i = ~i;
                i++;
                i = (i % 65536);
                retVal = (UInt16)i;
            }
            return retVal;
        }
        /// <summary>
        /// Splits a 16-bit value into two bytes, most significant first: 0x1234 gives {0x12, 0x34}.
        /// </summary>
        public static byte[] UI16ToBytes(UInt16 val)
        {
            byte[] v = new byte[2];
            v[0] = (byte)((val / 256) % 256);
            v[1] = (byte)(val % 256);
            return (v);
        }
        /// <summary>
        /// Splits a 32-bit value into four bytes, most significant first: 0x12345678 gives {0x12,
        /// 0x34, 0x56, 0x78}. The first byte needs no modulo, because any uint divided by 2^24 is
        /// at most 255.
        /// </summary>
        public static byte[] UI32ToBytes(UInt32 val)
        {
            byte[] v = new byte[4];
            v[0] = (byte)(val / (256 * 256 * 256));
            v[1] = (byte)((val / (256 * 256)) % 256);
            v[2] = (byte)((val / 256) % 256);
            v[3] = (byte)(val % 256);
            return (v);
        }
        /// <summary>
        /// Returns the whole-number part of a decimal string by reading its leading digits,
        /// truncating rather than rounding: "23" gives 23 and "12.9" gives 12. The number must come
        /// first in the string, because a leading label, space or minus sign ends the scan at once
        /// and gives 0. A null string throws on val.Length.
        /// </summary>
        public static int FloatToInt(string val)
        {
            //we get a string as something like 
            //difference: 23
            //hours since last communcation: x.x
            //days since last communication: x.x
            //This method takes that value and floor()s it

            int result = 0;
            int index = 0;
            bool Loop = false;
            bool HitFloat = false;

            // Empty input returns 0. Scanning starts at the first character and ends at the first
            // character that is neither a digit before any '.' nor the first '.'.
            for (index = 0; (index < val.Length) && (!Loop); index++)
            {
                if ((val[index] >= '0') &&
                    (val[index] <= '9') && (!HitFloat))
                {
                    // Each digit shifts the running value one decimal place to the left and adds
                    // the digit, so "407" builds 4, then 40, then 407.
                    result *= 10;
                    string strPiece = string.Empty;
                    strPiece += val[index];
                    int sum = Convert.ToInt32(strPiece);
                    result += sum;
                }
                else if (val[index] == '.')
                {
                    // Trace of "12.9": '1' and '2' build 12, the '.' sets HitFloat, and '9' then
                    // fails the digit test and lands in the final branch, which stops the scan.
                    // The fractional digits are never added, so the result is 12.
                    if (HitFloat)
                    {
                        Loop = true;
                    }
                    else
                    {
                        HitFloat = true;
                    }
                }
                else
                {
                    Loop = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the data type from the upper four bits of the byte: 1 is ACS_UID and 2 is
        /// CardData. For 0x2A the shift gives 2, so the result is CardData. Any other nibble leaves
        /// Unknown and records a message in EI; the message shows the whole byte, not the nibble.
        /// </summary>
        public static PCMU.EventDataTypes ToEventDataType(byte val, ref ErrorInfo EI)
        {
            PCMU.EventDataTypes retVal = PCMU.EventDataTypes.Unknown;
            byte tempVal = Convert.ToByte(val >> 4);
            // val is a byte, so the shifted value is already at most 15 and this mask leaves it
            // unchanged.
            tempVal &= 0xF;
            switch (tempVal)
            {
                case 1:
                    retVal = PCMU.EventDataTypes.ACS_UID;
                    break;
                case 2:
                    retVal = PCMU.EventDataTypes.CardData;
                    break;
                default:
                    string strMsg = string.Format("Invalid value ({0:d}) received by EPlexConvert.ToEventDataType", val);
                    EI.SetIfClear(strMsg, ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Encodes a card type as 0 to 10, the inverse of ToCardType. Unknown and unlisted values
        /// return -1 and record an error in EI.
        /// </summary>
        public static int ToInt(PCMU.CardTypes val, ref ErrorInfo EI)
        {
            int retVal = -1;
            switch (val)
            {
                case PCMU.CardTypes.None:
                    retVal = 0;
                    break;
                case PCMU.CardTypes.DESFirePermanent:
                    retVal = 1;
                    break;
                case PCMU.CardTypes.FIPS2_01:
                    retVal = 2;
                    break;
                case PCMU.CardTypes.DESFireTempFIPS:
                    retVal = 3;
                    break;
                case PCMU.CardTypes.DESFireTempDESFire:
                    retVal = 4;
                    break;
                case PCMU.CardTypes.DESFireDeleteUser:
                    retVal = 5;
                    break;
                case PCMU.CardTypes.DESFireReactivateUser:
                    retVal = 6;
                    break;
                case PCMU.CardTypes.DESFireDeleteUserFIPs:
                    retVal = 7;
                    break;
                case PCMU.CardTypes.DESFireReactivatePermanentUserFIPs:
                    retVal = 8;
                    break;
                case PCMU.CardTypes.FIPS_CAC:
                    retVal = 9;
                    break;
                case PCMU.CardTypes.HIDProx:
                    retVal = 10;
                    break;
                default:
                    EI.SetIfClear("Unknown Card Type received in EPlexConvert.ToInt(CardTypes...", ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Reads the card type from the lower four bits, so one byte can also carry, in its upper
        /// four bits, the data type read by ToEventDataType: 0x2A gives HIDProx here and CardData
        /// there. Nibbles 11 to 15 leave Unknown and record an error in EI.
        /// </summary>
        public static PCMU.CardTypes ToCardType(byte val, ref ErrorInfo EI)
        {
            PCMU.CardTypes retVal = PCMU.CardTypes.Unknown;
            byte tempVal = Convert.ToByte(val & 0xF);
            switch (tempVal)
            {
                case 0:
                    retVal = PCMU.CardTypes.None;
                    break;
                case 1:
                    retVal = PCMU.CardTypes.DESFirePermanent;
                    break;
                case 2:
                    retVal = PCMU.CardTypes.FIPS2_01;
                    break;
                case 3:
                    retVal = PCMU.CardTypes.DESFireTempFIPS;
                    break;
                case 4:
                    retVal = PCMU.CardTypes.DESFireTempDESFire;
                    break;
                case 5:
                    retVal = PCMU.CardTypes.DESFireDeleteUser;
                    break;
                case 6:
                    retVal = PCMU.CardTypes.DESFireReactivateUser;
                    break;
                case 7:
                    retVal = PCMU.CardTypes.DESFireDeleteUserFIPs;
                    break;
                case 8:
                    retVal = PCMU.CardTypes.DESFireReactivatePermanentUserFIPs;
                    break;
                case 9:
                    retVal = PCMU.CardTypes.FIPS_CAC;
                    break;
                case 10:
                    retVal = PCMU.CardTypes.HIDProx;
                    break;
                default:
                    string strMsg = string.Format("Invalid value ({0:d}) received by EPlexConvert.ToCardType", val);
                    EI.SetIfClear(strMsg, ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Encodes the access credential as 0 for CardOnly and 1 for PINAndCard. PINOnly, which
        /// ToAccessCredentialType reads from 2, and Unknown both fall to the default branch, which
        /// records an error in EI and returns 0, the same code as CardOnly.
        /// </summary>
        public static int ToInt(PCMU.AccessCredentialType val, ref ErrorInfo EI)
        {
            int retVal = 0;
            switch (val)
            {
                case PCMU.AccessCredentialType.CardOnly:
                    retVal = 0x00;
                    break;
                case PCMU.AccessCredentialType.PINAndCard:
                    retVal = 0x01;
                    break;
                default:
                    string strMsg;
                    strMsg = "Unknown MasterAccessCredentialsvalue received ";
                    strMsg += "in EPlexConvert.ToInt";
                    EI.SetIfClear(strMsg, ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Decodes 0 to 2 as CardOnly, PINAndCard and PINOnly. Any other number gives Unknown
        /// without recording an error.
        /// </summary>
        public static PCMU.AccessCredentialType ToAccessCredentialType(int val)
        {
            PCMU.AccessCredentialType retVal = PCMU.AccessCredentialType.Unknown;
            switch (val)
            {
                case 0:
                    retVal = PCMU.AccessCredentialType.CardOnly;
                    break;
                case 1:
                    retVal = PCMU.AccessCredentialType.PINAndCard;
                    break;
                case 2:
                    retVal = PCMU.AccessCredentialType.PINOnly;
                    break;
            }
            return retVal;

        }
        /// <summary>
        /// Encodes High as 1 and Standard as 0. Any other value records an error in EI and returns
        /// 0, the same code as Standard.
        /// </summary>
        public static int ToInt(PCMU.FIPSAssuranceLevels val, ref ErrorInfo EI)
        {
            int retVal = (int)0;
            switch (val)
            {
                case PCMU.FIPSAssuranceLevels.High:
                    retVal = (int)1;
                    break;
                case PCMU.FIPSAssuranceLevels.Standard:
                    retVal = (int)0;
                    break;
                default:
                    string strMsg;
                    strMsg = "Unknown FIPSAssuranceLevel received in ";
                    strMsg += "EPlexConvert.ToInt";
                    EI.SetIfClear(strMsg, ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Forwards to the checking overload with a throwaway ErrorInfo, so an invalid byte quietly
        /// gives Standard and the error text is lost.
        /// </summary>
        public static PCMU.FIPSAssuranceLevels ToFIPSAssuranceLevel(byte val)
        {
            ErrorInfo EI = new ErrorInfo();
            return (ToFIPSAssuranceLevel(Convert.ToInt32(val), ref EI));
        }
        /// <summary>
        /// Works like the byte overload but takes an int: the local ErrorInfo is dropped on return,
        /// so callers see only the Standard fallback for bad values.
        /// </summary>
        public static PCMU.FIPSAssuranceLevels ToFIPSAssuranceLevel(int val)
        {
            ErrorInfo EI = new ErrorInfo();
            return (ToFIPSAssuranceLevel(val, ref EI));
        }
        /// <summary>
        /// Widens the byte to int and reports any error into the caller's EI.
        /// </summary>
        public static PCMU.FIPSAssuranceLevels ToFIPSAssuranceLevel(byte val, ref ErrorInfo EI)
        {
            return (ToFIPSAssuranceLevel(Convert.ToInt32(val), ref EI));
        }
        /// <summary>
        /// Returns High only for "HIGH" in any letter case. Every other string gives Standard, with
        /// no error recorded. A null string throws NullReferenceException from ToUpper.
        /// </summary>
        public static PCMU.FIPSAssuranceLevels ToFIPSAssuranceLevel(string val)
        {
            PCMU.FIPSAssuranceLevels retVal = PCMU.FIPSAssuranceLevels.Standard;
            if (val.ToUpper().CompareTo("HIGH") == 0)
            {
                retVal = PCMU.FIPSAssuranceLevels.High;
            }
            return (retVal);
        }
        /// <summary>
        /// Looks up localized display text. Values without a case keep the Unknown resource text.
        /// </summary>
        public static string ToString(PCMU.AccessCredentialType val)
        {
            string retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrUnknown;
            switch (val)
            {
                case PCMU.AccessCredentialType.CardOnly:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrACCardOnly;
                    break;
                case PCMU.AccessCredentialType.PINAndCard:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrACPINAndCard;
                    break;
                case PCMU.AccessCredentialType.PINOnly:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrACPINOnly;
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Localized text for the two assurance levels. Any other value gives an empty string, not
        /// the Unknown text that ToString(AccessCredentialType) falls back to.
        /// </summary>
        public static string ToString(PCMU.FIPSAssuranceLevels val)
        {
            string retVal = string.Empty;
            switch (val)
            {
                case PCMU.FIPSAssuranceLevels.High:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrAssHigh;
                    break;
                case PCMU.FIPSAssuranceLevels.Standard:
                    retVal = global::EVVETIA.TalveVel.PLayer.Properties.Resources.StrAssStandard;
                    break;
            }

            return retVal;
        }
        /// <summary>
        /// The decoding overload that the other ToFIPSAssuranceLevel overloads, except the string
        /// one, forward to: 0 is Standard and 1 is High. Other numbers record a message naming the
        /// value in EI and return Standard.
        /// </summary>
        public static PCMU.FIPSAssuranceLevels ToFIPSAssuranceLevel(int val, ref ErrorInfo EI)
        {
            PCMU.FIPSAssuranceLevels retVal = PCMU.FIPSAssuranceLevels.Standard;
            switch (val)
            {
                case 0x00:
                    retVal = PCMU.FIPSAssuranceLevels.Standard;
                    break;
                case 0x01:
                    retVal = PCMU.FIPSAssuranceLevels.High;
                    break;
                default:
                    string strMsg;
                    strMsg = "Invalid FIPSAssuranceLevel (";
                    strMsg += Convert.ToString(val);
                    strMsg += ") received in EPlexConvert.ToFIPSAssuranceLevel";
                    EI.SetIfClear(strMsg, ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Convert.ToByte throws OverflowException for numbers outside 0 to 255, so such input
        /// fails with that exception, not with the EPlexException the byte overload raises for 4 to
        /// 255.
        /// </summary>
        public static PCMU.LockFunctions IndexToLockFunction(int IndexByte)
        {
            return (IndexToLockFunction(Convert.ToByte(IndexByte)));
        }
        /// <summary>
        /// Accepts indexes 0 to 3, and 4 to 255 throw EPlexException. LockFunctionToIndexByte is
        /// the inverse.
        /// </summary>
        public static PCMU.LockFunctions IndexToLockFunction(byte IndexByte)
        {
            // This Unknown start value is never returned, because every index either matches a
            // case or throws.
            PCMU.LockFunctions retVal = PCMU.LockFunctions.Unknown;
            switch (IndexByte)
            {
                //entry
                case 0:
                    retVal = PCMU.LockFunctions.Entry;
                    break;
                //residence
                case 1:
                    retVal = PCMU.LockFunctions.Residence;
                    break;
                //privacy
                case 2:
                    retVal = PCMU.LockFunctions.Privacy;
                    break;
                case 3:
                    retVal = PCMU.LockFunctions.LatchHoldback;
                    break;
                default:
                    {
                        string strMsg;
                        strMsg = "Invalid Lock Function Index received (";
                        strMsg += Convert.ToString(IndexByte);
                        strMsg += ")";
                        throw new EPlexException(strMsg);
                    }
            }
            return (retVal);
        }
        /// <summary>
        /// Functions not listed, including LearnLock, Swingbolt, Storeroom and ExitTrim, give
        /// 0xFF and set an error in EI.
        /// </summary>
        public static byte LockFunctionToIndexByte(PCMU.LockFunctions LF, ref ErrorInfo EI)
        {
            //this function turns a SystemType.LockFunction into
            //an index byte
            byte retVal = (byte)0;
            switch (LF)
            {
                case PCMU.LockFunctions.Entry:
                    retVal = (byte)(0x00);
                    break;
                case PCMU.LockFunctions.Residence:
                    retVal = (byte)(0x01);
                    break;
                case PCMU.LockFunctions.Privacy:
                    retVal = (byte)(0x02);
                    break;
                case PCMU.LockFunctions.LatchHoldback:
                    retVal = (byte)(0x03);
                    break;
                default:
                    // 0xFF lies outside the indexes that IndexToLockFunction accepts, so passing
                    // it back there throws EPlexException.
                    retVal = (byte)(0xFF);
                    EI.SetIfClear("Invalid LockFunction in EPlexConvert.LockFunctionToIndexByte", ErrorInfo.ErrorTypes.Unspecified);
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Reads a zero-terminated ASCII buffer: bytes are appended as characters up to the first 0
        /// byte or the end of the array, so {0x41, 0x42, 0x00, 0x43} gives "AB". Convert.ToChar
        /// maps each byte to the character with the same code, so bytes above 127 become Latin-1
        /// characters rather than failing.
        /// </summary>
        public static string ByteAsciiArrayToString(byte[] BinArray)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(10);
                for (int i = 0; (i < BinArray.Length) && (false == false); i++)
                {
                    if (BinArray[i] != 0)
                    {
                        char c = Convert.ToChar(BinArray[i]);
                        sb.Append(c);
                    }
                    else
                    {
                        return sb.ToString();
                    }
                }
                return sb.ToString();
            }
            catch
            {
                // no error checking required on this one, if 
                // an exception has happened, just return 
                // string.empty
            }
            // Reached only through the catch: any exception in the loop, including the
            // NullReferenceException from a null array, yields an empty string.
            return (System.String.Empty);
        }
        /// <summary>
        /// Renders bytes as upper-case hex, two digits each with no separators: {0x0A, 0xFF} gives
        /// "0AFF". An empty array gives an empty string, and a null array throws
        /// NullReferenceException on BinArray.Length.
        /// </summary>
        public static string ToString(byte[] BinArray)
        {
            string retVal = string.Empty;
            for (int i = 0; i < BinArray.Length; i++)
            {
                string tempStr = System.String.Format("{0:X02}", BinArray[i]);
                retVal += tempStr;
            }
            return (retVal);
        }
        /// <summary>
        /// Display names for lock types. EPlex2000 and EPlex2000PS share the label "E/P 2000".
        /// Types without a case, such as EPlex6200, EPlex6600 and EPlex6700 from DBValToLockType,
        /// show as "Unknown".
        /// </summary>
        public static string ToString(PCMU.PCMULockTypes LT)
        {
            string retVal = "";
            switch (LT)
            {
                case PCMU.PCMULockTypes.EPlex1500:
                    retVal = "E-Plex 1500";
                    break;
                case PCMU.PCMULockTypes.EPlex2000:
                    retVal = "E/P 2000";
                    break;
                case PCMU.PCMULockTypes.EPlex2000PS:
                    retVal = "E/P 2000";
                    break;
                case PCMU.PCMULockTypes.EPlex3000:
                    retVal = "E-Plex 3000";
                    break;
                case PCMU.PCMULockTypes.EPlex3200:
                    retVal = "E-Plex 3200";
                    break;
                case PCMU.PCMULockTypes.EPlex3600:
                    retVal = "E-Plex 3600";
                    break;
                case PCMU.PCMULockTypes.EPlex3700:
                    retVal = "E-Plex 3700";
                    break;
                case PCMU.PCMULockTypes.EPlex5000:
                    retVal = "E-Plex 5000";
                    break;
                case PCMU.PCMULockTypes.EPlex5200:
                    retVal = "E-Plex 5200";
                    break;
                case PCMU.PCMULockTypes.EPlex5600:
                    retVal = "E-Plex 5600";
                    break;
                case PCMU.PCMULockTypes.EPlex5700:
                    retVal = "E-Plex 5700";
                    break;
                case PCMU.PCMULockTypes.EPlex5800:
                    retVal = "E-Plex 5800";
                    break;
                default:
                    retVal = "Unknown";
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Display names for lock functions. An enumeration value with no case returns an empty
        /// string, whereas Unknown returns "Unknown".
        /// </summary>
        public static string ToString(PCMU.LockFunctions LF)
        {
            string retVal = "";
            switch (LF)
            {
                case PCMU.LockFunctions.Entry:
                    retVal = "Entry";
                    break;
                case PCMU.LockFunctions.Privacy:
                    retVal = "Privacy";
                    break;
                case PCMU.LockFunctions.Residence:
                    retVal = "Residence";
                    break;
                case PCMU.LockFunctions.LatchHoldback:
                    retVal = "Latch Holdback";
                    break;
                case PCMU.LockFunctions.Swingbolt:
                    retVal = "Swingbolt";
                    break;
                case PCMU.LockFunctions.LearnLock:
                    retVal = "LearnLock";
                    break;
                case PCMU.LockFunctions.Storeroom:
                    retVal = "Storeroom";
                    break;
                case PCMU.LockFunctions.ExitTrim:
                    retVal = "Exit Trim";
                    break;
                case PCMU.LockFunctions.Unknown:
                    retVal = "Unknown";
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Gives the BHMA function byte for a lock function. LearnLock, Unknown and any unlisted
        /// value return 0.
        /// </summary>
        public static byte ToBHMAVal(PCMU.LockFunctions LF)
        {
            byte retVal = 0;
            switch (LF)
            {
                case PCMU.LockFunctions.Entry:
                    //entry lock
                    retVal = 0x04;
                    break;
                case PCMU.LockFunctions.Privacy:
                    //privacy lock
                    retVal = 0x0F;
                    break;
                case PCMU.LockFunctions.Residence:
                    //corridor lock
                    retVal = 0x08;
                    break;
                case PCMU.LockFunctions.Swingbolt:
                    //function 4
                    retVal = 101;
                    break;
                case PCMU.LockFunctions.LatchHoldback:
                    //latch lock bhma
                    retVal = 0x54;
                    break;
                case PCMU.LockFunctions.Storeroom:
                    //storeroom bhma
                    retVal = 0x07;
                    break;
                case PCMU.LockFunctions.ExitTrim:
                    //exit trim bhma (exit only)
                    retVal = 100;
                    break;
            }
            return (retVal);
        }
        /// <summary>
        /// Decodes a BHMA function number as for a lock that is not narrow.
        /// </summary>
        public static PCMU.LockFunctions ToLockFunctions(int val)
        {
            return (ToLockFunctions(val, false));
        }
        /// <summary>
        /// Decodes a BHMA function number into a lock function. IsNarrowLock changes two groups:
        /// the entry lock code gives LatchHoldback instead of Entry, and the institutional and
        /// privacy codes give Swingbolt instead of Privacy. Several BHMA codes collapse to one
        /// function, for example three codes to Residence, so the BHMA code cannot be recovered
        /// from the result.
        /// </summary>
        public static PCMU.LockFunctions ToLockFunctions(int val, bool IsNarrowLock)
        {
            PCMU.LockFunctions retVal = PCMU.LockFunctions.Unknown;
            switch (val)
            {
                case (int)PCMU.BHMALockFunctions.ENTRY_LOCK:
                    if (IsNarrowLock)
                    {
                        retVal = PCMU.LockFunctions.LatchHoldback;
                    }
                    else
                    {
                        retVal = PCMU.LockFunctions.Entry;
                    }
                    break;
                case (int)PCMU.BHMALockFunctions.STOREROOM_LOCK:
                    retVal = PCMU.LockFunctions.Storeroom;
                    break;
                case (int)PCMU.BHMALockFunctions.APARTMENT_CORRIDOR_LOCK:
                case (int)PCMU.BHMALockFunctions.SERVICE_STATION_LOCK:
                case (int)PCMU.BHMALockFunctions.OFFICE_INNER_DOOR_LOCK:
                    retVal = PCMU.LockFunctions.Residence;
                    break;
                case (int)PCMU.BHMALockFunctions.INSTITUTIONAL_LOCK:
                case (int)PCMU.BHMALockFunctions.PRIVACY_LOCK:
                    if (IsNarrowLock)
                    {
                        retVal = PCMU.LockFunctions.Swingbolt;
                    }
                    else
                    {
                        retVal = PCMU.LockFunctions.Privacy;
                    }
                    break;
                case (int)PCMU.BHMALockFunctions.LATCH_LOCK_FUNC:
                case (int)PCMU.BHMALockFunctions.LATCH_HOLDBACK:
                    retVal = PCMU.LockFunctions.LatchHoldback;
                    break;
                // The literals 64 and 65 are accepted alongside the EXIT_TRIM and FUNC_FOUR codes
                // and give ExitTrim and Swingbolt respectively.
                case 64:
                case (int)PCMU.BHMALockFunctions.EXIT_TRIM:
                    retVal = PCMU.LockFunctions.ExitTrim;
                    break;
                case 65:
                case (int)PCMU.BHMALockFunctions.FUNC_FOUR:
                    retVal = PCMU.LockFunctions.Swingbolt;
                    break;
                case (int)PCMU.BHMALockFunctions.LEARN_LOCK:
                    retVal = PCMU.LockFunctions.LearnLock;
                    break;
                default:
                    retVal = PCMU.LockFunctions.Unknown;
                    break;
            }
            return (retVal);
        }

        /// <summary>
        /// Casts each MessageStatuses member to byte and compares, so a status byte from the lock
        /// maps to the member with the same value. Bytes with no matching member give
        /// MUNITCOMM_STSERR_UNKNOWN_STATUS, which has no case of its own; MUNITCOMM_STSERR_UNKNOWN,
        /// by contrast, is matched from its own byte.
        /// </summary>
        public static PCMU.MessageStatuses ToMessageStatuses(byte val)
        {
            PCMU.MessageStatuses retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_UNKNOWN_STATUS;
            switch (val)
            {
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_SUCCESS:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_SUCCESS;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_CRC:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_CRC;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_LEN:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_LEN;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PAYLOAD_LEN:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PAYLOAD_LEN;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_TX_OVL:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_TX_OVL;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PARAMETER:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PARAMETER;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_UNKNOWN:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_UNKNOWN;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_UNKNOWN_CMD:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_UNKNOWN_CMD;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_SETRTC:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_SETRTC;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_CONNCLOSED:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_CONNCLOSED;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_COMMLOCKED:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_COMMLOCKED;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_KEY:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_KEY;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_CONFIG_STORE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_CONFIG_STORE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_WRONG_LOCKFUNC:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_WRONG_LOCKFUNC;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_NBSCHED:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_NBSCHED;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_SCHED_RESET:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_SCHED_RESET;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_SCHED_STORE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_SCHED_STORE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_NBHOL:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_NBHOL;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_HOL_RESET:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_HOL_RESET;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_HOL_STORE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_HOL_STORE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_FIRSTUSER:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_FIRSTUSER;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_USER_RESET:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_USER_RESET;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_MASTERPIN_STORE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_MASTERPIN_STORE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_USER_STORE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_USER_STORE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_FIRSTCERT:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_FIRSTCERT;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_CERT_RESET:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_CERT_RESET;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_CERT_STORE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_CERT_STORE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INVALID_CODEPACKET:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INVALID_CODEPACKET;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_STORING_CODE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_STORING_CODE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_CODE_DOES_NOT_FIT:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_CODE_DOES_NOT_FIT;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INVALIDBOOTLOADER:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INVALIDBOOTLOADER;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INVALIDSIGNATURE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INVALIDSIGNATURE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_NO_MASTER_FOUND:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_NO_MASTER_FOUND;
                    break;
                case (byte)PCMU.MessageStatuses.MNUITCOMM_STSERR_2ND_MASTER_NOT_ALLOWED:
                    retVal = PCMU.MessageStatuses.MNUITCOMM_STSERR_2ND_MASTER_NOT_ALLOWED;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_CARD_DATA_ORDER:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_CARD_DATA_ORDER;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_USER_TYPE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_USER_TYPE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_CARD_TYPE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_CARD_TYPE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_MASTER_PIN:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_MASTER_PIN;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_USER_START:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_USER_START;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_NB_HOUR:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_NB_HOUR;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_LOCK_MODEL:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_LOCK_MODEL;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_START_DST:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_START_DST;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_END_DST:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_END_DST;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_LOCK_FX:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_LOCK_FX;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_TAMPER_COUNT:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_TAMPER_COUNT;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_TAMPER_SHDN:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_TAMPER_SHDN;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_BUZZER_VOLUME:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_BUZZER_VOLUME;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_UNLOCK_DEL:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_UNLOCK_DEL;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PASSAGE_DEL:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PASSAGE_DEL;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_USER_PIN_LEN:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_USER_PIN_LEN;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_FIPS_LEVEL:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_FIPS_LEVEL;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_MASTER_CRED:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_MASTER_CRED;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_DAYOFWEEK:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_DAYOFWEEK;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_SCH_HAS_DAYOFWEEK:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_SCH_HAS_DAYOFWEEK;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_2ND_ALWAYS_FOUND:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_2ND_ALWAYS_FOUND;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_SCHEDULE_TIME:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_SCHEDULE_TIME;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_SCHEDULE_OVERLAP:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_SCHEDULE_OVERLAP;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_SCH_CREDENTIALS:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_SCH_CREDENTIALS;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PASSAGE_MODE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PASSAGE_MODE;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PASSAGE_MODE_ALW:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_PASSAGE_MODE_ALW;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_HOLIDAY_TIMESTAMP:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_HOLIDAY_TIMESTAMP;
                    break;
                case (byte)PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_CERT_KEY_SIZE:
                    retVal = PCMU.MessageStatuses.MUNITCOMM_STSERR_INV_CERT_KEY_SIZE;
                    break;
                default:
                    break;
            }
            return (retVal);
        }
    }
}
