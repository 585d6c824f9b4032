/*
 * Drives the Standard lock screens and LockInterface_Standard end to end against a LockServer that
 * answers through StandardLock. Each test gets a fresh instance, as xUnit does. The constructor
 * stores door 42's configuration and users and starts the server, and Dispose stops it and wipes
 * the store. StandardLock and the test share one LockState, so a test can set what the lock holds
 * beforehand and inspect what the program wrote afterwards. One test swaps in RecordingLock
 * through StartServer to capture raw request frames.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using LockStandIn;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// The Standard lock jobs against the lock stand-in answering as a Standard lock, started in
    /// this process on the port of the tests' IrDALockAddress setting. Door 42 "Front Door"
    /// (Privacy, 5000) and its three users are written through the program's store as the
    /// transfer-folder import writes them.
    /// </summary>
    public class StandardLockTests : IDisposable
    {
        private const int DoorId = 42;
        /// <summary>
        /// This state is handed to StandardLock in the constructor and read back by the assertions,
        /// so it is the lock's memory for the whole test.
        /// </summary>
        private readonly LockState m_Lock = new LockState();
        private LockServer m_Server;

        public StandardLockTests()
        {
            SiteData.Clear();
            DoorConfigSet_Standard cfg = new DoorConfigSet_Standard();
            // The same single-row table serves as both the door list and door 42's configuration
            // file.
            cfg._Table.Add_TableRow("Front Door", 5, 4, 2, 30, false, true, "Main Site", true, DoorId, 0x00FF00FF, 15, true, 3, "Privacy", 6, 8);
            SiteData.Save(ConduitRemoting.MUGetDoorListResponse, "", cfg._Table, false);
            SiteData.Save(ConduitRemoting.MUGetDoorInfoResponse, "CFG" + DoorId, cfg._Table, false);
            DoorUserListSet_Standard users = new DoorUserListSet_Standard();
            // Each user row carries door id, PIN, name, type id, type name, then the two values
            // later read back as flags and expiry.
            users._Table.Add_TableRow(DoorId, 12345678, "Ann", 1, "Master", 0, 0, "N/A");
            users._Table.Add_TableRow(DoorId, 23456789, "Ben", 2, "Manager", 4, 0, "N/A");
            users._Table.Add_TableRow(DoorId, 34567890, "Cat", 4, "Service", 0, 12, "12");
            SiteData.Save(ConduitRemoting.MUGetDoorUsersResponse, DoorId.ToString(), users._Table, true);

            m_Lock.LockFunction = "Privacy";
            StartServer(new StandardLock(m_Lock));
        }

        public void Dispose()
        {
            m_Server.Stop();
            SiteData.Clear();
        }

        private void StartServer(ILockProtocol protocol)
        {
            // The old server is stopped first because the new one binds the same configured port.
            if (m_Server != null)
                m_Server.Stop();
            m_Server = SiteData.StartLock(protocol);
        }

        [Fact]
        public void ProgramDoorLeavesTheDoorsConfigurationAndUsersInTheLock()
        {
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCProgramDoor_Standard screen = MainWindowTests.Open<UCProgramDoor_Standard>(main, "Program Door (Standard)");
                DoorViewTests.SelectDoor(screen, "Front Door");
                string door = SiteData.StoreFile(ConduitRemoting.MUGetDoorInfoResponse, "CFG" + DoorId);
                byte[] stored = System.IO.File.ReadAllBytes(door);
                // Replacing the file with an empty config table makes the first Program attempt
                // fail with a read error. The saved bytes are then restored so the second attempt
                // succeeds.
                SiteData.Save(ConduitRemoting.MUGetDoorInfoResponse, "CFG" + DoorId, new DoorConfigSet_Standard()._Table, false);   // a door file without its door
                Button program = (Button)screen.Controls.Find("btnProgram", true).Single();
                MainWindowTests.Click(screen, "btnProgram");
                // The program button becoming enabled again marks the end of the failed attempt.
                Assert.StartsWith("Unable to read Door File: ", MainWindowTests.WaitFor(() => program.Enabled).Single());
                System.IO.File.WriteAllBytes(door, stored);
                MainWindowTests.Click(screen, "btnProgram");
                Label activity = (Label)screen.Controls.Find("lblActivity", true).Single();
                Assert.Empty(MainWindowTests.WaitFor(() => activity.Text == "Programming Complete"));
            }

            Assert.Equal((uint)DoorId, m_Lock.LockId);
            Assert.Equal("Privacy", m_Lock.LockFunction);
            // Each expected value comes from the stored row: unlock 5, tamper count 4, buzzer 2,
            // shutdown 30, passage 3 and PIN length 6.
            Assert.Equal(new[] { 3, 6, 5, 30, 4, 2 }, new[] { m_Lock.PassageHours, m_Lock.PinLength, m_Lock.UnlockTime,
                m_Lock.TamperShutdownTime, m_Lock.TamperCount, m_Lock.BuzzerVolume });
            Assert.True(m_Lock.RemoteUnlockEnabled);
            Assert.Equal(0x00FF00FFu, m_Lock.AuditEventMask);
            DateTime now = DateTime.Now;
            // The lock clock counts seconds from LockState.Y2K. During daylight saving the program
            // is expected to write local time one hour behind, and the check allows a 5-second
            // drift either way.
            Assert.InRange((LockState.Y2K.AddSeconds(m_Lock.ClockSeconds) - (now.IsDaylightSavingTime() ? now.AddHours(-1) : now)).TotalSeconds, -5, 5);
            // Users are numbered 1 to 3 in row order. The third row (PIN 34567890, type 4, flags
            // 0, expiry 12) becomes "3:34567890:4:0:12".
            Assert.Equal(new[] { "1:12345678:1:0:0", "2:23456789:2:4:0", "3:34567890:4:0:12" },
                m_Lock.Users.Select(u => string.Join(":", u.UserId, u.Pin, u.Type, u.Flags, u.Expiry)));
            // A successful programming run leaves exactly one event in the lock, the programmed
            // event.
            Assert.Equal(StandardLock.ProgrammedEvent, m_Lock.RecordedEvents.Single().Event);
        }

        [Fact]
        public void ALockOfAnotherDoorIsProgrammedOnlyWhenItsIDMayBeOverwritten()
        {
            // A lock id of 7 differs from door 42, so the first Program attempt must be refused
            // until ID overwrite is allowed.
            m_Lock.LockId = 7;
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCProgramDoor_Standard screen = MainWindowTests.Open<UCProgramDoor_Standard>(main, "Program Door (Standard)");
                DoorViewTests.SelectDoor(screen, "Front Door");
                Label activity = (Label)screen.Controls.Find("lblActivity", true).Single();
                Label door = (Label)screen.Controls.Find("lblSelectedDoor", true).Single();
                Assert.Equal("Front Door", door.Text);
                MainWindowTests.Click(screen, "btnProgram");
                Assert.Equal(new[] { "This lock is currently configured with Lock ID 7, but you are attempting to overwrite it as Lock ID 42.\nTo do so, you must enable overwriting Lock ID (Overwrite criteria)" },
                    MainWindowTests.WaitFor(() => activity.Text == "Programming Failed"));
                TreeView tree = MainWindowTests.Descendants(screen).OfType<TreeView>().First();
                // Moving the selection to the tree's first child clears both the activity and
                // selected-door labels. This shows a stale result does not outlive a change of
                // selection.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                MainWindowTests.Pump();
                Assert.Equal("", activity.Text);
                Assert.Equal("", door.Text);

                DoorViewTests.SelectDoor(screen, "Front Door");
                // Checking chbOverrideID in the criteria dialog turns on ID overwrite, which the
                // lblCriteria text then reports.
                MainWindowTests.Click(screen, "btnSetOverrideCriteria");
                UCSetOverwriteCriteria criteria = MainWindowTests.Descendants(screen).OfType<UCSetOverwriteCriteria>().Single();
                ((CheckBox)criteria.Controls.Find("chbOverrideID", true).Single()).Checked = true;
                MainWindowTests.Click(criteria, "btnOK");
                Assert.Equal("Current Overwrite Selection: ID", screen.Controls.Find("lblCriteria", true).Single().Text);
                MainWindowTests.Click(screen, "btnProgram");
                Assert.Empty(MainWindowTests.WaitFor(() => activity.Text == "Programming Complete"));
            }
            Assert.Equal((uint)DoorId, m_Lock.LockId);
        }

        [Fact]
        public void AuditOfTwelveEventsAppearsInTheStoredAudits()
        {
            m_Lock.LockId = DoorId;
            // Event i happens at minute i. Even i gives event 16 and odd i gives 25, and user ids
            // cycle 1, 2, 3. So row 1 is event 25 from user 2.
            for (int i = 0; i < 12; i++)
                m_Lock.FileEvents.Add(new AuditEvent { Time = new DateTime(2026, 3, 2, 9, i, 0), Event = i % 2 == 0 ? 16 : 25, UserId = (uint)(i % 3 + 1) });
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCAuditLock_Standard audit = MainWindowTests.Open<UCAuditLock_Standard>(main, "Audit Lock (Standard)");
                MainWindowTests.Click(audit, "btnGet");
                Label activity = (Label)audit.Controls.Find("lblActivity", true).Single();
                // Waiting for AuditThreadCount to reach zero lets background audit work finish
                // before the screen is read and then closed.
                Assert.Empty(MainWindowTests.WaitFor(() => activity.Text == "Audit Complete" && GlobalValues.AuditThreadCount == 0));
                Assert.Equal("Lock ID: 42", audit.Controls.Find("lblLockID", true).Single().Text);
                MainWindowTests.Click(audit, "btnDisplay");
                Assert.Equal("42", audit.Controls.Find("lblLockName", true).Single().Text);
                Assert.Equal(12, MainWindowTests.AuditGrid(audit).Rows.Count);
                audit.CloseUC();
                // A zero-byte audit file under another name sits beside lock 42's audits, so the
                // stored-audits view must still list and open 42.
                System.IO.File.WriteAllBytes(SiteData.StoreFile(ConduitRemoting.MUSaveDoorsAuditsResponse, "_999999999999"), new byte[0]);

                UCViewLockAudits_Standard stored = MainWindowTests.Open<UCViewLockAudits_Standard>(main, "Stored Audits (Standard)");
                TreeView tree = MainWindowTests.Descendants(stored).OfType<TreeView>().First();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "42");
                MainWindowTests.Click(stored, "btnView");
                DataGridView grid = MainWindowTests.Descendants(stored).OfType<DataGridView>().Single();
                Assert.Equal(12, grid.Rows.Count);
                Assert.Equal(Enumerable.Range(0, 12).Select(i => new DateTime(2026, 3, 2, 9, i, 0)),
                    grid.Rows.Cast<DataGridViewRow>().Select(r => (DateTime)r.Cells["Time"].Value));
                // Row 0 is event 16 and row 1 is event 25 with user 2. This pins the text each
                // event code shows and the user id placed in the PIN column.
                Assert.Equal("Lock opened on valid access code", grid.Rows[0].Cells["Event"].Value);
                Assert.Equal("Door Locked", grid.Rows[1].Cells["Event"].Value);
                Assert.Equal(2u, grid.Rows[1].Cells["PIN"].Value);
            }
        }

        [Fact]
        public void LockConfigurationShowsWhatTheLockHolds()
        {
            // Only these four fields are set; the other lines below show LockState defaults, such
            // as "Shutdown: 0 s" and "Buzzer Volume: Off".
            m_Lock.LockId = 4321;
            m_Lock.TamperCount = 6;
            m_Lock.PinLength = 7;
            m_Lock.RemoteUnlockEnabled = true;
            string text = null;
            using (FormMain main = MainWindowTests.StartMainWindow())
                MainWindowTests.InDialog<FormDoorConfig>(main, "Lock Configuration", 2, dialog =>
                {
                    MainWindowTests.Click(dialog, "btnGetConfig");
                    text = dialog.Controls.Find("tbDiagnosticInfo", true).Single().Text;
                });
            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(new[] { "Function: Privacy", "Model: E-Plex 5000", "Lock ID: 4321", "Tamper Count: 6", "Shutdown: 0 s",
                "Passage: 0 hrs", "PIN Length: 7", "Unlock Time: 2 s", "Remote: Enabled", "Buzzer Volume: Off" }, lines.Take(10));
            // The eleventh line holds the lock time, checked separately because it moves with the
            // clock.
            AssertLockTime(lines[10], "Time: ", "d MMM yy, HH:mm:ss");
        }

        [Fact]
        public void LockDiagnosticShowsTheLocksReadings()
        {
            m_Lock.Model = "3000";
            m_Lock.BatteryMillivolts = 5870;
            m_Lock.StandardFirmware = "2.13";
            string text = null;
            using (FormMain main = MainWindowTests.StartMainWindow())
                MainWindowTests.InDialog<FormDiagnosticDisplay>(main, "Lock Diagnostic", 2, dialog =>
                {
                    TextBox info = (TextBox)dialog.Controls.Find("tbDiagnosticInfo", true).Single();
                    MainWindowTests.Click(dialog, "btnStart");
                    // Pumps window messages for up to 10 seconds until the diagnostic text
                    // appears. The second click on btnStart then stops the run.
                    for (DateTime end = DateTime.Now.AddSeconds(10); info.Text.Length == 0 && DateTime.Now < end; Thread.Sleep(20))
                        Application.DoEvents();
                    text = info.Text;
                    MainWindowTests.Click(dialog, "btnStart");
                });
            string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Contains("Model: E-Plex 3000", lines);
            // 5870 millivolts shows as "5.87 V".
            Assert.Contains("Battery Voltage: 5.87 V", lines);
            Assert.Contains("Firmware Version: 2.13", lines);
            Assert.Contains("Lock Function: 15 (Privacy)", lines);
            AssertLockTime(lines.Single(l => l.StartsWith("Lock Time: ")), "Lock Time: ", "dd MMM yyyy, HH:mm:ss");
        }

        /// <summary>
        /// Parses the shown time in the current culture after its label. It must lie within 5
        /// seconds of the lock clock measured from LockState.Y2K.
        /// </summary>
        private void AssertLockTime(string line, string label, string format)
        {
            DateTime shown = DateTime.ParseExact(line.Substring(label.Length), format, System.Globalization.CultureInfo.CurrentCulture);
            Assert.InRange((shown - LockState.Y2K.AddSeconds(m_Lock.ClockSeconds)).TotalSeconds, -5, 5);
        }

        [Fact]
        public void A2000LockWithFirmware104IsNotAudited()
        {
            m_Lock.Model = "2000";
            m_Lock.StandardFirmware = "1.04";
            LockInterface_Standard li = new LockInterface_Standard();
            // The audit is called directly, without the main window, so it gets a no-op label
            // callback and a one-slot semaphore beforehand.
            li.SetLabel = delegate { };
            li.semCheckCancel = new Semaphore(1, 1);
            ErrorInfo EI = new ErrorInfo();
            li.PerformLockAudit(10, 0, ref EI, EPLEXLockFamilies.EP1);
            li.CloseIR();
            // A model 2000 lock reporting firmware 1.04 must be refused with the unsupported-PCB
            // message rather than audited.
            Assert.Equal("The PCB within this lock is not supported for programming or auditing of the lock. Please contact Symelor for more information", EI.ErrorMsg);
        }

        /// <summary>
        /// A lock that records the first frame of each connection and answers it with the next
        /// canned reply.
        /// </summary>
        private class RecordingLock : ILockProtocol
        {
            public readonly List<byte[]> Requests = new List<byte[]>();
            public readonly Queue<byte[]> Replies = new Queue<byte[]>();

            public void Serve(System.IO.Stream stream)
            {
                // Only the first four bytes of each connection are taken as the request. A shorter
                // read ends the connection without a reply.
                byte[] request = new byte[4];
                if (stream.Read(request, 0, 4) < 4)
                    return;
                byte[] reply;
                // Recording and dequeuing happen together under a lock on the instance, so each
                // recorded request is paired with exactly one reply. Dequeue throws when more
                // connections arrive than replies were queued.
                lock (this)
                {
                    Requests.Add(request);
                    reply = Replies.Dequeue();
                }
                stream.Write(reply, 0, reply.Length);
                stream.Read(request, 0, 4);
            }
        }

        [Fact]
        public void FramesCarryTheirCrcAndRepliesMustHoldTheirLength()
        {
            RecordingLock fake = new RecordingLock();
            // The first reply must produce the length error and the second the read timeout. The
            // second starts with 53 but only four bytes are sent.
            fake.Replies.Enqueue(new byte[] { 2, 0x34 });
            fake.Replies.Enqueue(new byte[] { 53, 0x34, 0x30, 0x31 });
            StartServer(fake);
            // Each pass opens a new LockInterface_Standard and so a new connection, which takes
            // the next queued reply.
            foreach (string error in new[] { "Invalid Message Length in IrDA Transmission", "IrDA Read Timeout - less bytes received than expected" })
            {
                LockConfigInfo info;
                ErrorInfo EI = new ErrorInfo();
                LockInterface_Standard li = new LockInterface_Standard();
                li.PerformReadConfig(out info, ref EI);
                li.CloseIR();
                Assert.Equal(error, EI.ErrorMsg);
            }
            // The diagnostic request: length 4, id 08, CRC-16/MCRF4XX of those two bytes.
            Assert.All(fake.Requests, r => Assert.Equal(new byte[] { 0x04, 0x08, 0x90, 0x1B }, r));
        }
    }
}
