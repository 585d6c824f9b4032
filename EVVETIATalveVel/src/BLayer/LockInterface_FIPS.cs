/*
 * Drives infrared sessions with a lock. Each session opens the IR socket, runs the open handshake,
 * then exchanges request messages over m_IrStream to do one job: update the bootloader or
 * firmware, read diagnostics, config or audits, or program the clock, config, CA certificates,
 * holidays, schedules and users from database tables. Each Perform method threads one ErrorInfo
 * through its steps, and a step runs only while no error is recorded, so the first failure skips
 * the rest. ReadLockInfo caches the diagnostics and config replies in m_MsgDiag and m_MsgGConfig,
 * and the audit, diagnostic, programming and read paths read those caches afterwards. Progress
 * goes to two callbacks, an overall percentage with a message and a per-step task percentage, and
 * each overall update resets the task percentage to zero.
 */
using System;
using System.Data;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using System.Collections;
using System.Text;
using EVVETIA.TalveVel.PLayer;
using EVVETIA.GEN.Tools;
using System.IO;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// This class implements a Compact5800 lock interface to provide specific functions relating to compact5800 locks.  
    /// </summary>
    class LockInterface_FIPS : LockInterface
    {
        #region local variables
        /// <summary>
        /// Each message field holds the last request object of its kind. Several of them, such as
        /// m_MsgDiag, m_MsgGConfig and m_MsgGClock, are read after Send returns, so they also serve
        /// as the cached reply for later steps.
        /// </summary>
        MsgUpdateFirmware m_MsgUpdateFirmware;
        MsgUpdateBootloader m_MsgUpdateBootloader;
        MsgOpenRequest5800 m_MsgOpen;
        /// <summary>
        /// Filled by ReadLockInfo. PerformDiagnosticAction copies its battery, time and version
        /// readings, and PerformReadConfig takes LockTime from it.
        /// </summary>
        MsgDiagnosticsRequest m_MsgDiag;
        MsgUnlockCommRequest m_MsgUnlock;
        /// <summary>
        /// Filled by ReadLockInfo with the lock's current config in LC. The audit table name, the
        /// lock ID check in PerformProgramLock, PerformReadConfig and ConnectedDoorID all read it,
        /// and it stays null until ReadLockInfo has run.
        /// </summary>
        MsgGetConfigRequest m_MsgGConfig;
        /// <summary>
        /// Set from the config reply's LockID at the end of a successful ReadLockInfo.
        /// </summary>
        UInt32 m_IDReceivedFromLock;

        MsgSetConfigRequest m_MsgSConfig;
        MsgSetClockRequest m_MsgSClock;
        MsgGetClockRequest m_MsgGClock;
        MsgSetCACertificate m_MsgSCCert;
        MsgSetHolidaysRequest m_MsgSHol;
        MsgSetSchedulesRequest m_MsgSSched;
        MsgSetUsersRequest m_MsgSUser;
        MsgStoreCode m_MsgStoreCode;
                
        LockConfig_FIPS m_LC;   //<-- the config written by PerformProgramLock
        /// <summary>
        /// SendUsers uses this logger to record a dropped duplicate PIN; the exception handlers
        /// create their own LogMessages instances.
        /// </summary>
        LogMessages m_EventLogger = null;
        #endregion

        #region constructors 
        /// <summary>
        /// Leaves m_LC null, so PerformProgramLock on this instance stops at its 'No lock selected'
        /// check. Reads, audits and updates do not use m_LC.
        /// </summary>
        public LockInterface_FIPS()
            : base()
        {
            m_LC = null;
            m_EventLogger = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
        }
            
        /// <summary>
        /// Keeps the given config as m_LC. PerformProgramLock compares it with the lock and sends
        /// it, and its LockID names the user, schedule and holiday tables that get loaded.
        /// </summary>
        public LockInterface_FIPS(LockConfig_FIPS LC)
            : base()
        {
            m_LC = LC;
            m_EventLogger = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
        }
        #endregion //constructors

        #region class methods

        /// <summary>
        /// Resets the task bar to 0 and passes the overall percentage and message to
        /// ShowOverallProgress if one is attached. The handler's answer is returned, and with no
        /// handler the result is true, so loops that test it keep going.
        /// </summary>
        bool ShowOverallProgressIfNotNull(int percent, string msg)
        {
            bool ret = true;

            ShowTaskProgressIfEnabled(0);
            if (ShowOverallProgress != null)
            {
                ret = ShowOverallProgress(percent, msg);
            }
            return ret;
        }
        /// <summary>
        /// As above; a false answer (a stop request) sets EI as cancelled, which ends the steps.
        /// </summary>
        void ShowOverallProgressIfNotNull(int percent, string msg, ref ErrorInfo EI)
        {
            ShowTaskProgressIfEnabled(0);
            ShowOverallProgressIfEnabled(percent, msg, ref EI);
        }
        #region Lock Communication
        /// <summary>
        /// Sends a clock read request. PerformDiagnosticAction reads the DST fields of the reply
        /// from m_MsgGClock after this returns.
        /// </summary>
        private void ReadClock(ref ErrorInfo EI)
        {
            m_MsgGClock = new MsgGetClockRequest();
            m_MsgGClock.Send(ref m_IrStream, ref EI);
        }

        /// <summary>
        /// The firmware update, bootloader update and diagnostic paths send this unlock after the
        /// handshake and before their other commands. ReadLockInfo sends its own unlock between its
        /// diagnostics and config requests.
        /// </summary>
        private void UnlockComm(ref ErrorInfo EI)
        {
            m_MsgUnlock = new MsgUnlockCommRequest();
            m_MsgUnlock.Send(ref m_IrStream, ref EI);
        }

        #endregion

        #region Bootloader
        /// <summary>
        /// Rounds FileSize / 2000 up to whole 2000-byte packets. For example, 4500 bytes gives 4500
        /// / 2000 = 2, and since 2 * 2000 = 4000 &lt; 4500 the result becomes 3. 4000 bytes gives
        /// exactly 2, and 0 bytes gives 0.
        /// </summary>
        private int CalculateNumPackets(int FileSize)
        {
            Int32 ret = 0;
            ret = FileSize / 2000; //2000 bytes per packet
            if (ret * 2000 < FileSize) ret++;
            return ret;
        }

        /// <summary>
        /// loops through BL S19 file sending to lock
        /// </summary>
        /// <param name="EI"></param>
        private void SendBootstrapper(ref ErrorInfo EI)
        {
            Int32 FileSize = 0;
            Int32 NumPackets = 0;
            FileStream fs = null;
            FileInfo fi = null;
            BinaryReader br = null;

            // Every later step is guarded by EI, so a missing file skips the size check, the
            // update header and the packet loop.
            if (!File.Exists(s19BLFilePath))
                EI.SetIfClear(@"Bootstrapper file " + s19BLFilePath + " not found",
                                    ErrorInfo.ErrorTypes.FileNotFoundException);

            if (!EI.ErrorDetected)
            {
                fi = new FileInfo(s19BLFilePath);
                FileSize = System.Convert.ToInt32(fi.Length);
                // A zero-length file is rejected here, so NumPackets is at least 1 below and the
                // progress division is never by zero.
                if (FileSize <= 0) EI.SetIfClear("Invalid FW File length");
            }
            if (!EI.ErrorDetected)
                NumPackets = CalculateNumPackets(FileSize);

            if (!EI.ErrorDetected)
            {
                // The header carries the packet count and total size and is sent before any
                // MsgStoreCode, so the lock receives both before the first packet.
                m_MsgUpdateBootloader = new MsgUpdateBootloader();
                m_MsgUpdateBootloader.NumPackets = NumPackets;
                m_MsgUpdateBootloader.BootloaderSize = FileSize;
                m_MsgUpdateBootloader.Send(ref m_IrStream, ref EI);
            }

            if (!EI.ErrorDetected)
            {
                fs = File.Open(s19BLFilePath, FileMode.Open);
                br = new BinaryReader(fs);
                // Packets are numbered from 0, and each one carries the next 2000 bytes of the
                // stream. The last ReadBytes returns only what remains, for example 500 bytes of a
                // 4500-byte file. The loop stops at the first error recorded in EI.
                for (int i = 0; i < NumPackets && !EI.ErrorDetected; i++)
                {
                    m_MsgStoreCode = new MsgStoreCode();
                    m_MsgStoreCode.PacketNo = i;
                    m_MsgStoreCode.Payload = br.ReadBytes(2000);
                    
                    StringBuilder ProgressMsg = new StringBuilder();
                    ProgressMsg.AppendFormat("Sending {0:d} of {1:d} records", i + 1, NumPackets);
                    // Progress is reported before each send, so 3 packets show 0, 33 and 66
                    // percent.
                    ShowOverallProgressIfNotNull((i * 100) / NumPackets, ProgressMsg.ToString());

                    m_MsgStoreCode.Send(ref m_IrStream, ref EI);
                }
            }
            // The reader and the stream are closed whether or not a send failed. The reader is
            // closed first because it wraps the stream.
            if (null != br) { br.Close(); br = null; }
            if (null != fs) { fs.Close(); fs = null; }
        }
        #endregion

        
        /// <summary>
        /// Connects, requires the handshake to report Firmware mode, unlocks communication, then
        /// streams the bootloader file. On success the link ends through Disconnect with a close
        /// request. After any error only CloseIR runs, so no close message goes to the lock.
        /// </summary>
        public void PerformUpdateBootloader(ref ErrorInfo EI)
        {

            ConnectionModes eConn = ConnectionModes.Unknown;
            if (!EI.ErrorDetected)
                IrDASocketConnect(ref EI);

            if (!EI.ErrorDetected)
            {
                eConn = IrDA_LockHandshake(false, ref EI);
                // A lock answering in any other mode, Unknown included, is refused before the
                // unlock, so the bootloader image is only sent to a lock reporting Firmware mode.
                if (eConn != ConnectionModes.Firmware)
                {
                    EI.SetIfClear("Lock is not in Firmware Mode", ErrorInfo.ErrorTypes.Unspecified);
                }
            }

            if (!EI.ErrorDetected)
                UnlockComm(ref EI);

            if (!EI.ErrorDetected)
                SendBootstrapper(ref EI);

            if (!EI.ErrorDetected)
            {
                Disconnect(ConnectionModes.Firmware, ref EI);
            }
            else
                CloseIR();
        }
               
        /// <summary>
        /// Runs one stage of a diagnostic session, chosen by RequestedAction. Begin opens and
        /// unlocks the link and reads the clock, Continue reads diagnostics and config over that
        /// same link, and End closes it. The caller must pass a LockDiagnostic5800, or the cast
        /// throws InvalidCastException. DiagnosticSupported is set to true even when EI already
        /// holds an error.
        /// </summary>
        public override void PerformDiagnosticAction(ref LockDiagnosticBase LD, DiagnosticActions RequestedAction,
                    ref ErrorInfo EI, ref bool DiagnosticSupported)
        {
            DiagnosticSupported = true;
            LockDiagnostic5800 LD5800 = (LockDiagnostic5800)LD;

            if (!EI.ErrorDetected)
            {                
                switch (RequestedAction)
                {
                    case DiagnosticActions.Begin:
                        if (!EI.ErrorDetected)
                            IrDASocketConnect(ref EI);

                        if (!EI.ErrorDetected)
                            IrDA_LockHandshake(false, ref EI);

                        if (!EI.ErrorDetected)
                            UnlockComm(ref EI);

                        if (!EI.ErrorDetected)
                        {
                            ReadClock(ref EI);
                            // The DST start and end strings are copied only when the clock read
                            // recorded no error.
                            LD5800.DSTStartString = m_MsgGClock.DSTStartStr;
                            LD5800.DSTEndString = m_MsgGClock.DSTEndStr;
                        }

                        if (!EI.ErrorDetected)
                        {
                            LD5800.DSTUsedHere = m_MsgGClock.DSTUsedHere;
                        }

                        break;
                    case DiagnosticActions.Continue:
                        // Continue relies on the connection opened by Begin and does no connect or
                        // handshake of its own.
                        if (!EI.ErrorDetected)
                            ReadLockInfo(ref EI);

                        if (!EI.ErrorDetected)
                        {
                            // Every value copied here comes from the replies cached by
                            // ReadLockInfo just above; Config is taken from the config reply.
                            LD5800.Battery = m_MsgDiag.BatteryState;
                            LD5800.DaysInService = m_MsgDiag.DaysInService;
                            LD5800.DoorContactClosed = m_MsgDiag.DoorContactClosed;
                            LD5800.DSTActive = m_MsgDiag.DSTActive;
                            LD5800.FWVerBin = m_MsgDiag.FWVerBin;
                            LD5800.HWVersion = m_MsgDiag.HWVersion;
                            LD5800.KeyOverrideActive = m_MsgDiag.KeyOverrideActive;
                            LD5800.LastKeyPressed = m_MsgDiag.LastKeyPressed;
                            LD5800.LockFunction = m_MsgDiag.LockFunction;
                            LD5800.LockTime = m_MsgDiag.LockTime;
                            LD5800.NumberOfAccesses = m_MsgDiag.NumberOfAccesses;
                            LD5800.PrivacyEngaged = m_MsgDiag.PrivacyEngaged;
                            LD5800.RemoteUnlockEnabled = m_MsgDiag.RemoteUnlockEnabled;
                            LD5800.RemoteUnlockEngaged = m_MsgDiag.RemoteUnlockEngaged;
                            LD5800.TimeStamp = m_MsgDiag.TimeStamp;
                            LD5800.VCC = m_MsgDiag.VCC;
                            LD5800.Config = m_MsgGConfig.LC;                            
                        }
                        break;
                    case DiagnosticActions.End:
                        // Disconnect sends the close request only while EI is clear, then always
                        // closes the IR link.
                        this.Disconnect(ConnectionModes.Firmware, ref EI);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads up to EventsRequested audit events starting at Offset, then closes the link and
        /// saves the rows under the lock ID read from the lock's config. The start request sets the
        /// range, and continue requests follow until enough rows have arrived, a request adds none,
        /// or an error occurs.
        /// </summary>
        public override void PerformLockAudit(int EventsRequested, int Offset, ref ErrorInfo EI, EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType)
        {
            try
            {
                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(0, "Opening IR...");
                    IrDASocketConnect(ref EI);
                }
                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(0, "Connecting IR...");
                    IrDA_LockHandshake(false, ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(0, "Reading Lock config...");
                    // ReadLockInfo is needed here for m_MsgGConfig, whose LockID later names the
                    // saved audit table.
                    ReadLockInfo(ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    DoorAuditInfoSet_FIPS doorAuditInfoSet = new DoorAuditInfoSet_FIPS();

                    // The start and continue requests both receive the same doorAuditInfoSet by
                    // reference. The loop below counts rows in that set's first table to tell how
                    // many events have arrived.
                    MsgGetLockAuditStartRequest MsgAuditStartReq = new MsgGetLockAuditStartRequest(ref doorAuditInfoSet);
                    MsgAuditStartReq.setFirstAudit(Offset);
                    MsgAuditStartReq.setNumberOfAudits((Int32)EventsRequested);
                    MsgAuditStartReq.Send(ref m_IrStream, ref EI);

                    MsgGetLockAuditContinueRequest MsgAuditContinue = new MsgGetLockAuditContinueRequest(ref doorAuditInfoSet);

                    // init to negative so it will always be greater than the first redord count
                    // and you don't have to special case the redirect code to have it always retry
                    // the last packet at the top
                    int prevRecordCnt = -1;

                    // Stops when EventsRequested rows are present, when a pass added no rows, or
                    // on error. For example, asking for 50 from a lock that holds 20: one pass
                    // brings the count to 20, the next leaves it at 20, and the loop ends with 20
                    // rows instead of repeating forever.
                    while (doorAuditInfoSet.Tables[0].Rows.Count < EventsRequested &&
                           doorAuditInfoSet.Tables[0].Rows.Count != prevRecordCnt &&
                           !EI.ErrorDetected)
                    {
                        prevRecordCnt = doorAuditInfoSet.Tables[0].Rows.Count;

                        MsgAuditContinue.Reset();
                        MsgAuditContinue.Send(ref m_IrStream, ref EI);

                        // The percentage uses the count from before this send. With 50 requested
                        // and 20 rows held it reports 20 * 100 / 50 = 40. EventsRequested is above
                        // 0 whenever this runs, because the loop needs Rows.Count to be below it.
                        ShowOverallProgressIfNotNull(System.Convert.ToInt32(prevRecordCnt * 100) / EventsRequested,
                            string.Format("Received {0:d} of {1:d} events", prevRecordCnt, EventsRequested));
                    }

                    if (!EI.ErrorDetected)
                    {
                        ShowOverallProgressIfNotNull(100, "Disconnecting");
                        Disconnect(ConnectionModes.Firmware, ref EI);
                    }

                    if (!EI.ErrorDetected)
                    {
                        ShowOverallProgressIfNotNull(100, "Saving Audit Results");
                        // Rows are saved only after a clean disconnect, so a failed close request
                        // leaves the audit unsaved.
                        DBStore_FIPS AuditDB = new DBStore_FIPS(ConduitRemoting.MUSaveDoorsAuditsResponse);
                        AuditDB.DBTable = doorAuditInfoSet.Tables[0];
                        // The config reply's LockID names the saved table. A lock reporting some
                        // other ID therefore stores its audit under that ID.
                        AuditDB.DBName = m_MsgGConfig.LC.LockID.ToString();
                        AuditDB.Save();
                        ShowOverallProgressIfNotNull(100, "Audit Complete");
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // Each handler maps its exception to a matching ErrorTypes value and writes the
                // same text to the event log. None of them rethrows, so the caller sees failures
                // only through EI.
                string strErr = "IndexOutOfRangeException in PerformLockAudit: " + ex.Message;
                EI.SetIfClear(strErr, ErrorInfo.ErrorTypes.IndexOutOfRangeException);

                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError(strErr);
            }
            catch (IOException ex)
            {
                string strErr = "IOException in PerformLockAudit: " + ex.Message;
                EI.SetIfClear(strErr, ErrorInfo.ErrorTypes.IOException);
                
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError(strErr);
            }
            catch (NullReferenceException ex)
            {
                string strErr = "NullReferenceException in PerformLockAudit: " + ex.Message;
                EI.SetIfClear(strErr, ErrorInfo.ErrorTypes.NullReferenceException);

                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError(strErr);
            }
            catch (Exception ex)
            {
                string strErr = "Unknown exception in PerformLockAudit: " + ex.Message;
                EI.SetIfClear(strErr, ErrorInfo.ErrorTypes.Unspecified);

                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError(strErr);
            }
            // A failed step skips the Disconnect above, so the link is closed here.
            if (EI.ErrorDetected)
                CloseIR();
        }
        /// <summary>
        /// Perform an FW Update operation
        /// </summary>
        /// <param name="FileIndex">The index of the firmware file kind chosen (PrefsXML.FWFilesIndex); the file itself is strFilePath.</param>
        /// <param name="EI"></param>
        /// <param name="strFilePath">The firmware file (FW-512215*.bin); when empty, s19FWFilePath.</param>
        public override void PerformUpdateFW(int FileIndex, ref ErrorInfo EI, string strFilePath)
        {
            // A non-empty strFilePath replaces s19FWFilePath, and the field keeps that path after
            // this call. A null or empty argument keeps the path already set.
            if (!string.IsNullOrEmpty(strFilePath))
                s19FWFilePath = strFilePath;
            Int32 FileSize = 0;
            Int32 NumPackets =0;
           
            FileStream fs = null;
            FileInfo fi = null;
            BinaryReader br = null;

            ConnectionModes eConn = ConnectionModes.Unknown;

            if (!EI.ErrorDetected)
                if (!File.Exists(s19FWFilePath))
                    EI.SetIfClear("File not found: " + s19FWFilePath, 
                                    ErrorInfo.ErrorTypes.FileNotFoundException);

            if (!EI.ErrorDetected)
            {
                fi = new FileInfo(s19FWFilePath);
                if (fi == null)
                    EI.SetIfClear("Failed to read file info for FW file");
           }
            if (!EI.ErrorDetected)
            {
                // Size and packet count are worked out before the link opens. A 0-byte file gives
                // 0 packets, so the header below would be followed by no store packets.
                FileSize = System.Convert.ToInt32(fi.Length);
                NumPackets = CalculateNumPackets(FileSize);

                ShowOverallProgressIfNotNull(0, "Opening IR...");
                IrDASocketConnect(ref EI);
            }
            if (!EI.ErrorDetected)
            {
                ShowOverallProgressIfNotNull(0, "Connecting IR...");
                eConn = IrDA_LockHandshake(false, ref EI);
            } 

            // An Unknown mode is an error. A reported mode other than Firmware skips the restart
            // block below and sends the update header straight away on the current link.
            if (!EI.ErrorDetected && ConnectionModes.Unknown == eConn)
                EI.SetIfClear("Unknown IR Connection Type",
                    ErrorInfo.ErrorTypes.Unspecified);

            // only move to the BL if we are in FW mode
            if (!EI.ErrorDetected && ConnectionModes.Firmware == eConn)
            {
                ShowOverallProgressIfNotNull(0, "Unlocking IR...");

                if (!EI.ErrorDetected)
                    UnlockComm(ref EI);         //<- Unlocking comms here

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(0, "Starting Bootloader...");
                    // Sent only after the unlock succeeds. Once it has gone out, the steps below
                    // rebuild the link from a new socket.
                    MsgRunBootloader MsgRunBL = new MsgRunBootloader();
                    MsgRunBL.Send(ref m_IrStream, ref EI);
                }
                if (!EI.ErrorDetected)
                {
                    // dump the current socket connection, the bootloader will reset the lock
                    // and return control to us requiring us to reduplicate the lock handshake
                    CloseIR();

                    // pause here in order to let the lock do the reset and get the Bootloader up
                    // and running; count down so users see what's happening rather than
                    // just thinking that the lock has hung up
                    ShowOverallProgressIfNotNull(0, "Pausing for Bootloader... 5");
                    // The five one-second sleeps block the calling thread for about 5 seconds in
                    // total, with a countdown message before each second.
                    System.Threading.Thread.Sleep((int)1000);//wait for the lock to restart

                    ShowOverallProgressIfNotNull(0, "Pausing for Bootloader... 4");
                    System.Threading.Thread.Sleep((int)1000);//wait for the lock to restart

                    ShowOverallProgressIfNotNull(0, "Pausing for Bootloader... 3");
                    System.Threading.Thread.Sleep((int)1000);//wait for the lock to restart

                    ShowOverallProgressIfNotNull(0, "Pausing for Bootloader... 2");
                    System.Threading.Thread.Sleep((int)1000);//wait for the lock to restart

                    ShowOverallProgressIfNotNull(0, "Pausing for Bootloader... 1");
                    System.Threading.Thread.Sleep((int)1000);//wait for the lock to restart

                    ShowOverallProgressIfNotNull(0, "Attempting to connect...");
                    // A new socket is opened for the restarted lock. The handshake below must run
                    // on it before any other message is sent.
                    IrDASocketConnect(ref EI);
                }

                // and repailr the lock handshake here
                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(0, "Connecting to Bootloader...");
                    // The update header below is sent after this handshake whatever mode it
                    // reports, as long as EI is clear.
                    eConn = IrDA_LockHandshake(false, ref EI);
                }
            }

            // should be in the Bootloader here after the lock handshake automaically shifts gears
            if (!EI.ErrorDetected)
            {
                 // Announces the packet count and byte size worked out before connecting; these go
                 // out ahead of the first packet.
                 m_MsgUpdateFirmware = new MsgUpdateFirmware();
                m_MsgUpdateFirmware.NumPackets = NumPackets;
                m_MsgUpdateFirmware.FileSize = FileSize;
                m_MsgUpdateFirmware.Send(ref m_IrStream, ref EI);
            }

            if (!EI.ErrorDetected)
            {
                // The stream is opened only after the header succeeds. FileMode.Open requires the
                // file to still exist at this point.
                fs = File.Open(s19FWFilePath, FileMode.Open);
                if (null == fs)
                    EI.SetIfClear("File.Open failed");
            }

            Int32 i = 0;
            bool bRetVal = true;
            // A false return from the progress handler ends the transfer as cancelled. With no
            // handler, ShowOverallProgressIfNotNull returns true, so only EI or the packet count
            // stop the loop.
            while (i < NumPackets && !EI.ErrorDetected && bRetVal != false)
            {
                //StoreCode
                m_MsgStoreCode = new MsgStoreCode();
                m_MsgStoreCode.PacketNo = i;
                br = new BinaryReader(fs);
                if (null == br)
                    EI.SetIfClear("Unable to create Binary Reader for FW file");
                    
                if (!EI.ErrorDetected)
                {
                    m_MsgStoreCode.Payload = br.ReadBytes(2000);
                    //normal operation
                    m_MsgStoreCode.Send(ref m_IrStream, ref EI, (((i + 1) < NumPackets) ? true : false));
                }
                i++;
                StringBuilder ProgressMsg = new StringBuilder();
                ProgressMsg.AppendFormat("Sending {0:d} of {1:d} records", i, NumPackets);
                // The count is advanced before reporting, so 3 packets report 33, 66 and 100
                // percent. NumPackets is at least 1 inside the loop, so the division is never by
                // zero.
                bRetVal = ShowOverallProgressIfNotNull((i * 100) / NumPackets, ProgressMsg.ToString());
                // A stop answer before the last packet records a cancellation. A stop answer after
                // the last packet only ends the loop, without setting an error.
                if (!bRetVal && i < NumPackets)
                    EI.SetIfClear("Operation Cancelled", ErrorInfo.ErrorTypes.CancelledByOperator);
            }
            if (null != fs)
                fs.Close();
            if (null != br)
                br.Close();

            // The link is closed on every path, success or failure, without sending a close
            // request.
            CloseIR();
        }
       
        // read all lock information required before I can actually do the download or audit
        private void ReadLockInfo(ref ErrorInfo EI)
        {
            ShowTaskProgressIfEnabled(0);

            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(25);
                m_MsgDiag = new MsgDiagnosticsRequest();
                m_MsgDiag.Send(ref m_IrStream, ref EI);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(50);
                // m_LF is the lock function the lock reports about itself. PerformProgramLock
                // compares it with the selected config's LockFunction.
                m_LF = m_MsgDiag.LockFunction;
                // added lock unlock message here before read config
                m_MsgUnlock = new MsgUnlockCommRequest();
                m_MsgUnlock.Send(ref m_IrStream, ref EI);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(75);
                m_MsgGConfig = new MsgGetConfigRequest();
                m_MsgGConfig.Send(ref m_IrStream, ref EI);
            }
            if (!EI.ErrorDetected)
            {
                m_IDReceivedFromLock = m_MsgGConfig.LC.LockID;
                ShowTaskProgressIfEnabled(100);
            }
        }
        
        #region Force a lockhandshake for this door type
        // Handshaking is disconnected from lock connection for HT,CP and Terra.
        // Connection is handshaked for 5800 and Compact
        /// <summary>
        /// This function conducts a lock handshake over the open IrDA connection.
        /// </summary>
        /// <param name="UseDefaultKey">Not used.</param>
        /// <param name="EI">Error information.</param>
        /// <returns>ConnectionModes.  The connection mode reported by the lock, or ConnectionModes.Firmware if it could not be read.</returns>
        private ConnectionModes IrDA_LockHandshake(bool UseDefaultKey, ref ErrorInfo EI)
        {
            // Sends MsgOpenRequest5800 and returns the Connection mode from the reply. The initial
            // Firmware value is also returned when EI already had an error or the send failed, so
            // callers must check EI before trusting the mode. An EPlexException sets only its
            // message, while other exceptions are also logged.
            ConnectionModes Ret = ConnectionModes.Firmware;
            try
            {
                ShowTaskProgressIfEnabled(0);
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(33);
                    m_MsgOpen = new MsgOpenRequest5800();
                    m_MsgOpen.Send(ref m_IrStream, ref EI);
                }
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(66);
                    Ret = m_MsgOpen.Connection;
                }
            }
            catch (EPlexException ex)
            {
                EI.SetIfClear(ex.Message);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in IrDA_LockHandshake: " + ex.Message);
                EI.SetIfClear("Unknown exception in IrDA_LockHandshake: " + ex.Message, ErrorInfo.ErrorTypes.Unspecified);
            }
            ShowTaskProgressIfEnabled(100);
            return Ret;
        }
        #endregion

        #region SetLock
        /// <summary>
        /// Opens the link, runs the handshake, reads the lock's state and checks it against m_LC.
        /// It then writes clock, config, CA certificates, holidays, schedules and users in that
        /// order, at 33 to 88 percent. Each step runs only while EI is clear. The finally block
        /// sends the close request when EI is clear and closes the link on every exit, including
        /// the early return and caught exceptions.
        /// </summary>
        public override void PerformProgramLock(bool OverwriteDoorID,
            bool OverwriteLockType, bool OverwriteLockFunction, ref ErrorInfo EI)
        {
            try
            {
                #region local state check
                if (null == m_LC)
                    EI.SetIfClear("No lock selected", ErrorInfo.ErrorTypes.Unspecified);
                #endregion

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(0, "Opening IR...", ref EI);
                    IrDASocketConnect(ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(11, "Connecting IR...", ref EI);
                    IrDA_LockHandshake(false, ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(22, "Reading Lock config...", ref EI);
                    ReadLockInfo(ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    // The lock function check is skipped when the selected config's function is
                    // Unknown. With OverwriteDoorID true, the operator is asked to confirm, with
                    // Cancel as the default button. With it false, the mismatch is an error.
                    if (m_LF != m_LC.LockFunction && m_LC.LockFunction != LockFunctions.Unknown)
                    {
                        string strMessage;
                        if (OverwriteDoorID)
                        {
                            strMessage = string.Format(EVVETIA.TalveVel.PLayer.Properties.Resources.StrFmtWarnOverwriteLF, TalveVelConvert.ToString(m_LF), TalveVelConvert.ToString(m_LC.LockFunction));
                            if (System.Windows.Forms.MessageBox.Show(strMessage,
                                GlobalValues.AppHeader,
                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                System.Windows.Forms.MessageBoxIcon.Warning,
                                System.Windows.Forms.MessageBoxDefaultButton.Button2)
                                != System.Windows.Forms.DialogResult.OK)
                            {
                                EI.SetIfClear(EVVETIA.TalveVel.PLayer.Properties.Resources.StrInfoOperationAborted,
                                    ErrorInfo.ErrorTypes.Unspecified);
                                // Returning here still runs the finally block. Disconnect then
                                // skips the close request, because EI holds the abort, and closes
                                // the link.
                                return; // <-- return
                            }
                        }
                        else
                        {
                            // wrong application
                            strMessage = string.Format(EVVETIA.TalveVel.PLayer.Properties.Resources.StrWrongLockFunction, TalveVelConvert.ToString(m_LF), TalveVelConvert.ToString(m_LC.LockFunction));
                            EI.SetIfClear(strMessage, ErrorInfo.ErrorTypes.Unspecified);
                        }
                    }

                    // if the lock is reading 0 then there are no counts
                    if (m_LC.LockID != m_MsgGConfig.LC.LockID && m_MsgGConfig.LC.LockID != 0 && !OverwriteDoorID)
                    {
                        EI.SetIfClear(EVVETIA.TalveVel.PLayer.Properties.Resources.StrWrongLockID, ErrorInfo.ErrorTypes.Unspecified);
                    }
                }
                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(33, "Sending Time...", ref EI);
                    SetClock(ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(44, "Sending Config...", ref EI);
                    SetConfig(ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(55, "Sending CA Certificates...", ref EI);
                    SendCACertificates(ref EI);
                }

                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(66, "Sending Holidays...", ref EI);
                    SendHolidays(ref EI);
                }
                
                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(77, "Sending Schedules...", ref EI);
                    SendSchedules(ref EI);
                }
                if (!EI.ErrorDetected)
                {
                    ShowOverallProgressIfNotNull(88, "Sending Users...", ref EI);
                    SendUsers(ref EI);
                }
            }
            catch (NullReferenceException ex)
            {
                // Exceptions are logged through PCMUUtilities and turned into EI errors. The
                // finally block then runs Disconnect, which sends no close request because EI is
                // set.
                PCMUUtilities.LogError("NullReferenceException in LockInterface_FIPS.PerformProgramLock: " + ex.Message);
                EI.SetIfClear("NullReferenceException in LockInterface_FIPS.PerformProgramLock: " + ex.Message, ErrorInfo.ErrorTypes.NullReferenceException);
            }
            catch (Exception ex)
            {
                PCMUUtilities.LogError("Exception in LockInterface_FIPS.PerformProgramLock: " + ex.Message);
                EI.SetIfClear("Exception in LockInterface_FIPS.PerformProgramLock: " + ex.Message, ErrorInfo.ErrorTypes.Unspecified);
            }
            finally
            {
                // This final progress call uses the two-argument overload, so a stop answer here
                // adds no error before Disconnect.
                ShowOverallProgressIfNotNull(100, "Disconnecting...");
                Disconnect(ConnectionModes.Firmware, ref EI);
            }
        }
        

        /// <summary>
        /// Reads this lock's user table from the store named by m_LC.LockID and requires exactly
        /// one Master user. It drops rows whose PIN repeats an earlier one and sends the rest with
        /// MsgSetUsersRequest, in several passes when there are more than 30 rows. A table with no
        /// Master fails, so an empty table never reaches the send.
        /// </summary>
        private void SendUsers(ref ErrorInfo EI)
        {
            UInt32 MasterUserCount = 0;
            DBStore_FIPS DB = null;
            DoorUserListSet DULSet = null;

            try
            {
                ShowTaskProgressIfEnabled(0);

                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(5);
                    DULSet = new DoorUserListSet();

                    DB = new DBStore_FIPS(ConduitRemoting.MUGetDoorUsersResponse);
                    // GlobalValues.CurrentDoorUsersSet is replaced with an empty set, and its
                    // first table is handed to the store as the target of Read.
                    GlobalValues.CurrentDoorUsersSet = new DoorUserListSet();
                    DB.DBName = m_LC.LockID.ToString();
                    DB.DBTable = GlobalValues.CurrentDoorUsersSet.Tables[0];
                    DB.UseCompression = true;
                    DB.Read();

                    // A null DBTable after Read means the read failed.
                    if (null == DB.DBTable)
                        EI.SetIfClear("Failed to read Users Table in SetUsers", ErrorInfo.ErrorTypes.Unspecified);
                }

                // prefetch and  validate user data
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(10);
                    MasterUserCount = 0;
                    // USERTYPEID is converted with Convert.ToInt32, so a DBNull cell in that
                    // column throws InvalidCastException, which the last handler catches.
                    foreach (DataRow dr in DB.DBTable.Rows)
                        if (System.Convert.ToInt32(dr["USERTYPEID"]) == (Int32)UserTypes.Master)
                            MasterUserCount++;
                    
                    // Exactly one Master is required. Zero fails here, and two or more fail just
                    // below.
                    if (MasterUserCount == 0)
                        EI.SetIfClear("No Master User in User List",
                                      ErrorInfo.ErrorTypes.Unspecified);

                }
                if (!EI.ErrorDetected && MasterUserCount > 1)
                    EI.SetIfClear("Detected multiple Master Users in User List",
                                      ErrorInfo.ErrorTypes.Unspecified);

                if(!EI.ErrorDetected)
                {
                    // seed the first table and avoid selecting all so that we get stable results
                    DULSet.Merge(DB.DBTable);                    
                    Hashtable PINHash = new Hashtable(1000);
                    for (int i = 0; i < DULSet._Table.Rows.Count; i++)
                    {
                        // need to check to make sure the PIN is not all 'F's
                        if(DULSet._Table[i].USERPIN.Length > 0 &&
                           DULSet._Table[i].USERPIN.ToUpper()[0] != 'F')
                        {
                            if (PINHash.ContainsKey(DULSet._Table[i].USERPIN))
                            {
                                m_EventLogger.LogError("Duplicate PIN detected during lock programming - 2nd instance not sent");
                                DULSet._Table[i].Delete();
                            }
                            else
                            {
                                PINHash.Add(DULSet._Table[i].USERPIN, true);
                            }
                        }
                    }

                    // AcceptChanges removes the rows marked deleted, so the counts and indexes
                    // below see only the kept users.
                    DULSet._Table.AcceptChanges();

                    // The request is built once over DULSet by reference, and each Send below
                    // follows a SetStartingUserIndex call.
                    m_MsgSUser = new MsgSetUsersRequest(m_LC.LockID, m_LC.PINLength, ref DULSet);


                    int maxPackets = 30;
                    // update dat here
                    if (DULSet._Table.Rows.Count >maxPackets)
                    {
                        // The index steps by 30, so 75 users give sends at 0, 30 and 60. Progress
                        // is (10 + i + 30) * 100 / (10 + count): 4000 / 85 = 47, 7000 / 85 = 82,
                        // then 10000 / 85 = 117, capped at 100. Exactly 30 users take the
                        // single-send branch instead.
                        for (int i = 0; i < DULSet._Table.Rows.Count && !EI.ErrorDetected; i += maxPackets)
                        {
                            m_MsgSUser.SetStartingUserIndex(i);
                            m_MsgSUser.Send(ref m_IrStream, ref EI);
                            int percentComplete = ((10 + i + maxPackets) * 100) / (10 + DULSet._Table.Rows.Count);
                            if (percentComplete > 100)  // constrain SendUsers portion of progress bar
                                percentComplete = 100;
                            ShowTaskProgressIfEnabled(percentComplete);
                        }
                    }
                    else if (DULSet._Table.Rows.Count > 0)
                    {
                        ShowTaskProgressIfEnabled(50);
                        m_MsgSUser.SetStartingUserIndex(0);
                        m_MsgSUser.Send(ref m_IrStream, ref EI);
                        // On failure the message is rewritten with a prefix that keeps the earlier
                        // text. The multi-pass branch leaves its errors unchanged.
                        if (EI.ErrorDetected)
                            EI.SetOverwrite("Error in Send User Msg: " + EI.ErrorMsg);
                    }
                    //don't send users if we don't have any
                }
            }
            catch (NullReferenceException)
            {
                EI.SetIfClear("Null Reference Exception in LockInterface::SetUsers",
                    ErrorInfo.ErrorTypes.NullReferenceException);
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("IndexOutOfRangeException while sending users",
                    ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }
            catch (IOException)
            {
                EI.SetIfClear("IOException while sending users",
                    ErrorInfo.ErrorTypes.IOException);
            }
            catch(ArgumentOutOfRangeException ex)
            {
                EI.SetIfClear( "ArgumentOutOfRangeException while sending users: " + ex.Message,
                    ErrorInfo.ErrorTypes.ArgumentOutOfRangeException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in SendUsers: " + ex.Message);
                EI.SetIfClear("Unknown exception in SendUsers: " + ex.Message, ErrorInfo.ErrorTypes.Unspecified);
            }

            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(100);
            }
        }

        /// <summary>
        /// Loads the schedules stored for this lock into GlobalValues.CurrentDoorScheduleSet and,
        /// if the table has rows, sends the schedule request built with the lock ID.
        /// </summary>
        private void SendSchedules(ref ErrorInfo EI)
        {           
            DBStore_FIPS DB = null;
            try
            {
                ShowTaskProgressIfEnabled(0);
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(33);
                    // The request is created before the table is read and takes only the lock ID.
                    m_MsgSSched = new MsgSetSchedulesRequest(m_LC.LockID);

                    // read schedule table from db
                    DB = new DBStore_FIPS(ConduitRemoting.MUGetDoorInfoResponse);
                    // Schedules and holidays share the MUGetDoorInfoResponse store and differ only
                    // by the SCH or HVAC prefix before the lock ID.
                    DB.DBName = MUTablePrefixes.SCH.ToString() + m_LC.LockID.ToString();
                    GlobalValues.CurrentDoorScheduleSet = new DoorSchedulesSet();
                    DB.DBTable = GlobalValues.CurrentDoorScheduleSet.Tables[0];
                    DB.Read();

                    if (null != DB.DBTable)
                        GlobalValues.CurrentDoorScheduleSet.Merge(DB.DBTable);
                    else
                        EI.SetIfClear("Schedules table not found in DB", ErrorInfo.ErrorTypes.Unspecified);
                }
                if(!EI.ErrorDetected)
                {                    
                    // write to lock
                    ShowTaskProgressIfEnabled(66);
                    // Zero rows is an error, so in PerformProgramLock a lock with no schedules
                    // never reaches the user step.
                    if (0 < GlobalValues.CurrentDoorScheduleSet._Table.Rows.Count)
                        m_MsgSSched.Send(ref m_IrStream, ref EI);
                    else
                        EI.SetIfClear("No schedules found for this door",
                            ErrorInfo.ErrorTypes.Unspecified);
                }                
            }
            catch (NullReferenceException)
            {
                EI.SetIfClear("NullReferenceException while sending schedules",
                    ErrorInfo.ErrorTypes.NullReferenceException);
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("IndexOutOfRangeException while sending schedules",
                    ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }
            catch (IOException)
            {
                EI.SetIfClear("IOException while sending schedules",
                    ErrorInfo.ErrorTypes.IOException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in SendSchedules: " + ex.Message);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(100);
            }
        }

        /// <summary>
        /// Loads this lock's holiday table into GlobalValues.CurrentDoorHolVacSet and sends
        /// MsgSetHolidaysRequest. Unlike the schedule step, an empty holiday table is not an error
        /// and the request is still sent.
        /// </summary>
        private void SendHolidays(ref ErrorInfo EI)
        {
            ShowTaskProgressIfEnabled(0);
            DBStore_FIPS DB = null;
            try
            {
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(33);

                    DB = new DBStore_FIPS(ConduitRemoting.MUGetDoorInfoResponse);
                    DB.DBName = MUTablePrefixes.HVAC.ToString() + m_LC.LockID.ToString();
                    GlobalValues.CurrentDoorHolVacSet = new DoorHolVacSet();
                    DB.DBTable = GlobalValues.CurrentDoorHolVacSet.Tables[0];
                    DB.Read();

                    if (null == DB.DBTable)
                        EI.SetIfClear("Null Holiday Table encountered in SetHolidays", ErrorInfo.ErrorTypes.Unspecified);
                }
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(66);
                    // The merge comes before the request is built; the request constructor takes
                    // no arguments.
                    GlobalValues.CurrentDoorHolVacSet.Merge(DB.DBTable);
                    m_MsgSHol = new MsgSetHolidaysRequest();
                    m_MsgSHol.Send(ref m_IrStream, ref EI);
                }
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("IndexOutOfRangeException while sending holidays",
                    ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }
            catch (IOException)
            {
                EI.SetIfClear("IOException while sending holidays",
                    ErrorInfo.ErrorTypes.IOException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in SendHolidays: " + ex.Message);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(100);
            }
        }

        /// <summary>
        /// This function will pull out all CA certificates in the database and send them to 
        /// a connected compact 5800 lock
        /// </summary>
        /// <param name="EI"></param>
        private void SendCACertificates(ref ErrorInfo EI)
        {
            ShowTaskProgressIfEnabled(0);
            Int32 i = 0;
            CACertificate Cert = null;
            Object o = null;

            System.Collections.Generic.List<CACertificate> Certs = null;

            try
            {
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(1);
                    Certs = new System.Collections.Generic.List<CACertificate>();

                    // read cert table from db
                    DBStore_FIPS DB = new DBStore_FIPS(ConduitRemoting.MUGetGlobalInfoResponse);
                    DB.DBName = MUTablePrefixes.GCA.ToString();
                    GlobalValues.CurrentCACertsSet = new CACertsSet();
                    DB.DBTable = GlobalValues.CurrentCACertsSet.Tables[0];
                    DB.Read();
                    if (null != DB.DBTable)
                        GlobalValues.CurrentCACertsSet.Merge(DB.DBTable);
                    else
                        EI.SetIfClear("Error reading CA Certificates from database", ErrorInfo.ErrorTypes.Unspecified);
                }
                if (!EI.ErrorDetected)
                {
                    // Starting progress is 200 / (rows + 3): 2 rows give 40, and 0 rows give 66.
                    ShowTaskProgressIfEnabled(200 / (GlobalValues.CurrentCACertsSet._Table.Rows.Count + 3));
                    i = 0;
                    while (i < GlobalValues.CurrentCACertsSet._Table.Rows.Count)
                    {
                        Cert = new CACertificate();
                        o = GlobalValues.CurrentCACertsSet._Table.Rows[i]["ISSUERNAME"];
                        Cert.IssuerName = System.Convert.ToString(o);
                        // ISSUERID goes through Convert.ToInt64, so a DBNull there throws
                        // InvalidCastException, which the last handler catches.
                        Cert.IssuerID = System.Convert.ToInt64(GlobalValues.CurrentCACertsSet._Table.Rows[i]["ISSUERID"]);
                        o = GlobalValues.CurrentCACertsSet._Table.Rows[i]["ISSUERPUBLICKEY"];
                        // A DBNull key or hash cell fails the byte[] cast. That exception reaches
                        // the last handler, which logs it and sets the error.
                        Cert.PublicKey = (byte[])o;
                        o = GlobalValues.CurrentCACertsSet._Table.Rows[i]["ISSUERNAMESHA1HASH"];
                        Cert.IssuerNameHash = (byte[])o;

                        Certs.Add(Cert);
                        i++;

                        // After each row, progress is (2 + i) * 100 / (rows + 3). With 2 rows it
                        // reports 60 then 80, and 100 is set at the end of the method.
                        Int32 percentComplete = ((2 + i) * 100) / (GlobalValues.CurrentCACertsSet._Table.Rows.Count + 3);
                        if (percentComplete > 100)
                            percentComplete = 100;
                        else if (percentComplete < 0)
                            percentComplete = 0;
                        ShowTaskProgressIfEnabled(percentComplete);
                    }
                    // write to lock
                    if (0 < Certs.Count)
                    {
                        m_MsgSCCert = new MsgSetCACertificate(Certs);
                        m_MsgSCCert.Send(ref m_IrStream, ref EI);
                    }
                }
            }
            catch (NullReferenceException)
            {
                EI.SetIfClear("NullReferenceException while sending CA Certificates",
                    ErrorInfo.ErrorTypes.NullReferenceException);
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("IndexOutOfRangeException while sending CA Certificates",
                    ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }
            catch (IOException)
            {
                EI.SetIfClear("An IO Exception occurred while attempting to Send CA Certificates",
                    ErrorInfo.ErrorTypes.IOException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in SendCACertificates: " + ex.Message);
                EI.SetIfClear("Unknown exception in SendCACertificates: " + ex.Message, ErrorInfo.ErrorTypes.Unspecified);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(100);
            }
        }

        /// <summary>
        /// Sends m_LC, the selected config, in a single MsgSetConfigRequest. It does not check EI
        /// itself; PerformProgramLock calls it only while EI is clear.
        /// </summary>
        private void SetConfig(ref ErrorInfo EI)
        {
            ShowTaskProgressIfEnabled(0);
            String strError;
            try
            {
                ShowTaskProgressIfEnabled(33);
                m_MsgSConfig = new MsgSetConfigRequest();
                m_MsgSConfig.LC = m_LC;
                m_MsgSConfig.Send(ref m_IrStream, ref EI);
                ShowTaskProgressIfEnabled(66);
            }
            catch (IndexOutOfRangeException)
            {
                strError = "IndexOutOfRangeException while Sending Lock Configuration";
                EI.SetIfClear(strError, ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }
            catch (IOException)
            {
                strError = "IOException while Sending Lock Configuration";
                EI.SetIfClear(strError, ErrorInfo.ErrorTypes.IOException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in SetConfig: " + ex.Message);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(100);
            }
        }


        /// <summary>
        /// Sends one MsgSetClockRequest, built without arguments, when EI is clear. Task progress
        /// runs 0, 33, 66 and 100.
        /// </summary>
        private void SetClock(ref ErrorInfo EI)
        {
            ShowTaskProgressIfEnabled(0);
            String strError;
            try
            {
                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled(33);
                    m_MsgSClock = new MsgSetClockRequest();
                    m_MsgSClock.Send(ref m_IrStream, ref EI);
                    ShowTaskProgressIfEnabled(66);
                }
            }
            catch (IndexOutOfRangeException)
            {
                strError = "IndexOutOfRangeException while attempting to Set Clock";
                EI.SetIfClear(strError, ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }
            catch (IOException)
            {
                strError = "I/O error. An IO Exception occurred while attempting to Set Clock";
                EI.SetIfClear(strError, ErrorInfo.ErrorTypes.IOException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in SetClock: " + ex.Message);
            }
            if (!EI.ErrorDetected)
            {
                ShowTaskProgressIfEnabled(100);
            }
        }
        #endregion //SetLock

        #region ReadLock
        /// <summary>
        /// Connects, runs the handshake, reads diagnostics and config, and sends the close request,
        /// and only then copies the cached replies into a new LockConfigInfo_FIPS. The door and
        /// group names are set to the resource text for unknown. LCI is always assigned, so on
        /// error the caller gets the new object with none of these fields copied.
        /// </summary>
        public override void PerformReadConfig(out LockConfigInfo LCI, ref ErrorInfo EI)
        {
            LockConfigInfo_FIPS LC5800 = new LockConfigInfo_FIPS();

            if (!EI.ErrorDetected)
                IrDASocketConnect(ref EI);

            if (!EI.ErrorDetected)
                IrDA_LockHandshake(false, ref EI);

            if (!EI.ErrorDetected)
                ReadLockInfo(ref EI);

            // Disconnect runs before the copy. The values come from m_MsgGConfig and m_MsgDiag,
            // which stay set after the link closes.
            if (!EI.ErrorDetected)
                Disconnect(ConnectionModes.Firmware, ref EI);

            if (!EI.ErrorDetected)
            {
                // Convert.ToByte throws OverflowException for a value above 255 in any of these
                // byte fields.
                LC5800.BuzzerVol = System.Convert.ToByte(m_MsgGConfig.LC.BuzzerVol);
                LC5800.CurrentLockTime = m_MsgDiag.LockTime;
                LC5800.DoorGroupName = EVVETIA.TalveVel.PLayer.Properties.Resources.StrUnknown;
                LC5800.DoorName = EVVETIA.TalveVel.PLayer.Properties.Resources.StrUnknown;
                LC5800.FailedAttemptPenalty = System.Convert.ToByte(m_MsgGConfig.LC.TamperShutdownTime);
                LC5800.LockFunction = m_MsgGConfig.LC.LockFunction;
                LC5800.LockID = m_MsgGConfig.LC.LockID;
                LC5800.LockModel = PCMULockTypes.EPlex5800;
                LC5800.PINLength = System.Convert.ToByte(m_MsgGConfig.LC.PINLength);
                LC5800.PMDuration = System.Convert.ToByte(m_MsgGConfig.LC.PassageHrs);
                LC5800.RemoteEnabled = m_MsgGConfig.LC.RemoteUnlockEnabled;
                LC5800.TamperCount = System.Convert.ToByte(m_MsgGConfig.LC.TamperCount);
                LC5800.UnlockTime = System.Convert.ToByte(m_MsgGConfig.LC.UnlockTime);
                LC5800.MasterAccessCredential = m_MsgGConfig.LC.MasterAccessCredential;
                LC5800.FIPSAssuranceLevel = m_MsgGConfig.LC.FIPSAssuranceLevel;
            }
            else
                CloseIR();            

            LCI = LC5800;
        }
        #endregion

        /// <summary>
        /// This function performs any application specific disconnection tasks.
        /// </summary>
        /// <param name="EI"></param>
        protected override void Disconnect(ConnectionModes CM, ref ErrorInfo EI)
        {
            // In Firmware mode with EI clear, sends MsgCloseRequest. In every other case no
            // message is sent. CloseIR runs in finally, so the link is closed even when the close
            // request fails or is skipped.
            try
            {
                if (ConnectionModes.Firmware == CM && !EI.ErrorDetected)
                {
                    MsgCloseRequest MCR = new MsgCloseRequest();
                    MCR.Send(ref m_IrStream, ref EI, false);
                }
            }
            catch (IOException)
            {
                EI.SetIfClear("IO Error while attempting to disconnect",
                    ErrorInfo.ErrorTypes.IOException);
            }
            catch (Exception ex)
            {
                LogMessages LogErr = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                LogErr.LogError("Unknown exception in Disconnect: " + ex.Message);
            }
            finally
            {
                this.CloseIR();
            }
        }
        #endregion //class methods

        #region class propeties
        /// <summary>
        /// Returns an empty string; no door name is read from the lock here.
        /// </summary>
        public override string ConnectedDoorName
        {
            get
            {
                return string.Empty;
            }
        }
        public override string AuditTimeStamp { get { return string.Empty; } }
        public override string ConnectedDoorGroupName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the lock's Serial number
        /// </summary>
        public uint ConnectedDoorID { get { return m_MsgGConfig.LC.LockID; } }
        #endregion //class properties
    }
}
