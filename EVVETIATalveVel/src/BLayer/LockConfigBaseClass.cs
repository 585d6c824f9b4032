/*
 * Holds one lock's configuration values in memory and fills them from two database tables, one
 * shared by all locks and one per door, so a UI can show and edit them. The abstract LockConfig
 * keeps the common settings behind range-checked properties: buzzer volume, PIN length and tamper
 * shutdown time throw EPlexException when out of range, while unlock time and tamper count are
 * silently clamped. LockConfig_FIPS adds its own fields and implements MapFromDBStore, which first
 * reads the global key set into GlobalValues.CurrentKeySet and then the door's CFG table through
 * GlobalValues.CurrentDoorConfigSet_FIPS. The usual order is to construct, call MapFromDBStore,
 * then check Mapped.
 */
using System;
using Microsoft.Win32;
using System.Data;
using System.Data.SqlClient;
using EVVETIA.TalveVel.PLayer.Properties;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// A Base Class that holds the properties of a DAD Lock required to configure a lock from with the DAD UI.
    /// </summary>

    # region LockConfig Class
    public abstract class LockConfig
    {

        #region Constant Values
        /// <summary>
        /// Allowed buzzer volume, inclusive at both ends; BuzzerVol rejects values outside 0 to 3
        /// with an exception.
        /// </summary>
        private const int BuzzerVolMin = 0;
        private const int BuzzerVolMax = 3;

        /// <summary>
        /// Unlock time bounds, inclusive; UnlockTime clamps to them rather than throwing.
        /// </summary>
        private const int UnlockTimeMin = 2;
        private const int UnlockTimeMax = 20;

        /// <summary>
        /// Tamper count bounds, inclusive; TamperCount clamps to them rather than throwing.
        /// </summary>
        private const int TamperCountMin = 3;
        private const int TamperCountMax = 9;

        /// <summary>
        /// PIN length bounds, inclusive; PINLength throws outside 4 to 8.
        /// </summary>
        private const int PINLengthMin = 4;
        private const int PINLengthMax = 8;

        /// <summary>
        /// Tamper shutdown bounds, inclusive; TamperShutdownTime throws outside 0 to 90.
        /// </summary>
        private const int TamperShutdownTimeMin = 0;
        private const int TamperShutdownTimeMax = 90;
        #endregion

        #region Private members
        private int m_TamperCount;
        private int m_TamperShutdownTime;
        private int m_UnlockTime;
        private int m_BuzzerVol;
        private int m_PINLength;

        private EplexUsersProgrammingType m_UserProgType;

        private DateTime m_NewLockCfgTimeStamp;
        private DateTime m_ExpectedCfgTime;

        #endregion

        #region Protected Members
        /// <summary>
        /// Raw integer stored for the lock type; LockType converts it to and from DBLOCKTYPES, and
        /// MapFromDBStore writes it directly from LOCKTYPEID.
        /// </summary>
        protected int m_LockTypeDBVal;

        protected FIPSAssuranceLevels m_FIPSAssuranceLevel;
        /// <summary>
        /// Left null by the base constructor; LockConfig_FIPS creates it, and MapFromDBStore fills
        /// its key array at indexes 0 to 15.
        /// </summary>
        protected CommunicationKey m_DESKey;

        protected string m_strDoorName;
        protected string m_strDoorGrpName;

        protected UInt32 m_LockID;
        /// <summary>
        /// Private and created empty in the constructor; nothing in this class writes to it
        /// afterwards, and CommKey only exposes it.
        /// </summary>
        private CommunicationKey m_CommKey;

        protected LockFunctions m_LockFunction;


        /// <summary>
        /// The manual passage-mode start/end times and per-day flags below are plain storage with
        /// no range checks.
        /// </summary>
        protected bool m_PassageModePermitted;
        protected int m_PassageHrs;
        protected int m_PMStartHrs;
        protected int m_PMStartMinutes;
        protected int m_PMEndHrs;
        protected int m_PMEndMinutes;

        protected bool m_PassageSunday;
        protected bool m_PassageMonday;
        protected bool m_PassageTuesday;
        protected bool m_PassageWednesday;
        protected bool m_PassageThursday;
        protected bool m_PassageFriday;
        protected bool m_PassageSaturday;
        protected bool m_PassageHoliday;

        protected AccessCredentialType m_MasterAccessCredential;

        #endregion Protected MemberS

        #region Protected Members for Advanced functions
        protected bool m_Mapped;
        protected bool m_bRemoteCommandsEnabled;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Subclasses load their values from the store here; the FIPS version sets Mapped to true
        /// only when the door table is read.
        /// </summary>
        public abstract void MapFromDBStore(int iDeviceID, int iDoorID);
        #endregion

        #region Public Accessors

        public bool PassageHoliday
        {
            get { return m_PassageHoliday; }
            set { m_PassageHoliday = value; }
        }

        public bool PassageSaturday
        {
            get { return m_PassageSaturday; }
            set { m_PassageSaturday = value; }
        }

        public bool PassageFriday
        {
            get { return m_PassageFriday; }
            set { m_PassageFriday = value; }
        }

        public bool PassageThursday
        {
            get { return m_PassageThursday; }
            set { m_PassageThursday = value; }
        }

        public bool PassageWednesday
        {
            get { return m_PassageWednesday; }
            set { m_PassageWednesday = value; }
        }

        public bool PassageTuesday
        {
            get { return m_PassageTuesday; }
            set { m_PassageTuesday = value; }
        }

        public bool PassageMonday
        {
            get { return m_PassageMonday; }
            set { m_PassageMonday = value; }
        }

        public bool PassageSunday
        {
            get { return m_PassageSunday; }
            set { m_PassageSunday = value; }
        }

        /// <summary>
        /// The getter casts the stored integer to the enum, and the setter stores the enum's
        /// underlying value via Convert.ToInt32.
        /// </summary>
        public DBLOCKTYPES LockType
        {
            get { return (DBLOCKTYPES)(m_LockTypeDBVal); }
            set { m_LockTypeDBVal = Convert.ToInt32(value); }
        }

        public DateTime NewLockCfgTimeStamp
        {
            get { return m_NewLockCfgTimeStamp; }
            set { m_NewLockCfgTimeStamp = value; }
        }

        public DateTime ExpectedCfgTime
        {
            get { return m_ExpectedCfgTime; }
            set { m_ExpectedCfgTime = value; }
        }

        public EplexUsersProgrammingType UserProgType
        {
            get { return m_UserProgType; }
            set { m_UserProgType = value; }
        }

        /// <summary>
        /// Read-only here; its key bytes are changed in place by MapFromDBStore rather than by
        /// replacing the object.
        /// </summary>
        public CommunicationKey DESKey
        {
            get { return this.m_DESKey; }
        }

        public FIPSAssuranceLevels FIPSAssuranceLevel
        {
            get { return m_FIPSAssuranceLevel; }
            set { m_FIPSAssuranceLevel = value; }
        }

        public AccessCredentialType MasterAccessCredential
        {
            get { return this.m_MasterAccessCredential; }
            set { this.m_MasterAccessCredential = value; }
        }

        /// <summary>
        /// The setter is the only writer of m_PINLength, and the constructor sets it to 4, so the
        /// field stays within 4 to 8; out-of-range input throws and leaves the old value.
        /// </summary>
        public int PINLength
        {
            get
            {
                if ((this.m_PINLength >= PINLengthMin) && (this.m_PINLength <= PINLengthMax))
                {
                    return this.m_PINLength;
                }

                throw new EPlexException(Resources.StrErrLCInvalidPINLength);
            }
            set
            {
                if ((value >= PINLengthMin) && (value <= PINLengthMax))
                {
                    this.m_PINLength = value;
                }
                else
                {
                    throw new EPlexException(Resources.StrErrLCInvalidPINLength);
                }
            }
        }

        public int PMStartMinutes
        {
            get { return this.m_PMStartMinutes; }
            set { this.m_PMStartMinutes = value; }
        }

        public int PMStartHrs
        {
            get { return this.m_PMStartHrs; }
            set { this.m_PMStartHrs = value; }
        }

        public virtual int PassageHrs
        {
            get { return this.m_PassageHrs; }
            set { this.m_PassageHrs = value; }
        }

        /// <summary>
        /// Same check as PINLength with range 0 to 3; the constructor sets 0 through this setter.
        /// </summary>
        public int BuzzerVol
        {
            get
            {
                if ((this.m_BuzzerVol >= BuzzerVolMin) && (this.m_BuzzerVol <= BuzzerVolMax))
                {
                    return this.m_BuzzerVol;
                }

                throw new EPlexException(Resources.StrErrLCInvalidBuzzerVol);
            }
            set
            {
                if ((value >= BuzzerVolMin) && (value <= BuzzerVolMax))
                {
                    this.m_BuzzerVol = value;
                }
                else
                {
                    throw new EPlexException(Resources.StrErrLCInvalidBuzzerVol);
                }
            }
        }

        /// <summary>
        /// Out-of-range values are clamped, not rejected: setting 25 stores 20 and setting 1 stores
        /// 2, and the getter clamps again on read.
        /// </summary>
        public int UnlockTime
        {
            get
            {
                if (this.m_UnlockTime < UnlockTimeMin)
                {
                    return UnlockTimeMin;
                }
                if (this.m_UnlockTime > UnlockTimeMax)
                {
                    return UnlockTimeMax;
                }
                return this.m_UnlockTime;
            }
            set
            {
                if (value < UnlockTimeMin)
                {
                    this.m_UnlockTime = UnlockTimeMin;
                }
                else
                    if (value > UnlockTimeMax)
                    {
                        this.m_UnlockTime = UnlockTimeMax;
                    }
                    else
                    {
                        this.m_UnlockTime = value;
                    }
            }
        }

        /// <summary>
        /// Throws on values outside 0 to 90 and keeps the previous value; MapFromDBStore relies on
        /// this to reject a bad TAMPERTIME.
        /// </summary>
        public int TamperShutdownTime
        {
            get
            {
                if ((this.m_TamperShutdownTime >= TamperShutdownTimeMin) && (this.m_TamperShutdownTime <= TamperShutdownTimeMax))
                {
                    return this.m_TamperShutdownTime;
                }

                throw new EPlexException(Resources.StrErrLCInvalidTamperShutdown);
            }
            set
            {
                if ((value >= TamperShutdownTimeMin) && (value <= TamperShutdownTimeMax))
                {
                    this.m_TamperShutdownTime = value;
                }
                else
                {
                    throw new EPlexException(Resources.StrErrLCInvalidTamperShutdown);
                }
            }
        }

        /// <summary>
        /// Clamps like UnlockTime: setting 10 stores 9, setting 0 stores 3.
        /// </summary>
        public int TamperCount
        {
            get
            {
                if (this.m_TamperCount < TamperCountMin)
                {
                    return TamperCountMin;
                }
                if (this.m_TamperCount > TamperCountMax)
                {
                    return TamperCountMax;
                }
                return this.m_TamperCount;
            }
            set
            {
                if (value < TamperCountMin)
                {
                    this.m_TamperCount = TamperCountMin;
                }
                else
                    if (value > TamperCountMax)
                    {
                        this.m_TamperCount = TamperCountMax;
                    }
                    else
                    {
                        this.m_TamperCount = value;
                    }
            }
        }

        public LockFunctions LockFunction
        {
            get { return this.m_LockFunction; }
            set { this.m_LockFunction = value; }
        }

        /// <summary>
        /// Exposes the key created in the constructor; there is no setter.
        /// </summary>
        public CommunicationKey CommKey
        {
            get { return this.m_CommKey; }
        }

        public UInt32 LockID
        {
            get { return this.m_LockID; }
            set { this.m_LockID = value; }
        }

        /// <summary>
        /// Read-only; false from construction until a successful MapFromDBStore.
        /// </summary>
        public bool Mapped
        {
            get { return m_Mapped; }
        }

        public string DoorGrpName
        {
            get { return this.m_strDoorGrpName; }
            set { this.m_strDoorGrpName = value; }
        }

        public string DoorName
        {
            get { return this.m_strDoorName; }
            set { this.m_strDoorName = value; }
        }

        public bool PassageModePermitted
        {
            get { return m_PassageModePermitted; }
            set { m_PassageModePermitted = value; }
        }

        public bool bRemoteCommandsEnabled
        {
            get { return m_bRemoteCommandsEnabled; }
            set { m_bRemoteCommandsEnabled = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The validated settings are assigned through their property setters, each with the lowest
        /// allowed value, so they pass the same range checks as later edits.
        /// </summary>
        public LockConfig()
        {
            m_Mapped = false;
            this.m_MasterAccessCredential = AccessCredentialType.CardOnly;
            // Setting 4 through the setter gives m_PINLength a valid value, which the PINLength
            // getter needs to avoid throwing.
            this.PINLength = 4;
            this.m_PassageHrs = 0;
            this.BuzzerVol = 0;
            this.UnlockTime = 2;
            this.TamperShutdownTime = 0;
            this.TamperCount = 3;
            this.m_PassageModePermitted = true;
            this.m_LockFunction = LockFunctions.Unknown;
            this.m_LockID = 0;
            this.m_CommKey = new CommunicationKey();
            this.m_strDoorGrpName = string.Empty;
            this.m_strDoorName = string.Empty;
            this.m_bRemoteCommandsEnabled = false;
        }

        #endregion

    }
    # endregion

    //----------------------------------------------------------------------------------------------------------------

    #region FIPS LockConfig Class

    /// <summary>
    /// A Class that holds the properties of a FIPS DAD Lock required to configure a lock from with the DAD UI.
    /// </summary>
    public class LockConfig_FIPS : LockConfig
    {
        #region Private members
        /// <summary>
        /// Extra settings for the FIPS lock; MapFromDBStore sets only m_RemoteUnlockEnabled among
        /// them, and the others hold whatever callers assign.
        /// </summary>
        private bool m_LatchHoldbackEnabled;
        private bool m_RemoteUnlockEnabled;
        private bool m_LockoutEnabled;
        private UInt32 m_AuditEvents;
        private UInt32 m_LockTime;
        private UInt32 m_TimeCorrection;
        /// <summary>
        /// Number of hours for passage mode setup, held between 0 and 24 by PassageModeSetup.
        /// </summary>
        private int m_PassageModeSetup;
        #endregion

        #region Public Accessors
        /// <summary>
        /// The base constructor runs first, then the FIPS defaults: Standard assurance and a new
        /// DES key object that MapFromDBStore fills.
        /// </summary>
        public LockConfig_FIPS() : base()
        {
            this.m_FIPSAssuranceLevel = FIPSAssuranceLevels.Standard;
            this.m_DESKey = new CommunicationKey();
            this.m_RemoteUnlockEnabled = false;
        }

        /// <summary>
        /// Maps the LockConfig elements from the DBStore using the provided Unique ID
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <param name="UniqueID"></param>
        public override void MapFromDBStore(int DeviceID, int UniqueID)
        {
            // Any failure inside is rethrown as an EPlexException with a short message naming the
            // exception type, so callers handle only EPlexException; fields assigned before the
            // failure keep their new values while Mapped stays unchanged.
            try
            {
                string strLockData = string.Empty; //used to build DESFire Keys
                Int32 LockFunctionIndex = 0;
                Int32 i;

                //  Map the LockConfig element information to the FIPS DB Store...
                DBStore_FIPS DBPublicKeys = new DBStore_FIPS(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetGlobalInfoResponse);

                //create an instance of the key set and define and map them to the GenericToolApp custom DataTable object
                GlobalValues.CurrentKeySet = new SharedGlobalKeySet();
                // The key-set table is used as the read target, so the store fills the freshly
                // created global key set's table.
                DBPublicKeys.DBTable = GlobalValues.CurrentKeySet.Tables[0];
                           
                //call read method of DBStore
                DBPublicKeys.DBName = MUTablePrefixes.GK.ToString();
                // DBName is the enum name of MUTablePrefixes.GK, so the global key table is read,
                // not a per-door one.
                DBPublicKeys.Read();

                // A null table after Read is treated as fatal here, unlike the door table further
                // down, which only shows a message.
                if (DBPublicKeys.DBTable == null)
                {
                    throw new EPlexException("Null DataTable returned while attempting to read DESFire Public keys");
                }

                // Merges the table just read back into the global key set so its typed _Table rows
                // can be read below.
                GlobalValues.CurrentKeySet.Merge(DBPublicKeys.DBTable);

                // Only row 0 of the key set is used; an empty set stops the mapping before any
                // door data is read.
                if (GlobalValues.CurrentKeySet._Table.Count < 1)
                {
                    throw new EPlexException("DESFire Public keys not found");
                }
                else
                {
                    //set internal code
                    strLockData = GlobalValues.CurrentKeySet._Table[0].INTERNALCODE;
                    // Copies the first 8 characters of INTERNALCODE, each as one byte, into key
                    // bytes 0 to 7; a string shorter than 8 raises IndexOutOfRangeException,
                    // reported as that type by the catch below.
                    for (i = 0; i < 8; i++)
                    {
                        this.m_DESKey.key[i] = Convert.ToByte(strLockData[i]);
                    }

                    //set external code
                    strLockData = GlobalValues.CurrentKeySet._Table[0].EXTERNALCODE;
                    // The first 8 characters of EXTERNALCODE fill key bytes 8 to 15, giving a
                    // 16-byte key from the two codes.
                    for (i = 0; i < 8; i++)
                    {
                        this.m_DESKey.key[i + 8] = Convert.ToByte(strLockData[i]);
                    }

                    //set master access credential type
                    this.m_MasterAccessCredential = TalveVelConvert.ToAccessCredentialType(GlobalValues.CurrentKeySet._Table[0].MasterCredential);
                }
                // Initialize Datatable with read data
                DBStore_FIPS DBDoorConfigSet = new DBStore_FIPS(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
                // A fresh local dataset receives the door rows, so rows from earlier calls are not
                // mixed into this door's values.
                DoorConfigSet_FIPS dtDoorConfigSetFIPS = new DoorConfigSet_FIPS();

                //map the door config results to the dataset
                DBDoorConfigSet.DBName = MUTablePrefixes.CFG.ToString() + UniqueID.ToString();
                // The global door config set is created once and reused; its table is the read
                // target for every later call.
                if (GlobalValues.CurrentDoorConfigSet_FIPS == null)
                {
                    GlobalValues.CurrentDoorConfigSet_FIPS = new DoorConfigSet_FIPS();
                }

                // DBName was built as the enum name plus the unique ID, so UniqueID 12 reads the
                // table named "CFG12".
                DBDoorConfigSet.DBTable = GlobalValues.CurrentDoorConfigSet_FIPS.Tables[0];
                DBDoorConfigSet.Read();

                // From here on, row 0 of the merged door table supplies every value; an empty
                // table raises IndexOutOfRangeException and a null typed column raises
                // StrongTypingException.
                if (DBDoorConfigSet.DBTable != null)
                {
                    dtDoorConfigSetFIPS.Merge(DBDoorConfigSet.DBTable);

                    //map PIN length back to LockConfig_FIPS                          
                    PINLength = dtDoorConfigSetFIPS._Table[0].PINLENGTH;

                    //map manual passage mode duration back to LockConfig_FIPS
                    m_PassageHrs = Convert.ToInt32(dtDoorConfigSetFIPS._Table.Rows[0]["MANUALPASSAGEMODEDURATION"]);    

                    //lockfunction mapping backwards patch
                    LockFunctionIndex = Convert.ToInt32(dtDoorConfigSetFIPS._Table.Rows[0]["LOCKFUNCTIONTYPEID"]);
                    // LOCKFUNCTIONTYPEID is read as an integer index and turned into a
                    // LockFunctions value by TalveVelConvert.IndexToLockFunction.
                    m_LockFunction = TalveVelConvert.IndexToLockFunction(LockFunctionIndex);

                    //map assurance level index and value                    
                    if (dtDoorConfigSetFIPS._Table[0].ASSURANCELEVELID == 1)
                    {
                        // Only ASSURANCELEVELID 1 maps to High; any other value, including 0 or an
                        // unknown ID, maps to Standard.
                        m_FIPSAssuranceLevel = FIPSAssuranceLevels.High;
                    }
                    else
                    {
                        m_FIPSAssuranceLevel = FIPSAssuranceLevels.Standard;
                    }

                    // BuzzerVol
                    BuzzerVol = dtDoorConfigSetFIPS._Table[0].BUZZERVOL;

                    // UnlockTime
                    UnlockTime = dtDoorConfigSetFIPS._Table[0].UNLOCKTIME;

                    // TamperShutdownTime
                    TamperShutdownTime = dtDoorConfigSetFIPS._Table[0].TAMPERTIME;

                    // TamperCount
                    TamperCount = dtDoorConfigSetFIPS._Table[0].TAMPERCOUNT;

                    // RemoteUnlockEnabled
                    m_RemoteUnlockEnabled = dtDoorConfigSetFIPS._Table[0].REMOTEUNLOCK;

                    // PassageModePermitted
                    m_PassageModePermitted = dtDoorConfigSetFIPS._Table[0].PASSAGEMODEENABLED;

                    // LockID
                    this.m_LockID = Convert.ToUInt32(dtDoorConfigSetFIPS._Table[0].DOORID);
                              
                    // m_LockTypeDBVal, Used to indicate Type of Door so that Field length can be calculated
                    this.m_LockTypeDBVal = Convert.ToInt32(dtDoorConfigSetFIPS._Table[0].LOCKTYPEID);

                    // DoorGrpName Name
                    this.m_strDoorGrpName = Convert.ToString(dtDoorConfigSetFIPS._Table[0].DOORGROUPNAME);

                    // Door Name
                    this.m_strDoorName = Convert.ToString(dtDoorConfigSetFIPS._Table[0].DOORNAME);

                    //m_Mapped represent whether or not LockConfig has valid data values for the following:
                    // m_MasterAccessCredential, m_PassageHrs, BuzzerVol, UnlockTime, TamperShutdownTime, TamperCount, m_LockFunction, m_LockID
                    m_Mapped = true;
                }
                else
                {
                    // A null door table shows a message box and returns normally, with Mapped left
                    // unchanged and the key values already updated.
                    System.Windows.Forms.MessageBox.Show("Null in MapFromDBStore");
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Each catch below turns the specific exception into an EPlexException whose
                // message names only the exception type.
                throw new EPlexException("IndexOutOfRangeException in MapFromDBStore");
            }
            catch (FormatException)
            {
                throw new EPlexException("FormatException in MapFromDBStore");
            }
            catch (ArgumentNullException)
            {
                throw new EPlexException("ArgumentNullException in MapFromDBStore");
            }
            catch (EPlexException EPlex)
            {
                // EPlexExceptions raised above, including range errors from the property setters,
                // are rethrown with the same message.
                throw new EPlexException(EPlex.Message);
            }
            catch (System.Data.StrongTypingException)
            {
                throw new EPlexException("StrongTypingException in MapFromDBStore");
            }
            catch (Exception)
            {
                // Any other exception type ends here as a generic EPlexException.
                throw new EPlexException("Unknown Exception in MapFromDBStore");
            }
        }

        public bool LatchHoldbackEnabled
        {
            get { return this.m_LatchHoldbackEnabled; }
            set { this.m_LatchHoldbackEnabled = value; }
        }

        public UInt32 AuditEvents
        {
            get { return this.m_AuditEvents; }
            set { this.m_AuditEvents = value; }
        }

        public bool RemoteUnlockEnabled
        {
            get { return this.m_RemoteUnlockEnabled; }
            set { this.m_RemoteUnlockEnabled = value; }
        }

        public UInt32 LockTime
        {
            get { return this.m_LockTime; }
            set { this.m_LockTime = value; }
        }

        public UInt32 TimeCorrection
        {
            get { return this.m_TimeCorrection; }
            set { this.m_TimeCorrection = value; }
        }

        /// <summary>
        /// Holds the passage mode setup hours within 0 to 24 in both directions, clamping instead
        /// of throwing.
        /// </summary>
        public int PassageModeSetup
        {
            get
            {
                // The getter also writes the clamped value back, so reading the property can
                // change the stored field.
                if (m_PassageModeSetup < 0)
                {
                    m_PassageModeSetup = 0;
                }
                else
                    if (m_PassageModeSetup > 24)
                    {
                        m_PassageModeSetup = 24;
                    }
                return m_PassageModeSetup;
            }
            set
            {
                // Out-of-range input is clamped and logged with the rejected value: setting 30
                // stores 24 and logs "(30)", while setting -1 stores 0.
                if (value < 0)
                {
                    m_PassageModeSetup = 0;
                    LogMessages msg = new LogMessages(Resources.StrAppHeader,Resources.StrAppHeader);
                    msg.LogError("Attempted to assign out of range value (" + Convert.ToString(value) + ") to LockConfig.PassageModeSetup");
                }
                else
                    if (value > 24)
                    {
                        m_PassageModeSetup = 24;
                        LogMessages msg = new LogMessages(Resources.StrAppHeader, Resources.StrAppHeader);
                        msg.LogError("Attempted to assign out of range value (" + Convert.ToString(value) + ") to LockConfig.PassageModeSetup");
                    }
                    else
                    {
                        m_PassageModeSetup = value;
                    }
            }
        }

        public bool LockoutEnabled
        {
            get { return this.m_LockoutEnabled; }
            set { this.m_LockoutEnabled = value; }
        }

        #endregion
    }
    #endregion
}
