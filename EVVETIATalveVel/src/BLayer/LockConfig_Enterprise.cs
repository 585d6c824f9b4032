/*
 * Holds the enterprise configuration of one lock and fills it from two database stores.
 * MapFromDBStore first reads the global key table. It copies eight characters into bytes 0 to 7 of
 * the DES key and eight more into bytes 8 to 15, and reads the two operator level 3 flags. It then
 * reads the configuration table named for the door and copies its first row into base-class fields
 * and into this class's fields and properties. Every failure inside it reaches the caller as an
 * EPlexException, and the mapped flag is set only once the whole row has been read.
 */
#define TRACE_LOWLEVELDETAIL
#define TRACEDETAIL
using System;
using EVVETIA.TalveVel.PLayer;

namespace EVVETIA.TalveVel.BLayer
{
    public class LockConfig_Enterprise : LockConfig
    {
        /// <summary>
        /// Uses the file store; the other constructor takes the store type from the caller.
        /// </summary>
        public LockConfig_Enterprise() : base()
        {
            m_FIPSAssuranceLevel = FIPSAssuranceLevels.Standard;
            m_DESKey = new CommunicationKey();
            m_RemoteUnlockEnabled = false;
            m_LockTypeDBVal = -1;
            // Set through the property so the value passes its mode check; Unknown is accepted
            // there.
            ProxMode = ProxModes.Unknown;
            m_DBStoreType = DBStore_Enterprise.eDBStoreType.FileStore;
        }

        public LockConfig_Enterprise(DBStore_Enterprise.eDBStoreType aStoreType): base()
        {
            m_FIPSAssuranceLevel = FIPSAssuranceLevels.Standard;
            m_DESKey = new CommunicationKey();
            m_RemoteUnlockEnabled = false;
            m_LockTypeDBVal = -1;
            ProxMode = ProxModes.Unknown;
            m_DBStoreType = aStoreType;
            m_DeviceID = 0;
        }

        public override void MapFromDBStore(int iDeviceID, int iDoorID)
        {
            string strKey = string.Empty;
            int iRetVal = 0;
            int index = 0;
          
            try
            {
                // The global info store; the door configuration below comes from the door info
                // store.
                DBStore_Enterprise db = new DBStore_Enterprise(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetGlobalInfoResponse, m_DBStoreType);
    
                //read the Global DESKey from the database
                GlobalValues.CurrentKeySet = new SharedGlobalKeySet();
                // Read is given the key set's first table and the GK table name; whatever table
                // DBTable holds afterwards is what gets merged.
                db.DBTable = GlobalValues.CurrentKeySet.Tables[0];
                db.DBName = MUTablePrefixes.GK.ToString();
                
                db.Read();
                if (db.DBTable == null)
                {
                    //there should be a table created for the Global DES key.  The global key
                    //is needed for decrypting the configuration information
                    throw new EPlexException("Null DataTable returned while attempting to read DESFire Public keys");
                }
                
                GlobalValues.CurrentKeySet.Merge(db.DBTable);
                // At least one row is required; only row 0 is read from here on.
                if (GlobalValues.CurrentKeySet._Table.Count < 1)
                {
                    //there should be a row in the Global Key set.  The global key
                    //is needed for decrypting the configuration information
                    throw new EPlexException("Public keys not found");
                }
                // If INTERNALCODE is null, strKey stays empty and the loop below throws
                // IndexOutOfRangeException, which the caller sees as the IndexOutOfRangeException
                // EPlexException.
                if (!GlobalValues.CurrentKeySet._Table[0].IsINTERNALCODENull())
                {
                    strKey = GlobalValues.CurrentKeySet._Table[0].INTERNALCODE;
                }

                //Operator Level 3 Remote Command enabled/disabled
                if (!GlobalValues.CurrentKeySet._Table[0].IsOpLevel3RemoteCmdEnabledNull())
                {
                    // Each operator level 3 flag is left at its default false when its column is
                    // null.
                    OperatorLevel3RemoteComEnabled = Convert.ToBoolean(GlobalValues.CurrentKeySet._Table[0].OpLevel3RemoteCmdEnabled);
                }

                if (!GlobalValues.CurrentKeySet._Table[0].IsOpLevel3RemoteEmergencyShutdownEnabledNull())
                {
                    OperatorLevel3RemoteEmergencyEnabled = Convert.ToBoolean(GlobalValues.CurrentKeySet._Table[0].OpLevel3RemoteEmergencyShutdownEnabled);
                }

                // Each of the first eight characters becomes one key byte; a shorter code throws
                // IndexOutOfRangeException, and a character above 255 makes Convert.ToByte throw
                // OverflowException, reported as an unknown exception.
                for (index = 0; index < 8; index++)
                {
                    m_DESKey.key[index] = Convert.ToByte(strKey[index]);
                }

                if (!GlobalValues.CurrentKeySet._Table[0].IsEXTERNALCODENull())
                {
                    strKey = GlobalValues.CurrentKeySet._Table[0].EXTERNALCODE;
                }


                // Fills bytes 8 to 15 the same way from whatever text the preceding block left in
                // strKey.
                for (index = 0; index < 8; index++)
                {
                    m_DESKey.key[index+8] = Convert.ToByte(strKey[index]);
                }

                //read the door configuration information from the database
                //each door has a unique database key for storing and retrieving door configuration information
                db = new DBStore_Enterprise(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse,m_DBStoreType);

                DoorConfigSet_Enterprise aDoorCfgSet = new DoorConfigSet_Enterprise();
                
                // The table name is the CFG prefix text followed by the door number, so door 12
                // reads the prefix with "12" appended.
                db.DBName = MUTablePrefixes.CFG.ToString() + iDoorID.ToString();

                
                // The global door config set is created on first use and only lends its first
                // table to Read; the row that comes back is merged into the local aDoorCfgSet.
                if (GlobalValues.CurrentDoorConfigSet_Enterprise == null)
                {
                    GlobalValues.CurrentDoorConfigSet_Enterprise = new DoorConfigSet_Enterprise();    
                }
                
                db.DBTable = GlobalValues.CurrentDoorConfigSet_Enterprise.Tables[0];


                db.Read();
                
                if (db.DBTable != null)
                {
                    aDoorCfgSet.Merge(db.DBTable);
                    // A credential type ID of 0 means card only; any other value, 1 or 2 alike,
                    // means PIN and card. An empty table makes _Table[0] throw
                    // IndexOutOfRangeException here.
                    if (Convert.ToInt32(aDoorCfgSet._Table[0].MASTERUSERCREDENTIALTYPEID) == 0)
                    {
                        m_MasterAccessCredential = AccessCredentialType.CardOnly;
                    }
                    else
                    {
                        m_MasterAccessCredential = AccessCredentialType.PINAndCard;
                    }
                    PINLength = aDoorCfgSet._Table[0].PINLENGTH;
                    // These lines fill base-class fields by column name; the same schedule columns
                    // are copied again below into this class's public fields.
                    m_PassageHrs = Convert.ToInt32(aDoorCfgSet._Table.Rows[0]["MANUALPASSAGEMODEDURATION"]);
                    m_PMStartHrs = Convert.ToInt32(aDoorCfgSet._Table.Rows[0]["PMStartHr"]);
                    m_PMStartMinutes = Convert.ToInt32(aDoorCfgSet._Table.Rows[0]["PMStartMinute"]);
                    m_PMEndHrs = Convert.ToInt32(aDoorCfgSet._Table.Rows[0]["PMEndHr"]);
                    m_PMEndMinutes = Convert.ToInt32(aDoorCfgSet._Table.Rows[0]["PMEndMinute"]);
                    m_PassageSunday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesSunday"]);
                    m_PassageMonday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesMonday"]);
                    m_PassageTuesday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesTuesday"]);
                    m_PassageWednesday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesWednesday"]);
                    m_PassageThursday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesThursday"]);
                    m_PassageFriday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesFriday"]);
                    m_PassageSaturday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesSaturday"]);
                    m_PassageHoliday = Convert.ToBoolean(aDoorCfgSet._Table.Rows[0]["PMAppliesHoliday"]);


                    // Entry stays only if the lines below throw; otherwise the converted index
                    // replaces it.
                    m_LockFunction = LockFunctions.Entry;
                    iRetVal = Convert.ToInt32(aDoorCfgSet._Table.Rows[0]["LOCKFUNCTIONTYPEID"]);
                    m_LockFunction = TalveVelConvert.IndexToLockFunction(iRetVal);
                    
                    // Only assurance level ID 1 gives High; any other ID, 0 or 2 alike, gives
                    // Standard.
                    if (aDoorCfgSet._Table[0].ASSURANCELEVELID == 1)
                    {
                        m_FIPSAssuranceLevel = FIPSAssuranceLevels.High;
                    }
                    else
                    {
                        m_FIPSAssuranceLevel = FIPSAssuranceLevels.Standard;
                    }
                    
                    BuzzerVol = aDoorCfgSet._Table[0].BUZZERVOL;
                    UnlockTime = aDoorCfgSet._Table[0].UNLOCKTIME;
                    TamperShutdownTime = aDoorCfgSet._Table[0].TAMPERTIME;
                    TamperCount = aDoorCfgSet._Table[0].TAMPERCOUNT;
                    m_RemoteUnlockEnabled = aDoorCfgSet._Table[0].REMOTEUNLOCK;
                    m_PassageModePermitted = aDoorCfgSet._Table[0].PASSAGEMODEENABLED;
                   
                    // The same DOORID feeds m_LockID as UInt32 and DoorID below as UInt16; a value
                    // above 65535 makes the UInt16 conversion throw OverflowException, reported as
                    // an unknown exception.
                    m_LockID = Convert.ToUInt32(aDoorCfgSet._Table[0].DOORID);

                    //save the field ID of the door from the database.  The field id is used to
                    //set the device ID for transactions of this lock.
                    m_DeviceID = Convert.ToInt32(aDoorCfgSet._Table[0].DeviceID);

                    // Goes through the property, which stores the value without any check.
                    LockTypeDBVal = Convert.ToInt32(aDoorCfgSet._Table[0].LOCKTYPEID);

                    m_strDoorGrpName = Convert.ToString(aDoorCfgSet._Table[0].DOORGROUPNAME);
                    m_strDoorName = Convert.ToString(aDoorCfgSet._Table[0].DOORNAME);

                    // A mode ID that converts to anything outside the five accepted modes makes
                    // the ProxMode setter throw.
                    ProxMode = TalveVelConvert.ToProxMode(aDoorCfgSet._Table[0].PROXMODEID);
                    Area = Convert.ToUInt16(aDoorCfgSet._Table[0].Area);
                    Section = Convert.ToUInt16(aDoorCfgSet._Table[0].Section);
                    Floor = Convert.ToUInt16(aDoorCfgSet._Table[0].Floor);
                    DoorID = Convert.ToUInt16(aDoorCfgSet._Table[0].DOORID );
                    SolDoorID = Convert.ToUInt16(aDoorCfgSet._Table[0].SOLDOORID );
                    DeadboltEnabled = Convert.ToBoolean(aDoorCfgSet._Table[0].Deadbolt );
                    PassageModePermitted = Convert.ToBoolean(aDoorCfgSet._Table[0].PASSAGEMODEENABLED );
                    PMByThumbturn = Convert.ToBoolean(aDoorCfgSet._Table[0].PMByThumbturn );
                    PMStartHrs = Convert.ToInt32(aDoorCfgSet._Table[0].PMStartHr );
                    PMStartMinutes = Convert.ToInt32(aDoorCfgSet._Table[0].PMStartMinute );
                    PMEndHrs = Convert.ToInt32(aDoorCfgSet._Table[0].PMEndHr );
                    PMEndMinutes = Convert.ToInt32(aDoorCfgSet._Table[0].PMEndMinute );
                    PassageSunday = Convert.ToBoolean(aDoorCfgSet._Table[0].PMAppliesSunday );
                    PassageMonday = Convert.ToBoolean(aDoorCfgSet._Table[0].PMAppliesMonday );
                    PassageTuesday = Convert.ToBoolean(aDoorCfgSet._Table[0]["PMAppliesTuesday"]);
                    PassageWednesday = Convert.ToBoolean(aDoorCfgSet._Table[0]["PMAppliesWednesday"]);
                    PassageThursday = Convert.ToBoolean(aDoorCfgSet._Table[0]["PMAppliesThursday"]);
                    PassageFriday = Convert.ToBoolean(aDoorCfgSet._Table[0]["PMAppliesFriday"]);
                    PassageSaturday = Convert.ToBoolean(aDoorCfgSet._Table[0]["PMAppliesSaturday"]);
                    PassageHoliday = Convert.ToBoolean(aDoorCfgSet._Table[0]["PMAppliesHoliday"]);
                    // A door stored with Unknown mode is given HIDDefault26 once loading is done.
                    if (ProxMode == ProxModes.Unknown)
                    {
                        ProxMode = ProxModes.HIDDefault26;
                    }
                    ManagerUserID = Convert.ToInt64(aDoorCfgSet._Table[0].MASTERUSERID);
                    m_bRemoteCommandsEnabled = Convert.ToBoolean(aDoorCfgSet._Table[0]["RemoteCommandsEnabled"]);

                    try
                    {
                        // Casting an int to the enum never throws, so this fallback only catches a
                        // failed read or conversion of the column, such as a null value.
                        UserProgType = (EVVETIA.EPLEX.BLayer.EPLEXTools.EplexUsersProgrammingType)Convert.ToInt32(aDoorCfgSet._Table[0].UserProgrammingType);
                    }
                    catch (Exception)
                    {
                        UserProgType = EVVETIA.EPLEX.BLayer.EPLEXTools.EplexUsersProgrammingType.LocalEnterprise;
                    }

                    //Get config time stamp from the database
                    //If not found mark stamp as current machine time and min time took allow any check to pass
                    try
                    {
                         NewLockCfgTimeStamp = aDoorCfgSet._Table[0].CfgTimeStamp;
                         ExpectedCfgTime = aDoorCfgSet._Table[0].ExpectedCfgTime; 
                    }
                    catch (Exception)
                    {
                        NewLockCfgTimeStamp = DateTime.Now;
                        ExpectedCfgTime = DateTime.MinValue;
                      }
                  
                   // Set only here, after every column above was read without an exception.
                   m_Mapped = true;
                }
                else
                {
                    //The data base returned a null table of configuration information.
                    throw new EPlexException("Null in MapFromDBStore");
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Each catch turns the failure into an EPlexException whose message names the
                // caught exception type, so callers of this method only ever see EPlexException.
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
            catch (EPlexException e)
            {
                // Messages raised above, such as "Public keys not found", are passed on unchanged
                // in a new EPlexException.
                throw new EPlexException(e.Message);
            }
            catch (System.Data.StrongTypingException e)
            {
                // Raised when a typed row property is read while its column holds a null value;
                // the message is appended for the caller.
                throw new EPlexException("StrongTypingException in MapFromDBStore:" + e.Message);
            }
            catch (Exception)
            {
                // Also covers OverflowException from the byte and ushort conversions and
                // InvalidCastException from Convert on a column value.
                throw new EPlexException("Unknown Exception in MapFromDBStore");
            }

        }

        public long ManagerUserID
        {
            get { return m_ManagerUserID; }
            set { m_ManagerUserID = value; }
        }
        
        public bool RemoteUnlockEnabled
        {
            get { return m_RemoteUnlockEnabled; }
            set { m_RemoteUnlockEnabled = value; }
        }

        public int LockTypeDBVal
        { get { return m_LockTypeDBVal; }
            set { m_LockTypeDBVal = value; }
        }

        /// <summary>
        /// Getter and setter accept the same five modes; any other value throws EPlexException with
        /// the resource error text.
        /// </summary>
        public ProxModes ProxMode
        {
            get
            {
                switch (m_ProxMode)
                {
                    case ProxModes.Unknown:
                    case ProxModes.Raw25Digits:
                    case ProxModes.HIDFacility34:
                    case ProxModes.HIDDefault34:
                    case ProxModes.HIDDefault26:
                        return m_ProxMode;
                    default:
                        throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrLCInvalidProxMode);
                }
            }
            set
            {
                ProxModes aProxMode = value;
                switch (aProxMode)
                {
                    case ProxModes.Unknown:
                    case ProxModes.Raw25Digits:
                    case ProxModes.HIDFacility34:
                    case ProxModes.HIDDefault34:
                    case ProxModes.HIDDefault26:
                        m_ProxMode = value;
                        break;
                    default:
                        throw new EPlexException(EVVETIA.TalveVel.PLayer.Properties.Resources.StrErrLCInvalidProxMode);
                }
            }
        }

        private long m_ManagerUserID;
        private bool m_RemoteUnlockEnabled;
        private ProxModes m_ProxMode;
        /// <summary>
        /// Public copies of the door row filled by MapFromDBStore; the passage schedule fields
        /// repeat base-class m_ fields read from the same columns.
        /// </summary>
        public ushort Area;
        public ushort Section;
        public ushort Floor;
        public ushort DoorID;
        public ushort SolDoorID;
        public bool DeadboltEnabled;
        public bool PassageModePermitted;
        public bool  PMByThumbturn;
        public  int PMStartHrs;
        public  int PMStartMinutes;
        public  int PMEndHrs;
        public  int PMEndMinutes;
        public  bool PassageSunday;
        public  bool PassageMonday;
        public  bool PassageTuesday;
        public  bool PassageWednesday;
        public  bool PassageThursday;
        public  bool PassageFriday;
        public  bool PassageSaturday;
        public  bool PassageHoliday;
        /// <summary>
        /// Public despite its prefix; it is 0 until a door row has been mapped.
        /// </summary>
        public int m_DeviceID;
        /// <summary>
        /// Chosen at construction and used for both stores MapFromDBStore opens.
        /// </summary>
        private DBStore_Enterprise.eDBStoreType m_DBStoreType;
        public bool OperatorLevel3RemoteComEnabled;
        public bool OperatorLevel3RemoteEmergencyEnabled;

    }
}
