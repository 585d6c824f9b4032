/*
 * Writes a fixed site of door-list, per-door and user tables through the program's own store so
 * the UI tests can read them back. Write builds each table row by row with AddSchedule and AddUser
 * and hands it to Save. Save fails loudly on a false result so a test never runs against missing
 * data. Clear and StoreFile share DataFolder, so tests can wipe the store or reach one stored file
 * by kind and name. StartLock links these files to a running LockServer on the configured port.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;
using LockStandIn;

namespace TalveVel.Tests
{
    /// <summary>
    /// A site of two groups and three doors written through the program's store: doors 101 and
    /// 201 have configuration, users, schedules and holidays; door 102 has none.
    /// </summary>
    internal static class SiteData
    {
        /// <summary>
        /// Only doors 101 and 201 get per-door files, so door 102 appears in the door list with
        /// nothing behind it.
        /// </summary>
        internal static void Write()
        {
            DoorListSet doors = new DoorListSet();
            // Values are added by position, so their order must follow the DoorListSet table's
            // column order.
            doors._Table.Rows.Add(101, 1, "North Wing", "Lobby", false, 2);
            doors._Table.Rows.Add(102, 1, "North Wing", "Office", false, 2);
            doors._Table.Rows.Add(201, 2, "South Wing", "Lab", true, 2);
            // The door list is saved under an empty name, uncompressed, as the single table
            // listing every door.
            Save(ConduitRemoting.MUGetDoorListResponse, "", doors._Table, false);
            foreach (int id in new[] { 101, 201 })
            {
                DoorConfigSet_Enterprise cfg = new DoorConfigSet_Enterprise();
                DataRow r = cfg._Table.NewRow();
                // The names set here must match the door and group names given to the same id in
                // the door list above.
                r["DOORID"] = id; r["DOORNAME"] = id == 101 ? "Lobby" : "Lab"; r["DOORGROUPNAME"] = id == 101 ? "North Wing" : "South Wing";
                r["LOCKTYPEID"] = 2; r["LOCKFUNCTIONTYPEID"] = 0; r["LOCKFUNCTIONTYPE"] = "Entry"; r["DESCRIPTION"] = "FIPS 5800";
                r["PINLENGTH"] = 5; r["MANUALPASSAGEMODEDURATION"] = 4; r["ASSURANCELEVELID"] = 1; r["BUZZERVOL"] = 2;
                // TAMPERCOUNT is the only numeric field that differs between the two doors (3 for
                // 101, 7 for 201).
                r["UNLOCKTIME"] = 6; r["TAMPERTIME"] = 30; r["TAMPERCOUNT"] = id == 101 ? 3 : 7; r["REMOTEUNLOCK"] = true;
                r["PASSAGEMODEENABLED"] = false; r["MASTERUSERCREDENTIALTYPEID"] = 2;
                cfg._Table.Rows.Add(r);
                // The configuration, schedules and holidays all share MUGetDoorInfoResponse and
                // differ only by the CFG, SCH or HVAC prefix before the door id.
                Save(ConduitRemoting.MUGetDoorInfoResponse, "CFG" + id, cfg._Table, false);

                DoorSchedulesSet sch = new DoorSchedulesSet();
                AddSchedule(sch, id, 1, "Always");
                AddSchedule(sch, id, 2, "Office Hours");
                Save(ConduitRemoting.MUGetDoorInfoResponse, "SCH" + id, sch._Table, false);

                DoorHolVacSet hol = new DoorHolVacSet();
                hol._Table.Rows.Add(id, "New Year", new DateTime(2027, 1, 1), new DateTime(2027, 1, 2), 1, 1);
                Save(ConduitRemoting.MUGetDoorInfoResponse, "HVAC" + id, hol._Table, false);

                DoorUserListSet users = new DoorUserListSet();
                AddUser(users, id, 1, "Ada", "Adams", "1234567", 0, "Master");
                AddUser(users, id, 2, "Bob", "Brown", "2345678", 1, "Access");
                AddUser(users, id, 3, "Cy", "Clark", "3456789", 1, "Access");
                // Users are stored under the bare door id and are the only table written
                // compressed.
                Save(ConduitRemoting.MUGetDoorUsersResponse, id.ToString(), users._Table, true);
            }
        }

        /// <summary>
        /// Fills one schedule row whose schedule id doubles as its access-schedule id. "Always"
        /// sets all seven days true. Any other name, such as "Office Hours", sets Monday to Friday
        /// and leaves Saturday and Sunday false.
        /// </summary>
        private static void AddSchedule(DoorSchedulesSet set, int doorId, int id, string name)
        {
            DataRow r = set._Table.NewRow();
            r["ACCESSSCHEDULEID"] = id; r["DOORID"] = doorId; r["SCHEDULEID"] = id; r["SCHEDULENAME"] = name;
            r["CREDENTIALTYPEID"] = (byte)0; r["PASSAGEMODEID"] = (byte)0; r["CREDENTIALTYPENAME"] = "PIN"; r["PASSAGEMODE"] = "None";
            foreach (string day in new[] { "SUNDAY", "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY" })
                r[day] = name == "Always" || (day != "SUNDAY" && day != "SATURDAY");
            // Both schedules share the same 08:00 to 17:30 window; the day flags alone tell them
            // apart.
            r["SCHEDULESTART"] = new DateTime(2000, 1, 1, 8, 0, 0); r["SCHEDULEEND"] = new DateTime(2000, 1, 1, 17, 30, 0);
            set._Table.Rows.Add(r);
        }

        /// <summary>
        /// Adds a PIN-only user with no cards, no schedule list and no override flags, valid over
        /// one fixed span.
        /// </summary>
        private static void AddUser(DoorUserListSet set, int doorId, int id, string first, string last, string pin, int type, string typeName)
        {
            DataRow r = set._Table.NewRow();
            r["DOORID"] = doorId; r["USERID"] = id; r["FIRSTNAME"] = first; r["LASTNAME"] = last; r["USERPIN"] = pin;
            r["USERTYPEID"] = type; r["UserType"] = typeName; r["CARDCOUNT"] = 0; r["TEMPCARDCOUNT"] = 0; r["CARDTYPEID"] = 0;
            r["CardData"] = ""; r["SCHEDULELIST"] = ""; r["VALIDFROM"] = new DateTime(2026, 1, 1); r["VALIDTO"] = new DateTime(2030, 1, 1);
            r["TEMPCARDEXPIRY"] = new DateTime(2030, 1, 1); r["SERVICEUSEREXPIRY"] = 0; r["PINONLY"] = true;
            r["OVERRIDEPRIVACY"] = 0; r["OVERRIDEHOLYDAY"] = 0; r["FIRSTAUTHORIZED"] = 0;
            set._Table.Rows.Add(r);
        }

        /// <summary>
        /// Fills a DBStore_Standard with name, table and compression, then throws an IOException
        /// naming kind and name when Save reports failure.
        /// </summary>
        internal static void Save(ConduitRemoting kind, string name, DataTable table, bool compressed)
        {
            DBStore_Standard store = new DBStore_Standard(kind);
            store.DBName = name;
            store.DBTable = table;
            store.UseCompression = compressed;
            if (!store.Save())
                throw new IOException("could not save " + kind + name);
        }

        /// <summary>
        /// Starts a lock stand-in in this process on the port of the tests' IrDALockAddress
        /// setting, where the program's IrDA link reaches it.
        /// </summary>
        internal static LockServer StartLock(ILockProtocol protocol)
        {
            LockServer server = new LockServer(protocol);
            string address = ConfigurationManager.AppSettings["IrDALockAddress"];
            // Takes the text after the last colon as the port, so a setting ending in ":9100"
            // gives 9100. With no colon, LastIndexOf returns -1 and the whole setting is parsed as
            // the port.
            server.Start(int.Parse(address.Substring(address.LastIndexOf(':') + 1)));
            return server;
        }

        internal static void Clear()
        {
            // Creating the folder first keeps GetFiles from throwing on a first run. Only files
            // matching MU*.Enc are removed, and the folder itself stays.
            Directory.CreateDirectory(DataFolder);
            foreach (string file in Directory.GetFiles(DataFolder, "MU*.Enc"))
                File.Delete(file);
        }

        internal static string StoreFile(ConduitRemoting kind, string name)
        {
            // The path joins the kind's text, the name and ".Enc". The tests read and rewrite this
            // path as the file a Save of that kind and name produced.
            return Path.Combine(DataFolder, kind + name + ".Enc");
        }

        internal static string DataFolder
        {
            // The folder sits under the machine-wide common application data folder, not under the
            // user's profile.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SYMELOR", "EPLEX_STANDARD"); }
        }
    }
}
