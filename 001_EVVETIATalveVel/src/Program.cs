using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Initialize();
            Application.Run(new FormMain());
        }

        /// <summary>
        /// Sets what the screens read before use.
        /// </summary>
        internal static void Initialize()
        {
            Directory.CreateDirectory(GlobalValues.DataPath);

            LogMessages logger = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
            TalveVelMainAppBaseForm.m_EventLogger = logger;
            PLayer.ACSEPlexBaseForm.m_EventLogger = logger;
            new ACSNetEPlexMessageBox().ApplicationName = GlobalValues.AppHeader;

            GlobalValues.ResetDownloadInProgress();
            GlobalValues.ResetThreadCounter();
            GlobalValues.SvrUploadSem = new Semaphore(1, 1);
            GlobalValues.SemRequest = new Semaphore(1, 1);
            GlobalValues.SemSaveUserOnFile = new Semaphore(1, 1);
            GlobalValues.SemSaveDoorHeaderOnFile = new Semaphore(1, 1);
            GlobalValues.SemSaveDoorListOnFile = new Semaphore(1, 1);

            // Connection index 0 is "Log in without connecting to Host PC": the login is skipped
            // and the program works offline.
            GlobalValues.SkippedLogin = PrefsXML.ConnectionIndex == 0;
            GlobalValues.WorkingOffline = GlobalValues.SkippedLogin;
        }
    }
}
