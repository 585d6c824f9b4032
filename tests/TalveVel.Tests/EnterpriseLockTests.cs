using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using LockStandIn;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// The Enterprise lock jobs against the lock stand-in in this process: a 5700 on the port of
    /// the tests' IrDALockAddress setting, a 950 on a free port reached through the serial port
    /// the program opens, a socat pty joined to it. The 950 holds 5 users and 8 audit events, the
    /// 5700 6 audit events.
    /// </summary>
    public class EnterpriseLockTests : IDisposable
    {
        /// <summary>
        /// Both lock kinds answer from this state, and tests may change it after the lock has
        /// started, as the diagnostic test does with PrivacyEngaged.
        /// </summary>
        private readonly LockState m_Lock = new LockState();
        /// <summary>
        /// Null until a test starts a lock, which is why Dispose checks it.
        /// </summary>
        private LockServer m_Server;
        private Process m_Socat;
        /// <summary>
        /// A random folder under the temp path, so the pty link cannot collide with another run;
        /// only Connect950 creates it.
        /// </summary>
        private readonly string m_PtyFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Holds the text of the settings file before the test, or null when there was no file, so
        /// Dispose can restore or delete it.
        /// </summary>
        private readonly string m_SettingsBackup;

        public EnterpriseLockTests()
        {
            SiteData.Clear();
            // Read first, so the file can be put back exactly as it was.
            m_SettingsBackup = File.Exists(GlobalValues.DataSettingsFile) ? File.ReadAllText(GlobalValues.DataSettingsFile) : null;

            LockAuditTypesInfoSet texts = new LockAuditTypesInfoSet();
            // Texts are stored for only three 5700 events, so audit rows for other events show no
            // text, as the nulls in the audit test show.
            foreach (var t in new[] { new { Event = AuditEvents5700.BATTERY_CONNECTED, Text = "Battery connected" },
                                      new { Event = AuditEvents5700.OPEN_PIN_ONLY, Text = "Opened with PIN" },
                                      new { Event = AuditEvents5700.LOCKED_BY_USER, Text = "Locked by user" } })
                texts._Table.Rows.Add(TalveVelConvert.ToDBIntVal(PCMULockTypes.EPlex5700), TalveVelConvert.ToDBEventVal(t.Event), t.Text);
            DBStore_Enterprise store = new DBStore_Enterprise(ConduitRemoting.MUGetGlobalInfoResponse);
            store.DBName = "LAD";
            store.DBTable = texts._Table;
            // Save must succeed, or the audit test would have no event texts to show.
            Assert.True(store.Save());

            m_Lock.DoorGroupName = "North Wing";
            m_Lock.DoorName = "Lobby";
            m_Lock.LockId = 5701;
            m_Lock.TamperCount = 5;
            m_Lock.TamperShutdownTime = 30;
            m_Lock.UnlockTime = 4;
            m_Lock.BuzzerVolume = 2;
            m_Lock.PinLength = 6;
            m_Lock.RemoteUnlockEnabled = true;
            // The diagnostic shows this as 5.87 V.
            m_Lock.BatteryMillivolts = 5870;
            // cardtype 0: a lock event; 1 a master, 3 an access user (user = PIN)
            foreach (var e in new[] { new { Minute = 0, Event = 0, User = 0, Pin = 0u }, new { Minute = 5, Event = 0, User = 3, Pin = 1234u },
                                      new { Minute = 10, Event = 1, User = 0, Pin = 0u }, new { Minute = 15, Event = 0, User = 1, Pin = 12345678u },
                                      new { Minute = 20, Event = 4, User = 3, Pin = 5555u }, new { Minute = 25, Event = 3, User = 3, Pin = 1234u } })
                m_Lock.FileEvents.Add(new AuditEvent { Time = new DateTime(2026, 3, 2, 8, e.Minute, 0), Event = e.Event, CardType = e.User, UserId = e.Pin });

            // The six 5700 events above fall on one morning five minutes apart, so the
            // newest-first audit grid runs from minute 25 back to minute 0.
            Solitaire950 s = m_Lock.Solitaire;
            // Shown unchanged as the Door ID and as the lock name on the audit screen.
            s.LockId = "0000950123";
            // Shown as Firmware Version 03.07.
            s.Version = "0307";
            // The configuration shows the last level, 4321, as the Room Level#.
            s.MasterLevels = new ushort[] { 1, 12, 123, 1234, 4321 };
            s.PassageBegin = "08:05";
            s.PassageEnd = "17:30";
            s.PassageDays = 0x1F | 0x80;                    // Monday to Friday and holidays
            s.LockType = 0x01 | 0x04 | 0x18;                // deadbolt, keycard passage, card reader
            s.ShutdownTime = 3;
            // The configuration shows these as "04 Jul" and "25 Dec", day and short month only.
            s.Holidays = new List<DateTime> { new DateTime(2026, 7, 4), new DateTime(2026, 12, 25) };
            // User i gets ID 1000+i, sequence i+1 and time zone i, and only user 2 is a resident.
            // So the configuration row for 1002 reads sequence 3, time zone 2, Resident.
            for (int i = 0; i < 5; i++)
                s.Users.Add(new Solitaire950User { UserId = 1000u + (uint)i, Sequence = (ushort)(i + 1), TimeZone = i, Resident = i == 2 });
            // Event i is at minute i for user 1000+i%5, with access type 0 when i is even and 6
            // when odd. Newest first, the top row is i=7: type 6 and user 1002.
            for (int i = 0; i < 8; i++)
                s.Events.Add(new Solitaire950Event { Time = new DateTime(2021, 3, 2, 9, i, 0), AccessType = (byte)(i % 2 == 0 ? 0 : 6),
                    UserId = 1000u + (uint)(i % 5), Sequence = 1, CardCreated = new DateTime(2021, 1, 1), CardCount = 1 });
        }

        public void Dispose()
        {
            // Each step is guarded, so a test that started no lock, or whose socat has already
            // ended, still cleans up.
            if (m_Server != null)
                m_Server.Stop();
            if (m_Socat != null && !m_Socat.HasExited)
                m_Socat.Kill();
            if (Directory.Exists(m_PtyFolder))
                Directory.Delete(m_PtyFolder, true);
            SiteData.Clear();
            // Restores the settings text the test began with, or removes a file the test created;
            // File.Delete does not throw on a missing file.
            if (m_SettingsBackup != null)
                File.WriteAllText(GlobalValues.DataSettingsFile, m_SettingsBackup);
            else
                File.Delete(GlobalValues.DataSettingsFile);
            // Deletes AUDIT.TXT from the working directory so it does not carry into the next
            // test.
            File.Delete("AUDIT.TXT");
        }

        private void Start5700()
        {
            // The server is kept so Dispose can stop it.
            m_Server = SiteData.StartLock(new Lock5700(m_Lock));
        }

        /// <summary>
        /// Starts the 950 and joins a pty to it with socat, as the README does; the program's COM
        /// port setting names the pty. The test host loads the serial-line stand-in (runsettings).
        /// </summary>
        private void Connect950()
        {
            m_Server = new LockServer(new Lock950(m_Lock));
            // Port 0 lets the system choose a free port, which is read back through m_Server.Port.
            m_Server.Start(0);
            Directory.CreateDirectory(m_PtyFolder);
            string pty = Path.Combine(m_PtyFolder, "ttyS950");
            // socat creates a raw pty with echo off, linked at the path. Because of wait-slave, it
            // connects to the lock's TCP port only once the pty is opened.
            m_Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + pty + ",wait-slave tcp:127.0.0.1:" + m_Server.Port) { UseShellExecute = false });
            // Polls every 20 ms, for up to 10 s, for socat to create the link; the port setting is
            // written after the wait whether or not the link appeared.
            for (DateTime end = DateTime.Now.AddSeconds(10); !File.Exists(pty) && DateTime.Now < end; Thread.Sleep(20)) { }
            // The program opens this path as its serial port.
            AppSettings.strCOMPort = pty;
        }

        private static string Text(Control form, string name)
        {
            return form.Controls.Find(name, true).Single().Text;
        }

        private static UCAuditLock_Enterprise AuditFromScreen(FormMain main, int lockType)
        {
            // In these tests, lock type index 0 chooses the 5700 and index 1 the 950.
            UCAuditLock_Enterprise audit = MainWindowTests.Open<UCAuditLock_Enterprise>(main, "Audit Lock (Enterprise)");
            ((ComboBox)audit.Controls.Find("comboBoxAuditLockType", true).Single()).SelectedIndex = lockType;
            // Get starts the audit and returns at once, so callers wait on btnDisplay or
            // lblActivity before checking results.
            MainWindowTests.Click(audit, "btnGet");
            return audit;
        }

        [Fact]
        public void LockConfigurationOfA950ShowsItsLayoutAndUsers()
        {
            // The 950 counts minutes since 1990 in 3 bytes, which lasts until November 2021.
            m_Lock.ClockSeconds = (uint)(new DateTime(2021, 1, 5, 10, 20, 0) - LockState.Y2K).TotalSeconds;
            // The lock and its pty are ready before the main window opens.
            Connect950();
            string text = null;
            string[][] users = null;
            using (FormMain main = MainWindowTests.StartMainWindow())
                MainWindowTests.InDialog<FormDoorConfig>(main, "Lock Configuration", 0, dialog =>
                {
                    MainWindowTests.Click(dialog, "btnGetConfig");
                    text = Text(dialog, "tbDiagnosticInfo");
                    // The dialog's GlacialList hosts a ListView, the only one in the dialog, so
                    // its rows give the user list, each row as its subitem texts.
                    users = MainWindowTests.Descendants(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>()
                        .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToArray()).ToArray();
                });

            // The configuration text separates its lines with CRLF, and splitting on that lets
            // each assertion match a whole line.
            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("Door ID: 0000950123", lines);
            Assert.Contains("Firmware Version: 03.07", lines);
            Assert.Contains("Lock Time: " + new DateTime(2021, 1, 5, 10, 20, 0), lines);
            // The download time is the time of the read, so it must fall within the last minute;
            // Substring(15) skips "Download Time: ".
            Assert.InRange(DateTime.Parse(lines.Single(l => l.StartsWith("Download Time: ")).Substring(15)), DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Contains("Lock Type: Card Reader", lines);
            Assert.Contains("Deadbolt: Y", lines);
            Assert.Contains("Shutdown: 3", lines);
            Assert.Contains("Passage Method: Keycard", lines);
            Assert.Contains("Passage Begin: 08:05", lines);
            Assert.Contains("Passage Days: Mo:Y,Tu:Y,We:Y,Th:Y,Fr:Y,Sa:N,Su:N,Hol:Y", lines);
            Assert.Contains("Room Level#: 4321", lines);
            Assert.Contains("25 Dec", lines);
            Assert.Contains("04 Jul", lines);
            Assert.Equal(5, users.Length);
            // User 1002 is at index 2, with sequence 3, time zone 2 and the only resident flag.
            Assert.Equal(new[] { "1002", "N/A", "N/A", "3", "2", "Resident" }, users[2]);
        }

        [Fact]
        public void LockConfigurationOfA5700ShowsItsSummary()
        {
            Start5700();
            string text = null;
            using (FormMain main = MainWindowTests.StartMainWindow())
                MainWindowTests.InDialog<FormDoorConfig>(main, "Lock Configuration", 0, dialog =>
                {
                    MainWindowTests.Click(dialog, "btnGetConfig");
                    text = Text(dialog, "tbDiagnosticInfo");
                });

            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            // The first twelve lines are compared in order, and the function and model texts come
            // from TalveVelConvert so the test follows its wording.
            Assert.Equal(new[] { "Group: North Wing", "Name: Lobby", "Function: " + TalveVelConvert.ToString(LockFunctions.Entry),
                "Model: " + TalveVelConvert.ToString(PCMULockTypes.EPlex5700), "Lock ID: 5701", "Tamper Count: 5", "Shutdown: 30 s",
                "Passage: 0 hrs", "PIN Length: 6", "Unlock Time: 4 s", "Remote: Enabled", "Buzzer Volume: Medium" }, lines.Take(12));
            // Only the date part of the time line is compared, so the test does not depend on the
            // minute of the read.
            Assert.StartsWith("Time: " + DateTime.Now.ToString("d MMM yy"), lines[12]);
        }

        [Fact]
        public void A5700SettingOutOfRangeIsNamed()
        {
            // 2 is outside what the program accepts for the failed attempt limit, so reading the
            // configuration must name it in the error.
            m_Lock.TamperCount = 2;
            Start5700();
            LockConfigInfo info;
            ErrorInfo EI = new ErrorInfo();
            // Called directly without a screen, so the error stays in EI.ErrorMsg.
            new LockInterface_Enterprise().PerformReadConfig(out info, ref EI);
            Assert.Equal("Invalid 5700 configuration: Invalid Failed Attempt Limit (2)", EI.ErrorMsg);
        }

        [Fact]
        public void LockDiagnosticOfA5700IsRefreshedEachSecond()
        {
            Start5700();
            string before = null, after = null;
            using (FormMain main = MainWindowTests.StartMainWindow())
                MainWindowTests.InDialog<FormDiagnosticDisplay>(main, "Lock Diagnostic", 0, dialog =>
                {
                    TextBox info = (TextBox)dialog.Controls.Find("tbDiagnosticInfo", true).Single();
                    MainWindowTests.Click(dialog, "btnStart");
                    // An empty result means no message box appeared before the diagnostic text
                    // filled.
                    Assert.Empty(MainWindowTests.WaitFor(() => info.Text.Length > 0));
                    before = info.Text;
                    // Changed while the dialog is polling, so the wait passes only once a later
                    // poll shows the change.
                    m_Lock.PrivacyEngaged = true;
                    Assert.Empty(MainWindowTests.WaitFor(() => info.Text.Contains("Privacy Switch: Engaged")));
                    after = info.Text;
                    ((ComboBox)dialog.Controls.Find("kcbSelectSystemType", true).Single()).SelectedIndex = 2;   // Standard ends the 5700 polling
                    // Waits past another one-second tick, after which the button must read &Start
                    // again, showing the polling has stopped.
                    DateTime ticked = DateTime.Now.AddSeconds(1.5);
                    Assert.Empty(MainWindowTests.WaitFor(() => DateTime.Now > ticked));
                    Assert.Equal("&Start", dialog.Controls.Find("btnStart", true).Single().Text);
                });

            // The 5870 mV reading is shown in volts with two decimals.
            Assert.Contains("Battery: 5.87 V", before);
            Assert.Contains("FW Version: 1.02.07", before);
            Assert.Contains("Lock Model: " + TalveVelConvert.ToString(PCMULockTypes.EPlex5700), before);
            Assert.Contains("Privacy Switch: Not Engaged", before);
            Assert.Contains("Lock Function: " + TalveVelConvert.ToString(LockFunctions.Entry), after);
        }

        [Fact]
        public void AuditOfA5700IsDisplayedAndStoredForTheDoorTree()
        {
            Start5700();
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCAuditLock_Enterprise audit = AuditFromScreen(main, 0);
                Button display = (Button)audit.Controls.Find("btnDisplay", true).Single();
                // Display is enabled only once the audit has finished, so the test waits for it.
                Assert.Empty(MainWindowTests.WaitFor(() => display.Enabled));
                MainWindowTests.Click(audit, "btnDisplay");
                DataGridView grid = MainWindowTests.AuditGrid(audit);
                Assert.Equal("Lobby", Text(audit, "lblLockName"));
                Assert.Equal(6, grid.Rows.Count);
                // Rows run newest first: minute 25 (event 3) gives Locked by user. Minutes 20 and
                // 10 have events with no stored text, so they show DBNull, which is mapped to null
                // for the comparison.
                Assert.Equal(new object[] { "Locked by user", null, "Opened with PIN", null, "Opened with PIN", "Battery connected" },
                             grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["EVENTNAME"].Value is DBNull ? null : r.Cells["EVENTNAME"].Value));
                Assert.Equal(new DateTime(2026, 3, 2, 8, 25, 0), grid.Rows[0].Cells["EVENTTIMESTAMP"].Value);
                // Row 2 is the minute-15 event of the master with PIN 12345678.
                Assert.Equal(12345678, grid.Rows[2].Cells["PIN"].Value);
            }

            // The audit was saved as a file whose name holds the door name padded to 20
            // characters.
            string stored = Directory.GetFiles(SiteData.DataFolder, "MUSaveDoorsAuditsResponse_*.Enc").Single();
            // Puts an empty file, named for another door, beside the real one, so the tree meets a
            // file it cannot read.
            File.WriteAllBytes(stored.Replace("Lobby".PadRight(20), "Unreadable".PadRight(20)), new byte[0]);
            UCDoorsTree_Enterprise tree = new UCDoorsTree_Enterprise();
            // ClosingBoxes returns the message boxes shown while populating, and none may appear
            // for the unreadable file.
            Assert.Empty(MainWindowTests.ClosingBoxes(tree.PopulateWithAudits));
            // Goes from the root to its one group and then to that group's one door; Single fails
            // if the unreadable file added a node.
            TreeNode door = MainWindowTests.Descendants(tree).OfType<TreeView>().First().Nodes[0].Nodes.Cast<TreeNode>().Single().Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Lobby".PadRight(20), door.Text);
            Assert.Equal(EPLEXLockFamilies.EPLEX5700, ((UCDoorsTree.NodeTag)door.Tag).LockFamily);
        }

        [Fact]
        public void AuditOfA950IsDisplayedNewestFirst()
        {
            Connect950();
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCAuditLock_Enterprise audit = AuditFromScreen(main, 1);
                Button display = (Button)audit.Controls.Find("btnDisplay", true).Single();
                Assert.Empty(MainWindowTests.WaitFor(() => display.Enabled));
                Assert.Equal("Audit Complete", Text(audit, "lblActivity"));
                Assert.Equal(100, ((ProgressBar)audit.Controls.Find("pbAuditProgress", true).Single()).Value);
                MainWindowTests.Click(audit, "btnDisplay");
                DataGridView grid = MainWindowTests.AuditGrid(audit);
                Assert.Equal("0000950123", Text(audit, "lblLockName"));
                // Events were stored oldest first at minutes 0 to 7, and the grid must show minute
                // 7 down to minute 0.
                Assert.Equal(Enumerable.Range(0, 8).Reverse().Select(i => (object)new DateTime(2021, 3, 2, 9, i, 0)),
                             grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CUR_DATE"].Value));
                Assert.Equal(new object[] { "Extend Deadbolt", "User" }, grid.Rows.Cast<DataGridViewRow>().Take(2).Select(r => r.Cells["ACCESS_DESC"].Value));
                // INS_NO holds the user as a long; row 0 is event 7, whose user is 1000+7%5.
                Assert.Equal((long)1002, grid.Rows[0].Cells["INS_NO"].Value);
            }
            // After a 950 audit, the program has stored the audit lock family as 1.
            Assert.Equal(1, AppSettings.AuditLockFamily);
        }

        [Fact]
        public void AFailed950AuditShowsItsMessages()
        {
            // Only Connect950 creates the folder, and this test never calls it, so the port path
            // does not exist.
            AppSettings.strCOMPort = Path.Combine(m_PtyFolder, "ttyS950");   // no lock, no port
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCAuditLock_Enterprise audit = AuditFromScreen(main, 1);
                Label activity = (Label)audit.Controls.Find("lblActivity", true).Single();
                List<string> boxes = MainWindowTests.WaitFor(() => activity.Text == "Failed to retrieve lock audit");
                // The last message box shown names the port that could not be opened.
                Assert.Equal("Unable to open the serial port " + AppSettings.strCOMPort, boxes.Last());
                // A failed audit leaves nothing to display.
                Assert.False(((Button)audit.Controls.Find("btnDisplay", true).Single()).Enabled);
            }
        }

        [Fact]
        public void AnEmpty950AuditIsComplete()
        {
            // With no events, the audit must still end as complete.
            m_Lock.Solitaire.Events.Clear();
            Connect950();
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCAuditLock_Enterprise audit = AuditFromScreen(main, 1);
                Label activity = (Label)audit.Controls.Find("lblActivity", true).Single();
                Assert.Empty(MainWindowTests.WaitFor(() => activity.Text == "Audit Complete"));
            }
        }
    }
}
