/*
 * Declares the numeric vocabularies of the business layer: calls to and from a remote unit, lock
 * and controller kinds, lock and network states, user roles, activity-log operations and client
 * message kinds. It also declares two structures that describe card data. Many members carry a
 * GEN.Tools.StringValue text, so a display string sits beside each value instead of in a separate
 * table. Nothing here executes. The contract is the numbers themselves: any code that stores,
 * sends or casts these values as integers depends on them, so renumbering or inserting members
 * changes what existing numbers decode to.
 */
using System;  
using System.Net.NetworkInformation;  
using System.Runtime.Remoting;  
using System.Runtime.InteropServices;  

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region Enums

    #region MUInterfaceFunctions
    /// <summary>
    /// Values run from 1 to 4 with no member at 0, so default(MUInterfaceFunctions) or an unset
    /// field holds an unnamed value that matches none of these cases.
    /// </summary>
    public enum MUInterfaceFunctions
    {
        /// <summary>
        /// The attribute text differs from the member name because it drops the MU prefix, so text
        /// and name cannot be used interchangeably as keys.
        /// </summary>
        [GEN.Tools.StringValue("Login")]
        MULogin = 1,
        [GEN.Tools.StringValue("Logout")]
        MULogout = 2,
        [GEN.Tools.StringValue("GetDoorList")]
        MUGetDoorList = 3,
        [GEN.Tools.StringValue("UpdateAuditDoorList")]
        MUUpdateAuditDoorList = 4
    }
    #endregion

    #region MURemotingFunctions
    /// <summary>
    /// Zero-based, unlike MUInterfaceFunctions, so the two enums cannot be cast into each other
    /// even where names match; MUNone is 11, not 0.
    /// </summary>
    public enum MURemotingFunctions
    {
        /// <summary>
        /// Explicit numbers pin each member. MURemotingFunctions has members with no counterpart in
        /// MUInterfaceFunctions, such as MUPing or ServerStatus.
        /// </summary>
        MULogin = 0,
        MULogout = 1,
        MUGetDoorList = 2,
        MUGetGlobalInfo = 3,
        MUGetDoorInfo = 4,
        MUGetDoorUsers = 5,
        MUSaveDoorsAudits = 6,
        MUSaveSystemAudits = 7,
        MUSaveDoorDiagnostics = 8,
        MUPing = 9,
        LoopBack = 10,
        MUNone = 11,
        ServerStatus = 12
    }
    #endregion

    #region LockType
    /// <summary>
    /// NoSelection takes 0, which is the enum default, so an unassigned LockType reads as
    /// NoSelection rather than as any real device.
    /// </summary>
    public enum LockType
    {
        [GEN.Tools.StringValue("No Selection")] NoSelection = 0,
        [GEN.Tools.StringValue("E-Plex 5800")] EPlex5800 = 1,
        [GEN.Tools.StringValue("E-Plex 5700")] EPlex5700 = 2,
        [GEN.Tools.StringValue("E-Plex 5200")] EPlex5200 = 3,
        [GEN.Tools.StringValue("E-Plex 3700")] EPlex3700 = 4,
        [GEN.Tools.StringValue("E-Plex 3200")] EPlex3200 = 5,
        [GEN.Tools.StringValue("E-Plex 5600")] EPlex5600 = 6,
        [GEN.Tools.StringValue("E-Plex 3600")] EPlex3600 = 7,
        [GEN.Tools.StringValue("E-Plex 6200")] EPlex6200 = 8,
        [GEN.Tools.StringValue("E-Plex 6600")] EPlex6600 = 9,
        [GEN.Tools.StringValue("E-Plex 6700")] EPlex6700 = 10,

        [GEN.Tools.StringValue("Solitaire 950")] Solitaire950 = 11,

        [GEN.Tools.StringValue("Solitaire 970")] Solitaire970 = 12,

        [GEN.Tools.StringValue("Solitaire Card Reader")]
        SolitaireCardReader = 13,

        [GEN.Tools.StringValue("Solitaire Panic Device")]
        SolitairePanicDevice = 14,

        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot begin with a digit. The
        /// StringValue text keeps the digit-first form.
        /// </summary>
        [GEN.Tools.StringValue("950 EW")]
        _950EW = 15,
    }
    #endregion

    #region enumFileFormat
    public enum enumFileFormat
    {
        CSVDelimited = 0,
        TabDelimited = 1,
        Delimited = 2
    }
    #endregion

    #region LockStatus
    /// <summary>
    /// Online and Offline reuse 0 and 1, the same numbers as InternalGatewayStatus. The two special
    /// states sit far away at 998 and 999, so the range 2 to 997 is unnamed.
    /// </summary>
    [Serializable]
    public enum LockStatus
    {
        Online = 0,
        Offline = 1,
        NotInService = 998,
        Unknown = 999
    }
    #endregion

    #region InternalGatewayStatus
    public enum InternalGatewayStatus
    {
        OnLine = 0,
        OffLine = 1
    }
    #endregion

    #region LockFunctionType
    /// <summary>
    /// EntryLock is 0 and therefore the default. An uninitialized LockFunctionType reads as
    /// EntryLock, not Unknown, which is 6.
    /// </summary>
    public enum LockFunctionType
    { 
        [GEN.Tools.StringValue("Entry Lock")]
        EntryLock = 0,

        [GEN.Tools.StringValue("Residence Lock")]
        ResidenceLock = 1,

        [GEN.Tools.StringValue("Privacy Lock")]
        PrivacyLock = 2,

        [GEN.Tools.StringValue("Latch Lock")]
        Latch = 3,

        [GEN.Tools.StringValue("Swingbolt Lock")]
        Swingbolt = 4,

        [GEN.Tools.StringValue("Learn Lock")]
        LearnLock = 5,

        [GEN.Tools.StringValue("Unknown")]
        Unknown = 6

    }
    #endregion

    #region SiteCredentialTypes
    /// <summary>
    /// None is 0, so an unset credential type means none.
    /// </summary>
    public enum SiteCredentialTypes
    {
        None = 0,
        PINOnly = 1,
        Prox = 2,
        SmartCard = 3,
        MagCard = 4
    }
    #endregion

    #region PurgeFrequencyUnits
    public enum PurgeFrequencyUnits
    {
        MONTH = 0,
        DAY = 1
    }
    #endregion

    #region eWirelessReturnStatus
    /// <summary>
    /// None at 0 is the default, which keeps an unset status apart from Success at 1.
    /// </summary>
    [Serializable]
    public enum eWirelessReturnStatus
    {
        None = 0,
        Success = 1,
        Error = 2,
        TimeOut = 3
    }
    #endregion 

    #region PrivateWindowsMessages
    /// <summary>
    /// WM_USER is the standard Windows base for application-private message numbers. The two
    /// private messages work out to 0x401 (1025) and 0x402 (1026), so they cannot collide with
    /// system messages below that base.
    /// </summary>
    public enum PrivateWindowsMessages
    {
        WM_USER = 0x400,
        WM_CHANGE_ZIGBEE_CHANNEL = WM_USER + 1,
        WM_GET_NET_STAT = WM_USER + 2,
    }
    #endregion 

    #region enumImportFrom950
    /// <summary>
    /// No values are written, so members count up from 0: NO_ERROR = 0, NO_TICKET = 1, through
    /// CANCEL_SUCCEDED = 9. Reordering these lines changes every number after the moved member.
    /// </summary>
    public enum enumImportFrom950
    {
        NO_ERROR,
        NO_TICKET,
        EXCEPTION,
        NO_RF_DLL,
        NO_RF_FILE,
        ERROR_MPWSIG_SITE_INFO,
        ERROR_DATABASE_SITE_UPDATE,
        ERROR_DATABASE_DBFILE_PATH,
        NO_DATABASE_BACKUP_FILE,
        CANCEL_SUCCEDED
    }
    #endregion

    #region enumCardDataFormat
    /// <summary>
    /// These are also implicitly numbered from 0 to 6. They share the first three names and numbers
    /// with enumImportFrom950, but from NO_FORMATTER_DLL (3) onward the same number means a
    /// different thing in each enum.
    /// </summary>
    public enum enumCardDataFormat
    {
        NO_ERROR,
        NO_TICKET,
        EXCEPTION,
        NO_FORMATTER_DLL,
        DATABASE_ERROR,
        NO_CARD_DATA_FORMAT,
        CARD_DATA_FORMAT_ERROR
    }
    #endregion

    #region enumImportData
    public enum enumImportData
    {
        Users = 0,
        Doors = 1
    }
    #endregion

    #region EPlexSysActivityTransationStatus
    /// <summary>
    /// There is no member at 0, so the default value is neither Success nor Error.
    /// </summary>
    public enum EPlexSysActivityTransactionStatus
    {
        Success = 1,
        Error = 2,
    }
    #endregion
    
    #region EPlexSysActivityOperations
    /// <summary>
    /// Members from None to RemoveStdManagerFromAllDoorsAfterPromotion are pinned at 0 to 61. Every
    /// member after that is implicitly numbered from the previous one.
    /// </summary>
    public enum EPlexSysActivityOperations
    {
        None = 0,

        OperatorLogin = 1,

        OperatorLogout = 2,

        AddDoor = 3,

        AddUser = 4,

        AddSchedule = 5,

        AddHoliday = 6,

        AddDoorGroup = 7,

        AddUserGroup = 8,

        AddAccessGroup = 9,

        AddUserSpecificAccess = 10,

        ModifyDoor = 11,

        ModifyUser = 12,

        ModifySchedule = 13,

        ModifyHoliday = 14,

        ModifyDoorGroup = 15,

        ModifyUserGroup = 16,

        ModifyAccessGroup = 17,

        ModifyUserSpecificAccess = 18,

        DeleteDoor = 19,

        DeleteUser = 20,

        DeleteSchedule = 21,

        DeleteHoliday = 22,

        DeleteDoorGroup = 23,

        DeleteUserGroup = 24,

        DeleteAccessGroup = 25,

        DeleteUserSpecificAccess = 26,

        SystemConfigChange = 27,

        OperatorReportRequest = 28,

        SendToMU = 29,

        ReceiveFromMU = 30,

        BackupDatabase = 31,

        RestoreDatabase = 32,

        AddKeycard = 33,

        AddIssuer = 34,

        DeleteIssuer = 35,

        ViewReport = 36,

        PrintReport = 37,

        MobileLogin = 38,

        MobileLogout = 39,

        MobileDownloadedDoors = 40,

        MobileUploadedDoors = 41,

        MobileProgrammedDoor = 42,

        MobileRetrievedLockDiagnostics = 43,

        MobileRetrievedLockAudits = 44,

        MobileRetrievedLockConfig = 45,

        AssignedMasterUserToDoorGroup = 46,

        AssignedMasterUserToAllDoorGroups = 47,

        AddOperator = 48,

        ModifyOperator = 49,

        DeleteOperator = 50,

        AddSystemSetup = 51,

        ModifySystemSetup = 52,

        CreateJobBackup = 53,

        PurgeTransactions = 54,

        CreateJobPurgeTransactions = 55,

        CleanupDatabaseLogFile = 56,

        CreateFirstUserOperator = 57,

        UpdateCredentialTypeForDGManager = 58,

        UpdateCredentialTypeForDGManagerAllDoorGroups = 59,

        RemoveStdManagerFromDGAfterPromotion = 60,

        RemoveStdManagerFromAllDoorsAfterPromotion = 61,

        /// <summary>
        /// Implicit numbering resumes here. Counting on, BulkDeleteUsers is 68, WC_RFboardJoinON is
        /// 72, KP_IndividualUnlock is 91 and DeleteTimeZoneLine is 120. Inserting a member anywhere
        /// below shifts every later value by one, so a number saved under the old order would
        /// decode as a different operation.
        /// </summary>
        UserRevoked,

        UserUnrevoked,

        UserSuspended,

        UserUnsuspended,

        UserValidityPeriodExpired,

        UserValidityPeriodRenewed,

        BulkDeleteUsers,

        ResetMasterUser,

        BulkDeleteDoors,

        BulkBatchEnroll,

        WC_RFboardJoinON,

        WC_RFboardJoinOff,

        WC_RFboardDestroyNetwork,

        WC_ProgramLock,

        WC_GetLockStatus,

        WC_IndividualUnlock,

        WC_IndividualLockdown,

        WC_IndividualPassage,

        WC_IndividualPassageOrLockdownCancel,

        WC_EmergencyLockDown,

        WC_EmergencyPassage,

        WC_EmergencyNormal,

        WC_SetDateTime,

        WC_PageLock,

        WC_GetLockAudit,

        WC_RebootGateway,

        WC_RebootRouter,

        WC_ResetToFactoryGateway,

        WC_ResetToFactoryRouter,

        KP_IndividualUnlock,

        KP_IndividualLockdown,

        KP_IndividualPassage,

        KP_IndividualPassageOrLockdownCancel,

        KP_EmergencyLockDown,

        KP_EmergencyPassage,

        KP_EmergencyNormal,

        NM_PutLockOutOfService,

        NM_ReNameGateway,

        NM_ReNameRouter,

        NM_ConvertGatewayToRouter,

        NM_ConvertRouterToGateway,

        NM_RequestIdentityGateway,

        NM_RequestIdentityRouters,

        NM_RequestIdentityLocks,

        NM_RequestIdentityAllDevices,

        NM_RequestStatusGateway,

        NM_RequestStatusRouters,

        NM_RequestStatusLocks,

        NM_RequestStatusAllDevices,

        NM_RequestRSSI,

        NM_RequestIdentityStatusRSSI,

        NM_RequestLockProgrammingReadyStatus,

        /// <summary>
        /// This member is numbered 114 because it follows the NM_ block. It does not sit next to
        /// the other WC_ entries, which end at 90.
        /// </summary>
        WC_ChangeZigbeeChannel,

        AddTimeZone,

        AddTimeZoneLines,

        UpdateTimeZone,

        UpdateTimeZoneLine,

        DeleteTimeZone,

        DeleteTimeZoneLine

    }
    #endregion

    #region eSystemEmergencyState
    /// <summary>
    /// Numbering starts at 1, so 0 (the default) names no emergency state. The StringValue texts
    /// are full sentences meant for display.
    /// </summary>
    public enum eSystemEmergencyState
    {
        [GEN.Tools.StringValue("System in Normal Mode.")]
        EmergencyNormal = 1,

        [GEN.Tools.StringValue("System in Passage mode: Emergency Open")]
        EmergencyOpen = 2,

        [GEN.Tools.StringValue("System in Lockdown mode: Emergency Lock")]
        EmergencyLock = 3
    }
    #endregion
    
    #region ePriorityLevel
    /// <summary>
    /// All four values fit in one unsigned byte. Medium is 127, roughly half of the maximum 255.
    /// </summary>
    public enum ePriorityLevel
    {
        None = 0,
        Low = 1,
        Medium = 127,
        High = 255
    }
    #endregion

    #region eControllerType
    /// <summary>
    /// Gateway and Router match the numbers in HubTypes and eZigbeeDeviceType, but None is 2 here.
    /// In those enums, 2 is Lock, so casting an eControllerType.None across would yield Lock.
    /// </summary>
    public enum eControllerType
    { 
        Gateway = 0,
        Router = 1,
        None = 2
    }
    #endregion

    #region eClientMessageType
    /// <summary>
    /// These members run contiguously from 0 to 22. A new kind appended at the end gets 23 without
    /// disturbing existing numbers.
    /// </summary>
    public enum eClientMessageType
    {
        None = 0,
        commandProgressMessage = 1,

        ControllerStatusInfoMessage = 2,

        DashboardMessage = 3,

        DoorEventMessage = 4,

        DoorListMessage = 5,

        GatewayRouterIdentificationmessage = 6,

        GatewayRouterStatusMessage = 7,

        LockAuditMessage = 8,

        LockEventMessage = 9,

        LockIdentificationMessage = 10,

        LockRFStateMessage = 11,

        LockStatusMessage = 12,

        LockUpdateProgressMessage = 13,

        NetworkMapInfoMessage = 14,

        SystemEmergencyStateMessage = 15,

        TimeSynchRequestMessage = 16,

        TransactionResponseMessage = 17,

        UserListMessage = 18,

        WirelessCommandMessage = 19,

        ZacRequestMessage = 20,

        ZigbeeNetworkTopologyMessage = 21,

        ProgrammingAbortedMessage = 22,



    }
    #endregion

    #region eDashboardItems
    /// <summary>
    /// EmergencyStateON, EmergencyStateOFF and EmergencyStateNormal are three separate items. An
    /// OFF value is therefore distinct from Normal.
    /// </summary>
    public enum eDashboardItems
    {
        [GEN.Tools.StringValue("None")]
        None = 0,
        [GEN.Tools.StringValue("Doors Online")]
        DoorsOnline = 1,

        [GEN.Tools.StringValue("Doors Offline")]
        DoorsOffline = 2,

        [GEN.Tools.StringValue("Doors Low Battery")]
        DoorsLowBatt = 3,

        [GEN.Tools.StringValue("Emergency State ON")]
        EmergencyStateON = 4,

        [GEN.Tools.StringValue("Emergency State OFF")]
        EmergencyStateOFF = 5,

        [GEN.Tools.StringValue("Emergency State Normal")]
        EmergencyStateNormal = 6,

        [GEN.Tools.StringValue("Update in Progress")]
        UpdateInProgress = 7,

        [GEN.Tools.StringValue("Unassigned Locks")]
        UnassignedLocks = 8,

        [GEN.Tools.StringValue("Strong Links")]
        StrongLinks = 9,

        [GEN.Tools.StringValue("Weak Links")]
        WeakLinks = 10
    }
    #endregion
    
    #region eEventViewerItems
    public enum eEventViewerItems
    {
        [GEN.Tools.StringValue("None")]
        None = 0,
        [GEN.Tools.StringValue("Door Opened")]
        DoorOpen = 1,

        [GEN.Tools.StringValue("Door Closed")]
        DoorClosed = 2,

        [GEN.Tools.StringValue("Door Ajar")]
        DoorAjar = 3
    }
    #endregion

    #region eHubTypes
    /// <summary>
    /// HubTypes and eZigbeeDeviceType number Gateway, Router and Lock identically (0, 1, 2) and use
    /// 3 for their fallback, so a cast between them maps name for name.
    /// </summary>
    public enum HubTypes
    {
        Gateway = 0,

        Router = 1,

        Lock = 2,

        Unkcnown = 3

    }
    #endregion
    
    #region eZigbeeNetworkStatus
    /// <summary>
    /// The value 3 is skipped, so casting 3 to this enum gives an unnamed value. None is 5 rather
    /// than 0, which makes the default NoNetwork.
    /// </summary>
    public enum eZigbeeNetworkStatus
    {
        [GEN.Tools.StringValue("No Network")]
        NoNetwork = 0,

        [GEN.Tools.StringValue("Network Up")]
        NetworkUP = 1,

        [GEN.Tools.StringValue("Network Down RF Failure")]
        NetworkDOWN = 2,

        [GEN.Tools.StringValue("Join Mode ON")]
        JoinON = 4,

        [GEN.Tools.StringValue("None")]
        None = 5
    }
    #endregion

    #region eZigbeeDeviceType
    public enum eZigbeeDeviceType
    {
        Gateway = 0,
        Router = 1,
        Lock = 2,
        None = 3
    }
    #endregion
   
    #region eWTransactionStatus
    /// <summary>
    /// Completed is 0, so an unset status reads as Completed. The explicit None value is 99.
    /// </summary>
    public enum eWTransactionStatus
    {
        Completed = 0,

        Expired = 1,

        NoEndDevice = 2,

        TX_Failure = 3,

        None = 99
    }
    #endregion

    #region eZACMessagesType
    /// <summary>
    /// The ZAC values run in the order of an exchange: request, then accepted or refused, then
    /// completed.
    /// </summary>
    public enum eZACMessagesType
    {
        [GEN.Tools.StringValue("None")]
        None = 0,

        [GEN.Tools.StringValue("ZAC Request")]
        ZACRequest = 1,

        [GEN.Tools.StringValue("ZAC Accepted")]
        ZACAccepted = 2,

        [GEN.Tools.StringValue("ZAC Refused")]
        ZACRefused = 3,

        [GEN.Tools.StringValue("ZAC Completed")]
        ZACCompleted = 4

    }
    #endregion

    #region eMiscMessage
    /// <summary>
    /// TimeSynch takes 0, so it is also the default value.
    /// </summary>
    public enum eMiscMessage
    {
        [GEN.Tools.StringValue("Time Synch")]
        TimeSynch = 0,

        [GEN.Tools.StringValue("Gateway Ready")]
        GatewayReady = 1,

        [GEN.Tools.StringValue("Gateway Busy")]
        GatewayBusy = 2,

        [GEN.Tools.StringValue("Gateway Offline (Internal)")]
        GatewayInternalOffline = 3,

        [GEN.Tools.StringValue("Gateway Online (Internal)")]
        GatewayInternalOnline = 4

    }
    #endregion

    #region EPlexUserTypes
    /// <summary>
    /// Manager is 0 and therefore the default role, while None is 6. A freshly created value means
    /// Manager, not no role.
    /// </summary>
    public enum EPlexUserTypes
    {
        [GEN.Tools.StringValue("Manager")]
        Manager = 0,

        [GEN.Tools.StringValue("Access")]
        Access = 1,

        [GEN.Tools.StringValue("Guest")]
        Guest = 2,

        [GEN.Tools.StringValue("Service")]
        Service = 3,

        [GEN.Tools.StringValue("M-Unit")]
        MUnit = 4,

        [GEN.Tools.StringValue("Master")]
        Master = 5,

        [GEN.Tools.StringValue("None")]
        None = 6
    }
    #endregion

    #region EPlexUserPrivilegeTypes
    /// <summary>
    /// There is no [Flags] attribute and the values are not powers of two, so members cannot be
    /// combined. For example, OverrideHoliday | OverrideDeadbolt is 1 | 2 = 3, which equals
    /// FirstEntryPassage.
    /// </summary>
    public enum EPlexUserPrivilegeTypes
    {
        OverrideHoliday = 1,

        OverrideDeadbolt = 2,

        FirstEntryPassage =3,

        Resident = 4
    }
    #endregion

    #region EPlexTimeFomrat
    /// <summary>
    /// None at 0 is the default, which distinguishes an unset format from Standard (1) or AMPM (2).
    /// </summary>
    public enum EPlexTimeFormat
    { 
        None = 0,
        Standard = 1,
        AMPM = 2
    }
    #endregion

    #region EplexUsersProgrammingType
    /// <summary>
    /// None at 0 keeps an unset programming type apart from the three real modes.
    /// </summary>
    public enum EplexUsersProgrammingType
    {
        None = 0,

        DifferentialProgramming = 1,

        FullProgramming = 2,

        LocalEnterprise = 3
    }
    #endregion

    #region FirmwareLockFunctionType
    /// <summary>
    /// These numbers differ from LockFunctionType even where the names match; EntryLock is 4 here
    /// and 0 there. A value must be translated between the two enums, not cast. ResidenceLock (8)
    /// and ResidenceLock2 (16) carry identical text, so the text alone cannot tell them apart.
    /// </summary>
    public enum FirmwareLockFunctionType
    {
         [GEN.Tools.StringValue("Entry Lock")]
        EntryLock = 4,
         [GEN.Tools.StringValue("Residence Lock")]
        ResidenceLock = 8,
        [GEN.Tools.StringValue("Residence Lock")]
        ResidenceLock2 = 16,
        [GEN.Tools.StringValue("Privacy Lock")]
        PrivacyLock = 21,
        [GEN.Tools.StringValue("Latch Holdback E3X00")]
        LatchHoldback = 84,
        [GEN.Tools.StringValue("Swing Bolt E3X00")]
        SwingBolt = 101
    }
    #endregion

    #endregion

}


namespace EVVETIA.EPLEX.BLayer.MagCardTools
{
    #region eDBaseCode950
    /// <summary>
    /// The codes are declared out of numeric order and are not contiguous. For instance, INITLOCK
    /// is 40 but is listed after PROGRAM at 55. Each member's number is fixed by its explicit
    /// value, not by its position in the list.
    /// </summary>
    public enum eDBaseCode950
    {
        DBaseCode_USERCARD = 0,

        DBaseCode_PROGRAM = 55,

        DBaseCode_INITLOCK = 40,

        DBaseCode_BATTCHECK = 50,

        DBaseCode_SPRING_TIME = 72,

        DBaseCode_FALL_TIME = 73,

        DBaseCode_CANCEL_LOCKOUT = 71,

        DBaseCode_LOCKOUT = 65,

        DBaseCode_CANCEL_EMERGENCY = 75,

        DBaseCode_EMERGENCY = 60,

        DBaseCode_AREA = 81,

        DBaseCode_SECTION = 82,

        DBaseCode_FLOOR = 83,

        DBaseCode_ROOM = 84,

        DBaseCode_RM_LKOUT = 85,

        DBaseCode_ONE_SHOTRM = 86,

        DBaseCode_AREA_RESET = 87,

        DBaseCode_SECTION_RESET = 88,

        DBaseCode_FLOOR_RESET = 89,

        DBaseCode_ROOM_RESET = 90,

        DBaseCode_RMRESET_LKOUT = 91
    }
    #endregion

    #region EncoderAction
    /// <summary>
    /// Members run from 0 to 7. NO_ACTION is the default, and CANCEL is last at 7.
    /// </summary>
    public enum EncoderAction
    {
        NO_ACTION = 0,

        INITIALIZING = 1,

        READ_CARD = 2,

        WRITE_PERMANENT_CARD = 3,

        WRITE_TEMPORARY_CARD = 4,

        WRITE_CANCEL_CARD = 5,

        WRITE_SPECIAL_CARD = 6,

        CANCEL = 7
    }
    #endregion

    #region Special950Card
    /// <summary>
    /// MAINTENANCE takes 0, so an unset Special950Card value reads as MAINTENANCE.
    /// </summary>
    public enum Special950Card
    {
        MAINTENANCE = 0,

        SPECIAL_ACCESS = 1
    }
    #endregion

    #region TKCFieldDefinition
    /// <summary>
    /// This holds three start-position and length pairs as 32-bit ints. A C# struct defaults to
    /// sequential layout, so the fields marshal in declaration order, six 4-byte fields in 24
    /// bytes. Reordering them moves each value's native offset.
    /// </summary>
    [Serializable]
    public struct TKCFieldDefinition
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 UserID_FieldStartPos;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 UserID_FieldLength;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 FacilityID_FieldStartPos;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 FacilityID_FieldLength;

        /// <summary>
        /// The name here is SequenceNumber_StartPos, with no Field in the middle, unlike the other
        /// two start fields. Any code that refers to it by name must use this exact spelling.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 SequenceNumber_StartPos;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 SequenceNumber_FieldLength;
    }
    #endregion

    #region TCardDataInfo
    /// <summary>
    /// With sequential layout, native offsets follow this declaration order and the usual alignment
    /// padding. For example, SiteID is 4-byte aligned, so it lands at offset 4 after the two 1-byte
    /// fields. Adding, removing or retyping a field shifts every field after it.
    /// </summary>
    [Serializable]
    public struct TCardDataInfo
    {
        /// <summary>
        /// UnmanagedType.I1 marshals the byte as a single signed byte, so each of these byte fields
        /// takes exactly one byte natively.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public byte CardType;

        [MarshalAs(UnmanagedType.I1)]
        public byte Seed;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 SiteID;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 SitePassword;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 Duplicate;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 CreationTime_hh;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 CardExpiryOffset;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 CardExpiryUnit;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 UserID;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 Sequence;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 UserGroupID;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 AccessGroupID;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Bitting;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 OldBitting;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 SubSites;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 CardCount;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 UserTimeZone;

        [MarshalAs(UnmanagedType.U2)]
        public UInt16 MasterLevel;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 InternalNumber;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 ExternalNumber;

        [MarshalAs(UnmanagedType.I1)]
        public byte PasswordID;

        [MarshalAs(UnmanagedType.I4)]
        public Int32 FacilityID;

        /// <summary>
        /// The nested TKCFieldDefinition is marshalled inline as its own block of 24 bytes, not as
        /// a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public TKCFieldDefinition S950KeycardDataFormat;

        /// <summary>
        /// This is the last field, so its offset depends on every field above it.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public Int32 S950PermanentKeycard;
    }
    #endregion
}
