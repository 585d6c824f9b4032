/*
 * Starts the Windows Forms program. Main sets up rendering and a handler for exceptions thrown on
 * the UI thread, then runs Initialize before opening the main form. Initialize makes the data
 * folder, gives both base form classes one shared logger and resets the GlobalValues counters. It
 * also creates one-slot semaphores and empty data sets, then logs in, so every screen finds this
 * shared state in place once FormMain runs.
 */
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
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its dialogs and clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is made, because
            // SetCompatibleTextRenderingDefault throws once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception that escapes an event handler is shown and the program goes on, as on .NET;
            // under Mono it would otherwise end the program.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                MessageBox.Show(e.Exception.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            // Runs before the main form is built, since its screens read the GlobalValues set
            // here.
            Initialize();
            Application.Run(new FormMain());
        }

        /// <summary>
        /// Sets what the screens read before use.
        /// </summary>
        internal static void Initialize()
        {
            // Makes the folder and any missing parent folders, and does nothing if it already
            // exists.
            Directory.CreateDirectory(GlobalValues.DataPath);

            // One logger instance serves both base form classes.
            LogMessages logger = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
            TalveVelMainAppBaseForm.m_EventLogger = logger;
            PLayer.ACSEPlexBaseForm.m_EventLogger = logger;
            new ACSNetEPlexMessageBox().ApplicationName = GlobalValues.AppHeader;

            GlobalValues.ResetDownloadInProgress();
            GlobalValues.ResetThreadCounter();
            // An initial count of 1 and a maximum of 1 let only one holder in at a time; a Release
            // without a prior wait throws SemaphoreFullException.
            GlobalValues.SvrUploadSem = new Semaphore(1, 1);
            GlobalValues.SemRequest = new Semaphore(1, 1);
            GlobalValues.SemSaveUserOnFile = new Semaphore(1, 1);
            GlobalValues.SemSaveDoorHeaderOnFile = new Semaphore(1, 1);
            GlobalValues.SemSaveDoorListOnFile = new Semaphore(1, 1);

            // Each data set starts empty here and replaces any set already held.
            GlobalValues.CurrentOperatorListSet = new OperatorListSet();
            GlobalValues.CurrentDoorListSet = new DoorListSet();
            GlobalValues.CurrentDoorAuditSet_Enterprise = new DoorAuditInfoSet_Enterprise();
            GlobalValues.CurrentDoorAuditSet_Enterprise_950 = new DoorAuditInfoSet_Enterprise_950();
            GlobalValues.CurrentDoorAuditSet_FIPS = new DoorAuditInfoSet_FIPS();
            GlobalValues.CurrentDoorAuditSet_Standard = new DoorAuditInfoSet_Standard();
            GlobalValues.CurrentCACertsSet = new CACertsSet();
            GlobalValues.CurrentKeySet = new SharedGlobalKeySet();
            GlobalValues.CurrentLockAuditTypesSet = new LockAuditTypesInfoSet();
            GlobalValues.CurrentMAGUserCardSettingsSet = new MAGUserCardSettingsSet();
            GlobalValues.CurrentDoorScheduleSet = new DoorSchedulesSet();
            GlobalValues.CurrentDoorHolVacSet = new DoorHolVacSet();
            GlobalValues.CurrentDoorConfigSet_FIPS = new DoorConfigSet_FIPS();
            GlobalValues.CurrentDoorConfigSet_Enterprise = new DoorConfigSet_Enterprise();
            GlobalValues.CurrentDoorConfigSet_Standard = new DoorConfigSet_Standard();
            GlobalValues.CurrentDoorUsersSet = new DoorUserListSet();
            GlobalValues.CurrentDoorUsersSet_Standard = new DoorUserListSet_Standard();
            GlobalValues.CurrentDoorsDiagSet = new DoorsDiagSet();
            GlobalValues.CurrentMUActivitiesSet = new MUActivitiesSet();

            // Connection index 0 is "Log in without connecting to Host PC": the program works
            // offline; an index above 0 logs in at start to that entry of Prefs.xml's IP list.
            MobileTalkToServer.LoginAtStart();
        }
    }
}
