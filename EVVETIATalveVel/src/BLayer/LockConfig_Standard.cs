/*
 * Loads one door's standard-lock configuration from the data store into this object and exposes
 * the extra standard-lock settings as properties. MapFromDBStore builds a DBStore_Standard, points
 * it at the first table of the door config set shared through GlobalValues (creating that set if
 * it is missing), reads, and then copies the columns of row 0 into inherited and local properties.
 * Every exception raised during the load comes back out as an EPlexException carrying a
 * descriptive message. PassageHrs is held to the range 0–24 on both read and write.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EVVETIA.TalveVel.BLayer {
    /// <summary>
    /// This class reads the standard lock's LockConfig attributes from the data store
    /// and exposes them for manipulation
    /// </summary>
    public class LockConfig_Standard : LockConfig {
        private bool m_LatchHoldbackEnabled;
        /// <summary>
        /// Filled from the LOCKTYPE column, or EPlex2000 when that column is null.
        /// </summary>
        private PCMULockTypes m_LockType;
        private bool m_RemoteUnlockEnabled;
        private bool m_LockoutEnabled;
        private uint m_AuditEvents;
        /// <summary>
        /// LockTime and TimeCorrection are not filled by MapFromDBStore, so they keep their default
        /// 0 until they are set through their properties.
        /// </summary>
        private uint m_LockTime;
        private uint m_TimeCorrection;

		public LockConfig_Standard() {}

        public override void MapFromDBStore(int DeviceID, int UniqueID) {
            try {
                DBStore_Standard cDBStore = new DBStore_Standard(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
                // The store name is the enum name plus the unique ID, so UniqueID 42 gives
                // "CFG42".
                cDBStore.DBName = MUTablePrefixes.CFG.ToString() + UniqueID.ToString();
                // The set is created once and then shared, so every later load reuses it and
                // overwrites the same table.
                if (GlobalValues.CurrentDoorConfigSet_Standard == null)
                    GlobalValues.CurrentDoorConfigSet_Standard = new DoorConfigSet_Standard();

                // The mapping below reads row 0 of this shared set, so Read must run before it.
                cDBStore.DBTable = GlobalValues.CurrentDoorConfigSet_Standard.Tables[0];
                cDBStore.Read();

                // m_Mapped is set only for a non-null table, but the mapping still runs afterwards
                // either way.
                if (cDBStore.DBTable != null) {
                    this.m_Mapped = true;
                } else {
                    MessageBox.Show("Error - Null field encountered in MapFromDBStore");
                }

                #region map from getters
                // If the table has no rows, this first access to row 0 throws
                // IndexOutOfRangeException, which is rewrapped below.
                int LockFunctionID = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].LOCKFUNCTIONTYPEID);
                this.LockFunction = TalveVelConvert.ToLockFunctions(LockFunctionID);
                this.PINLength = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].PINLENGTH);
                this.PassageHrs = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].MANUALPASSAGEMODEDURATION);
                this.BuzzerVol = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].BUZZERVOL);
                this.UnlockTime = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].UNLOCKTIME);
                this.TamperShutdownTime = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].TAMPERTIME);
                this.TamperCount = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].TAMPERCOUNT);
                this.PassageModePermitted = Convert.ToBoolean(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].PASSAGEMODEENABLED);
                this.LockID = Convert.ToUInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].DOORID);
                this.AuditEvents = Convert.ToUInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].AUDITEVENTS);
                this.DoorGrpName = Convert.ToString(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].DOORGROUPNAME);
                this.DoorName = Convert.ToString(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].DOORNAME);
                this.LatchHoldbackEnabled = Convert.ToBoolean(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].LATCHHOLDBACKENABLED);
                // This column is assigned as it is, without going through Convert like the others.
                this.RemoteUnlockEnabled = GlobalValues.CurrentDoorConfigSet_Standard._Table[0].REMOTEUNLOCK;
                this.PassageHrs = Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].MANUALPASSAGEMODEDURATION);

                // The column is checked first because a typed row throws StrongTypingException
                // when a null column is read directly.
                if (GlobalValues.CurrentDoorConfigSet_Standard._Table[0].IsLOCKTYPENull() == false) {
                    this.m_LockType = TalveVelConvert.StdValToLockType(Convert.ToInt32(GlobalValues.CurrentDoorConfigSet_Standard._Table[0].LOCKTYPE));
                } else {
                    this.m_LockType = PCMULockTypes.EPlex2000;
                }
                #endregion

            } catch (IndexOutOfRangeException ex) {
                throw new EPlexException("IndexOutOfRangeException in MapFromDBStore: " + ex.Message);
            } catch (FormatException ex) {
                throw new EPlexException("FormatException in MapFromDBStore: " + ex.Message);
            } catch (ArgumentNullException ex) {
                throw new EPlexException("ArgumentNullException in MapFromDBStore: " + ex.Message);
            } catch (EPlexException ex) {
                // A new EPlexException is built from the message only, so the original stack trace
                // is not kept.
                throw new EPlexException(ex.Message);
            } catch (StrongTypingException ex) {
                throw new EPlexException("StrongTypingException in MapFromDBStore: " + ex.Message);
            } catch (Exception ex) {
                // Any other exception is also wrapped, so callers only need to catch
                // EPlexException.
                throw new EPlexException("Unknown Exception in MapFromDBStore: " + ex.Message);
            }
        }
        #region getters and setters
        public bool LatchHoldbackEnabled {
            get { return this.m_LatchHoldbackEnabled; }
            set { this.m_LatchHoldbackEnabled = value; }
        }
        public uint AuditEvents {
            get { return m_AuditEvents; }
            set { m_AuditEvents = value; }
        }
        public bool RemoteUnlockEnabled {
            get { return m_RemoteUnlockEnabled; }
            set { m_RemoteUnlockEnabled = value; }
        }
        public uint LockTime {
            get { return m_LockTime; }
            set { m_LockTime = value; }
        }
        public uint TimeCorrection {
            get { return m_TimeCorrection; }
            set { m_TimeCorrection = value; }
        }
        /// <summary>
        /// The getter also clamps the stored field and writes the result back, so a value placed
        /// directly in the field, such as 30, reads as 24.
        /// </summary>
        public override int PassageHrs {
            get { 
                if (this.m_PassageHrs < 0)
                    this.m_PassageHrs = 0;
                else if (this.m_PassageHrs > 24)
                    this.m_PassageHrs = 24;

                return this.m_PassageHrs; 
            }
            // An out-of-range value is clamped rather than rejected, and an error is logged: -3
            // stores 0 and 25 stores 24, each creating its own logger.
            set {
                if (value < 0) {
                    this.m_PassageHrs = 0;
                    EVVETIA.GEN.Tools.LogMessages sq = new EVVETIA.GEN.Tools.LogMessages(PLayer.Properties.Resources.StrAppHeader, PLayer.Properties.Resources.StrAppHeader);
                    sq.LogError("Attempted to assign out of range value (" + Convert.ToString(value) + ") to LockConfig.PassageModeSetup");
                } else if (value > 24) {
                    this.m_PassageHrs = 24;
                    EVVETIA.GEN.Tools.LogMessages sq = new EVVETIA.GEN.Tools.LogMessages(PLayer.Properties.Resources.StrAppHeader, PLayer.Properties.Resources.StrAppHeader);
                    sq.LogError("Attempted to assign out of range value (" + Convert.ToString(value) + ") to LockConfig.PassageModeSetup");
                } else
                    this.m_PassageHrs = value;
            }
        }
        public bool LockoutEnabled {
            get { return m_LockoutEnabled; }
            set { m_LockoutEnabled = value; }
        }
        public PCMULockTypes LockType {
            get { return m_LockType; }
            set { m_LockType = value; }
        }
        #endregion
    }
}
