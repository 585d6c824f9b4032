/*
 * Drives the Synchronize button of the Standard, Enterprise and FIPS import screens from the main
 * window. Each test prepares files in a temporary transfer folder or saves stores, opens the
 * screen by its entry and presses Synchronize while a timer answers the modal boxes, then checks
 * files and stores. The constructor clears site data, saves DataSettings.xml and points
 * DataTransferPath at the folder; Dispose clears the data again, removes the folder and restores
 * the settings. Standard exchanges tab-separated text files, while Enterprise and FIPS exchange
 * .Enc store files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// 'Synchronize PC M-Unit Data with Host PC': the Standard, Enterprise and FIPS screens opened
    /// from the main window exchange data through a transfer folder when Synchronize is pressed.
    /// Their message boxes are answered as a user would, by a timer running in the box's loop.
    /// </summary>
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own transfer folder.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "ImportTests" + Guid.NewGuid().ToString("N"));
        private readonly string m_Settings = Path.Combine(SiteData.DataFolder, "DataSettings.xml");
        /// <summary>
        /// Null when no settings file existed, so Dispose deletes the file rather than writing one
        /// back.
        /// </summary>
        private readonly byte[] m_OldSettings;

        public ImportTests()
        {
            SiteData.Clear();
            m_OldSettings = File.Exists(m_Settings) ? File.ReadAllBytes(m_Settings) : null;
            Directory.CreateDirectory(m_Folder);
            // The screens find the transfer folder through this setting.
            AppSettings.DataTransferPath = m_Folder;
        }

        public void Dispose()
        {
            SiteData.Clear();
            // Checked first because a test may leave the folder missing.
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
            if (m_OldSettings == null)
                File.Delete(m_Settings);
            else
                File.WriteAllBytes(m_Settings, m_OldSettings);
        }

        /// <summary>
        /// Opens the screen, presses Synchronize and returns the texts of the message boxes shown,
        /// each answered Yes (OK boxes just close); 'Find Login File' is answered with loginFile.
        /// </summary>
        private static List<string> Synchronize(FormMain main, string entry, string loginFile = null)
        {
            UCImportFrom screen = MainWindowTests.Open<UCImportFrom>(main, entry);
            List<string> texts = new List<string>();
            // HashSet.Add returns false for a box already seen, so a box still open on the next
            // tick is neither recorded nor answered twice.
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer())
            {
                // A Windows Forms timer ticks on the UI thread, inside the loop of whatever modal
                // box is showing, so boxes opened during PerformClick still get answered.
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // ToArray takes a copy before any box is closed, because closing forms changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToArray())
                    {
                        if (box is EVVETIA.TalveVel.PLayer.FormBrowseForOperatorFile)
                        {
                            // What the '...' file dialog leaves when the user picks loginFile.
                            box.GetType().GetField("m_OperatorFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(box, loginFile);
                            box.GetType().GetField("m_OperatorFileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(box, Path.GetFileName(loginFile));
                            ((Button)box.Controls.Find("btnOK", true).Single()).PerformClick();
                            continue;
                        }
                        // The program's own box type keeps its text in the BoxText member; any
                        // other modal form gives its caption.
                        texts.Add(MainWindowTests.BoxText.DeclaringType.IsInstanceOfType(box) ? (string)MainWindowTests.BoxText.GetValue(box) : box.Text);
                        // Setting DialogResult on a modal form closes it; Yes answers question
                        // boxes, and OK boxes close all the same.
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                ((Button)screen.Controls.Find("btnImport", true).Single()).PerformClick();
            }
            // Runs after the timer is disposed, once PerformClick has returned.
            screen.CloseUC();
            return texts;
        }

        private static void Save(ConduitRemoting kind, string name, DataTable table)
        {
            DBStore_Standard store = new DBStore_Standard(kind);
            store.DBName = name;
            store.DBTable = table;
            // Asserts the save so a failed setup stops the test here and not at a later, less
            // clear check.
            Assert.True(store.Save());
        }

        [Fact]
        public void StandardUploadBringsItsDoorsIntoTheDoorTree()
        {
            // Two doors, each a DOOR line followed by one configuration line and one line per
            // user; the second door's values are checked below through door 34.
            File.WriteAllLines(Path.Combine(m_Folder, "EPLEX5000_UPLOAD.txt"), new[]
            {
                "DOOR 1",
                "04\tE\tD\t6\t05\t30\t3\t2\t12\t-1\tE\t04\tNorth Wing\tLobby\t2\tD\t8",
                "12345678\tAda Adams\t1\t0\tFF",
                "23456789\tBob Brown\t0\t0\tFF",
                "DOOR 2",
                "00\tD\tD\t4\t07\t10\t5\t1\t34\t255\tD\t07\tSouth Wing\tLab\t1\tD\t10",
                "34567890\tCy Clark\t2\t0\t12",
            });
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                Assert.Equal(new[] { "Transfer Complete" }, Synchronize(main, "Synchronize PC M-Unit Data with Host PC (Standard)"));
                // The upload file is consumed by a successful import.
                Assert.False(File.Exists(Path.Combine(m_Folder, "EPLEX5000_UPLOAD.txt")));

                Control download = MainWindowTests.Open<UCDownloadDoorsFromClient>(main, "Download Doors from Host PC");
                TreeView tree = MainWindowTests.Descendants(download).OfType<TreeView>().First();
                // Both uploaded doors appear under their groups with image index 0.
                Assert.Equal(new[] { "North Wing/Lobby/0", "South Wing/Lab/0" },
                    tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>().Select(d => g.Text + "/" + d.Text + "/" + d.ImageIndex)));
            }

            // What programming reads for door 34: its configuration and its users.
            LockConfig_Standard config = new LockConfig_Standard();
            // Reads the configuration store of door 34 written by the import.
            config.MapFromDBStore(0, 34);
            Assert.Equal("Lab", config.DoorName);
            Assert.Equal(4, config.PINLength);
            Assert.Equal(7, config.UnlockTime);
            Assert.Equal(10, config.TamperShutdownTime);
            Assert.Equal(5, config.TamperCount);
            Assert.Equal(255u, config.AuditEvents);
            Assert.Equal(LockFunctions.Storeroom, config.LockFunction);
            Assert.Equal(PCMULockTypes.EPlex2000, config.LockType);

            DBStore_Standard users = new DBStore_Standard(ConduitRemoting.MUGetDoorUsersResponse);
            users.DBName = "34";
            users.DBTable = new DoorUserListSet_Standard().Tables[0];
            users.UseCompression = true;
            Assert.True(users.Read());
            // Only the user from the second door's lines belongs to door 34.
            Assert.Equal("Cy Clark", users.DBTable.Rows.Cast<DataRow>().Single()["USERNAME"]);
        }

        [Fact]
        public void StandardAuditGoesToTheDownloadFileAndLeavesTheStore()
        {
            // Audit time 90061 s after 2000-01-01 (a Sunday); the lock's clock a month later.
            DoorAuditInfoSet_Standard audit = new DoorAuditInfoSet_Standard();
            // 90061 = 86400 + 3600 + 60 + 1, one day, one hour, one minute and one second, which
            // is the first time in the header line below.
            audit._Table.Add_TableRow(12, 90061, 0x0A0B0C0D, 16, 0x12345678);
            Save(ConduitRemoting.MUSaveDoorsAuditsResponse, "_202501021530", audit._Table);
            DoorAuditHeaderSet_Standard header = new DoorAuditHeaderSet_Standard();
            // 2682000 = 31 × 86400 + 3600, thirty-one days and one hour, the lock's time in the
            // header line; 612 appears there as "6.12".
            header._Table.Add_TableRow(12, 90061, 2682000, 612, "1.05", 1, 0, 4, 8);
            Save(ConduitRemoting.MUSaveAuditHeader_Standard, "", header._Table);

            using (FormMain main = MainWindowTests.StartMainWindow())
                Assert.Equal(new[] { "Transfer Complete" }, Synchronize(main, "Synchronize PC M-Unit Data with Host PC (Standard)"));

            Assert.Equal(new[]
            {
                "Site\tDoor\t12\tSun Jan 02 01:01:01 2000\tTue Feb 01 01:00:00 2000\t6.12\t1.05\t1\t00000000\t04\t08",
                "0A0B0C0D\tLock opened on valid access code\t12345678",
            }, File.ReadAllLines(Path.Combine(m_Folder, "EPLEX5000_DOWNLOAD.txt")));
            // After sending, the audit store is gone and the header store holds no rows.
            Assert.False(File.Exists(SiteData.StoreFile(ConduitRemoting.MUSaveDoorsAuditsResponse, "_202501021530")));
            DBStore_Standard headers = new DBStore_Standard(ConduitRemoting.MUSaveAuditHeader_Standard);
            headers.DBName = "";
            headers.DBTable = new DoorAuditHeaderSet_Standard()._Table;
            // Read's result is not asserted; only that no header rows remain.
            headers.Read();
            Assert.Empty(headers.DBTable.Rows);
        }

        /// <summary>
        /// The Host PC's files are made in the data folder through the store and moved to the
        /// transfer folder; the screen copies them back and sends out the audit not yet uploaded.
        /// </summary>
        private void CheckHostPCFilesInAndAuditOut(string entry, DataTable audit, string auditName, string loginFile)
        {
            // SiteData.Write produces the Host PC's MU*.Enc files in the data folder. Each is
            // recorded and moved out, so the data folder lacks them until the screen copies them
            // back.
            SiteData.Write();
            Dictionary<string, byte[]> hostFiles = new Dictionary<string, byte[]>();
            foreach (string file in Directory.GetFiles(SiteData.DataFolder, "MU*.Enc"))
            {
                hostFiles[Path.GetFileName(file)] = File.ReadAllBytes(file);
                File.Move(file, Path.Combine(m_Folder, Path.GetFileName(file)));
            }
            // The login file's content is arbitrary; it is only compared byte for byte after the
            // copy.
            File.WriteAllText(loginFile, "OK");
            hostFiles["MULoginResponse.Enc"] = File.ReadAllBytes(loginFile);
            // Saved after the move, so this audit store stays in the data folder as the one not
            // yet uploaded.
            Save(ConduitRemoting.MUSaveDoorsAuditsResponse, auditName, audit);
            byte[] auditBytes = File.ReadAllBytes(SiteData.StoreFile(ConduitRemoting.MUSaveDoorsAuditsResponse, auditName));

            using (FormMain main = MainWindowTests.StartMainWindow())
                Assert.Equal(new[] { "Transfer Complete" }, Synchronize(main, entry, loginFile));

            // The moved files plus the login response; a change in what SiteData.Write produces
            // changes this count.
            Assert.Equal(10, hostFiles.Count);
            foreach (KeyValuePair<string, byte[]> file in hostFiles)
                Assert.Equal(file.Value, File.ReadAllBytes(Path.Combine(SiteData.DataFolder, file.Key)));
            // The outgoing audit must be an exact copy of the saved store, named
            // MUSaveDoorsAuditsResponse + store name + .Enc.
            Assert.Equal(auditBytes, File.ReadAllBytes(Path.Combine(m_Folder, "MUSaveDoorsAuditsResponse" + auditName + ".Enc")));
        }

        [Fact]
        public void EnterpriseCopiesHostPCFilesInAndMarksTheAuditSent()
        {
            DoorAuditInfoSet_Enterprise audit = new DoorAuditInfoSet_Enterprise();
            audit._Table.Add_TableRow(0, 1, 16, 1, new DateTime(2026, 3, 4, 5, 6, 7), 1234, "", 7, 1, 0, 55, 0, 2);
            // "_" + group padded to 20 + door padded to 20 + "01" gives 1 + 20 + 20 + 2 = 43
            // characters.
            string name = "_" + "North Wing".PadRight(20) + "Lobby".PadRight(20) + "01";
            // The folder holds no login file: the user picks the one the Host PC left elsewhere.
            CheckHostPCFilesInAndAuditOut("Synchronize PC M-Unit Data with Host PC (Enterprise)", audit._Table, name,
                Path.Combine(Directory.CreateDirectory(Path.Combine(m_Folder, "login")).FullName, "MULoginResponse.Enc"));

            DBStore_Standard sent = new DBStore_Standard(ConduitRemoting.MUSaveDoorsAuditsResponse);
            sent.DBName = name;
            sent.DBTable = new DoorAuditInfoSet_Enterprise()._Table;
            Assert.True(sent.Read());
            // The Enterprise store stays in place and its row's LOCKAUDITID becomes -1, which
            // marks it as sent.
            Assert.Equal(-1, sent.DBTable.Rows[0]["LOCKAUDITID"]);
        }

        [Fact]
        public void FipsCopiesHostPCFilesInAndMovesTheAuditOut()
        {
            DoorAuditInfoSet_FIPS audit = new DoorAuditInfoSet_FIPS();
            audit._Table.Add_TableRow(0, 1, 16, 1, new DateTime(2026, 3, 4, 5, 6, 7), 1234, "", 7, 1, 0, 55, 0);
            CheckHostPCFilesInAndAuditOut("Synchronize PC M-Unit Data with Host PC (FIPS)", audit._Table, "4711",
                Path.Combine(m_Folder, "MULoginResponse.Enc"));
            // FIPS moves the audit out, so the store is gone from the data folder.
            Assert.False(File.Exists(SiteData.StoreFile(ConduitRemoting.MUSaveDoorsAuditsResponse, "4711")));
        }

        [Fact]
        public void MissingFolderIsCreatedAndReportsNoData()
        {
            // The folder is removed before the screen starts; the screen reports it missing, then
            // that no data was found, and leaves the folder created.
            Directory.Delete(m_Folder);
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                List<string> texts = Synchronize(main, "Synchronize PC M-Unit Data with Host PC (Standard)");
                Assert.Equal(2, texts.Count);
                Assert.StartsWith("Directory " + m_Folder + " Does not exist", texts[0]);
                Assert.Equal("No data found", texts[1]);
            }
            Assert.True(Directory.Exists(m_Folder));
        }
    }
}
