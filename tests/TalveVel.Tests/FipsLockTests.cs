using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer.Properties;
using LockStandIn;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// The FIPS lock jobs against the lock stand-in, started in this process on the port of the
    /// tests' IrDALockAddress setting (App.config). Door 301 "Vault" (Entry, 3 users, 2 schedules,
    /// 1 holiday) and the site's keys, certificate and audit texts are written through the
    /// program's store.
    /// </summary>
    public class FipsLockTests : IDisposable
    {
        /// <summary>
        /// The door's row key, the suffix of the store keys ("CFG301", "SCH301", "HVAC301") and the
        /// LockId the lock must hold after programming.
        /// </summary>
        private const int DoorId = 301;
        private readonly LockState m_Lock = new LockState();
        private readonly LockServer m_Server;
        /// <summary>
        /// Captured at construction so that Dispose can restore it after a test switches the thread
        /// to Hijri.
        /// </summary>
        private readonly System.Globalization.CultureInfo m_Culture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Tests run the program under this culture so that its dates and numbers must not depend
        /// on the thread's culture.
        /// </summary>
        private static readonly System.Globalization.CultureInfo Hijri = new System.Globalization.CultureInfo("ar-SA");

        public FipsLockTests()
        {
            // Clears before writing so that rows saved by an earlier test cannot remain in the
            // store.
            SiteData.Clear();
            // These four key bytes come back as the lock's only certificate in
            // ProgramDoorSendsTheDoorToTheLock.
            WriteDoor(new byte[] { 1, 2, 3, 4 });
            m_Server = SiteData.StartLock(new FipsLock(m_Lock));
        }

        public void Dispose()
        {
            // The server stops first, so no link is still being served while the store is cleared.
            m_Server.Stop();
            SiteData.Clear();
            Thread.CurrentThread.CurrentCulture = m_Culture;
            // Setting this to null puts new threads back on the system culture after the audit
            // test sets it to Hijri.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
        }

        /// <summary>
        /// A null caPublicKey or typedUsers false are the two failing inputs of
        /// AFailedStepReportsFailureAndStopsTheProgramming. When typedUsers is false, users 2 and 3
        /// get DBNull as their type and user 1 keeps type 5.
        /// </summary>
        private static void WriteDoor(byte[] caPublicKey, bool typedUsers = true)
        {
            DoorListSet doors = new DoorListSet();
            doors._Table.Rows.Add(DoorId, 3, "East Wing", "Vault", true, 2);
            SiteData.Save(ConduitRemoting.MUGetDoorListResponse, "", doors._Table, false);

            DoorConfigSet_FIPS cfg = new DoorConfigSet_FIPS();
            // The lock values asserted after programming (tamper count 4, shutdown 30, unlock 5,
            // buzzer 2 and so on) come from this row through LockConfig_FIPS.
            cfg._Table.Rows.Add(DoorId, "East Wing", "Vault", 2, 0, 6, 2, 1, 2, 5, 30, 4, true, false);
            SiteData.Save(ConduitRemoting.MUGetDoorInfoResponse, "CFG" + DoorId, cfg._Table, false);

            SharedGlobalKeySet keys = new SharedGlobalKeySet();
            // The two strings together are the 16-byte DES key the lock must hold:
            // "ABCDEFGH12345678".
            keys._Table.Rows.Add("ABCDEFGH", "12345678", 1, false, false);
            SiteData.Save(ConduitRemoting.MUGetGlobalInfoResponse, "GK", keys._Table, false);

            CACertsSet certs = new CACertsSet();
            certs._Table.Rows.Add(7, "Site CA", caPublicKey, new byte[20]);
            SiteData.Save(ConduitRemoting.MUGetGlobalInfoResponse, "GCA", certs._Table, false);

            LockAuditTypesInfoSet texts = new LockAuditTypesInfoSet();
            // Event 1 is what AddEvents records, so the audit grid shows "Access Granted".
            texts._Table.Rows.Add(TalveVelConvert.ToDBIntVal(PCMULockTypes.EPlex5800), 1, "Access Granted");
            texts._Table.Rows.Add(TalveVelConvert.ToDBIntVal(PCMULockTypes.EPlex5800), 40, "Programmed");
            SiteData.Save(ConduitRemoting.MUGetGlobalInfoResponse, "LAD", texts._Table, false);

            DoorSchedulesSet sch = new DoorSchedulesSet();
            foreach (string name in new[] { "Always", "Office Hours" })
            {
                DataRow r = sch._Table.NewRow();
                // The IDs become 1 and 2, because Rows.Count is read before each row is added.
                r["ACCESSSCHEDULEID"] = sch._Table.Rows.Count + 1; r["DOORID"] = DoorId; r["SCHEDULENAME"] = name;
                r["CREDENTIALTYPEID"] = (byte)0; r["PASSAGEMODEID"] = (byte)0;
                foreach (string day in new[] { "SUNDAY", "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY" })
                    r[day] = day != "SUNDAY" && day != "SATURDAY";
                r["SCHEDULESTART"] = new DateTime(2000, 1, 1, 8, 0, 0); r["SCHEDULEEND"] = new DateTime(2000, 1, 1, 17, 30, 0);
                sch._Table.Rows.Add(r);
            }
            SiteData.Save(ConduitRemoting.MUGetDoorInfoResponse, "SCH" + DoorId, sch._Table, false);

            DoorHolVacSet hol = new DoorHolVacSet();
            // Its start, 2027-01-01, is the one holiday the programming test expects on the lock.
            hol._Table.Rows.Add(DoorId, "New Year", new DateTime(2027, 1, 1), new DateTime(2027, 1, 2), 1, 1);
            SiteData.Save(ConduitRemoting.MUGetDoorInfoResponse, "HVAC" + DoorId, hol._Table, false);

            DoorUserListSet users = new DoorUserListSet();
            // User 1 (type 5) has an eight-digit PIN and no schedule list. Users 2 and 3 have
            // six-digit PINs and the list "2,0".
            foreach (var u in new[] { new { Id = 1, Pin = "12345678", Type = 5 }, new { Id = 2, Pin = "234567", Type = 1 }, new { Id = 3, Pin = "345678", Type = 1 } })
            {
                DataRow r = users._Table.NewRow();
                r["DOORID"] = DoorId; r["USERID"] = u.Id; r["USERPIN"] = u.Pin; r["USERTYPEID"] = typedUsers || u.Type == 5 ? (object)u.Type : DBNull.Value;
                r["CARDCOUNT"] = 0; r["TEMPCARDCOUNT"] = 0; r["CARDTYPEID"] = 0; r["CardData"] = new string('0', 50);
                r["SCHEDULELIST"] = u.Type == 5 ? "" : "2,0"; r["VALIDFROM"] = new DateTime(2026, 1, 1); r["VALIDTO"] = new DateTime(2030, 1, 1);
                r["TEMPCARDEXPIRY"] = new DateTime(2030, 1, 1); r["SERVICEUSEREXPIRY"] = 0; r["PINONLY"] = true;
                r["OVERRIDEPRIVACY"] = 0; r["OVERRIDEHOLYDAY"] = 0; r["FIRSTAUTHORIZED"] = 0;
                users._Table.Rows.Add(r);
            }
            SiteData.Save(ConduitRemoting.MUGetDoorUsersResponse, DoorId.ToString(), users._Table, true);
        }

        /// <summary>
        /// Builds the door's configuration from the stored rows, so it must be called after
        /// WriteDoor.
        /// </summary>
        private static LockConfig_FIPS DoorConfig()
        {
            LockConfig_FIPS lc = new LockConfig_FIPS();
            lc.MapFromDBStore(0, DoorId);
            return lc;
        }

        /// <summary>
        /// Selects the door in the screen's tree, wherever the tree puts its groups.
        /// </summary>
        private static void SelectDoor(Control screen, string door)
        {
            TreeView tree = MainWindowTests.Descendants(screen).OfType<TreeView>().First();
            // all is declared null first so that the lambda can call itself to flatten every level
            // of the tree.
            Func<TreeNodeCollection, System.Collections.Generic.IEnumerable<TreeNode>> all = null;
            all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            tree.ExpandAll();
            // Single throws unless exactly one node, at any depth, has the door's text.
            tree.SelectedNode = all(tree.Nodes).Single(n => n.Text == door);
            MainWindowTests.Pump();
        }

        [Fact]
        public void ProgramDoorSendsTheDoorToTheLock()
        {
            // A zero clock makes the later ±5 s check show that programming set the lock's clock
            // to the present time.
            m_Lock.ClockSeconds = 0;
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCProgramDoor_FIPS screen = MainWindowTests.Open<UCProgramDoor_FIPS>(main, "Program Door (FIPS)");
                SelectDoor(screen, "Vault");

                MainWindowTests.Click(screen, "btnSetOverrideCriteria");
                UCSetOverwriteCriteria_FIPS criteria = MainWindowTests.Descendants(screen).OfType<UCSetOverwriteCriteria_FIPS>().Single();
                ((CheckBox)criteria.Controls.Find("chbOverwriteFunction", true).Single()).Checked = true;
                MainWindowTests.Click(criteria, "btnOK");
                Assert.Empty(MainWindowTests.Descendants(screen).OfType<UCSetOverwriteCriteria_FIPS>());
                Assert.Equal("Current Overwrite Selection: Function", screen.Controls.Find("lblCriteria", true).Single().Text);

                MainWindowTests.Click(screen, "btnProgram");
                Label activity = (Label)screen.Controls.Find("lblActivity", true).Single();
                // The test expects WaitFor to return an empty collection once the activity label
                // reads "Programming Complete".
                Assert.Empty(MainWindowTests.WaitFor(() => activity.Text == "Programming Complete"));
            }

            Assert.Equal((uint)DoorId, m_Lock.LockId);
            Assert.Equal("Entry", m_Lock.LockFunction);
            Assert.Equal(new[] { 4, 30, 5, 2, 2, 6, 1, 1 }, new[] { m_Lock.TamperCount, m_Lock.TamperShutdownTime, m_Lock.UnlockTime,
                m_Lock.BuzzerVolume, m_Lock.PassageHours, m_Lock.PinLength, m_Lock.FipsLevel, m_Lock.MasterCredential });
            Assert.True(m_Lock.RemoteUnlockEnabled);
            Assert.Equal(Encoding.ASCII.GetBytes("ABCDEFGH12345678"), m_Lock.DesKey);
            Assert.InRange((long)m_Lock.ClockSeconds - TalveVelConvert.ToSecondsSinceY2K(DateTime.Now), -5, 5);
            Assert.Equal(new[] { "12345678", "234567", "345678" }, m_Lock.Users.Select(u => u.Pin));
            Assert.Equal(new[] { 5, 1, 1 }, m_Lock.Users.Select(u => u.Type));
            Assert.Equal(new[] { 0x80, 0x3E }, m_Lock.Schedules.Select(s => s.Days));
            Assert.Equal(new DateTime(2027, 1, 1), m_Lock.Holidays.Single().Start);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, m_Lock.Certificates.Single());
        }

        [Fact]
        public void ALockOfAnotherDoorOrFunctionIsRefused()
        {
            // Two refusals: a lock with another ID, and the right ID with another function and no
            // overwrite asked for. The second message names the lock's function and then the
            // door's.
            foreach (var wrong in new[] { new { Id = 999u, Function = "Entry", Error = Resources.StrWrongLockID },
                                          new { Id = (uint)DoorId, Function = "Privacy", Error = string.Format(Resources.StrWrongLockFunction, "Privacy", "Entry") } })
            {
                m_Lock.LockId = wrong.Id;
                m_Lock.LockFunction = wrong.Function;
                ErrorInfo EI = new ErrorInfo();
                new LockInterface_FIPS(DoorConfig()).PerformProgramLock(false, false, false, ref EI);
                Assert.Equal(wrong.Error, EI.ErrorMsg);
                // The ID is unchanged and no users were sent, so the program stopped before
                // writing anything.
                Assert.Equal(wrong.Id, m_Lock.LockId);
                Assert.Empty(m_Lock.Users);
            }
        }

        [Fact]
        public void AnotherLockFunctionIsOverwrittenOnlyAfterTheUserSaysOK()
        {
            m_Lock.LockId = DoorId;
            m_Lock.LockFunction = "Privacy";
            ErrorInfo EI = new ErrorInfo();
            // ClosingBoxes answers each message box with OK, and Single asserts that exactly one
            // box was shown before the function was overwritten.
            Assert.Single(MainWindowTests.ClosingBoxes(() => new LockInterface_FIPS(DoorConfig()).PerformProgramLock(true, false, false, ref EI), DialogResult.OK));
            Assert.False(EI.ErrorDetected, EI.ErrorMsg);
            Assert.Equal("Entry", m_Lock.LockFunction);
        }

        [Fact]
        public void AFailedStepReportsFailureAndStopsTheProgramming()
        {
            // a certificate without its key, or an access user without a type, cannot be sent
            foreach (var failed in new[] { new { Key = (byte[])null, TypedUsers = true, Error = "Unknown exception in SendCACertificates" },
                                           new { Key = new byte[] { 1, 2, 3, 4 }, TypedUsers = false, Error = "Unknown exception in SendUsers" } })
            {
                // Rewrites the door inside the loop with the failing input. The constructor's data
                // is replaced, and the lock keeps the previous case's state.
                WriteDoor(failed.Key, failed.TypedUsers);
                ErrorInfo EI = new ErrorInfo();
                new LockInterface_FIPS(DoorConfig()).PerformProgramLock(false, false, false, ref EI);
                Assert.True(EI.ErrorDetected);
                Assert.StartsWith(failed.Error, EI.ErrorMsg);
                // The lock ID is written while users are not, so the failure comes after the
                // configuration step, and no user survives it.
                Assert.Equal((uint)DoorId, m_Lock.LockId);
                Assert.Empty(m_Lock.Users);
            }
        }

        [Fact]
        public void AStopRequestEndsTheProgrammingAtTheNextStep()
        {
            LockInterface_FIPS li = new LockInterface_FIPS(DoorConfig());
            // Returning false for the "Sending Config..." message is read as a stop request. The
            // lock ID then stays 0, so the configuration was never written.
            li.ShowOverallProgress = (percent, msg) => msg != "Sending Config...";
            ErrorInfo EI = new ErrorInfo();
            li.PerformProgramLock(false, false, false, ref EI);
            Assert.Equal(ErrorInfo.ErrorTypes.CancelledByOperator, EI.ErrorType);
            Assert.Equal(0u, m_Lock.LockId);
        }

        private void AddEvents(int count)
        {
            m_Lock.LockId = DoorId;
            // Events one minute apart, 09:00 to 09:09, each of event type 1, for users 1 to 10.
            for (int i = 0; i < count; i++)
                m_Lock.FileEvents.Add(new AuditEvent { Time = new DateTime(2026, 3, 2, 9, i, 0), Event = 1, UserId = (uint)(i + 1) });
        }

        [Fact]
        public void AuditIsShownInDisplayAndInTheStoredAudits()
        {
            AddEvents(10);
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCAuditLock_FIPS audit = MainWindowTests.Open<UCAuditLock_FIPS>(main, "Audit Lock (FIPS)");
                Button display = (Button)audit.Controls.Find("btnDisplay", true).Single();
                Assert.False(display.Enabled);
                // Set before btnGet, so the thread that the click starts is created with the Hijri
                // culture.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = Hijri;   // the audit thread's culture has no English month names
                MainWindowTests.Click(audit, "btnGet");
                Assert.Empty(MainWindowTests.WaitFor(() => display.Enabled));
                MainWindowTests.Click(audit, "btnDisplay");
                DataGridView grid = MainWindowTests.AuditGrid(audit);
                Assert.Equal(10, grid.Rows.Count);
                Assert.Equal("Access Granted", grid.Rows[0].Cells["EVENTNAME"].Value);
                // The first row is the newest event (09:09), so the grid lists the events newest
                // first.
                Assert.Equal(new DateTime(2026, 3, 2, 9, 9, 0), grid.Rows[0].Cells["EVENTTIMESTAMP"].Value);
                audit.CloseUC();

                UCViewLockAudits_FIPS stored = MainWindowTests.Open<UCViewLockAudits_FIPS>(main, "Stored Audits (FIPS)");
                SelectDoor(stored, "Vault");
                MainWindowTests.Click(stored, "btnView");
                // The stored audits list the user IDs from 10 down to 1, read back as long values.
                Assert.Equal(Enumerable.Range(1, 10).Reverse().Select(i => (object)(long)i),
                             MainWindowTests.AuditGrid(stored).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["USERID"].Value));
            }
        }

        /// <summary>
        /// The FIPS lock stand-in, telling when the program has closed both its discovery probe
        /// and its link.
        /// </summary>
        private class WatchedLock : ILockProtocol
        {
            /// <summary>
            /// Starts at 2, one Signal per served connection: the discovery probe and the link.
            /// Wait succeeds only when both have ended.
            /// </summary>
            public readonly CountdownEvent Closed = new CountdownEvent(2);
            private readonly FipsLock m_Lock;

            public WatchedLock(LockState state)
            {
                m_Lock = new FipsLock(state);
            }

            public void Serve(Stream stream)
            {
                // Serve returns once the program closes the connection, and only then is the close
                // counted.
                m_Lock.Serve(stream);
                Closed.Signal();
            }
        }

        [Fact]
        public void AFailedAuditReportsItsErrorAndClosesTheLink()
        {
            m_Lock.CommKey = Enumerable.Repeat((byte)0xEE, 16).ToArray();   // the program's key does not unlock it
            m_Server.Stop();
            WatchedLock watched = new WatchedLock(m_Lock);
            LockServer server = SiteData.StartLock(watched);
            try
            {
                LockInterface_FIPS li = new LockInterface_FIPS();
                ErrorInfo EI = new ErrorInfo();
                li.PerformLockAudit(10, 0, ref EI, EPLEXLockFamilies.EP1);
                Assert.True(EI.ErrorDetected);
                // Both connections must close within two seconds even though the audit failed.
                Assert.True(watched.Closed.Wait(2000));
                // Keeps li reachable up to this point, so the closings counted cannot come from li
                // being collected.
                GC.KeepAlive(li);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ReadConfigShowsWhatTheLockHolds()
        {
            m_Lock.LockId = 4321;
            m_Lock.LockFunction = "Privacy";
            m_Lock.TamperCount = 6;
            m_Lock.PinLength = 7;
            // The test expects a master credential of 2 to read back as PINOnly.
            m_Lock.MasterCredential = 2;
            LockConfigInfo info;
            ErrorInfo EI = new ErrorInfo();
            new LockInterface_FIPS().PerformReadConfig(out info, ref EI);
            Assert.False(EI.ErrorDetected, EI.ErrorMsg);
            LockConfigInfo_FIPS fips = Assert.IsType<LockConfigInfo_FIPS>(info);
            Assert.Equal(4321u, fips.LockID);
            Assert.Equal(LockFunctions.Privacy, fips.LockFunction);
            Assert.Equal(6, fips.TamperCount);
            Assert.Equal(7, fips.PINLength);
            Assert.Equal(AccessCredentialType.PINOnly, fips.MasterAccessCredential);
        }

        [Fact]
        public void ReadConfigWithoutALockReportsNoIrDA()
        {
            // Nothing is listening, so the program cannot find a lock.
            m_Server.Stop();
            LockConfigInfo info;
            ErrorInfo EI = new ErrorInfo();
            new LockInterface_FIPS().PerformReadConfig(out info, ref EI);
            Assert.Equal("No IrDA connection was detected", EI.ErrorMsg);
        }

        /// <summary>
        /// Begin, Continue and End of the FIPS diagnostics, as Lock Diagnostic runs them.
        /// </summary>
        internal static LockDiagnostic5800 ReadDiagnostics()
        {
            // The same LD is passed by reference through Begin, Continue and End, in that order,
            // and the filled object is returned as a LockDiagnostic5800.
            LockDiagnosticBase LD = new LockDiagnostic5800();
            ErrorInfo EI = new ErrorInfo();
            bool supported = false;
            LockInterface_FIPS li = new LockInterface_FIPS();
            li.PerformDiagnosticAction(ref LD, DiagnosticActions.Begin, ref EI, ref supported);
            li.PerformDiagnosticAction(ref LD, DiagnosticActions.Continue, ref EI, ref supported);
            li.PerformDiagnosticAction(ref LD, DiagnosticActions.End, ref EI, ref supported);
            Assert.False(EI.ErrorDetected, EI.ErrorMsg);
            return (LockDiagnostic5800)LD;
        }

        [Fact]
        public void DiagnosticsReadTheLocksState()
        {
            AddEvents(10);
            // The test expects 5870 millivolts to read as "5.87 V".
            m_Lock.BatteryMillivolts = 5870;
            m_Lock.PrivacyEngaged = true;
            // Diagnostics run on this thread, so the battery text must not depend on the Hijri
            // culture.
            Thread.CurrentThread.CurrentCulture = Hijri;
            LockDiagnostic5800 d = ReadDiagnostics();
            Assert.Equal("5.87 V", d.Battery);
            // The access count equals the ten events added above.
            Assert.Equal(10u, d.NumberOfAccesses);
            Assert.True(d.PrivacyEngaged);
            // This test does not set the function, so the state's own default must read as Entry.
            Assert.Equal(LockFunctions.Entry, d.LockFunction);
            Assert.Equal((uint)DoorId, d.Config.LockID);
        }
    }
}
