/*
 * Declares the shared enumerations, one interface and the delegate types of the lock business
 * layer: lock model and phase identifiers, message type codes, payload lengths and status codes,
 * card, user, audit event and file kinds, and callback signatures for UI and mobile messaging.
 * There is no logic, only values and signatures. Members without an explicit value are numbered
 * from zero in declaration order, so inserting or reordering one shifts every later value.
 * MessageTypes and MessagePayloadSizes use the same member names, so a command's type code and its
 * payload length can be paired by name.
 */
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#nullable disable
namespace EVVETIA.TalveVel.BLayer
{
  /// <summary>
  /// Values run EPlex5000PhaseI = 0 through Unknown = 7, plus two aliases of 0, so ToString on 0
  /// may return any of the three names that share it.
  /// </summary>
  public enum ModelPhasesStandard
  {
    EPlex5000PhaseI,
    EPlex5000PhaseII,
    EPlex5000PhaseIII,
    EPlex3000,
    EPlex2000,
    EPlex2000PS,
    EPlex1500,
    Unknown,
    // Names the display code uses for the first 5000 phase; they come after Unknown so that no
    // positional value moves.
    EPlex5000 = EPlex5000PhaseI,
    /// <summary>
    /// default(ModelPhasesStandard) is 0, so a field that was never set reads as Undefined,
    /// EPlex5000 and EPlex5000PhaseI alike, and the three cannot be told apart.
    /// </summary>
    Undefined = EPlex5000PhaseI,
  }

  /// <summary>
  /// Length in bytes for each command, keyed by MessageTypes names. CMD_SET_CHUID_CERT,
  /// CMD_GET_CHUID_CERT, CMD_RESET, CMD_ERROR and CMD_MASK have no entry here, so converting those
  /// names to this type fails. Many members share 0, so a value alone does not identify a command.
  /// </summary>
  internal enum MessagePayloadSizes
  {
    CMD_OPEN_CONNECTION = 5,
    CMD_CLOSE_CONNECTION = 0,
    CMD_UNLOCK_COMM = 16, // 0x00000010
    CMD_SET_CLOCK = 21, // 0x00000015
    CMD_SET_CONFIG = 46, // 0x0000002E
    CMD_GET_CONFIG = 0,
    CMD_SET_SCHEDULE = 0,
    CMD_GET_SCHEDULE = 0,
    /// <summary>
    /// 257 is larger than a single byte can hold (maximum 255).
    /// </summary>
    CMD_SET_HOLIDAY = 257, // 0x00000101
    CMD_GET_HOLIDAY = 0,
    CMD_SET_USERS = 57, // 0x00000039
    CMD_GET_USERS = 2,
    CMD_SET_CA_CERT = 280, // 0x00000118
    CMD_GET_CA_CERT = 2,
    CMD_GET_AUDITS = 8,
    CMD_GET_AUDITS_CONT = 0,
    CMD_GET_DIAGNOSTICS = 0,
    CMD_UPDATE_FIRMWARE = 6,
    CMD_UPDATE_BOOTLOADER = 6,
    CMD_STORE_CODE = 5,
    CMD_RUN_BOOTLOADER = 0,
    CMD_GET_CLOCK = 0,
    CMD_READ_FILE = 5,
  }

  /// <summary>
  /// Values 0 to 7 are implicit. Values 8 to 15 and 35 have no member, so Enum.IsDefined is false
  /// for them and ToString yields just the number.
  /// </summary>
  internal enum MessageStatuses
  {
    MUNITCOMM_STSERR_SUCCESS,
    MUNITCOMM_STSERR_CRC,
    MUNITCOMM_STSERR_INV_LEN,
    MUNITCOMM_STSERR_INV_PAYLOAD_LEN,
    MUNITCOMM_STSERR_TX_OVL,
    MUNITCOMM_STSERR_INV_PARAMETER,
    MUNITCOMM_STSERR_UNKNOWN,
    MUNITCOMM_STSERR_UNKNOWN_CMD,
    /// <summary>
    /// The explicit 16 leaves the gap 8 to 15 after MUNITCOMM_STSERR_UNKNOWN_CMD = 7.
    /// </summary>
    MUNITCOMM_STSERR_SETRTC = 16, // 0x00000010
    MUNITCOMM_STSERR_CONNCLOSED = 17, // 0x00000011
    MUNITCOMM_STSERR_COMMLOCKED = 18, // 0x00000012
    MUNITCOMM_STSERR_INV_KEY = 19, // 0x00000013
    MUNITCOMM_STSERR_CONFIG_STORE = 20, // 0x00000014
    MUNITCOMM_STSERR_WRONG_LOCKFUNC = 21, // 0x00000015
    MUNITCOMM_STSERR_INV_NBSCHED = 22, // 0x00000016
    MUNITCOMM_STSERR_SCHED_RESET = 23, // 0x00000017
    MUNITCOMM_STSERR_SCHED_STORE = 24, // 0x00000018
    MUNITCOMM_STSERR_INV_NBHOL = 25, // 0x00000019
    MUNITCOMM_STSERR_HOL_RESET = 26, // 0x0000001A
    MUNITCOMM_STSERR_HOL_STORE = 27, // 0x0000001B
    MUNITCOMM_STSERR_INV_FIRSTUSER = 28, // 0x0000001C
    MUNITCOMM_STSERR_USER_RESET = 29, // 0x0000001D
    MUNITCOMM_STSERR_MASTERPIN_STORE = 30, // 0x0000001E
    MUNITCOMM_STSERR_USER_STORE = 31, // 0x0000001F
    MUNITCOMM_STSERR_INV_FIRSTCERT = 32, // 0x00000020
    MUNITCOMM_STSERR_CERT_RESET = 33, // 0x00000021
    MUNITCOMM_STSERR_CERT_STORE = 34, // 0x00000022
    /// <summary>
    /// 35 is skipped between CERT_STORE = 34 and this member.
    /// </summary>
    MUNITCOMM_STSERR_INVALID_CODEPACKET = 36, // 0x00000024
    MUNITCOMM_STSERR_STORING_CODE = 37, // 0x00000025
    MUNITCOMM_STSERR_CODE_DOES_NOT_FIT = 38, // 0x00000026
    MUNITCOMM_STSERR_INVALIDBOOTLOADER = 39, // 0x00000027
    MUNITCOMM_STSERR_INVALIDSIGNATURE = 40, // 0x00000028
    MUNITCOMM_STSERR_NO_MASTER_FOUND = 41, // 0x00000029
    MNUITCOMM_STSERR_2ND_MASTER_NOT_ALLOWED = 42, // 0x0000002A
    MUNITCOMM_STSERR_INV_CARD_DATA_ORDER = 43, // 0x0000002B
    MUNITCOMM_STSERR_INV_USER_TYPE = 44, // 0x0000002C
    MUNITCOMM_STSERR_INV_CARD_TYPE = 45, // 0x0000002D
    MUNITCOMM_STSERR_INV_MASTER_PIN = 46, // 0x0000002E
    MUNITCOMM_STSERR_INV_USER_START = 47, // 0x0000002F
    MUNITCOMM_STSERR_INV_NB_HOUR = 48, // 0x00000030
    MUNITCOMM_STSERR_INV_LOCK_MODEL = 49, // 0x00000031
    MUNITCOMM_STSERR_INV_START_DST = 50, // 0x00000032
    MUNITCOMM_STSERR_INV_END_DST = 51, // 0x00000033
    MUNITCOMM_STSERR_INV_LOCK_FX = 52, // 0x00000034
    MUNITCOMM_STSERR_INV_TAMPER_COUNT = 53, // 0x00000035
    MUNITCOMM_STSERR_INV_TAMPER_SHDN = 54, // 0x00000036
    MUNITCOMM_STSERR_INV_BUZZER_VOLUME = 55, // 0x00000037
    MUNITCOMM_STSERR_INV_UNLOCK_DEL = 56, // 0x00000038
    MUNITCOMM_STSERR_INV_PASSAGE_DEL = 57, // 0x00000039
    MUNITCOMM_STSERR_INV_USER_PIN_LEN = 58, // 0x0000003A
    MUNITCOMM_STSERR_INV_FIPS_LEVEL = 59, // 0x0000003B
    MUNITCOMM_STSERR_INV_MASTER_CRED = 60, // 0x0000003C
    MUNITCOMM_STSERR_INV_DAYOFWEEK = 61, // 0x0000003D
    MUNITCOMM_STSERR_SCH_HAS_DAYOFWEEK = 62, // 0x0000003E
    MUNITCOMM_STSERR_2ND_ALWAYS_FOUND = 63, // 0x0000003F
    MUNITCOMM_STSERR_INV_SCHEDULE_TIME = 64, // 0x00000040
    MUNITCOMM_STSERR_SCHEDULE_OVERLAP = 65, // 0x00000041
    MUNITCOMM_STSERR_INV_SCH_CREDENTIALS = 66, // 0x00000042
    MUNITCOMM_STSERR_INV_PASSAGE_MODE = 67, // 0x00000043
    MUNITCOMM_STSERR_INV_PASSAGE_MODE_ALW = 68, // 0x00000044
    MUNITCOMM_STSERR_INV_HOLIDAY_TIMESTAMP = 69, // 0x00000045
    MUNITCOMM_STSERR_INV_CERT_KEY_SIZE = 70, // 0x00000046
    /// <summary>
    /// Highest defined status. Anything above 71 is not a member.
    /// </summary>
    MUNITCOMM_STSERR_UNKNOWN_STATUS = 71, // 0x00000047
  }

  /// <summary>
  /// CMD_MASK and CMD_ERROR are both 127 (0x7F), so ToString on 127 may give either name. ANDing a
  /// byte with 0x7F clears its top bit, e.g. 0x85 &amp; 0x7F = 0x05, which is CMD_SET_CONFIG.
  /// </summary>
  internal enum MessageTypes
  {
    CMD_MASK = 127, // 0x0000007F
    CMD_OPEN_CONNECTION = 1,
    CMD_CLOSE_CONNECTION = 2,
    CMD_UNLOCK_COMM = 3,
    CMD_SET_CLOCK = 4,
    CMD_SET_CONFIG = 5,
    CMD_GET_CONFIG = 6,
    CMD_SET_SCHEDULE = 7,
    CMD_GET_SCHEDULE = 8,
    CMD_SET_HOLIDAY = 9,
    CMD_GET_HOLIDAY = 10, // 0x0000000A
    CMD_SET_USERS = 11, // 0x0000000B
    CMD_GET_USERS = 12, // 0x0000000C
    CMD_SET_CHUID_CERT = 13, // 0x0000000D
    CMD_GET_CHUID_CERT = 14, // 0x0000000E
    CMD_SET_CA_CERT = 15, // 0x0000000F
    CMD_GET_CA_CERT = 16, // 0x00000010
    CMD_GET_AUDITS = 17, // 0x00000011
    /// <summary>
    /// Listed after CMD_GET_AUDITS but valued 25, like CMD_RESET = 22 after 23. Every member here
    /// has an explicit value, so position does not change it.
    /// </summary>
    CMD_GET_AUDITS_CONT = 25, // 0x00000019
    CMD_GET_DIAGNOSTICS = 18, // 0x00000012
    CMD_UPDATE_FIRMWARE = 19, // 0x00000013
    CMD_UPDATE_BOOTLOADER = 20, // 0x00000014
    CMD_STORE_CODE = 21, // 0x00000015
    CMD_RUN_BOOTLOADER = 23, // 0x00000017
    CMD_RESET = 22, // 0x00000016
    CMD_GET_CLOCK = 24, // 0x00000018
    /// <summary>
    /// 5700 locks: reads records of one of the lock's files (MsgReadFile5700Request).
    /// </summary>
    CMD_READ_FILE = 26, // 0x0000001A
    /// <summary>
    /// Same value as CMD_MASK.
    /// </summary>
    CMD_ERROR = 127, // 0x0000007F
  }

  /// <summary>
  /// None = 0 is the default value, and Unknown = 11 is last.
  /// </summary>
  internal enum CardTypes
  {
    None,
    DESFirePermanent,
    FIPS2_01,
    DESFireTempFIPS,
    DESFireTempDESFire,
    DESFireDeleteUser,
    DESFireReactivateUser,
    DESFireDeleteUserFIPs,
    DESFireReactivatePermanentUserFIPs,
    FIPS_CAC,
    HIDProx,
    Unknown,
  }

  internal enum EventDataTypes
  {
    ACS_UID,
    CardData,
    Unknown,
  }

  /// <summary>
  /// None is 8, not 0, so default(UserTypes) is Manager rather than None or Unknown.
  /// </summary>
  public enum UserTypes
  {
    Manager,
    Access,
    Guest,
    Service,
    MUnit,
    Master,
    Software,
    Unknown,
    None,
  }

  /// <summary>
  /// None = 0, so an unset field reads as None.
  /// </summary>
  internal enum PassageModeTypes
  {
    None,
    Automatic,
    FirstAuthorized,
    Manual,
    Unknown,
  }

  /// <summary>
  /// default(AccessCredentialType) is CardOnly.
  /// </summary>
  public enum AccessCredentialType
  {
    CardOnly,
    PINAndCard,
    PINOnly,
    Unknown,
  }

  /// <summary>
  /// Unknown = 0, so an unset mode reads as Unknown.
  /// </summary>
  public enum ProxModes
  {
    Unknown,
    Raw25Digits,
    HIDFacility34,
    HIDDefault34,
    HIDDefault26,
  }

  /// <summary>
  /// Each event's code is its position, from BATTERY_CONNECTED = 0 to Unknown = 108. Adding a
  /// member anywhere but the end renumbers every event after it.
  /// </summary>
  public enum AuditEvents5700
  {
    BATTERY_CONNECTED,
    KEY_OVERRIDE_DETECTED,
    HARD_RESET,
    FAILED_ATTEMPT_PENALTY,
    DEADBOLT_PROJECTED,
    DEADBOLT_REMOVED,
    LOW_VOLTAGE_SHUTDOWN,
    START_LOW_BATTERY_WARNING,
    CLOCK_POWER_FAILURE,
    PROX_DEVICE_ERROR,
    AUTOMATIC_PASSAGE_MODE_START,
    AUTOMATIC_PASSAGE_MODE_END,
    ENABLE_REMOTE_UNLOCK,
    DISABLE_REMOTE_UNLOCK,
    PRIVACY_ENABLED,
    PRIVACY_DISABLED,
    REMOTE_UNLOCK,
    CLOCK_DEVICE_ERROR,
    INVALID_PIN,
    INVALID_PROX,
    DST_START,
    DST_END,
    HOLIDAY_START,
    HOLIDAY_END,
    TIMED_PASSAGE_MODE_END,
    LATCH_HOLDBACK_WITH_KEY_OVERRIDE,
    LATCH_HOLDBACK_END_WITH_KEY_OVERRIDE,
    SWINGBOLT_MOVEMENT_WITH_KEY_OVERRIDE,
    OPEN_PIN_ONLY,
    OPEN_PROX_ONLY,
    OPEN_PIN_AND_PROX,
    LOCKED_BY_USER,
    ACCESS_OUT_OF_SCHEDULE,
    LATCH_HOLDBACK_ENGAGED_DISENGAGED_TIMEOUT,
    LATCH_HOLDBACK_ENGAGED,
    LATCH_HOLDBACK_DISENGAGED,
    SWINGBOLT_ENGAGE_RETRACT_TIMEOUT,
    SWINGBOLT_ENGAGE_RETRACT,
    START_MANUAL_PROGRAMMING_MODE,
    END_MANUAL_PROGRAMMING_MODE,
    START_COMMUNICATIONS,
    END_COMMUNICATIONS,
    AUDIT_DOWNLOAD,
    SET_DATE,
    SET_TIME,
    ENABLE_ACCESS_USER,
    DISABLE_ACCESS_USER,
    ENABLE_MUNIT_USER,
    DISABLE_MUNIT_USER,
    ENABLE_SERVICE_USER,
    DISABLE_SERVICE_USER,
    ENABLE_GUEST,
    DISABLE_GUEST,
    ENABLE_ALL_USERS,
    DISABLE_ALL_USERS,
    DELETE_ALL_USERS,
    ENABLE_MANUAL_PASSAGE_MODE,
    DISABLE_PASSAGE_MODE,
    ENABLE_LOCKOUT_MODE,
    DISABLE_LOCKOUT_MODE,
    SET_UNLOCK_TIME,
    SET_TAMPER_LIMIT,
    SET_TAMPER_PENALTY,
    RESET_DEFAULTS,
    MANUAL_DIAGNOSTIC,
    SET_BUZZER_VOLUME,
    SET_PASSAGE_MODE_DURATION,
    LATCH_HOLDBACK_ENABLED,
    LATCH_HOLDBACK_DISABLED,
    MASTER_COMBO_CHANGE,
    ENABLE_MANAGER,
    DISABLE_MANAGER,
    THUMBTURN_PRESENT,
    THUMBTURN_NOT_PRESENT,
    LOCK_FUNCTION_BHMA_ENTRY_LOCK,
    LOCK_FUNCTION_BHMA_FRONT_DOOR_LOCK,
    LOCK_FUNCTION_BHMA_APARTMENT_CORRIDOR_LOCK,
    LOCK_FUNCTION_BHMA_PRIVACY_LOCK,
    BOOTLOADER_ENTRY,
    LOCK_FUNCTION_BHMA_LATCH_HOLDBACK,
    LOCK_FUNCTION_BHMA_SWINGBOLT,
    PRIVILEDGED_USER_PASSAGE_MODE,
    WI_ZAC_ENTERED,
    WI_ZAC_ACCEPTED,
    WI_ZAC_REJECTED,
    WI_PAGE_LOCK,
    WI_EMERGENCY_LOCKDOWN,
    WI_EMERGENCY_PASSAGE,
    WI_CANCEL_EMERGENCY,
    WI_INDIVIDUAL_PASSAGE,
    WI_INDIVIDUAL_LOCKDOWN,
    WI_CANCEL_INDIVIDDUAL,
    WI_RF_BOARD_DETECTED,
    WI_RF_BOARD_NOT_DETECTED,
    WI_CONNECTED_TO_NETWORK,
    WI_ROGRAMMING,
    WI_REPROGRAMMING,
    WI_DIAGNOSTICS,
    WI_REMOTE_UNLOCK,
    WI_CLOCK_UPDATED,
    WI_STATUS,
    WI_AUDIT,
    WI_REMOTE_COMMAND_FAILED,
    WI_KEYPAD_EMERGENCY_CANCEL,
    WI_KEYPAD_EMERGENCY_LOCKDOWN,
    WI_KEYPAD_EMERGENCY_PASSAGE,
    WI_WIRELESS_PROGRAMMING_DONE,
    WI_WIRELESS_PROGRAMMING_FAILED,
    /// <summary>
    /// Value 108, the last position in the list.
    /// </summary>
    Unknown,
  }

  /// <summary>
  /// default(AuditStatus) is NoAudit.
  /// </summary>
  public enum AuditStatus
  {
    NoAudit,
    AuditUploaded,
    AuditNotUploaded,
  }

  public enum SystemTypes
  {
    FIPS,
    Enterprise,
    Standard,
    Unknown,
  }

  public enum FIPSAssuranceLevels
  {
    Standard,
    High,
    Unknown,
  }

  public enum FileTypes
  {
    SystemFile,
    RecordFile,
    CircularFile,
    AVLFile,
    DeletedFile,
    Unknown,
  }

  /// <summary>
  /// Identity = 0 through BootFile = 8, with Unknown = 9.
  /// </summary>
  public enum LockFiles_5700
  {
    Identity,
    Settings,
    Holidays,
    Schedules,
    MasterUser,
    UserList,
    VoidFile,
    AuditList,
    BootFile,
    Unknown,
  }

  /// <summary>
  /// default(LockFunctions) is Entry.
  /// </summary>
  public enum LockFunctions
  {
    Entry,
    Residence,
    Privacy,
    LearnLock,
    LatchHoldback,
    Swingbolt,
    Storeroom,
    ExitTrim,
    Unknown,
  }

  /// <summary>
  /// Passed as DA to ILockInterface.PerformDiagnosticAction.
  /// </summary>
  public enum DiagnosticActions
  {
    Begin,
    Continue,
    End,
  }

  /// <summary>
  /// Numbering differs from DBLOCKTYPES and ModelPhasesStandard. Casting between them changes the
  /// model: EPlex5700 is 11 here, and (DBLOCKTYPES)11 is Solitaire950. EPlex3000 is 4 here but 3 in
  /// ModelPhasesStandard. Map between these types by name, not by integer.
  /// </summary>
  public enum PCMULockTypes
  {
    Unknown,
    EPlex1500,
    EPlex2000,
    EPlex2000PS,
    EPlex3000,
    EPlex3200,
    EPlex3600,
    EPlex3700,
    EPlex5000,
    EPlex5200,
    EPlex5600,
    EPlex5700,
    EPlex5800,
    EPlex6200,
    EPlex6600,
    EPlex6700,
  }

  /// <summary>
  /// AuthenticatedRefused = 0, so a value that was never set reads as a refusal.
  /// </summary>
  public enum MobileTalkToServerEvents
  {
    AuthenticatedRefused,
    AuthenticatedOK,
    ErrorConnectingWithServer,
    ErrorReceivedWrongTransactionNumber,
    TalkToServerStarting,
    TransferAMessageToServerDone,
    TalkToServerCompleted,
    AlreadySentToServer,
    ErrorReceivingWrongDoorID,
    ErrorUnableToSaveToDatabase,
    ErrorNoResponse,
    UploadSavedOnFileStarted,
    UploadSavedOnFileCompleted,
    DownloadSavedOnFileCompleted,
  }

  public enum DoorTreeOperation
  {
    Download,
    Upload,
    Program,
    View,
  }

  /// <summary>
  /// Values run 38 to 45 with no zero member, so default(MobileDeviceActivityType) is not a named
  /// member.
  /// </summary>
  public enum MobileDeviceActivityType
  {
    Mobile_Device_Login = 38, // 0x00000026
    Mobile_Device_Logoff = 39, // 0x00000027
    Downloaded_Doors = 40, // 0x00000028
    Uploaded_Doors = 41, // 0x00000029
    Programed_Door = 42, // 0x0000002A
    Got_Diagnostics = 43, // 0x0000002B
    Got_Audits = 44, // 0x0000002C
    Got_Configurtion = 45, // 0x0000002D
  }

  /// <summary>
  /// Unknown = 0 is the default value.
  /// </summary>
  public enum LoginResults
  {
    Unknown,
    LoginStarted,
    LoginAlreadyInProgress,
    FailedNoServerConnection,
    FailedNoOperatorFile,
  }

  /// <summary>
  /// Each member returns void and reports its outcome through ErrorInfo passed by ref, so the
  /// implementation can update or replace the caller's value.
  /// </summary>
  internal interface ILockInterface
  {
    void PerformUpdateFW(int FileIndex, ref ErrorInfo EI, string strFilePath);

    void PerformProgramLock(
      bool OverwriteDoorID,
      bool OverwriteLockType,
      bool OverwriteLockFunction,
      ref ErrorInfo EI);

    /// <summary>
    /// LCI is an out parameter, so the implementation has to assign it before returning, even on
    /// failure.
    /// </summary>
    void PerformReadConfig(out LockConfigInfo LCI, ref ErrorInfo EI);

    /// <summary>
    /// Takes a count and a starting offset as plain ints, with the lock family passed separately.
    /// No range is enforced at this level.
    /// </summary>
    void PerformLockAudit(
      int EventsRequested,
      int Offset,
      ref ErrorInfo EI,
      EPLEXLockFamilies eLockType);

    /// <summary>
    /// LD is by ref, so the implementation may replace the caller's diagnostic object.
    /// DiagnosticSupported is written back through its ref.
    /// </summary>
    void PerformDiagnosticAction(
      ref LockDiagnosticBase LD,
      DiagnosticActions DA,
      ref ErrorInfo EI,
      ref bool DiagnosticSupported);
  }

  /// <summary>
  /// default(MUTablePrefixes) is SCH.
  /// </summary>
  public enum MUTablePrefixes
  {
    SCH,
    HVAC,
    CFG,
    LAF,
    LD,
    GCA,
    GK,
    FI,
    BO,
    LAD,
    MAG,
  }

  public enum ConnectionModes
  {
    Bootstrapper,
    Firmware,
    Unknown,
  }

  /// <summary>
  /// The four members cover file or IP transport, each as server or client.
  /// </summary>
  public enum ConduitInterface
  {
    UseFileConduitServer,
    UseFileConduitClient,
    UserIPConduitServer,
    UserIPConduitClient,
  }

  /// <summary>
  /// Unknown = 0. The EPlex order differs from PCMULockTypes, and the Solitaire members start at
  /// 11.
  /// </summary>
  public enum DBLOCKTYPES
  {
    Unknown,
    EPlex5800,
    EPlex5700,
    EPlex5200,
    EPlex3700,
    EPlex3200,
    EPlex5600,
    EPlex3600,
    EPlex6200,
    EPlex6600,
    EPlex6700,
    Solitaire950,
    Solitaire970,
    SolitaireCardReader,
    SolitairePanicDevice,
  }

  /// <summary>
  /// Returns bool, so a handler can answer the request rather than only being notified.
  /// </summary>
  public delegate bool CloseRequest();

  public delegate void SaveAuditedLockInfoDelegate(
    string DoorName,
    string DoorGroupName,
    string TimeStamp,
    uint LockID);

  public delegate void KeypressNotification(KeyPressEventArgs e);

  public delegate void GeneralNotification();

  public delegate void ProcessMessageEventHandler(string MsgCMD, byte[] MsgDATA);

  /// <summary>
  /// Carries a ProcessMessageEventHandler, so whoever handles the request can hand back a command
  /// string and data through ProcMsg.
  /// </summary>
  public delegate void RequestMobileMessageEventHandler(
    string RequestMsgCMD,
    byte[] RequestMsgDATA,
    ProcessMessageEventHandler ProcMsg);

  public delegate void SetLableDelegate(bool Visible, string text);

  /// <summary>
  /// percent is a plain int, and no range is enforced here.
  /// </summary>
  internal delegate void DisplayProgressDelegate(int percent, string msg);

  public delegate void GeneralNotificationWithErrorInfo(ErrorInfo EI);

  /// <summary>
  /// Color is written fully qualified because the file has no using for System.Drawing.
  /// </summary>
  internal delegate void AuditInfoDelegate(System.Drawing.Color ForeColor, string message);

  public delegate void ShowControlDelegate(bool Visible);

  public delegate void EnableControlDelegate(Control ctl, bool Visible);

  /// <summary>
  /// Pairs a MessageBoxIcon from System.Windows.Forms with the text to show.
  /// </summary>
  internal delegate void AuditMessageBoxDelegate(MessageBoxIcon Icon, string message);

  public delegate void GeneralNotificationWithMsg(string msg);
}
