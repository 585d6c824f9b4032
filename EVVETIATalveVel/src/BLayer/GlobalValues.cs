/*
 * Holds process-wide state as static members: firmware file-name regex patterns with matching
 * file-dialog filter strings, layout and protocol constants, session flags, the current data sets
 * and the logged-in user. Two values are guarded by single-slot semaphores: the download flag and
 * the audit thread count. Each access to them waits up to 1000 ms and throws EPlexException on
 * timeout. ResetDownloadInProgress has to run before DownloadInProgress is used, while
 * AuditThreadCount creates its semaphore itself. AppHeader, DefaultManualTransferPath and DataPath
 * branch on SystemType, and DataSettingsFile is built from DataPath when the class is initialized.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.PLayer.Properties;

namespace EVVETIA.TalveVel.BLayer
{
	#region GlobalValues
	// This class holds all global values and data sets that need to be maintained for the life cycle of the application. 
	public static class GlobalValues
	{
		/// <summary>
		/// Regex patterns for locating firmware files by name. Each is anchored with ^, so an FW
		/// pattern does not match the matching BFW file name.
		/// </summary>
		public const string regPatE1500Boot = @"^BFW-512360.*\.enc";
		public const string regPatE1500FW = @"^FW-512360.*\.enc";

		public const string regPatE2000Boot = @"^BFW-511691.*\.enc";
		public const string regPatE2000FW = @"^FW-511691.*\.enc";

		public const string regPatE2KPSFW = @"^FW-513362.*\.enc";
		public const string regPatE2KPSBoot = @"^BFW-513362.*\.enc";

		public const string regPatE3000Boot = @"^BFW-511975.*\.enc";
		public const string regPatE3000FW = @"^FW-511975.*\.enc";

		public const string regPatE5000FW = @"^FW-510952.*\.enc";
		public const string regPatE5000Boot = @"^BFW-510952.*\.enc";

		public const string regPatE5700FW = @"^FW-512743.*\.bin";

		public const string regPatE5800FW = @"^FW-512215.*\.bin";
		public const string regPatE5800Boot = @"^BFW-512215.*\.bin";

        /// <summary>
        /// Unlike the firmware patterns these are not anchored with ^. \. matches a literal dot,
        /// the next two dots match any characters, and the final digit before .a90 (1, 2 or 0)
        /// lines up with the ?? wildcard and trailing digit in the FindFilterRFRegions strings.
        /// </summary>
        public const string regPatRFRegionsAMERICAS = @"RFAVREplex-11V2\...1\.a90";
        public const string regPatRFRegionsLIMITED_INTERNATIONAL = @"RFAVREplex-05V2\...2\.a90";
        public const string regPatRFRegionsEUROPE_ASIA_CHINA = @"RFAVREplex-01V2\...0\.a90";
		public const string regPatEmberFW = @"^EM260V.*\.ebl$";

		/// <summary>
		/// Each filter uses the description|pattern form of a file dialog filter, with the same
		/// model prefix and extension as the matching regex pattern above.
		/// </summary>
		public const string FindFilter1500Boot = "BFW files (BFW-512360*.enc)|BFW-512360*.enc";
		public const string FindFilter1500FW = "FW files (FW-512360*.enc)|FW-512360*.enc";

		public const string FindFilter2000Boot = "BFW files (BFW-511691*.enc)|BFW-511691*.enc";
		public const string FindFilter2000FW = "FW files (FW-511691*.enc)|FW-511691*.enc";

		public const string FindFilter2KPSBoot = "BFW files (BFW-513362*.enc)|BFW-513362*.enc";
		public const string FindFilter2KPSFW = "FW files (FW-513362*.enc)|FW-513362*.enc";

		public const string FindFilter3000Boot = "BFW files (BFW-511975*.enc)|BFW-511975*.enc";
		public const string FindFilter3000FW = "FW files (FW-511975*.enc)|FW-511975*.enc";

		public const string FindFilter5000Boot = "BFW files (BFW-510952*.enc)|BFW-510952*.enc";
		public const string FindFilter5000FW = "FW files (FW-510952*.enc)|FW-510952*.enc";

		public const string FindFilter5700FW = "FW files (FW-512743*.bin)|FW-512743*.bin";

		public const string FindFilter5800Boot = "BFW files (BFW-512215*.bin)|BFW-512215*.bin";
		public const string FindFilter5800FW = "FW files (FW-512215*.bin)|FW-512215*.bin";
		
        public const string FindFilterRFRegions_AMERICAS = "RF FW files (RFAVREplex-11V2.nnn.a90)|RFAVREplex-11V2.??1.a90";
        public const string FindFilterRFRegions_LIMITED_INTERNATIONAL = "RF FW files (RFAVREplex-05V2.nnn.a90)|RFAVREplex-05V2.??2.a90";
        public const string FindFilterRFRegions_EUROPE_ASIA_CHINA = "RF FW files (RFAVREplex-01V2.nnn.a90)|RFAVREplex-01V2.??0.a90";

		public const string FindFilterEmber = "Ember FW Files (EM260V*.ebl)|EM260V*.ebl";

		public const int MaxLockAuditEvents = 30000;

		public const int UC_XOffset = 50;
		public const int UC_YOffset = 25;
		public const int UC_BtnSpace = 10;
		public const int UC_YOffsetInList = 10;

		public const int gpr_InitialYOffset = 33;

        public const string NEWLINE = "\r\n"; 
		public const int MaxUsersPerMessage = 30;
		
		// sleep time between successful actions
		public const int SleepTime = 50;
	
		// max length for door users request
		public const int MaxPayloadLength = 2000;

		public static TimerCallback AppAbortTimerCallback;
		public static Timer AppAbortTimer;

		public static UInt32 ClientHandle = 0;

		/// <summary>
		/// Of the semaphores declared here, only SemDownloadInProgress and SemLockCommThreadControl
		/// are created in this class; the others stay null until assigned.
		/// </summary>
		public static Semaphore SvrUploadSem;

		public static Semaphore SemRequest;
		private static Semaphore SemDownloadInProgress;
		private static Semaphore SemLockCommThreadControl;
		public static Semaphore SemSaveUserOnFile;
		public static Semaphore SemSaveDoorHeaderOnFile;
		public static Semaphore SemSaveDoorListOnFile;

		public static Dictionary<int, int> ScheduleMap;

        public static readonly Font TitleFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        public static readonly Color TitleColor = Color.DarkBlue;

        public static Color DefaultBackColor = Color.FromArgb( 241, 248, 250 ); 

		public static bool isConnected;
		public static bool bGlobalAllInOneCall = false;
		public static bool bGlobalHasSentAllRequest = false;
        
        public static bool bErrorRaised = false;
        
        /// <summary>
        /// Written directly only by ResetDownloadInProgress; every other access goes through
        /// DownloadInProgress while holding SemDownloadInProgress.
        /// </summary>
        private static bool m_DownloadInProgress = false;

        /// <summary>
        /// Accessed only through AuditThreadCount, under SemLockCommThreadControl.
        /// </summary>
        private static int m_AuditThreadCount = 0;

		public static bool bWaitingForResponseOnCommandSent = false;
		public static bool IsAuthenticated = false;
		public static bool IsTryingAutomaticLogin = false;
        public static bool DoorListReceived = false;
        public static bool WorkingOffline = true;
        public static bool SkippedLogin = false;
        public static bool WorkingOfflineRequested = false;

		/// <summary>
		/// These data sets, and the session objects below them, start null; this class never
		/// creates them.
		/// </summary>
		public static OperatorListSet CurrentOperatorListSet;
		public static DoorListSet CurrentDoorListSet;

		public static DoorAuditInfoSet_Enterprise CurrentDoorAuditSet_Enterprise;
		public static DoorAuditInfoSet_Enterprise_950 CurrentDoorAuditSet_Enterprise_950;
		public static DoorAuditInfoSet_FIPS CurrentDoorAuditSet_FIPS;
		public static DoorAuditInfoSet_Standard CurrentDoorAuditSet_Standard;
		public static CACertsSet CurrentCACertsSet;

		public static SharedGlobalKeySet CurrentKeySet;
		public static LockAuditTypesInfoSet CurrentLockAuditTypesSet;
		public static MAGUserCardSettingsSet CurrentMAGUserCardSettingsSet;

		public static DoorSchedulesSet CurrentDoorScheduleSet;
		public static DoorHolVacSet CurrentDoorHolVacSet;

		public static DoorConfigSet_FIPS CurrentDoorConfigSet_FIPS;
		public static DoorConfigSet_Enterprise CurrentDoorConfigSet_Enterprise;
		public static DoorConfigSet_Standard CurrentDoorConfigSet_Standard;

		public static DoorUserListSet CurrentDoorUsersSet;
        
        public static DoorUserListSet_Standard CurrentDoorUsersSet_Standard;

		public static DoorsDiagSet CurrentDoorsDiagSet;
		public static MUActivitiesSet CurrentMUActivitiesSet;
		
		public static string[] sDoorListIDs;

		public static CDBSavedResponse CurrentDBResponse;

		public static CSessionAuthenticationInfo CurrentUser;
		public static string LoggedID;
		public static string LoggedPSWD;

		public static EplexMobileConduit SessionConduit;

		public static DaylightTime ServerDST;

		private static PLayer.Properties.Settings m_Settings;

		/// <summary>
		/// Because SystemType returns Standard, this yields "E-Plex Standard PC M-Unit".
		/// </summary>
		public static string AppHeader
		{
			get
			{
				switch (SystemType)
				{
					case SystemTypes.Enterprise:
						return "E-Plex Enterprise PC M-Unit";
					case SystemTypes.FIPS:
						return "E-Plex FIPS PC M-Unit";
					case SystemTypes.Standard:
						return "E-Plex Standard PC M-Unit";
					default:
						return "E-Plex PC M-Unit";
				}
			}
		}

		public static string DefaultManualTransferPath
		{
			get
			{
				switch (SystemType)
				{
					case SystemTypes.Enterprise:
						return @"C:\Symelor E-Plex Enterprise\Data";
					case SystemTypes.FIPS:
						return @"C:\Symelor E-Plex FIPS General\Data";
					case SystemTypes.Standard:
						return @"C:\Symelor E-Plex Standard\Data";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Replaces the semaphore with a new one at count 1: it is created at 0 and then released
		/// once, so the next access can take it at once. This must run before DownloadInProgress is
		/// first read or set, because that property uses the field without a null check.
		/// </summary>
		public static void ResetDownloadInProgress()
		{
			m_DownloadInProgress = false;
			SemDownloadInProgress = new Semaphore(0, 1);
			SemDownloadInProgress.Release();
		}

		public static bool DownloadInProgress
		{
			get
			{
				// With a maximum count of 1 the semaphore acts as a lock: the value is copied
				// while it is held and returned after release. If another thread holds it for more
				// than 1000 ms, the wait fails and the getter throws rather than returning.
				if (SemDownloadInProgress.WaitOne(1000, false))
				{
					bool bDLip = m_DownloadInProgress;
					SemDownloadInProgress.Release();
					return (bDLip);
				}
				else
				{
					throw new EPlexException("SemDownloadInProgress timeout");
				}
			}
			set
			{
				if (SemDownloadInProgress.WaitOne(1000, false))
				{
					m_DownloadInProgress = value;
					SemDownloadInProgress.Release();
				}
				else
				{
					throw new EPlexException("SemDownloadInProgress timeout");
				}
			}
		}

		/// <summary>
		/// Order matters here. The new semaphore starts at 0, so Release must come before the
		/// AuditThreadCount setter, which waits on it. Reversed, the setter would time out after
		/// 1000 ms and throw.
		/// </summary>
		public static void ResetThreadCounter()
		{
			SemLockCommThreadControl = new Semaphore(0, 1);
			SemLockCommThreadControl.Release();
			AuditThreadCount = 0;
		}

		public static int AuditThreadCount
		{
			get
			{
				// The semaphore is created on first use, by the getter or the setter.
				if (SemLockCommThreadControl == null)
				{
					// ResetThreadCounter creates the semaphore before it calls the setter, so the
					// setter's own null check finds it set and does not recurse. The counter is
					// also zeroed on this first use.
					ResetThreadCounter();
				}

				if (SemLockCommThreadControl.WaitOne(1000, false))
				{
					int i = m_AuditThreadCount;
					SemLockCommThreadControl.Release();
					return (i);
				}
				else
				{
					throw new EPlexException("SemLockCommThreadControl timeout");
				}
			}
			set
			{
				if (SemLockCommThreadControl == null)
				{
					ResetThreadCounter();
				}

				if (SemLockCommThreadControl.WaitOne(1000, false))
				{
					m_AuditThreadCount = value;
					SemLockCommThreadControl.Release();
				}
				else
				{
					throw new EPlexException("SemLockCommThreadControl timeout");
				}
			}
		}

		/// <summary>
		/// AppHeader, DefaultManualTransferPath and DataPath all follow this value, so changing it
		/// switches every product-specific title and path together.
		/// </summary>
		public static SystemTypes SystemType
		{
			get
			{
				return SystemTypes.Standard;
			}
		}

		/// <summary>
		/// Each access builds a new Settings object and overwrites m_Settings with it, so nothing
		/// is carried between calls; the setter saves that same new instance.
		/// </summary>
		public static int DiagnosticLockTypeIndex
		{
			get
			{
				m_Settings = new PLayer.Properties.Settings();
				return m_Settings.DiagnosticLockTypeIndex;
			}
			set
			{
				m_Settings = new PLayer.Properties.Settings();
				m_Settings.DiagnosticLockTypeIndex = value;
				m_Settings.Save();
			}
		}
			
        public static string gstrEplexStandardMUSyncFolder = string.Empty;

		public static string AppPath
		{
			get
			{
				return MobileAppInfo.AppPath;
			}
		}

		public static string DataPath
		{
			get
			{
				// Each case appends a product folder to the common application data folder; with
				// Standard this gives <CommonApplicationData>\SYMELOR\EPLEX_STANDARD.
				switch (SystemType)
				{
					case SystemTypes.Enterprise:
						return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SYMELOR\EPLEX_ENTERPRISE";
					case SystemTypes.Standard:
						return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SYMELOR\EPLEX_STANDARD";
					case SystemTypes.FIPS:
						return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SYMELOR\EPLEX_FIPS";
					default:
						throw new NotImplementedException("EVVETIA.TalveVel.BLayer.GlobalValues.DataPath");
				}
			}
		}

		/// <summary>
		/// Evaluated once, during static initialization of GlobalValues; with Standard it ends in
		/// \EPLEX_STANDARD\DataSettings.xml. A SystemType with no DataPath case would make the type
		/// initializer throw.
		/// </summary>
		public static string DataSettingsFile = DataPath + @"\DataSettings.xml";

		public static int TotalToSave = 0;

		public static int TotalSaved = 0;

		public static int PreviousPercent = -1; 
	}
	#endregion GlobalValues
}
