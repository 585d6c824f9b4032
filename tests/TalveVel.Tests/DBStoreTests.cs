/*
 * Round-trips a holiday table through DBStore_Standard with and without compression, and checks
 * that a missing store file reads as nothing. A writer saves under a data kind and a name, and
 * SiteData.StoreFile gives the file path for that pair. A separate reader with the same kind, name
 * and compression flag loads the data back.
 */
using System;
using System.IO;
using System.Text;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// The local store: DES-encrypted table files, optionally compressed, named by data kind and
    /// name.
    /// </summary>
    public class DBStoreTests
    {
        public DBStoreTests()
        {
            // xUnit builds a new instance for each test, so the program's setup runs before every
            // case.
            EVVETIA.TalveVel.Program.Initialize();
        }

        private static DoorHolVacSet Holidays(int doorId)
        {
            DoorHolVacSet set = new DoorHolVacSet();
            // Each row carries the door ID, a name, start and end dates and two further values.
            set._Table.Rows.Add(doorId, "New Year", new DateTime(2027, 1, 1), new DateTime(2027, 1, 2), 1, 9);
            set._Table.Rows.Add(doorId, "Summer", new DateTime(2027, 7, 1), new DateTime(2027, 7, 15), 2, 9);
            return set;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SavedTableReadsBackFromTheEncryptedFile(bool compressed)
        {
            // Each case gets its own name, so the two runs of the theory never share a file.
            string name = "HVACtest" + (compressed ? "1" : "2");
            DBStore_Standard writer = new DBStore_Standard(ConduitRemoting.MUGetDoorInfoResponse);
            writer.DBName = name;
            writer.DBTable = Holidays(77)._Table;
            writer.UseCompression = compressed;
            try
            {
                Assert.True(writer.Save());
                string file = SiteData.StoreFile(ConduitRemoting.MUGetDoorInfoResponse, name);
                Assert.True(File.Exists(file));
                // The holiday name must not appear as plain ASCII in the file, which shows the
                // contents are not stored as readable text.
                Assert.DoesNotContain("New Year", Encoding.ASCII.GetString(File.ReadAllBytes(file)));

                DoorHolVacSet read = new DoorHolVacSet();
                DBStore_Standard reader = new DBStore_Standard(ConduitRemoting.MUGetDoorInfoResponse);
                reader.DBName = name;
                reader.DBTable = read._Table;
                reader.UseCompression = compressed;
                Assert.True(reader.FileExist());
                Assert.True(reader.Read());
                // Read fills reader.DBTable, and merging copies its rows into the fresh set.
                read.Merge(reader.DBTable);
                Assert.Equal(2, read._Table.Rows.Count);
                Assert.Equal("Summer", read._Table.Rows[1]["HOLIDAYVACATIONNAME"]);
                Assert.Equal(new DateTime(2027, 7, 15), read._Table.Rows[1]["ENDDATE"]);
            }
            finally
            {
                // Runs even when an assertion fails, so no store file outlives the test.
                File.Delete(SiteData.StoreFile(ConduitRemoting.MUGetDoorInfoResponse, name));
            }
        }

        [Fact]
        public void MissingFileIsNotReadAndLeavesNoRowOfAnotherDoor()
        {
            DBStore_Standard reader = new DBStore_Standard(ConduitRemoting.MUGetDoorInfoResponse);
            reader.DBName = "HVACnone";
            reader.DBTable = Holidays(76)._Table;
            Assert.False(reader.FileExist());
            Assert.False(reader.Read());
            // The table started with two rows for door 76, and a failed Read must leave it empty
            // instead of keeping them.
            Assert.Equal(0, reader.DBTable.Rows.Count);
        }
    }
}
