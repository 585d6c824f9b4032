using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using LockStandIn;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// Firmware updates from the main window's Update Lock Firmware dialog, against the lock
    /// stand-in started in this process on the port of the tests' IrDALockAddress setting. The
    /// firmware files are made in a folder of their own, removed afterwards.
    /// </summary>
    public class FirmwareTests : IDisposable
    {
        private readonly LockState m_Lock = new LockState();
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "TalveVelFirmwareTests");
        private LockServer m_Server;

        public FirmwareTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            m_Server.Stop();
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Sends the file from the dialog with the system type chosen; returns the status texts
        /// shown, the last one the result, and the message boxes shown.
        /// </summary>
        private static List<string> Update(int systemType, string file, out List<string> boxes)
        {
            List<string> shown = new List<string>();
            List<string> shownBoxes = null;
            using (FormMain main = MainWindowTests.StartMainWindow())
                MainWindowTests.InDialog<FormUpdateFirmware>(main, "Update Lock Firmware", systemType, dialog =>
                {
                    Control status = dialog.Controls.Find("lblStatus", true).Single();
                    status.TextChanged += delegate { shown.Add(status.Text); };
                    dialog.Controls.Find("tbFile", true).Single().Text = file;
                    MainWindowTests.Click(dialog, "btnStart");
                    Control close = dialog.Controls.Find("btnClose", true).Single();
                    shownBoxes = MainWindowTests.WaitFor(() => close.Enabled);
                });
            boxes = shownBoxes;
            return shown;
        }

        /// <summary>
        /// A FIPS firmware image of 4500 bytes (3 packets) whose first 4 bytes, the version the
        /// lock stand-in takes, are 2.05 build 12.
        /// </summary>
        private string FipsImage()
        {
            byte[] image = new byte[4500];
            new byte[] { 2, 0x21, 5, 12 }.CopyTo(image, 0);
            string file = Path.Combine(m_Folder, "FW-512215-0205.bin");
            File.WriteAllBytes(file, image);
            return file;
        }

        [Fact]
        public void AFipsFirmwareFileGivesTheLockItsNewVersion()
        {
            m_Server = SiteData.StartLock(new FipsLock(m_Lock));
            List<string> boxes;
            List<string> shown = Update(0, FipsImage(), out boxes);
            Assert.Empty(boxes);
            Assert.Equal(new[] { "Sending 1 of 3 records", "Sending 2 of 3 records", "Sending 3 of 3 records", "Update Complete" },
                shown.Skip(shown.IndexOf("Sending 1 of 3 records")));

            Assert.Equal(new byte[] { 2, 0x21, 5, 12 }, FipsLockTests.ReadDiagnostics().FWVerBin);
        }

        [Fact]
        public void AFalseProgressAnswerStopsTheFipsUpdateAsCancelled()
        {
            m_Server = SiteData.StartLock(new FipsLock(m_Lock));
            LockInterface_FIPS li = new LockInterface_FIPS();
            li.ShowOverallProgress = (percent, msg) => msg != "Sending 1 of 3 records";
            ErrorInfo EI = new ErrorInfo();
            li.PerformUpdateFW(0, ref EI, FipsImage());
            Assert.Equal(ErrorInfo.ErrorTypes.CancelledByOperator, EI.ErrorType);
            Assert.Equal(new byte[] { 1, 0x21, 2, 7 }, m_Lock.FirmwareVersion);
        }

        /// <summary>
        /// The Standard files are decrypted with the 19-character key "FILE_DECRYPTION_KEY", which
        /// DES (8 bytes) refuses, so the update ends in that error before the lock is reached.
        /// </summary>
        [Fact]
        public void AStandardFirmwareUpdateStopsAtTheFileKey()
        {
            m_Server = SiteData.StartLock(new StandardLock(m_Lock));
            File.WriteAllText(Path.Combine(m_Folder, "BFW-510952-0106.enc"), "S0030000FC");
            string file = Path.Combine(m_Folder, "FW-510952-0106.enc");
            File.WriteAllText(file, "S0030000FC");

            List<string> boxes;
            List<string> shown = Update(1, file, out boxes);
            Assert.Equal("Specified key is not a valid size for this algorithm.", shown.Last());
            Assert.Single(boxes);
        }
    }
}
