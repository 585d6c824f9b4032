/*
 * Serves lock operations for both Enterprise families. Each Perform call opens its own link, does
 * its work, closes the link and reports problems through the shared ErrorInfo. Errors are recorded
 * with SetIfClear, so the first message is kept, and later steps check ErrorDetected to skip
 * parsing and saving. ReadIdentity and the 950 audit set the door group, door name and model
 * fields. SaveAudit and the ConnectedDoor properties read those fields, so an identity must be
 * read before an audit is saved.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Data;
    using EVVETIA.EPLEX.BLayer.EPLEXTools;
    using EVVETIA.GEN.Tools;

    /// <summary>
    /// The Enterprise locks. A Solitaire 950 is reached over the serial port the settings name
    /// (AppSettings.strCOMPort, Prefs.xml's IRModuleCOMPort950 by default) through
    /// C950CommunicationProtocol; an Enterprise 5700 over the IrDA link, whose files are read with
    /// MsgReadFile5700Request and parsed by the *Record*_5700 classes, and whose readings come
    /// from MsgDiagnostics5700Request. Reading the configuration asks the 950 first and the 5700
    /// when no 950 answers; the audit goes to the family the caller names; diagnostics are the
    /// 5700's. Audits are saved as MUSaveDoorsAuditsResponse_&lt;group 20&gt;&lt;door 20&gt;&lt;family 2
    /// digits&gt;, where the audit displays and the door tree look for them.
    /// </summary>
    public class LockInterface_Enterprise : LockInterface
    {
        /// <summary>
        /// These fields keep their values from one call to the next. A failed identity read leaves
        /// the previous lock's names in place.
        /// </summary>
        private string m_DoorName = string.Empty;
        private string m_DoorGroupName = string.Empty;
        private PCMULockTypes m_Model = PCMULockTypes.Unknown;

        public LockInterface_Enterprise()
        {
        }

        /// <summary>
        /// Always empty, because this interface never records an audit time.
        /// </summary>
        public override string AuditTimeStamp { get { return string.Empty; } }

        /// <summary>
        /// The door of the lock last read: a 5700's door name, a 950's lock ID.
        /// </summary>
        public override string ConnectedDoorName { get { return m_DoorName; } }

        /// <summary>
        /// The door group of the lock last read; a 950 has none.
        /// </summary>
        public override string ConnectedDoorGroupName { get { return m_DoorGroupName; } }

        /// <summary>
        /// Only reports that the operation is unsupported. Like every SetIfClear, this does not
        /// replace an error that is already recorded.
        /// </summary>
        public override void PerformUpdateFW(int FileIndex, ref ErrorInfo EI, string strFilePath)
        {
            EI.SetIfClear(PLayer.Properties.Resources.strFWUpdateNotSupported);
        }

        public override void PerformProgramLock(bool OverwriteDoorID, bool OverwriteLockType, bool OverwriteLockFunction, ref ErrorInfo EI)
        {
            EI.SetIfClear("Programming is not supported for Enterprise locks", ErrorInfo.ErrorTypes.Unspecified);
        }

        /// <summary>
        /// Ignores the mode and only closes the IrDA link. The 950 serial port is released by
        /// Dispose in the methods that open it.
        /// </summary>
        protected override void Disconnect(ConnectionModes CM, ref ErrorInfo EI)
        {
            CloseIR();
        }

        public override void PerformReadConfig(out LockConfigInfo LCI, ref ErrorInfo EI)
        {
            LockConfigInfo_Enterprise Config = new LockConfigInfo_Enterprise();
            // LCI is assigned before any I/O, so the caller gets a configuration object even when
            // every read fails.
            LCI = Config;

            // A 950 answers the handshake on the serial port; when none does, the lock is a 5700.
            C950CommunicationProtocol C950 = new C950CommunicationProtocol();
            string sCOMPort = string.Empty;
            // Failing to open the port sets no error. Control falls through to the 5700 attempt
            // below.
            if (C950.InitPort(ref sCOMPort))
            {
                if (C950.InitHandshake())
                {
                    // The && operators stop at the first read that fails, so later reads are
                    // skipped and b950LockIdentified stays false.
                    if (C950.GetLockVersion(ref Config.LockCfg950.sLockVersion)
                        && C950.GetLockTime(ref Config.LockCfg950.dtCurrentLockTime)
                        && C950.GetLockConfigurationAndUsers(ref Config.LockCfg950))
                    {
                        Config.LockCfg950.dtDownloadTime = DateTime.Now;
                        Config.LockCfg950.b950LockIdentified = true;
                    }
                    else
                    {
                        EI.SetIfClear("Failed to read the 950 lock configuration on " + sCOMPort, ErrorInfo.ErrorTypes.Unspecified);
                    }
                    // Logs off after any successful handshake, whether or not the reads succeeded.
                    C950.SendLockLogOff();
                }
                C950.Dispose();
            }

            // Returns once a 950 was read, or once a 950 answered but failed. Any earlier error in
            // EI also returns here. Only a port or handshake that silently fails reaches the IrDA
            // path.
            if (Config.LockCfg950.b950LockIdentified || EI.ErrorDetected)
                return;

            try
            {
                IrDASocketConnect(ref EI);
                FileIdentity_5700 Identity = ReadIdentity(ref EI);

                // Asks for the Settings file from record 0, count 3, but only records 0 and 1 are
                // parsed below.
                MsgReadFile5700Request MsgSettings = new MsgReadFile5700Request(LockFiles_5700.Settings, 0, 3);
                MsgSettings.Send(ref m_IrStream, ref EI);

                LockDiagnostic5700 LD = new LockDiagnostic5700();
                // Fills LD with LockFunction and LockClock. These are copied into the
                // configuration further down.
                new MsgDiagnostics5700Request(LD).Send(ref m_IrStream, ref EI);

                if (!EI.ErrorDetected)
                {
                    SettingsRecord0_5700 Settings0 = new SettingsRecord0_5700();
                    // Runs only without an earlier error. A reply with fewer records throws on
                    // indexing, and the catch below reports that.
                    Settings0.ParseBufferData(MsgSettings.Records[0]);
                    SettingsRecord1_5700 Settings1 = new SettingsRecord1_5700();
                    Settings1.ParseBufferData(MsgSettings.Records[1]);

                    Config.DoorGroupName = Identity.Record0.DoorGroupName;
                    Config.DoorName = Identity.Record1.DoorName;
                    Config.LockModel = Identity.Record2.Model;
                    Config.LockID = Identity.Record2.LockID;
                    Config.LockFunction = LD.LockFunction;
                    Config.CurrentLockTime = LD.LockClock;
                    // FailedAttemptLimit is stored as TamperCount. The other settings are copied
                    // under matching names.
                    Config.TamperCount = Settings1.FailedAttemptLimit;
                    Config.FailedAttemptPenalty = Settings1.FailedAttemptPenalty;
                    Config.PMDuration = Settings1.PMDuration;
                    Config.PINLength = Settings1.UserPINLen;
                    Config.UnlockTime = Settings1.UnlockTime;
                    Config.BuzzerVol = Settings1.BuzzerVol;
                    Config.RemoteEnabled = Settings0.RemoteUnlockEnabled;
                }
            }
            catch (Exception ex)
            {
                EI.SetIfClear("Invalid 5700 configuration: " + ex.Message, ErrorInfo.ErrorTypes.Unspecified);
            }
            // Reached on success and after the catch alike, because the catch handles every
            // Exception.
            Disconnect(ConnectionModes.Firmware, ref EI);
        }

        public override void PerformDiagnosticAction(ref LockDiagnosticBase LD, DiagnosticActions DA, ref ErrorInfo EI, ref bool bDiagnosticSupported)
        {
            // LD must be a LockDiagnostic5700, or the cast throws InvalidCastException.
            bDiagnosticSupported = true;
            LockDiagnostic5700 LD5700 = (LockDiagnostic5700)LD;

            switch (DA)
            {
                // Begin opens the link and reads the model; each Continue rereads the readings.
                case DiagnosticActions.Begin:
                    IrDASocketConnect(ref EI);
                    ReadIdentity(ref EI);
                    // The model text is set only when the identity was parsed. Otherwise m_Model
                    // keeps its earlier value, at first Unknown.
                    if (!EI.ErrorDetected)
                        LD5700.Model = TalveVelConvert.ToString(m_Model);
                    break;
                case DiagnosticActions.Continue:
                    new MsgDiagnostics5700Request(LD5700).Send(ref m_IrStream, ref EI);
                    break;
                // A caller's sequence is Begin, any number of Continue calls, then End. Any other
                // action does nothing.
                case DiagnosticActions.End:
                    Disconnect(ConnectionModes.Firmware, ref EI);
                    break;
            }
        }

        public override void PerformLockAudit(int EventsRequested, int Offset, ref ErrorInfo EI, EPLEXLockFamilies eLockType)
        {
            try
            {
                // Only Sol950Family takes the serial path. Every other family, including unknown
                // values, is treated as a 5700.
                if (eLockType == EPLEXLockFamilies.Sol950Family)
                    PerformLockAudit950(ref EI);
                else
                    PerformLockAudit5700(EventsRequested, Offset, ref EI);
            }
            catch (Exception ex)
            {
                string strErr = "Unknown exception in PerformLockAudit: " + ex.Message;
                EI.SetIfClear(strErr, ErrorInfo.ErrorTypes.Unspecified);
                // Besides going into EI, the message is also written to the error log, even when
                // EI already held another error.
                new LogMessages("E-Plex PCMU", "E-Plex PCMU").LogError(strErr);
            }
        }

        /// <summary>
        /// Reads the 950's ID and its audit, and saves the audit under the lock ID.
        /// </summary>
        private void PerformLockAudit950(ref ErrorInfo EI)
        {
            C950CommunicationProtocol C950 = new C950CommunicationProtocol();
            LockConfigInfo950 Config = new LockConfigInfo950();
            LockAuditInfo950 Audit = new LockAuditInfo950();
            string sCOMPort = string.Empty;

            ShowOverallProgressIfEnabled(0, "Connecting to the 950 lock...");
            // Without an open port, there is nothing to dispose or log off from, so the method
            // returns at once.
            if (!C950.InitPort(ref sCOMPort))
            {
                EI.SetIfClear("Unable to open the serial port " + sCOMPort, ErrorInfo.ErrorTypes.IOException);
                return;
            }
            bool bConnected = C950.InitHandshake();
            // The short-circuit skips the audit read when the handshake or the partial
            // configuration fails. The partial configuration supplies the sLockID used to name the
            // save.
            if (!bConnected || !C950.GetLockConfigurationPartial(ref Config) || !C950.GetLockAudit(ref Audit, this))
                EI.SetIfClear("Failed to retrieve the 950 lock audit on " + sCOMPort, ErrorInfo.ErrorTypes.Unspecified);
            // Logs off only after a successful handshake, whatever happened to the reads.
            if (bConnected)
                C950.SendLockLogOff();
            C950.Dispose();

            if (!EI.ErrorDetected)
            {
                // The trimmed lock ID becomes the door name, and the group is cleared. The saved
                // name then has an all-padding group part followed by the ID.
                m_DoorName = Config.sLockID.Trim();
                m_DoorGroupName = string.Empty;

                DoorAuditInfoSet_Enterprise_950 AuditSet = new DoorAuditInfoSet_Enterprise_950();
                for (int i = 0; i < Audit.Log.Count; i++)
                {
                    LogAuditRecord950 Record = (LogAuditRecord950)Audit.Log[i];
                    // LOG_INDEX counts from 1, so the first record is row 1. LOCKAUDITID is always
                    // 0, and every row gets the same Audit.LockType.
                    AuditSet._Table.Add_TableRow(i + 1, Record.access_type, C950CommunicationProtocol.AccessTypeText(Record.access_type),
                        Record.ins_no, Record.seq_no, Record.curdate, Record.access, Record.auth_id, Record.cardcreat,
                        Record.cardcount, 0, Audit.LockType);
                }
                SaveAudit(AuditSet._Table, EPLEXLockFamilies.Sol950Family, ref EI);
                ShowOverallProgressIfEnabled(100, "Audit Complete");
            }
        }

        /// <summary>
        /// Reads the 5700's identity and EventsRequested records of its audit file from Offset
        /// (0 = the newest), and saves them under its door group and door name.
        /// </summary>
        private void PerformLockAudit5700(int EventsRequested, int Offset, ref ErrorInfo EI)
        {
            // Progress runs 0, 10, 30, 90 and then 100 only on success. A failure leaves the
            // display at the last step reached.
            ShowOverallProgressIfEnabled(0, "Opening IR...");
            IrDASocketConnect(ref EI);
            ShowOverallProgressIfEnabled(10, "Reading lock identity...");
            ReadIdentity(ref EI);
            ShowOverallProgressIfEnabled(30, "Reading audit...");
            // Offset and EventsRequested go straight into the request as the first record and the
            // record count.
            MsgReadFile5700Request MsgAudit = new MsgReadFile5700Request(LockFiles_5700.AuditList, Offset, EventsRequested);
            MsgAudit.Send(ref m_IrStream, ref EI);
            // The link is closed before parsing, so it is released even when the read or the parse
            // fails.
            Disconnect(ConnectionModes.Firmware, ref EI);

            if (!EI.ErrorDetected)
            {
                FileAudit_5700 AuditFile = new FileAudit_5700();
                AuditFile.Header = MsgAudit.Header;
                foreach (byte[] Data in MsgAudit.Records)
                {
                    AuditRecord_5700 Record = new AuditRecord_5700();
                    Record.ParseBufferData(Data);
                    AuditFile.RecordList.Add(Record);
                }

                DoorAuditInfoSet_Enterprise AuditSet = new DoorAuditInfoSet_Enterprise();
                int iLockType = TalveVelConvert.ToDBIntVal(m_Model);
                // Sequence numbers continue from Offset. For example, Offset 100 with three
                // records numbers them 100, 101 and 102.
                long SeqNo = Offset;
                foreach (AuditRecord_5700 Record in AuditFile.RecordList)
                {
                    int EventID = TalveVelConvert.ToDBEventVal(Record.AuditEvent);
                    // EventID fills both LOCKEVENTID and LOCKEVENTTYPEID. The model value fills
                    // both LOCKEVENTGROUPID and LOCK_TYPE. FASCN is empty, and USERID, USERCARDSEQ
                    // and LOCKAUDITID are 0.
                    AuditSet._Table.Add_TableRow(TalveVelConvert.ToInt32(Record.UserType), SeqNo++, EventID, iLockType,
                        Record.EventTime, Record.UserPIN, string.Empty, 0, EventID, 0, 0, Record.RawAuditData, iLockType);
                }

                ShowOverallProgressIfEnabled(90, "Saving Audit Results");
                SaveAudit(AuditSet._Table, EPLEXLockFamilies.EPLEX5700, ref EI);
                ShowOverallProgressIfEnabled(100, "Audit Complete");
            }
        }

        /// <summary>
        /// Reads the identity file: door group, door name, model and lock ID.
        /// </summary>
        private FileIdentity_5700 ReadIdentity(ref ErrorInfo EI)
        {
            MsgReadFile5700Request Msg = new MsgReadFile5700Request(LockFiles_5700.Identity, 0, 3);
            Msg.Send(ref m_IrStream, ref EI);

            // Empty records are created before the check, so callers always get non-null records,
            // even from a failed or short read.
            FileIdentity_5700 Identity = new FileIdentity_5700();
            Identity.Header = Msg.Header;
            Identity.Record0 = new IdentityRecord0_5700();
            Identity.Record1 = new IdentityRecord1_5700();
            Identity.Record2 = new IdentityRecord2_5700();
            if (!EI.ErrorDetected)
            {
                // A reply with fewer than three records becomes an error instead of an index
                // exception. The m_ fields are left unchanged in that case.
                if (Msg.Records.Count < 3)
                {
                    EI.SetIfClear("Incomplete identity file from the lock", ErrorInfo.ErrorTypes.Unspecified);
                }
                else
                {
                    Identity.Record0.ParseBufferData(Msg.Records[0]);
                    Identity.Record1.ParseBufferData(Msg.Records[1]);
                    Identity.Record2.ParseBufferData(Msg.Records[2]);
                    m_DoorGroupName = Identity.Record0.DoorGroupName;
                    m_DoorName = Identity.Record1.DoorName;
                    m_Model = Identity.Record2.Model;
                }
            }
            return Identity;
        }

        private void SaveAudit(DataTable Table, EPLEXLockFamilies Family, ref ErrorInfo EI)
        {
            DBStore_Enterprise AuditDB = new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
            AuditDB.DBTable = Table;
            // Group and door are each padded to 20 characters, and the family is written as two
            // digits. For example, a family value of 7 ends the name in "07".
            AuditDB.DBName = "_" + StringUtils.PadToLength(m_DoorGroupName, 20) + StringUtils.PadToLength(m_DoorName, 20)
                + string.Format("{0:d2}", (uint)Family);
            // A false result from Save becomes an IOException-type error, unless an earlier error
            // is already recorded.
            if (!AuditDB.Save())
                EI.SetIfClear("Unable to save the audit " + AuditDB.DBName, ErrorInfo.ErrorTypes.IOException);
        }
    }
}
