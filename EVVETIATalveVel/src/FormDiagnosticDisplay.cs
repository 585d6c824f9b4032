/*
 * Runs a polled diagnostic session against a lock and shows the readings as text in a read-only
 * box. btnStart_Click picks a matching pair of diagnostic data object (m_LD) and lock interface
 * (m_LI) from m_SysType, sends Begin, and starts a one-second timer if the lock enters diagnostic
 * mode. Each timer1_Tick sends Continue to refresh m_LD and rebuilds the whole text with the
 * formatter for that same m_SysType. m_SysType comes from global configuration at load, or from
 * the combo box when login was skipped, and m_Loading keeps combo changes from acting until the
 * first Application.Idle after load. An error stops the timer, closes the interface and shows a
 * message, and closing the form stops the timer and closes any open interface.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.GEN.Tools;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
	/// <summary>
	/// Methods to display diagnostic information for the 5700 
	/// Lock.  It will also provide methods to fetch and display
	/// diagnostic information.
	/// </summary>
	public class FormDiagnosticDisplay : Form
	{
        /// <summary>
        /// Joined between display fields; a multiline TextBox breaks lines on the carriage return
        /// plus line feed pair.
        /// </summary>
        protected const string NewLine = "\r\n";

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each refresh replaces the whole Text of this box, so nothing from an earlier reading is
        /// left behind.
        /// </summary>
        protected System.Windows.Forms.TextBox tbDiagnosticInfo;

        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// Whether this timer is enabled is also how btnStart_Click and the combo handler tell that
        /// a session is running.
        /// </summary>
        protected System.Windows.Forms.Timer timer1;
        protected System.Windows.Forms.VScrollBar vScrollBar1;
        protected System.Windows.Forms.Button btnSave;

		/// <summary>
		/// Creates an instance of Diagnostic display
		/// </summary>
		public FormDiagnosticDisplay()
		{
            // The parameterless form uses door ID zero.
            CurrentDoorID = 0;
			InitializeComponent();
			Initialize();
		}

        /// <summary>
        /// Constructor for FormDiagnosticDisplay with CurrentDoorID specified
        /// </summary>
        /// <param name="CurDoorID">Lock ID of lock to display diag data on</param>
        public FormDiagnosticDisplay(uint CurDoorID)
        {
            // Keeps the caller's lock ID for the form's lifetime.
            CurrentDoorID = CurDoorID;
            InitializeComponent();
            Initialize();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is the container the timer and main menu were created in, so disposing it
			// releases them along with the form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialize any components
        /// Instantiate version of the lock if able
        /// Clear the display value labels.
        /// Set the loaded value flag
		/// </summary>
		public void Initialize()
		{
            // No session exists until btnStart_Click creates a new data and interface pair; Save
            // and the scroll bar start hidden.
            m_LD = null;
		    m_LI = null;
            btnSave.Enabled = false;
            btnSave.Visible = false;
            vScrollBar1.Visible = false;
		}

        private void SetDisplayValues5800()
        {
            // Throws InvalidCastException unless m_LD is a LockDiagnostic5800, which
            // btnStart_Click creates only for the FIPS type, the same type for which timer1_Tick
            // calls this method.
            LockDiagnostic5800 TmpLD = (LockDiagnostic5800)m_LD;

            // The format gives a two-digit day, abbreviated month name, two-digit year and 24-hour
            // time; string.Format is handed a finished string with no placeholders.
            string strDisplayBuf = string.Format("Time: " + TmpLD.LockTime.ToString("dd MMM yy, HH:mm:ss"));
            strDisplayBuf += NewLine;

            // The second version byte picks how bytes 0, 2 and 3 are read; e.g. bytes {3, 0x21, 7,
            // 12} give "FW Version 3.07   Build: 012".
            switch (TmpLD.FWVerBin[1])
            {
                case 0x21:
                    strDisplayBuf += "FW Version ";
                    strDisplayBuf += Convert.ToString(TmpLD.FWVerBin[0]);
                    strDisplayBuf += ".";
                    strDisplayBuf += string.Format("{0:D02}", TmpLD.FWVerBin[2]);
                    strDisplayBuf += "   Build: ";
                    strDisplayBuf += string.Format("{0:D03}", TmpLD.FWVerBin[3]);
                    break;

                // Here the bytes are characters: {'4', 0x2E, '1', '5'} give "FW Version 4.10
                // Build: 005", since char ignores the "s" format and "0" is appended literally.
                case 0x2E:
                    strDisplayBuf += "FW Version ";
                    strDisplayBuf += string.Format("{0:s}.{1:s}0", Convert.ToChar(TmpLD.FWVerBin[0]), Convert.ToChar(TmpLD.FWVerBin[2]));
                    strDisplayBuf += "   Build: ";
                    // The build comes from one character, so it can only show 000 to 009; a
                    // non-digit character makes Convert.ToInt32 throw FormatException.
                    char tmpChar = Convert.ToChar(TmpLD.FWVerBin[3]);
                    string tmpString = Convert.ToString(tmpChar);
                    int tmpInt = Convert.ToInt32(tmpString);
                    strDisplayBuf += string.Format("{0:D03}", tmpInt);
                    break;
                // Any other marker adds no version text, leaving an empty line after the time.
                default:
                    break;
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "Hardware: " + TmpLD.HWVersion;
            strDisplayBuf += NewLine;
            strDisplayBuf += "Battery: " + TmpLD.Battery;
            strDisplayBuf += NewLine;
            strDisplayBuf += "VCC: " + TmpLD.VCC;
            strDisplayBuf += NewLine;
            strDisplayBuf += "Key Override: ";
            if (TmpLD.KeyOverrideActive)
            {
                strDisplayBuf += "Engaged";
            }
            else
            {
                strDisplayBuf += "Not Engaged";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "Privacy: ";
            if (TmpLD.PrivacyEngaged)
            {
                strDisplayBuf += "Engaged";
            }
            else
            {
                strDisplayBuf += "Not Engaged";
            }
            strDisplayBuf += NewLine;
            // The DST Active line is added only when DST is used, so the number of lines in the
            // display varies.
            strDisplayBuf += "Uses DST: ";
            if(TmpLD.DSTUsedHere)
            {
                strDisplayBuf += "Yes";
                strDisplayBuf += NewLine;
                strDisplayBuf += "DST Active: ";
                if (TmpLD.DSTActive)
                {
                    strDisplayBuf += "YES";
                }
                else
                {
                    strDisplayBuf += "NO";
                }
            }
            else
            {
                strDisplayBuf += "No";
            }
            strDisplayBuf += NewLine;
            // The raw function number is cast to LockFunctions and TalveVelConvert supplies its
            // display text.
            strDisplayBuf += "Lock Function: " + TalveVelConvert.ToString((LockFunctions)TmpLD.LockFunction);
            strDisplayBuf += NewLine;
            strDisplayBuf += "Days in Use: " + TmpLD.DaysInService;
            strDisplayBuf += NewLine;
            strDisplayBuf += "Number of Accesses: " + TmpLD.NumberOfAccesses;
            strDisplayBuf += NewLine;
            // Engaged or Disengaged is shown only when remote unlock is enabled.
            strDisplayBuf += "Remote Unlock: ";
            if (TmpLD.RemoteUnlockEnabled)
            {
                strDisplayBuf += "Enabled";
                if (TmpLD.RemoteUnlockEngaged)
                {
                    strDisplayBuf += ", Engaged";
                }
                else
                {
                    strDisplayBuf += ", Disengaged";
                }
            }
            else
            {
                strDisplayBuf += "Disabled";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "Last Key Pressed: " + TmpLD.LastKeyPressed;
            strDisplayBuf += NewLine;
            strDisplayBuf += "DST Start: " + TmpLD.DSTStartString;
            strDisplayBuf += NewLine;
            strDisplayBuf += "DST End: " + TmpLD.DSTEndString;

            tbDiagnosticInfo.Text = strDisplayBuf;
        }

        private void SetDisplayValuesStandard()
        {
            // Throws InvalidCastException unless m_LD is a LockDiagnostic_Standard, the type
            // btnStart_Click creates for the Standard system type.
            LockDiagnostic_Standard TmpLD = (LockDiagnostic_Standard)m_LD;

            string strDisplayBuf = string.Format("Model: " + TalveVelConvert.ToString(TmpLD.EPlexVersion));
            strDisplayBuf += NewLine;
            strDisplayBuf += string.Format("Lock Time: " + TmpLD.LockTime.ToString("dd MMM yyyy, HH:mm:ss"));
            strDisplayBuf += NewLine;
            // Voltages are integers in hundredths: 312 gives 312 / 100 = 3 and 312 % 100 = 12,
            // shown "3.12 V"; the D02 format pads 305 to "3.05 V".
            strDisplayBuf += string.Format("Battery Voltage: {0:d}.{1:d02} V", TmpLD.BatteryVolts / 100, TmpLD.BatteryVolts % 100);
            strDisplayBuf += NewLine;
            strDisplayBuf += string.Format("Microcontroller Voltage: {0:d}.{1:d02} V", TmpLD.MicroControllerVolts / 100, TmpLD.MicroControllerVolts % 100);
            // The reconnect voltage line is left out for the three models named in this condition.
            if (TmpLD.EPlexVersion != ModelPhasesStandard.EPlex2000 &&
                TmpLD.EPlexVersion != ModelPhasesStandard.EPlex2000PS &&
                TmpLD.EPlexVersion != ModelPhasesStandard.EPlex1500)
            {
                strDisplayBuf += NewLine;
                strDisplayBuf += string.Format("Reconnect Voltage: {0:d}.{1:d02} V", TmpLD.ReconnectVolts / 100, TmpLD.ReconnectVolts % 100);
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += string.Format("Microcontroller Frequency: {0:d}.{1:d02} MHz", TmpLD.MicroControllerFrequency / 100, TmpLD.MicroControllerFrequency % 100);
            strDisplayBuf += NewLine;
            strDisplayBuf += string.Format("Firmware Version: {0:s}", TmpLD.FWVersion);
            strDisplayBuf += NewLine;
            strDisplayBuf += string.Format("Last Key Pressed: {0}", TmpLD.LastKeyPressed);
            strDisplayBuf += NewLine;
            // The lock reports the switch as a character code; any code other than 'C' or 'O' is
            // shown as-is in quotes.
            switch (TmpLD.KeyOverrideSwitch)
            {
                case 'C':
                    strDisplayBuf += "Key Override Switch: Closed";
                    break; 
                case 'O':
                    strDisplayBuf += "Key Override Switch: Open";
                    break;
                default:
                    strDisplayBuf += "Key Override Switch: Unknown ('" + Convert.ToString(TmpLD.KeyOverrideSwitch) + "')";
                    break;
            }

            //Add deadbolt status only if not a grade 1 lock
            if (TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000 ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex2000 ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex2000PS ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex1500)
            {
                // The newline is added inside the check, so models not listed get no empty
                // Deadbolt line.
                strDisplayBuf += NewLine;
                switch (TmpLD.Deadbolt)
                {
                    case 'C':
                        strDisplayBuf += "Deadbolt: Engaged";
                        break;
                    case 'O':
                        strDisplayBuf += "Deadbolt: Retracted";
                        break;
                    default:
                        // An unexpected code is shown as its two-digit hex character code, e.g.
                        // '\x07' gives "0x07".
                        int tmpInt = Convert.ToInt32(TmpLD.Deadbolt);
                        strDisplayBuf += "Deadbolt: Unknown (" + string.Format("0x{0:X02}", tmpInt) + ")";
                        break;
                }
            }
            strDisplayBuf += NewLine;
            if (TmpLD.FlashDetected)
            {
                strDisplayBuf += "Flash Card: Detected";
            }
            else
            {
                strDisplayBuf += "Flash Card: Not Detected";
            }
            strDisplayBuf += NewLine;
            // The model value is appended with its default string form.
            strDisplayBuf += "Microcontroller Model: " + TmpLD.MicroControllerModel;
            // The following displays are for robust cpus only - not for grade 1 cpu models
            if (TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000 ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex2000 ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex2000PS ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex1500)
            {
                // Battery type is shown only for the models in the condition above; an unknown
                // code is shown in hex as for the deadbolt.
                strDisplayBuf += NewLine;
                switch (TmpLD.BatteryType)
                {
                    case 'A':
                        strDisplayBuf += "Battery Type: Alcaline";
                        break;
                    case 'L':
                        strDisplayBuf += "Battery Type: Lithium";
                        break;
                    default:
                        int tmpInt = Convert.ToInt32(TmpLD.BatteryType);
                        strDisplayBuf += "Battery Type: Unknown (" + string.Format("0x{0:X02}", tmpInt) + ")";
                        break;
                }
            }
            strDisplayBuf += NewLine;
            // DaysInUse is a whole number of days.
            strDisplayBuf += string.Format("Days in use: {0:d}", TmpLD.DaysInUse);
            strDisplayBuf += NewLine;
            switch (TmpLD.RemoteUnlock)
            {
                case 'E':
                    strDisplayBuf += "Remote Unlock: Enabled";
                    break;
                case 'D':
                    strDisplayBuf += "Remote Unlock: Disabled";
                    break;
                case 'X':
                    strDisplayBuf += "Remote Unlock: N/A";
                    break;
                default:
                    // A NUL code gets its own wording rather than being put between quotes, where
                    // it would not show.
                    if (TmpLD.RemoteUnlock == '\x00')
                    {
                        strDisplayBuf += "Remote Unlock: Unknown (null)";
                    }
                    else
                    {
                        strDisplayBuf += "Remote Unlock: Unknown ('" + Convert.ToString(TmpLD.RemoteUnlock) + "')";
                    }
                    break;
            }
            strDisplayBuf += NewLine;
            switch (TmpLD.RemoteUnlockStatus)
            {
                case 'O':
                    strDisplayBuf += "Remote Unlock Status: Open";
                    break;
                case 'C':
                    strDisplayBuf += "Remote Unlock Status: Closed";
                    break;
                case 'X':
                    strDisplayBuf += "Remote Unlock Status: N/A";
                    break;
                default:
                    // NUL is handled the same way as for Remote Unlock above.
                    if (TmpLD.RemoteUnlockStatus == '\x00')
                    {
                        strDisplayBuf += "Remote Unlock Status: Unknown (null)";
                    }
                    else
                    {
                        strDisplayBuf += "Remote Unlock Status: Unknown ('" + Convert.ToString(TmpLD.RemoteUnlockStatus) + "')";
                    }
                    break;
            }
            strDisplayBuf += NewLine;
            // Shows the number padded to two digits and its name, e.g. 5 gives "Lock Function: 05
            // (name)", where the name comes from converting the value through ToLockFunctions.
            strDisplayBuf += string.Format("Lock Function: {0:d02} ({1:s})", TmpLD.BHMALockFunctionVal, TalveVelConvert.ToString(TalveVelConvert.ToLockFunctions(TmpLD.BHMALockFunctionVal)));
            // The following displays are for robust cpus only - not for grade 1 cpu models
            if (TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000 ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex2000 ||
                TmpLD.EPlexVersion == ModelPhasesStandard.EPlex2000PS)
            {
                strDisplayBuf += NewLine;
                switch (TmpLD.Thumbturn)
                {
                    case 'A':
                        strDisplayBuf += "Thumbturn: Absent";
                        break;
                    case 'P':
                        strDisplayBuf += "Thumbturn: Present";
                        break;
                    default:
                        if (TmpLD.Thumbturn == '\x00')
                        {
                            strDisplayBuf += "Thumbturn: Unknown (null)";
                        }
                        else
                        {
                            strDisplayBuf += "Thumbturn: Unknown ('" + Convert.ToString(TmpLD.Thumbturn) + "')";
                        }
                        break;
                }
            }
            strDisplayBuf += NewLine;
            // Hardware version is shown as a plain integer.
            strDisplayBuf += string.Format("Hardware Version: {0:d}", TmpLD.HardwareVersion);
            // The following are 3000 model specific displays
            if (TmpLD.EPlexVersion == ModelPhasesStandard.EPlex3000)
            {
                strDisplayBuf += NewLine;
                switch (TmpLD.HomeSwitch)
                {
                    case 'C':
                        strDisplayBuf += "Home Switch: Closed";
                        break;
                    case 'O':
                        strDisplayBuf += "Home Switch: Open";
                        break;
                    default:
                        strDisplayBuf += "Home Switch: Unknown ('" + Convert.ToString(TmpLD.HomeSwitch) + "')";
                        break;
                }
            }
            // The same model check as above, kept separate for the status line.
            if (TmpLD.EPlexVersion == ModelPhasesStandard.EPlex3000)
            {
                strDisplayBuf += NewLine;
                switch (TmpLD.HomeSwitchStatus)
                {
                    case 'C':
                        strDisplayBuf += "Home Switch Status: Closed";
                        break;
                    case 'O':
                        strDisplayBuf += "Home Switch Status: Open";
                        break;
                    default:
                        strDisplayBuf += "Home Switch Status: Unknown ('" + Convert.ToString(TmpLD.HomeSwitchStatus) + "')";
                        break;
                }
            }
            
            // The whole text is replaced, so any lines from the previous tick are dropped.
            tbDiagnosticInfo.Text = strDisplayBuf;            
        }

        /// <summary>
        /// Method to set and display the data for a lock using the new (post 5.7) API
        /// </summary>
        public void SetDisplayValues5700()
        {
            // Throws InvalidCastException unless m_LD is a LockDiagnostic5700, which
            // btnStart_Click creates for the Enterprise system type.
            LockDiagnostic5700 TmpLD = (LockDiagnostic5700)m_LD;

            //Setup the operation time and fw version info
            string strDisplayBuf = string.Format("Time: " + TmpLD.LockClock.ToString("dd MMM yy, HH:mm:ss"));
            strDisplayBuf += NewLine;
            // Minor and build are padded to two digits: 5, 7 and 3 give "FW Version: 5.07.03".
            strDisplayBuf += string.Format("FW Version: {0:d}.{1:d02}.{2:d02}", TmpLD.MajorVersion, TmpLD.MinorVersion, TmpLD.BuildVersion);
            strDisplayBuf += NewLine;

            //Setup the RF versions if available
            if ((TmpLD.RF_MajorVer == 0) && (TmpLD.RF_MinorVer == 0))
            {
                strDisplayBuf += "RF Version: N/A";
            }
            else
            {
                strDisplayBuf += string.Format("RF Version: {0:d}.{1:d}", 
                    TmpLD.RF_MajorVer, 
                    TmpLD.RF_MinorVer);
            }
            strDisplayBuf += NewLine;
            // Only the major and minor numbers decide N/A here; the build number is not checked.
            if ((TmpLD.Ember_MajorVer == 0) && (TmpLD.Ember_MinorVer == 0))
            {
                strDisplayBuf += "Ember Version: N/A";
            }
            else
            {
                strDisplayBuf += string.Format("Ember Version: {0:d}.{1:d} Build {2:d}", 
                    TmpLD.Ember_MajorVer,
                    TmpLD.Ember_MinorVer,
                    TmpLD.Ember_Build);
            }
            strDisplayBuf += NewLine;

            //Setup the remainder of the display
            strDisplayBuf += string.Format("Battery: {0:d}.{1:d02} V",
                TmpLD.BatteryVoltage / 100,
                TmpLD.BatteryVoltage % 100);
            strDisplayBuf += NewLine;
            strDisplayBuf += string.Format("VCC: {0:d}.{1:d02} V",
                TmpLD.VCC / 100,
                TmpLD.VCC % 100);
            strDisplayBuf += NewLine;
            // Frequency is in hundredths of a MHz: 800 gives "8.00 MHz".
            strDisplayBuf += string.Format("Processor: {0:d}.{1:d02} MHz",
                TmpLD.ProcessorFrequency / 100,
                TmpLD.ProcessorFrequency % 100);
            strDisplayBuf += NewLine;
            strDisplayBuf += "Key Override: ";
            if (TmpLD.KeyOverrideEngaged)
            {
                strDisplayBuf += "Engaged";
            }
            else
            {
                strDisplayBuf += "Not Engaged";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "Privacy Switch: ";
            if (TmpLD.PrivacyEngaged)
            {
                strDisplayBuf += "Engaged";
            }
            else
            {
                strDisplayBuf += "Not Engaged";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "Door Contact: ";
            if (TmpLD.DoorContactEngaged)
            {
                strDisplayBuf += "Engaged";
            }
            else
            {
                strDisplayBuf += "Not Engaged";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "REX: ";
            if (TmpLD.REXEngaged)
            {
                strDisplayBuf += "Engaged";
            }
            else
            {
                strDisplayBuf += "Not Engaged";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "DST In Effect: ";
            if (TmpLD.DSTInEffect)
            {
                strDisplayBuf += "YES";
            }
            else
            {
                strDisplayBuf += "NO";
            }
            strDisplayBuf += NewLine;
            strDisplayBuf += "Lock Function: " + TalveVelConvert.ToString((LockFunctions)TmpLD.LockFunction);
            strDisplayBuf += NewLine;
            strDisplayBuf += "Lock Model: " + TmpLD.Model;
            strDisplayBuf += NewLine;
            // Integer division by 86400 seconds drops partial days: 200000 seconds gives 2.
            strDisplayBuf += "Days in Use: " + (TmpLD.SecondsInUse / (uint)(60 * 60 * 24));
            strDisplayBuf += NewLine;
            strDisplayBuf += "Last Key Pressed: " + TmpLD.LastKey;

            tbDiagnosticInfo.Text = strDisplayBuf;
        }

        /// <summary>
        /// Called to initialize the diag timer and button states
        /// </summary>
        protected void StartTimer()
        {
            // The button caption follows the timer state; the ampersand makes S the access key.
            timer1.Enabled = true;
            btnStart.Text = "&Stop";
        }

        /// <summary>
        /// Called to shutdown the diag timer and initialize the button states
        /// </summary>
        protected void StopTimer()
        {
            timer1.Enabled = false;
            btnStart.Text = "&Start";
        }

        /// <summary>
        /// Starts true so that SelectedIndexChanged raised while the load handler sets the combo
        /// box is ignored.
        /// </summary>
        private bool m_Loading = true;

        /// <summary>
        /// kcbSelectSystemType.SelectedIndex is cast straight to this enum, so the order must match
        /// the combo items: 0 is ENTERPRISE, 1 is FIPS, 2 is STANDARD.
        /// </summary>
        private enum SysType
        {
            ENTERPRISE, FIPS, STANDARD, UNKNOWN
        };

        /// <summary>
        /// This value decides both which objects btnStart_Click creates and which formatter
        /// timer1_Tick calls, so the two always agree while it is unchanged.
        /// </summary>
        private SysType m_SysType;

        private void FormDiagnosticDisplay_Load(object sender, System.EventArgs e)
        {
            m_Loading = true;
            // The form is shrunk to fit the primary screen with 50 pixels spare in height, e.g. a
            // 768-pixel-high screen allows at most 718, and then centred.
            int width = Screen.PrimaryScreen.Bounds.Right - Screen.PrimaryScreen.Bounds.Left;
            int height = Screen.PrimaryScreen.Bounds.Bottom - Screen.PrimaryScreen.Bounds.Top - 50;
            if (Width > width) Width = (int)width;
            if (Height > height) Height = (int)height;
            CenterToParent();

            //Clear the display buffers
            tbDiagnosticInfo.Text = string.Empty;

            //Setup the diagnostic refresh timer
            timer1.Interval = (1 * 1000);
            timer1.Enabled = false;
            btnStart.Text = "&Start";
            // The scroll bar gets a range of 0 to 4 and stays disabled.
            vScrollBar1.LargeChange = 1;
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = 4;
            vScrollBar1.Value = 0;
            btnSave.Visible = false;
            vScrollBar1.Enabled = false;

            //NEW in 5.7 So we can change the lock type here at will for diagnostics
            if (GlobalValues.SkippedLogin)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, but m_Loading is still true,
                // so m_SysType is set directly on the next line; an index of -1 becomes a SysType
                // outside the named values, which later hits the default branches.
                kcbSelectSystemType.SelectedIndex = GlobalValues.DiagnosticLockTypeIndex;
                m_SysType = (SysType)kcbSelectSystemType.SelectedIndex;
                kcbSelectSystemType.Show();
                lblSelectSystemType.Show();
            }
            else
            {
                kcbSelectSystemType.Hide();
                lblSelectSystemType.Hide();

                // Otherwise the combo box is hidden and the type follows the configured system
                // type, with anything unmatched mapped to UNKNOWN.
                switch (GlobalValues.SystemType)
                {
                    case SystemTypes.FIPS:
                        m_SysType = SysType.FIPS;
                        break;

                    case SystemTypes.Enterprise:
                        m_SysType = SysType.ENTERPRISE;
                        break;

                    case SystemTypes.Standard:
                        m_SysType = SysType.STANDARD;
                        break;

                    default:
                        m_SysType = SysType.UNKNOWN;
                        break;
                }
            }

            // The time note is shown whatever the system type.
            lblTDSTimeNote.Visible = true;

            // Set Loading to FALSE only after the form is fully loaded, after Idle processing.    
            Application.Idle += new EventHandler(OnLoaded);
        }

        /// <summary>
        /// Runs once: it unsubscribes itself on the first idle after load and only then lets combo
        /// changes take effect.
        /// </summary>
        private void OnLoaded(object sender, EventArgs args)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // one added in the load handler.
            Application.Idle -= new EventHandler(OnLoaded);
            m_Loading = false;
        }

		//Synchronize the incoming data set
		private LockDiagnostic5700 SetLockDiagnostic(LockDiagnostic5700 LD)
		{
			// Returns its argument unchanged and enables Save only when the data is not null.
			LockDiagnostic5700 ReturnLD = null;
			if(LD != null)
			{
				ReturnLD = LD;
				btnSave.Enabled = true;
			}
			else
			{				
				btnSave.Enabled = false;
			}
			return ReturnLD;
		}

		//Change the view to match the scroll position
		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
		}

		//Talk to us...
		private void MessageEventHandler(MobileTalkToServerEvents eEvent,string MsgData)
		{
		}

		//Save the loaded diagnostic data locally
		private void btnSave_Click(object sender, System.EventArgs e)
		{
		}


		//Window close control
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			// A NullReferenceException raised while closing is written to DebugTrace instead of
			// reaching the menu event.
			try
			{
				Close();
			}
			catch(NullReferenceException ex)
			{
				DebugTrace.Append("NullReferenceException thrown on Diagnostic form close: " + ex.Message);
			}
        }

        /// <summary>
        /// Tick tock tick tock tick tock...
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        public void timer1_Tick(object sender, System.EventArgs e)
        {
            // Each tick starts with a fresh ErrorInfo, so an error from an earlier tick does not
            // carry over.
            ErrorInfo ErrInfo = new ErrorInfo();
            try
            {
                if (m_LI == null)
                    ErrInfo.SetIfClear("Lock Interface not initialised", ErrorInfo.ErrorTypes.Unspecified);
                if (m_LD == null)
                    ErrInfo.SetIfClear("Null Lock Diagnostic Data Structure encountered", ErrorInfo.ErrorTypes.Unspecified);
                if (!ErrInfo.ErrorDetected)
                {
                    bool Terminate = false;
                    // Continue refreshes m_LD through the ref argument; the Terminate value it
                    // returns is not read.
                    m_LI.PerformDiagnosticAction(ref m_LD, DiagnosticActions.Continue, ref ErrInfo, ref Terminate);
                }
                if (!ErrInfo.ErrorDetected)
                {
                    // The formatter must match the m_LD type created for the same m_SysType, or
                    // its cast throws.
                    switch (m_SysType)
                    {
                        case SysType.FIPS:
                            SetDisplayValues5800();
                            break;
                        case SysType.ENTERPRISE:
                            SetDisplayValues5700();
                            break;
                        case SysType.STANDARD:
                            SetDisplayValuesStandard();
                            break;
                        default:
                            ErrInfo.SetIfClear("Unknown System Type - cannot display Diagnostic values", ErrorInfo.ErrorTypes.Unspecified);
                            break;
                    }
                }
                // The timer is stopped before the modal message box, since a WinForms Timer ticks
                // on the UI thread and the box keeps pumping messages, which would let more ticks
                // run behind it.
                if (ErrInfo.ErrorDetected)
                {
                    //Turn off the timer if there was an error.
                    StopTimer();

                    //Close the lock interface
                    m_LI.CloseIR();
                    m_LI = null;

                    MessageBox.Show(ErrInfo.ErrorMsg, "E-Plex Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            catch (ObjectDisposedException)
            {
                if (m_LI != null)
                    m_LI.CloseIR();
                m_LI = null;
            }
        }

		/// <summary>
		/// Refresh repaints the box at once, so progress text shows even while the UI thread is
		/// busy; always returns true.
		/// </summary>
		private bool DisplayProgress(int IntData, string strData)
		{
			tbDiagnosticInfo.Text = strData;
			tbDiagnosticInfo.Refresh();
			return true;
		}

        private void DisplayTaskProcess(int IntData)
        {
           //Do Nothing
        }

		/// <summary>
		/// The timer is stopped first so no tick can use the interface while it is being closed.
		/// </summary>
		private void FormDiagnosticDisplay_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            StopTimer();

            if (m_LI != null)
            {
                m_LI.CloseIR();
                m_LI = null;
            }
		}

        /// <summary>
        /// Starts or stops timer.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            // The wait cursor stays for the whole click, because Begin and End talk to the lock on
            // the UI thread.
            Cursor.Current = Cursors.WaitCursor;
            ErrorInfo ErrInfo = new ErrorInfo();
            // A running timer means a session is active, so this click ends it; otherwise it
            // starts one.
            if (timer1.Enabled)
            {
                // Disable the timer
                StopTimer();

                //End the diagnostic
                bool Terminate = false;
                // End is sent through the same interface; m_LI is not cleared, and the next Start
                // replaces it.
                m_LI.PerformDiagnosticAction(ref m_LD, DiagnosticActions.End, ref ErrInfo, ref Terminate);
                if (ErrInfo.ErrorDetected)
                {
                    MessageBox.Show(ErrInfo.ErrorMsg, "E-Plex Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // Each system type gets a matching data object and interface, which timer1_Tick
                // and the formatters rely on.
                switch (m_SysType)
                {
                    case SysType.ENTERPRISE:
                        m_LD = new LockDiagnostic5700();
                        m_LI = new LockInterface_Enterprise();
                        break;

                    case SysType.FIPS:
                        m_LD = new LockDiagnostic5800();
                        m_LI = new LockInterface_FIPS();
                        break;

                    case SysType.STANDARD:
                        m_LD = new LockDiagnostic_Standard();
                        m_LI = new LockInterface_Standard();
                        break;
                    default:
                        m_LD = null;
                        m_LI = null;
                        ErrInfo.SetIfClear("Unknown Lock Type");
                        break;
                }
                // Begin sets this to say whether the lock entered diagnostic mode; polling starts
                // only when it is true.
                bool entersDiag = false;

                // Clear any displayed diagnostic
                if (!ErrInfo.ErrorDetected)
                {
                    // Refresh repaints the emptied box before Begin blocks the UI thread.
                    tbDiagnosticInfo.Text = string.Empty;
                    tbDiagnosticInfo.Refresh();
                    m_LI.PerformDiagnosticAction(ref m_LD, DiagnosticActions.Begin, ref ErrInfo, ref entersDiag);
                }

                // If Begin succeeds but entersDiag stays false, no timer starts and the button
                // still reads Start.
                if (!ErrInfo.ErrorDetected)
                {
                    // Check to see if diagnostic display is to be updated
                    if (entersDiag)
                    {
                        // Start the timer to keep the display updated
                        StartTimer();
                    }
                }
            }

            // Errors from either branch end up here, with GlobalValues.AppHeader as the caption.
            if (ErrInfo.ErrorDetected)
            {
                MessageBox.Show(ErrInfo.ErrorMsg, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            Cursor.Current = Cursors.Default;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Close alone does not dispose a form shown as a modal dialog, so Dispose is called as
            // well; as the form's CancelButton this also runs on Escape.
            Close();
            Dispose();
        }

        private void kcbSelectSystemType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changes are ignored until OnLoaded clears m_Loading.
            if (!m_Loading)
            {
                // The index is stored before the range check, so -1 is saved too.
                GlobalValues.DiagnosticLockTypeIndex = kcbSelectSystemType.SelectedIndex;
                if (kcbSelectSystemType.SelectedIndex >= 0)
                {
                    // A running session is ended first, since its data belongs to the old type.
                    if (timer1.Enabled)
                        btnStart_Click(sender, e);
                    // Set only after any running session has been ended, so End was sent through
                    // the old type's interface.
                    m_SysType = (SysType)kcbSelectSystemType.SelectedIndex;
                }
            }
        }

        private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox kcbSelectSystemType;
        private System.Windows.Forms.Label lblSelectSystemType;
        private System.Windows.Forms.Label lblTDSTimeNote;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Created together with m_LI in btnStart_Click; its runtime type decides which formatter's
        /// cast succeeds.
        /// </summary>
        private LockDiagnosticBase m_LD = null;
        private LockInterface m_LI = null;
        /// <summary>
        /// Set by the constructors.
        /// </summary>
        private uint CurrentDoorID;
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagnosticDisplay));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.tbDiagnosticInfo = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSelectSystemType = new System.Windows.Forms.Label();
            this.kcbSelectSystemType = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox();
            this.lblTDSTimeNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbDiagnosticInfo
            // 
            this.tbDiagnosticInfo.Location = new System.Drawing.Point(18, 23);
            this.tbDiagnosticInfo.Multiline = true;
            this.tbDiagnosticInfo.Name = "tbDiagnosticInfo";
            this.tbDiagnosticInfo.ReadOnly = true;
            this.tbDiagnosticInfo.Size = new System.Drawing.Size(321, 409);
            this.tbDiagnosticInfo.TabIndex = 0;
            this.tbDiagnosticInfo.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(342, 23);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(13, 409);
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(374, 53);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 24);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "S&ave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(374, 23);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 24);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "&Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(374, 452);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSelectSystemType
            // 
            this.lblSelectSystemType.AutoSize = true;
            this.lblSelectSystemType.Location = new System.Drawing.Point(18, 455);
            this.lblSelectSystemType.Name = "lblSelectSystemType";
            this.lblSelectSystemType.Size = new System.Drawing.Size(71, 13);
            this.lblSelectSystemType.TabIndex = 8;
            this.lblSelectSystemType.Text = "System Type:";
            // 
            // kcbSelectSystemType
            // 
            this.kcbSelectSystemType.FormattingEnabled = true;
            this.kcbSelectSystemType.Items.AddRange(new object[] {
            "Enterprise",
            "FIPS",
            "Standard"});
            this.kcbSelectSystemType.LoadingControl = false;
            this.kcbSelectSystemType.Location = new System.Drawing.Point(101, 452);
            this.kcbSelectSystemType.Name = "kcbSelectSystemType";
            this.kcbSelectSystemType.Size = new System.Drawing.Size(121, 21);
            this.kcbSelectSystemType.TabIndex = 7;
            this.kcbSelectSystemType.SelectedIndexChanged += new System.EventHandler(this.kcbSelectSystemType_SelectedIndexChanged);
            // 
            // lblTDSTimeNote
            // 
            this.lblTDSTimeNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTDSTimeNote.Location = new System.Drawing.Point(371, 135);
            this.lblTDSTimeNote.Name = "lblTDSTimeNote";
            this.lblTDSTimeNote.Size = new System.Drawing.Size(100, 220);
            this.lblTDSTimeNote.TabIndex = 9;
            this.lblTDSTimeNote.Text = "Note: E-Plex Standard locks always operate in Standard Time. The displayed time wi" +
                "ll be off by one hour if DST is in effect.";
            this.lblTDSTimeNote.Visible = false;
            // 
            // FormDiagnosticDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(490, 532);
            this.Controls.Add(this.lblTDSTimeNote);
            this.Controls.Add(this.lblSelectSystemType);
            this.Controls.Add(this.kcbSelectSystemType);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.tbDiagnosticInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "FormDiagnosticDisplay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lock Diagnostic";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDiagnosticDisplay_FormClosing);
            this.Load += new System.EventHandler(this.FormDiagnosticDisplay_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }	
}
