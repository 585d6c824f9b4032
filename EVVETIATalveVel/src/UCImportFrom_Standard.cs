/*
 * Reads door configuration from a tab-separated upload text file and writes lock audits to a
 * tab-separated download text file, both in a folder the caller passes. LoadFromEplexStandard
 * stores the window that owns the message boxes, then calls ExchangeData. When the upload file
 * exists, ExchangeData deletes the older configuration stores, saves a config store and a user
 * store for each door, then a door list of all doors, and deletes the upload file. It then scans
 * the data path for audit response stores, matches each to a saved audit header by AUDITTIME,
 * appends a header line and event lines to the download file, removes the used header and deletes
 * the audit file. A message box reports whether anything was found.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer.Properties;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;


namespace EVVETIA.TalveVel
{
	public class UCImportFrom_Standard : UCImportFrom
	{
        #region Variables
        /// <summary>
        /// Designer container; Dispose checks it for null before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Event text indexed by the LOCKEVENTID of an audit row, starting with id 0 as "Add access
        /// code". Its 62 entries cover ids 0 to 0x3D, so id 0x3E is written as "Unknown Event
        /// (0x3E)". Entries 28 to 31 hold only their own hex id as text. Reordering entries changes
        /// the text written for every stored id.
        /// </summary>
        internal static readonly string[] AuditEventDescriptions = new string[] 
        {
            "Add access code",
            "Enable access code",
            "Disable access code",
            "Delete access code",
            "Add manager code",
            "Enable manager code",
            "Disable manager code",
            "Delete manager code",
            "Add service code",
            "Enable service code",
            "Disable service code",
            "Delete service code",
            "Modify M-Unit code",
            "Activate M-Unit user",
            "Deactivate MUnit user",
            "Master's combination modified",
            "Lock opened on valid access code",
            "Manual programming started",
            "MUnit communication started",
            "Invalid code entered",
            "Expired (deleted) Service User",
            "Failed attempt penalty activated",
            "Modified Lock Function",
            "Access Refused - No DB/Privacy Privilege",
            "Access Refused - No Unlock Privilege",
            "Door Locked",
            "Latch Holdback Activated",
            "Latch Holdback Deactivated",
            "Event 0x1C",
            "Event 0x1D",
            "Event 0x1E",
            "Event 0x1F",
            "Enable Passage mode",
            "Disable Passage mode",
            "Enable lockout mode",
            "Disable lockout mode",
            "Enable all users",
            "Disable all users",
            "Delete all users",
            "Manual programming completed",
            "MUnit communication ended",
            "Retrieved audit report",
            "Key override usage detected",
            "Hard reset",
            "Set date",
            "Set time",
            "Save old Date/Time",
            "Deadbolt engaged",
            "Deadbolt retracted",
            "Battery connected",
            "Battery low detected",
            "Lock shutdown at low voltage",
            "Failed attempt penalty ended",
            "Deleted Active Service Users",
            "Enabled Remote Unlock",
            "Disabled Remote Unlock",
            "Executed Remote Unlock",
            "Thumbturn Test: Detected",
            "Thumbturn Test: Not Detected",
            "Door Unlocked",
            "Latch Holdback Enabled",
            "Latch Holdback Disabled"
        };
        #endregion

        #region Form Code
        /// <summary>
        /// Owner for every message box in ExchangeData. It is set only by LoadFromEplexStandard, so
        /// any other call to ExchangeData uses whatever value it held before, which is null at the
        /// start.
        /// </summary>
        private System.Windows.Forms.IWin32Window hWndOwner;

		/// <summary>
		/// Sets the owner first so that messages shown during the exchange already have it.
		/// </summary>
		public void LoadFromEplexStandard(DirectoryInfo di, System.Windows.Forms.IWin32Window owner)
		{
            hWndOwner = owner;
			ExchangeData(di);
		}

        #region Delete Old Files
        /// <summary>
        /// DeleteOldCfgFiles
        /// </summary>
        private void DeleteOldCfgFiles()
        {
            string[] sFiles;
            if (Directory.Exists(GlobalValues.DataPath))
            {
                sFiles = Directory.GetFiles(GlobalValues.DataPath, "DEBUG_MUGetDoorListResponse.xml");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "DEBUG_MUGetDoorInfoResponseCFG*.xml");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "DEBUG_MUGetDoorUsersResponse*.xml");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "DEBUG_MUGetDoorUsersResponse*.xml");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "MUGetDoorListResponse.Enc");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "MUGetDoorInfoResponseCFG*.Enc");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "MUGetDoorUsersResponse*.Enc");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }

                sFiles = Directory.GetFiles(GlobalValues.DataPath, "MUGetDoorUsersResponse*.Enc");
                foreach (string sFile in sFiles)
                {
                    File.Delete(sFile);
                }
            }
        }

        /// <summary>
        /// DeleteOldAuditFiles
        /// </summary>
        private void DeleteOldAuditFiles()
        {
            string[] sFiles;
            sFiles = Directory.GetFiles(GlobalValues.DataPath, "DEBUG_MUSaveDoorsAuditsResponse_*.xml");
            foreach (string sFile in sFiles)
            {
                File.Delete(sFile);
            }

            sFiles = Directory.GetFiles(GlobalValues.DataPath, "MUSaveDoorsAuditsResponse_*.Enc");
            foreach (string sFile in sFiles)
            {
                File.Delete(sFile);
            }
        }
        #endregion Delete Old File

        /// <summary>
        /// The two flags choose the final message: "no data found" when neither part ran, "transfer
        /// complete" otherwise. All exceptions end the whole import and are shown with the owner
        /// window.
        /// </summary>
        protected override void ExchangeData(DirectoryInfo di)
        {
            bool bConfigExchanged = false;
            bool bAuditExchanged = false;

            DoorConfigSet_Standard pConfigDataSet = new DoorConfigSet_Standard();
            DoorConfigSet_Standard cDoorConfigSet = new DoorConfigSet_Standard();

            string sText = string.Empty;
            // The folder path is joined to the file name with a backslash.
            string sUploadPath = di.FullName + "\\EPLEX5000_UPLOAD.txt";
            string sUserCode = string.Empty;
            string sDataTime = string.Empty;

            int nDoorID = 0;
            bool bIsLocked = false;
            int nLockCode = 0;
            int nUserCode = 0;
            int nManagerCode = 0;
            int nMasterCode = 0;
            int nPenaltyCode = 0;
            int nLockId = 0;
            uint uFirmwareVersion = 0;
            bool bExpired = false;
            LockFunctions lockFunctions = LockFunctions.Unknown;
            int nDoorNameLength = 0;
            bool bUsingLockoutKeypad = false;
            char[] seps = { '\t' };

            try
            {
                FileInfo file = new FileInfo(sUploadPath);
                
                // Without an upload file the config part is skipped and only audits are processed.
                if (file.Exists)
                {
                    bConfigExchanged = true;

                    // Runs before any line is parsed, so the old stores are already gone if
                    // parsing fails later.
                    DeleteOldCfgFiles();

                    // Closed only after every block has been read.
                    StreamReader sr = file.OpenText();

                    cDoorConfigSet.Clear();

                    // The loop condition reads one line and discards it, so each door block is
                    // preceded by one line of its own. If that line is the last in the file,
                    // ReadLine below returns null and Split throws NullReferenceException, which
                    // reaches the general handler.
                    while ((sText = sr.ReadLine()) != null)
                    {
                        sText = sr.ReadLine();
                        // A door line has at least 16 tab-separated fields: door id, locked flag,
                        // unused flag, lock code, user, manager, master and penalty codes, lock
                        // id, firmware, expired flag, hex lock functions, date/time, user code
                        // text, user line count and lockout keypad flag.
                        string[] words = sText.Split(seps);

                        nDoorID = Convert.ToInt32(words[0]);
                        // Flags are true only for the exact text "E"; any other text gives false.
                        bIsLocked = words[1].Equals("E");
                        bool bFutureUse1 = words[2].Equals("E");
                        nLockCode = Convert.ToInt32(words[3]);
                        nUserCode = Convert.ToInt32(words[4]);
                        nManagerCode = Convert.ToInt32(words[5]);
                        nMasterCode = Convert.ToInt32(words[6]);
                        nPenaltyCode = Convert.ToInt32(words[7]);
                        nLockId = Convert.ToInt32(words[8]);
                        int nFirmwareVersion = Convert.ToInt32(words[9]);
                        uFirmwareVersion = TalveVelConvert.ConvertToUInt32(nFirmwareVersion);
                        bExpired = words[10].Equals("E");
                        // Parsed as hexadecimal, e.g. "1A" gives 26.
                        int nLockFunctions = Convert.ToInt32(words[11], 16);
                        lockFunctions = TalveVelConvert.ToLockFunctions(nLockFunctions);
                        sDataTime = words[12];
                        sUserCode = words[13];
                        // The number of user lines that follow this door line and belong to it.
                        nDoorNameLength = Convert.ToInt32(words[14]);
                        bUsingLockoutKeypad = words[15].Equals("E");
                        Int32 nPCMULockType = Convert.ToInt32(PCMULockTypes.EPlex5000);
                        // Lines with only 16 fields keep the EPlex5000 default.
                        if (words.Length > 16)
                        {
                            nPCMULockType = Convert.ToInt32(words[16]);
                        }

                        // Cleared for each door, so each CFG store holds one row, while
                        // cDoorConfigSet keeps every door's row for the door list saved after the
                        // loop.
                        pConfigDataSet.Clear();
                        pConfigDataSet._Table.Add_TableRow(sUserCode, nUserCode, nMasterCode, nPenaltyCode, nManagerCode, bUsingLockoutKeypad, bExpired, sDataTime, true, nLockId, uFirmwareVersion, (int)TalveVelConvert.ToBHMAVal(lockFunctions), bIsLocked, nDoorID, TalveVelConvert.ToString(lockFunctions), nLockCode, nPCMULockType);
                        cDoorConfigSet._Table.Add_TableRow(sUserCode, nUserCode, nMasterCode, nPenaltyCode, nManagerCode, bUsingLockoutKeypad, bExpired, sDataTime, true, nLockId, uFirmwareVersion, (int)TalveVelConvert.ToBHMAVal(lockFunctions), bIsLocked, nDoorID, TalveVelConvert.ToString(lockFunctions), nLockCode, nPCMULockType);

                        DBStore_Standard cConfigData = new DBStore_Standard(ConduitRemoting.MUGetDoorInfoResponse);
                        cConfigData.DBTable = pConfigDataSet._Table;
                        // The enum name followed by the lock id, e.g. lock 123 gives "CFG123".
                        cConfigData.DBName = MUTablePrefixes.CFG.ToString() + nLockId.ToString();
                        cConfigData.Save();

                        DoorUserListSet_Standard pDUL = new DoorUserListSet_Standard();
                        pDUL.Clear();
                        // Reads exactly the counted lines; a count of 0 saves an empty user store
                        // for the door.
                        for (int i = 0; i < nDoorNameLength; i++)
                        {
                            sText = sr.ReadLine();
                            string[] cWords = sText.Split(seps);

                            // User lines hold PIN, name, user type, bitmap and valid time.
                            long nPIN = Convert.ToInt64(cWords[0]);
                            string sName = cWords[1];
                            int nNameType = Convert.ToInt32(cWords[2]);
                            UserTypes pUserType = TalveVelConvert.ToUserType(nNameType);
                            string sUserType = TalveVelConvert.ToString(pUserType);
                            byte nBitmap = Convert.ToByte(cWords[3]);
                            // Residence locks get the bit with value 4 added, e.g. bitmap 3
                            // becomes 7 and 4 stays 4.
                            if (lockFunctions == LockFunctions.Residence)
                            {
                                nBitmap = Convert.ToByte(nBitmap | 4);
                            }

                            int nValidTime = 0;
                            // "FF" in any letter case means no valid time and is stored as 0;
                            // other text is parsed as decimal.
                            if (cWords[4].ToUpper().CompareTo("FF") != 0)
                            {
                                nValidTime = Convert.ToInt32(cWords[4]);
                            }

                            string sValidDateTime = "N/A";
                            // Only service users get the valid time as text; all others keep
                            // "N/A".
                            if (pUserType == UserTypes.Service)
                                sValidDateTime = Convert.ToString(nValidTime);

                            pDUL._Table.Add_TableRow(nLockId, nPIN, sName, nNameType, sUserType, nBitmap, nValidTime, sValidDateTime);
                        }

                        DBStore_Standard cUsers = new DBStore_Standard(ConduitRemoting.MUGetDoorUsersResponse);
                        cUsers.DBTable = pDUL._Table;
                        // The user store is named by the bare lock id, unlike the prefixed config
                        // store.
                        cUsers.DBName = nLockId.ToString();
                        cUsers.UseCompression = true;
                        cUsers.Save();
                    }
                    sr.Close();
                    // Deleted after a full read, so the next import does not read the same doors
                    // again.
                    file.Delete();
                    
                    DBStore_Standard cData = new DBStore_Standard(ConduitRemoting.MUGetDoorListResponse);
                    cData.DBTable = cDoorConfigSet._Table;
                    // Saved once, after the loop, with all doors in one table under an empty name.
                    cData.DBName = string.Empty;
                    cData.Save();
                }

                // Created on first use and reused; each audit file is read into its first table.
                if (GlobalValues.CurrentDoorAuditSet_Standard == null)
                {
                    GlobalValues.CurrentDoorAuditSet_Standard = new DoorAuditInfoSet_Standard();
                }

                if (System.IO.Directory.Exists(GlobalValues.DataPath))
                {
                    // Takes every .Enc file; only names with the audit prefix are used below.
                    string[] pFiles = System.IO.Directory.GetFiles(GlobalValues.DataPath, "*.Enc");
                    foreach (string sName in pFiles)
                    {
                        FileInfo pFile = new FileInfo(sName);
                        // Lowercasing both sides makes the prefix test case-insensitive; the name
                        // must be longer than the prefix.
                        string sTemp = pFile.Name.ToLower();

                        if (sTemp.Length > "MUSaveDoorsAuditsResponse_".Length)
                        {
                            string sClip = sTemp.Substring(0, "MUSaveDoorsAuditsResponse_".Length);
                            string sCompare = "MUSaveDoorsAuditsResponse_".ToLower();

                            if (sClip.CompareTo(sCompare) == 0)
                            {
                                // Set as soon as a name matches, even if Read returns false, so
                                // the audit cleanup and the complete message still follow.
                                bAuditExchanged = true;

                                DBStore_Standard cAuditDB = new DBStore_Standard(ConduitRemoting.MUSaveDoorsAuditsResponse);
                                // The start is the prefix length minus one, so the key keeps the
                                // underscore: the name "MUSaveDoorsAuditsResponse_000000000123.Enc"
                                // lowercased gives "_000000000123". Names under 38 characters throw
                                // ArgumentOutOfRangeException, which the ArgumentException handler
                                // reports and which ends the import.
                                cAuditDB.DBName = sTemp.Substring("MUSaveDoorsAuditsResponse_".Length - 1, 13);
                                cAuditDB.DBTable = GlobalValues.CurrentDoorAuditSet_Standard.Tables[0];
                                
                                // When Read returns false the file is skipped and left for
                                // DeleteOldAuditFiles.
                                bool bExists = cAuditDB.Read();
                                if (bExists)
                                {
                                    DBStore_Standard pAuditHeaderDB = new DBStore_Standard(ConduitRemoting.MUSaveAuditHeader_Standard);
                                    
                                    DoorAuditHeaderSet_Standard cHeaderSet = new DoorAuditHeaderSet_Standard();

                                    pAuditHeaderDB.DBName = string.Empty;
                                    pAuditHeaderDB.DBTable = cHeaderSet._Table;

                                    // All saved audit headers are read into a fresh set for each
                                    // audit file.
                                    pAuditHeaderDB.Read();

                                    uint nAudtTime = 0;
                                    uint nLockTime = 0;
                                    uint nBatteryVoltage = 0;
                                    string sFwVersion = string.Empty;
                                    uint nNumEvents = 0;
                                    uint nLockFunction = 0;
                                    int nTimeCorrection = 0;
                                    int nLockModel = 0;
                                    bool bFound = false;
                                    // Stops at the first header whose AUDITTIME equals the
                                    // AUDITTIME of the audit's first row.
                                    for (int i = 0; (i < pAuditHeaderDB.DBTable.Rows.Count) && (!bFound); i++)
                                    {
                                        if ((Convert.ToUInt32(pAuditHeaderDB.DBTable.Rows[i]["AUDITTIME"]) == (Convert.ToInt32(cAuditDB.DBTable.Rows[0]["AUDITTIME"]))))
                                        {
                                            nAudtTime = Convert.ToUInt32(pAuditHeaderDB.DBTable.Rows[i]["AUDITTIME"]);
                                            nLockTime = Convert.ToUInt32(pAuditHeaderDB.DBTable.Rows[i]["LOCKTIME"]);
                                            nBatteryVoltage = Convert.ToUInt32(pAuditHeaderDB.DBTable.Rows[i]["BATTERYVOLTAGE"]);
                                            sFwVersion = Convert.ToString(pAuditHeaderDB.DBTable.Rows[i]["FWVERSION"]);
                                            nNumEvents = Convert.ToUInt32(pAuditHeaderDB.DBTable.Rows[i]["NUMEVENTS"]);
                                            nTimeCorrection = Convert.ToInt32(pAuditHeaderDB.DBTable.Rows[i]["TIMECORRECTION"]);
                                            nLockFunction = Convert.ToUInt32(pAuditHeaderDB.DBTable.Rows[i]["LOCKFUNCTION"]);
                                            // A null LOCKMODEL leaves 0, which skips the remap
                                            // below and is written as "00".
                                            if (!pAuditHeaderDB.DBTable.Rows[i].IsNull("LOCKMODEL"))
                                            {                                                
                                                nLockModel = Convert.ToInt32(pAuditHeaderDB.DBTable.Rows[i]["LOCKMODEL"]);
                                            }
                                            // Only model 9 has its lock function remapped; other
                                            // values are written unchanged.
                                            if (nLockModel == 9) // EPL950
                                            {
                                                // Get the EPL950 device lock function
                                                if (nLockFunction == 84) // Office => Security Office
                                                {
                                                    nLockFunction = 0x36; // Security Office
                                                }
                                                else if (nLockFunction == 100) // Passage
                                                {
                                                    nLockFunction = 0x40;  // Passage
                                                }
                                                else if (nLockFunction == 101) // Lockout
                                                {
                                                    nLockFunction = 0x41;  // Lockout                                                    
                                                }
                                            }
                                            bFound = true;
                                            // The header row is deleted and the store saved right
                                            // away, so each header is used by one audit only.
                                            pAuditHeaderDB.DBTable.Rows[i].Delete();
                                            pAuditHeaderDB.Save();
                                        }
                                    }

                                    // Without a matching header nothing is written and the audit
                                    // file stays until DeleteOldAuditFiles removes it.
                                    if ( bFound )
                                    {
                                        string sDownloadPath = di.FullName + "\\EPLEX5000_DOWNLOAD.txt";

                                        file = new FileInfo(sDownloadPath);

                                        // Opened in append mode, so every audit adds its lines
                                        // after those of earlier audits and earlier imports.
                                        StreamWriter pOutput = new StreamWriter(file.Open(FileMode.Append, FileAccess.Write));

                                        // "Site" and "Door" are written as literal text.
                                        pOutput.Write("Site" + "\t");
                                        pOutput.Write("Door" + "\t");

                                        // Lock Name
                                        nLockId = Convert.ToInt32(cAuditDB.DBTable.Rows[0]["LOCKID"]);
                                        pOutput.Write(Convert.ToString(nLockId) + "\t");
                                        
                                        // Audit Time
                                        DateTime dt = new DateTime(2000, 1, 1);
                                        // The value counts seconds from 2000-01-01 00:00:00. For
                                        // example, 90061 splits into 25 h, 1 min and 1 s, and
                                        // because TimeSpan accepts more than 23 hours the date
                                        // becomes 2000-01-02 01:01:01, written as "Sun Jan 02
                                        // 01:01:01 2000".
                                        int nHours = Convert.ToInt32(nAudtTime / 3600);
                                        nAudtTime -= (Convert.ToUInt32(nHours * 60 * 60));
                                        int nMinutes = Convert.ToInt32(nAudtTime / 60);
                                        nAudtTime -= Convert.ToUInt32(nMinutes * 60);
                                        int nSeconds = Convert.ToInt32(nAudtTime);
                                        TimeSpan cTimeSpan = new TimeSpan(nHours, nMinutes, nSeconds);
                                        dt += cTimeSpan;

                                        string sDayOfWeek = string.Empty;
                                        // Fixed English names that do not depend on the current
                                        // culture; the default case cannot occur.
                                        switch (dt.DayOfWeek)
                                        {
                                            case DayOfWeek.Sunday:
                                                sDayOfWeek = "Sun";
                                                break;

                                            case DayOfWeek.Monday:
                                                sDayOfWeek = "Mon";
                                                break;

                                            case DayOfWeek.Tuesday:
                                                sDayOfWeek = "Tue";
                                                break;

                                            case DayOfWeek.Wednesday:
                                                sDayOfWeek = "Wed";
                                                break;

                                            case DayOfWeek.Thursday:
                                                sDayOfWeek = "Thu";
                                                break;

                                            case DayOfWeek.Friday:
                                                sDayOfWeek = "Fri";
                                                break;

                                            case DayOfWeek.Saturday:
                                                sDayOfWeek = "Sat";
                                                break;

                                            default:
                                                break;
                                        }

                                        string sMonth = string.Empty;
                                        switch (dt.Month)
                                        {
                                            case 1:
                                                sMonth = "Jan";
                                                break;

                                            case 2:
                                                sMonth = "Feb";
                                                break;

                                            case 3:
                                                sMonth = "Mar";
                                                break;

                                            case 4:
                                                sMonth = "Apr";
                                                break;

                                            case 5:
                                                sMonth = "May";
                                                break;

                                            case 6:
                                                sMonth = "Jun";
                                                break;

                                            case 7:
                                                sMonth = "Jul";
                                                break;

                                            case 8:
                                                sMonth = "Aug";
                                                break;

                                            case 9:
                                                sMonth = "Sep";
                                                break;

                                            case 10:
                                                sMonth = "Oct";
                                                break;

                                            case 11:
                                                sMonth = "Nov";
                                                break;

                                            case 12:
                                                sMonth = "Dec";
                                                break;

                                            default:
                                                break;
                                        }
                                        // Day, hour, minute and second are padded to two digits,
                                        // the year to four.
                                        string sDateTime = string.Format("{0:s} {1:s} {2:d2} {3:d2}:{4:d2}:{5:d2} {6:d4}",
                                            sDayOfWeek, sMonth, dt.Day,
                                            dt.Hour, dt.Minute, dt.Second, dt.Year);
                                        pOutput.Write(sDateTime + "\t");
    
                                        // Lock Time
                                        dt = new DateTime(2000, 1, 1);
                                        // Same conversion as the audit time, applied to the lock's
                                        // own clock value.
                                        nHours = Convert.ToInt32(nLockTime / 3600);
                                        nLockTime -= (Convert.ToUInt32(nHours * 60 * 60));
                                        nMinutes = Convert.ToInt32(nLockTime / 60);
                                        nLockTime -= Convert.ToUInt32(nMinutes * 60);
                                        nSeconds = Convert.ToInt32(nLockTime);
                                        cTimeSpan = new TimeSpan(nHours, nMinutes, nSeconds);
                                        dt += cTimeSpan;


                                        // The first three letters of the DayOfWeek name and the
                                        // invariant month abbreviations give the same text as the
                                        // switches above.
                                        string sTimeDate = string.Format("{0:s} {1:s} {2:d2} {3:d2}:{4:d2}:{5:d2} {6:d4}",
                                            dt.DayOfWeek.ToString().Substring(0, 3), System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(dt.Month), dt.Day,
                                            dt.Hour, dt.Minute, dt.Second, dt.Year);
                                        pOutput.Write(sTimeDate + "\t");
                                        // Lock Voltage
                                        pOutput.Write(String.Format("{0:d}.{1:d02}\t", (nBatteryVoltage / 100), (nBatteryVoltage % 100)));

                                        // Firmware version
                                        pOutput.Write(sFwVersion + "\t");
                                        // Number of events for this audit
                                        pOutput.Write(nNumEvents.ToString() + "\t");
                                        // Time correction
                                        pOutput.Write(String.Format("{0:X08}\t", nTimeCorrection));
                                        // Lock Function
                                        pOutput.Write(String.Format("{0:d02}\t", nLockFunction));
                                        // Last header field, written without a trailing tab before
                                        // the line break.
                                        pOutput.Write(String.Format("{0:d02}", nLockModel));

                                        pOutput.Write(pOutput.NewLine);

                                        // One line per audit row: event time, description and PIN.
                                        for (int i = 0; i < cAuditDB.DBTable.Rows.Count; i++)
                                        {
                                            uint nTime = Convert.ToUInt32(cAuditDB.DBTable.Rows[i]["EVENTTIME"]);
                                            // The event time is written as eight hex digits and
                                            // not converted to a date like the header times.
                                            string sEventTime = String.Format("{0:X08}", nTime);
                                            pOutput.Write(sEventTime + "\t");
                                            uint nEventID = Convert.ToUInt32(cAuditDB.DBTable.Rows[i]["LOCKEVENTID"]);
                                            string sEventDesc = string.Empty;
                                            // The id is unsigned, so only ids past the table end
                                            // need the fallback text.
                                            if (nEventID < AuditEventDescriptions.Length)
                                            {
                                                sEventDesc = AuditEventDescriptions[nEventID];
                                            }
                                            else
                                            {
                                                sEventDesc = String.Format("Unknown Event (0x{0:X02})", nEventID);
                                            }
                                            pOutput.Write(sEventDesc + "\t");
                                            uint uPIN = Convert.ToUInt32(cAuditDB.DBTable.Rows[i]["PIN"]);
                                            // Eight hex digits, e.g. PIN 1234 becomes "000004D2".
                                            pOutput.Write(String.Format("{0:X08}", uPIN));
                                            pOutput.Write(pOutput.NewLine);
                                        }

                                        pOutput.Close();
                                        // Deleted only after its lines were written and the file
                                        // closed.
                                        File.Delete(sName);
                                    }
                                }
                            }
                        }                        
                    }                    
                }


                if (bAuditExchanged)
                {
                    // Runs when any audit name matched, clearing files that were skipped or left
                    // without a header.
                    DeleteOldAuditFiles();
                }

                if (!bConfigExchanged && !bAuditExchanged)
                {
                    MessageBox.Show(hWndOwner, Resources.StrSyncNoDataFound, GlobalValues.AppHeader, 
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(hWndOwner, Resources.StrSyncTransferComplete, GlobalValues.AppHeader, 
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (ArgumentException ex)
            {
                // Also catches ArgumentOutOfRangeException from Substring; FormatException and
                // OverflowException from Convert go to the general handler instead.
                MessageBox.Show(hWndOwner, "Error while exchanging data:\n" + ex.Message, GlobalValues.AppHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch (DirectoryNotFoundException ex)
            {
                MessageBox.Show(hWndOwner, "Directory not found while exchanging data:\n" + ex.Message, GlobalValues.AppHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(hWndOwner, "Error while exchanging data:\n" + ex.Message, GlobalValues.AppHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

		/// <summary>
		/// Releases the designer container before the base control; when disposing is false only
		/// the base runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion
		#endregion Form Code
	}
}
