/*
 * Runs the conduit's door-list refresh, door download and login against a HostPCServer in this
 * process, which serves a site folder of XML files. The constructor initializes the program,
 * snapshots the shared store files, writes the site and builds the server and conduit. The server
 * is started only by tests that need it, so the failure test meets a closed port. Results are
 * checked by reading back the stores the conduit saved, and the events the talker raises collect
 * in m_Events. Dispose stops the server only if it was started, deletes the per-door stores a
 * download writes and restores the shared stores from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;
using HostPC;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// Refresh, Download and the login of 'Select doors to download from Host PC', through the real
    /// conduit against the Host PC stand-in started in this process. The stand-in listens on port
    /// 695, where the conduit's requests go, on a loopback address of its own (not 127.0.0.2,
    /// where a stand-in started by hand may run); the conduit's listener takes 127.0.0.1.
    /// </summary>
    public class HostPCTests : IDisposable
    {
        private const string HostAddress = "127.0.0.12";
        /// <summary>
        /// A GUID in the name gives each test instance its own site folder, so tests never read
        /// another test's files.
        /// </summary>
        private readonly string m_Site = Path.Combine(Path.GetTempPath(), "HostPCTests" + Guid.NewGuid().ToString("N"));
        private readonly HostPCServer m_HostPC;
        private readonly EplexMobileConduit m_Conduit;
        private readonly List<MobileTalkToServerEvents> m_Events = new List<MobileTalkToServerEvents>();
        /// <summary>
        /// Keys are store file paths; a null value records that the file did not exist, so Dispose
        /// deletes it instead of writing an empty file.
        /// </summary>
        private readonly Dictionary<string, byte[]> m_SiteStores = new Dictionary<string, byte[]>();
        /// <summary>
        /// Set only by StartHostPC; Dispose stops the server only when this is true, because the
        /// failure test never starts it.
        /// </summary>
        private bool m_Started;

        public HostPCTests()
        {
            // Runs before any store path is resolved below; xUnit builds a new instance per test,
            // so this runs once per test.
            EVVETIA.TalveVel.Program.Initialize();
            // The site-wide stores other tests write too are put back afterwards.
            foreach (string name in new[] { "", "GK", "GCA", "LAD" })
            {
                // The empty name selects the door-list store and the other three select
                // global-info stores; for example "GK" is read back as SharedGlobalKeySet and
                // "LAD" as LockAuditTypesInfoSet in the refresh test.
                string file = SiteData.StoreFile(name == "" ? ConduitRemoting.MUGetDoorListResponse : ConduitRemoting.MUGetGlobalInfoResponse, name);
                // The bytes are kept whole so the file can be put back exactly, or removed when it
                // was absent.
                m_SiteStores[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            Directory.CreateDirectory(m_Site);
            WriteSite();
            // The server is built here but not started; StartHostPC starts it, so a test that
            // never calls it sees no server listening.
            m_HostPC = new HostPCServer(m_Site, IPAddress.Parse(HostAddress), 695);
            m_Conduit = new EplexMobileConduit(ConduitInterface.UserIPConduitServer, null, null);
            // Points the conduit at the server's own loopback address, so its requests reach the
            // server built above.
            m_Conduit.m_MobileManager.ServerIp = HostAddress;
        }

        public void Dispose()
        {
            m_Conduit.Dispose();
            if (m_Started)
                m_HostPC.Stop();
            Directory.Delete(m_Site, true);
            // A download of door 9101 writes these three door-info stores and the user store
            // below; they are not in the snapshot, so they are deleted outright.
            foreach (string prefix in new[] { "CFG", "SCH", "HVAC" })
                File.Delete(SiteData.StoreFile(ConduitRemoting.MUGetDoorInfoResponse, prefix + "9101"));
            File.Delete(SiteData.StoreFile(ConduitRemoting.MUGetDoorUsersResponse, "9101"));
            // Puts each shared store back as it was: deleted when it did not exist before,
            // otherwise rewritten with the saved bytes.
            foreach (KeyValuePair<string, byte[]> store in m_SiteStores)
            {
                if (store.Value == null)
                    File.Delete(store.Key);
                else
                    File.WriteAllBytes(store.Key, store.Value);
            }
        }

        /// <summary>
        /// A site of two groups and three doors, written as a person would write it; door 9102 has
        /// no configuration.
        /// </summary>
        private void WriteSite()
        {
            // The only operator: the login test expects "secret" to succeed and any other password
            // to be refused.
            Write("operators.xml", Row("LOGINNAME", "admin", "PASSWORD", "secret"));
            // Door 9201 is the one marked DIRTY, in group 2; the refresh test checks both values
            // after the round trip.
            Write("doors.xml",
                Row("DOORID", 9101, "DOORGROUPID", 1, "DOORGROUPNAME", "North Wing", "DOORNAME", "Lobby", "DIRTY", "false", "LOCKTYPEID", 2),
                Row("DOORID", 9102, "DOORGROUPID", 1, "DOORGROUPNAME", "North Wing", "DOORNAME", "Office", "DIRTY", "false", "LOCKTYPEID", 2),
                Row("DOORID", 9201, "DOORGROUPID", 2, "DOORGROUPNAME", "South Wing", "DOORNAME", "Lab", "DIRTY", "true", "LOCKTYPEID", 2));
            // Door 9102 has no row here, so only 9101 and 9201 have configurations to serve.
            Write("config.xml",
                Row("DOORID", 9101, "DOORNAME", "Lobby", "DOORGROUPNAME", "North Wing", "PINLENGTH", 5, "UNLOCKTIME", 6, "LOCKFUNCTIONTYPE", "Entry"),
                Row("DOORID", 9201, "DOORNAME", "Lab", "DOORGROUPNAME", "South Wing", "PINLENGTH", 6, "UNLOCKTIME", 4, "LOCKFUNCTIONTYPE", "Privacy"));
            // The two 9101 schedules are in this order; the download test expects "Always" then
            // "Office Hours", with the second starting at 08:00.
            Write("schedules.xml",
                Row("DOORID", 9101, "SCHEDULEID", 1, "SCHEDULENAME", "Always", "MONDAY", "true", "SCHEDULESTART", "2000-01-01T00:00:00"),
                Row("DOORID", 9101, "SCHEDULEID", 2, "SCHEDULENAME", "Office Hours", "MONDAY", "true", "SCHEDULESTART", "2000-01-01T08:00:00"),
                Row("DOORID", 9201, "SCHEDULEID", 1, "SCHEDULENAME", "Always", "MONDAY", "true", "SCHEDULESTART", "2000-01-01T00:00:00"));
            Write("holidays.xml",
                Row("DOORID", 9101, "HOLIDAYVACATIONNAME", "New Year", "STARTDATE", "2027-01-01T00:00:00", "ENDDATE", "2027-01-02T00:00:00"));
            // Users 1 and 2 belong to 9101 and user 3 to 9201, so a download of 9101 must return
            // exactly two users.
            Write("users.xml",
                Row("DOORID", 9101, "USERID", 1, "FIRSTNAME", "Ada", "LASTNAME", "Adams", "USERPIN", "1234567", "USERTYPEID", 0, "UserType", "Master"),
                Row("DOORID", 9101, "USERID", 2, "FIRSTNAME", "Bob", "LASTNAME", "Brown", "USERPIN", "2345678", "USERTYPEID", 1, "UserType", "Access"),
                Row("DOORID", 9201, "USERID", 3, "FIRSTNAME", "Cy", "LASTNAME", "Clark", "USERPIN", "3456789", "USERTYPEID", 1, "UserType", "Access"));
            // The refresh test checks that INTERNALCODE comes back unchanged from the GK store.
            Write("globalkeys.xml", Row("INTERNALCODE", "00112233445566778899AABBCCDDEEFF", "EXTERNALCODE", "FFEEDDCCBBAA99887766554433221100", "MasterCredential", 1));
            Write("audittypes.xml",
                Row("LockEventGroup", 1, "LOCKEVENTID", 1, "DESCRIPTION", "Access granted"),
                Row("LockEventGroup", 1, "LOCKEVENTID", 2, "DESCRIPTION", "Access denied"));
        }

        private void Write(string file, params string[] rows)
        {
            // Each file has one Site root with one Table element per row.
            File.WriteAllText(Path.Combine(m_Site, file), "<Site>" + string.Concat(rows) + "</Site>");
        }

        private static string Row(params object[] columnsAndValues)
        {
            string row = "<Table>";
            // Arguments come in name, value pairs: index i is the column and i+1 its value, so
            // Row("A", 1) gives "<Table><A>1</A></Table>". An odd count would index past the end
            // and throw, and values are concatenated without XML escaping.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                row += "<" + columnsAndValues[i] + ">" + columnsAndValues[i + 1] + "</" + columnsAndValues[i] + ">";
            return row + "</Table>";
        }

        private MobileTalkToServer Talk(EplexMobileConduit conduit)
        {
            // The callback ignores the message, site and door and records only the event kind,
            // which the tests count or look for.
            return new MobileTalkToServer((e, msg, site, door) => m_Events.Add(e), conduit);
        }

        private void StartHostPC()
        {
            m_HostPC.Start();
            m_Started = true;
        }

        /// <summary>
        /// The DataSet supplies the table schema for the read. The compressed flag must match how
        /// the conduit saved the store; only the user store is read compressed.
        /// </summary>
        private static DataTable ReadStore(ConduitRemoting kind, string name, DataSet set, bool compressed)
        {
            DBStore_Standard store = new DBStore_Standard(kind);
            store.DBName = name;
            store.DBTable = set.Tables[0];
            store.UseCompression = compressed;
            Assert.True(store.FileExist());
            Assert.True(store.Read());
            return store.DBTable;
        }

        [Fact]
        public void RefreshStoresTheSiteDoorList()
        {
            StartHostPC();
            // DownloadDoorsList returns true when the refresh completed.
            Assert.True(Talk(m_Conduit).DownloadDoorsList());
            // refreshList waits on the semaphore before it fills the tree: it must be free again.
            Assert.True(GlobalValues.SemSaveDoorListOnFile.WaitOne(0));
            GlobalValues.SemSaveDoorListOnFile.Release();

            DataTable doors = ReadStore(ConduitRemoting.MUGetDoorListResponse, "", new DoorListSet(), false);
            // Rows are sorted by group and then by door name, so the order is fixed whatever order
            // the store holds them in.
            Assert.Equal(new[] { "North Wing/Lobby", "North Wing/Office", "South Wing/Lab" },
                         doors.Select("", "DOORGROUPNAME, DOORNAME").Select(r => r["DOORGROUPNAME"] + "/" + r["DOORNAME"]));
            Assert.True((bool)doors.Select("DOORID = 9201")[0]["DIRTY"]);
            // The boxed value compares equal to 2 only if the column is typed int, which checks
            // the schema as well as the value.
            Assert.Equal(2, doors.Select("DOORID = 9201")[0]["DOORGROUPID"]);

            DataTable keys = ReadStore(ConduitRemoting.MUGetGlobalInfoResponse, "GK", new SharedGlobalKeySet(), false);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", keys.Rows[0]["INTERNALCODE"]);
            Assert.Equal(2, ReadStore(ConduitRemoting.MUGetGlobalInfoResponse, "LAD", new LockAuditTypesInfoSet(), false).Rows.Count);
            Assert.DoesNotContain(MobileTalkToServerEvents.ErrorNoResponse, m_Events);
        }

        [Fact]
        public void DownloadStoresTheDoorsConfigurationSchedulesHolidaysAndUsers()
        {
            StartHostPC();
            // Returns 1 on success; the failure test below gets 0 when no server answers.
            Assert.Equal(1, Talk(m_Conduit).DownloadDoorInfo(9101));
            // Four saves are expected: configuration, schedules, holidays and users.
            Assert.Equal(4, m_Events.Count(e => e == MobileTalkToServerEvents.DownloadSavedOnFileCompleted));

            DataTable config = ReadStore(ConduitRemoting.MUGetDoorInfoResponse, "CFG9101", new DoorConfigSet_Standard(), false);
            Assert.Equal("Lobby", config.Rows[0]["DOORNAME"]);
            Assert.Equal(5, config.Rows[0]["PINLENGTH"]);
            Assert.Equal("Entry", config.Rows[0]["LOCKFUNCTIONTYPE"]);

            DataTable schedules = ReadStore(ConduitRemoting.MUGetDoorInfoResponse, "SCH9101", new DoorSchedulesSet(), false);
            Assert.Equal(new[] { "Always", "Office Hours" }, schedules.Rows.Cast<DataRow>().Select(r => (string)r["SCHEDULENAME"]));
            Assert.Equal(new DateTime(2000, 1, 1, 8, 0, 0), schedules.Rows[1]["SCHEDULESTART"]);

            DataTable holidays = ReadStore(ConduitRemoting.MUGetDoorInfoResponse, "HVAC9101", new DoorHolVacSet(), false);
            Assert.Equal("New Year", holidays.Rows.Cast<DataRow>().Single()["HOLIDAYVACATIONNAME"]);

            // The user store is the only one saved compressed, so it is read with compression on.
            DataTable users = ReadStore(ConduitRemoting.MUGetDoorUsersResponse, "9101", new DoorUserListSet(), true);
            Assert.Equal(new[] { "Ada", "Bob" }, users.Rows.Cast<DataRow>().Select(r => (string)r["FIRSTNAME"]));
            Assert.Equal("2345678", users.Rows[1]["USERPIN"]);
        }

        [Fact]
        public void DownloadWithoutTheHostPCReportsFailure()
        {
            // The server is never started here, so the connection fails and no configuration store
            // may be written.
            Assert.Equal(0, Talk(m_Conduit).DownloadDoorInfo(9101));
            Assert.Contains(MobileTalkToServerEvents.ErrorConnectingWithServer, m_Events);
            Assert.False(File.Exists(SiteData.StoreFile(ConduitRemoting.MUGetDoorInfoResponse, "CFG9101")));
        }

        [Fact]
        public void ALoginAtStartThatFailsIsToldAndWorksOffline()
        {
            // The prefs the program reads at start: operator admin with a wrong password, the
            // server address as the selected connection, and a query timeout of 2.
            string prefs = Path.Combine(SiteData.DataFolder, "Prefs.xml");
            byte[] old = File.Exists(prefs) ? File.ReadAllBytes(prefs) : null;
            File.WriteAllText(prefs, "<SystemSetupValues><LoginName>admin</LoginName><ConnectionIndex>1</ConnectionIndex><LoginPW>wrong</LoginPW>"
                + "<IPList><IPVal>" + HostAddress + "</IPVal><IPName>Site</IPName></IPList><ServerQueryTimeout>2</ServerQueryTimeout></SystemSetupValues>");
            try
            {
                // The first start runs with no server, giving the no-connection box; the second
                // start runs with the server up, so the wrong password is refused.
                List<string> boxes = MainWindowTests.ClosingBoxes(EVVETIA.TalveVel.Program.Initialize);
                StartHostPC();
                boxes.AddRange(MainWindowTests.ClosingBoxes(EVVETIA.TalveVel.Program.Initialize));
                Assert.Equal(new[] { "No Connection Found to the Server.", "REFUSED" }, boxes);
                // Both failed logins leave the program working offline.
                Assert.True(GlobalValues.WorkingOffline);
            }
            finally
            {
                if (old == null)
                    File.Delete(prefs);
                else
                    File.WriteAllBytes(prefs, old);
            }
        }

        [Fact]
        public void LoginOpensASessionForASiteOperatorOnly()
        {
            StartHostPC();
            try
            {
                // A refused login must leave no session conduit and keep the program offline.
                Assert.False(MobileTalkToServer.Login(HostAddress, "admin", "wrong"));
                Assert.Null(GlobalValues.SessionConduit);
                Assert.False(GlobalValues.isConnected);
                Assert.True(GlobalValues.WorkingOffline);

                Assert.True(MobileTalkToServer.Login(HostAddress, "admin", "secret"));
                Assert.True(GlobalValues.isConnected);
                Assert.True(GlobalValues.IsAuthenticated);
                Assert.False(GlobalValues.SkippedLogin);
                Assert.False(GlobalValues.WorkingOffline);
            }
            finally
            {
                // Whatever the asserts reached, the shared globals are set back to an offline,
                // unauthenticated state so later tests start from it.
                if (GlobalValues.SessionConduit != null)
                    GlobalValues.SessionConduit.Dispose();
                GlobalValues.SessionConduit = null;
                GlobalValues.isConnected = GlobalValues.IsAuthenticated = false;
                GlobalValues.SkippedLogin = GlobalValues.WorkingOffline = true;
            }
        }
    }
}
