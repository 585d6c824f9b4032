/*
 * Shows a lock's configuration in a read-only multiline text box, reading it through a lock
 * interface object chosen by system type; locks that report the 950 layout also fill a user grid.
 * On load, the system type comes either from a combo box (when login was skipped) or from the
 * global system type, and a loading flag blocks combo events until the first idle. Each Get Config
 * click creates a fresh interface, reads the configuration into an ErrorInfo-tracked result,
 * formats either the general fields or the raw 950 fields, then closes the interface; closing the
 * form closes any interface still held. Holiday and vacation day numbers become day-month text
 * through the same arithmetic in two places. Three further methods format 5800, Standard and 5700
 * diagnostic objects held in m_LD into the same text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
	/// <summary>
	/// Dialog that owns one lock interface at a time in m_LI: created per Get Config click, closed
	/// and cleared at the end of that click or when the form closes.
	/// </summary>
	public class FormDoorConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// Line separator appended between every displayed field, since a multiline TextBox needs
		/// CR LF to break lines.
		/// </summary>
		protected const string	NewLine = "\r\n";

		/// <summary>
		/// Starts true so SelectedIndexChanged writes made while Load sets the combo box are
		/// ignored; OnLoaded clears it on the first idle after loading.
		/// </summary>
		private bool				m_Loading = true;
		/// <summary>
		/// Decides which LockInterface subclass btnGetConfig_Click builds; anything other than the
		/// first three members ends in an error message instead of a read.
		/// </summary>
		private SysType				m_SysType;
		/// <summary>
		/// Diagnostic object the SetDisplayValues methods cast to their own concrete type; a
		/// mismatched type makes the cast throw InvalidCastException.
		/// </summary>
		private LockDiagnosticBase	m_LD;
		/// <summary>
		/// Non-null only while a configuration read is in progress or was left open; both
		/// btnGetConfig_Click and the FormClosing handler call CloseIR before clearing it.
		/// </summary>
		private LockInterface		m_LI;
		/// <summary>
		/// Set from the constructor argument, or 0 for the parameterless constructor.
		/// </summary>
		private uint				CurrentDoorID;

		/// <summary>
		/// Month abbreviations indexed by a 1-based month number minus one, so month 1 gives "Jan"
		/// and month 12 gives "Dec".
		/// </summary>
		private string[]			sMonth = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

		/// <summary>
		/// Destination for exceptions caught in btnGetConfig_Click; those are logged here and not
		/// shown to the user.
		/// </summary>
		private LogMessages			Logger = new LogMessages("E-Plex PCMU", "E-Plex PCMU");

		// Required designer variable.
		private System.ComponentModel.IContainer					components;
		private System.Windows.Forms.MainMenu						mainMenu1;
		/// <summary>
		/// Single output area: every display method and the config reader overwrite or append to
		/// its Text.
		/// </summary>
		protected System.Windows.Forms.TextBox						tbDiagnosticInfo;
		protected System.Windows.Forms.Timer						timer1;
		protected System.Windows.Forms.Button						btnSave;
		/// <summary>
		/// Starts the configuration read in btnGetConfig_Click.
		/// </summary>
		private System.Windows.Forms.Button							btnGetConfig;
		private System.Windows.Forms.Button							btnClose;
		/// <summary>
		/// Its item order (Enterprise, FIPS, Standard) must match the SysType order, because the
		/// selected index is cast straight to SysType.
		/// </summary>
		private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox		kcbSelectSystemType;
		private System.Windows.Forms.Label							lblSelectSystemType;
		private System.Windows.Forms.Label							lblTDSTimeNote;
		/// <summary>
		/// Filled only for 950-layout locks; columns are addressed by position in SubItems, so
		/// column order from InitializeComponent matters.
		/// </summary>
		private GlacialComponents.Controls.GlacialList				lvUserList;
		/// <summary>
		/// Shows the user count read from a 950-layout lock; keeps its designer text "N/A" until
		/// such a read succeeds.
		/// </summary>
		private System.Windows.Forms.Label							labelUserQty;

		/////////////////////////////////////////////////
		private enum SysType
		{
			/// <summary>
			/// Values 0 to 2 line up with the combo box indices; UNKNOWN is also used when the
			/// global system type matches none of the handled cases.
			/// </summary>
			ENTERPRISE = 0,
			FIPS,
			STANDARD,
			UNKNOWN
		}
		/////////////////////////////////////////////////
		public FormDoorConfig()
		{
			// A door ID of 0 is stored when the form is built without one.
			CurrentDoorID = 0;
			InitializeComponent();

			Initialize();
		}

		/// <summary>
		/// Same setup as the parameterless constructor, but records the given door ID.
		/// </summary>
		public FormDoorConfig( uint CurDoorID )
		{
			CurrentDoorID = CurDoorID;
			InitializeComponent();

			Initialize();
		}

		/// <summary>
		/// Runs after InitializeComponent so the buttons exist; it clears both lock objects and
		/// hides Save until something enables it.
		/// </summary>
		public void Initialize()
		{
			m_LD = null;
			m_LI = null;
			
			btnSave.Enabled = false;
			btnSave.Visible = false;
		}


		/////////////////////////////////////////////////////////////////////////
		private void SetDisplayValues5800()
		{
			// Builds the whole text in one string before one assignment to the text box. FWVerBin
			// layout depends on byte 1: for '!' bytes 0, 2 and 3 are numbers, so {3,'!',7,12}
			// gives "FW Version 3.07   Build: 012"; for '.' they are characters, so
			// '2','.','5','4' gives a "2.50" style version and build "004". Any other byte 1 adds
			// no version text, leaving two line breaks in a row.
			LockDiagnostic5800	LD = (LockDiagnostic5800)m_LD;
			string				sDisplayInfo;

			sDisplayInfo = String.Format("Time: " + LD.LockTime.ToString("dd MMM yy, HH:mm:ss"));

			sDisplayInfo += NewLine;
			switch( LD.FWVerBin[1] )
			{
				case (byte)'!':
					sDisplayInfo += "FW Version ";
					sDisplayInfo += Convert.ToString(LD.FWVerBin[0]);
					sDisplayInfo += ".";
					sDisplayInfo += String.Format("{0:D02}", LD.FWVerBin[2] );
					sDisplayInfo += "   Build: ";
					sDisplayInfo += String.Format("{0:D03}", LD.FWVerBin[3] );
					break;

				case (byte)'.':
					sDisplayInfo += "FW Version ";
					sDisplayInfo += String.Format( "{0:s}.{1:s}0", Convert.ToChar( LD.FWVerBin[0] ), Convert.ToChar( LD.FWVerBin[2] ) );
					sDisplayInfo += "   Build: ";
					char	tmp = Convert.ToChar( LD.FWVerBin[3] );
					string	tmpString = Convert.ToString(tmp );
					// Parses the single build character as a decimal digit; a non-digit character
					// makes Convert.ToInt32 throw FormatException.
					int		tmpIramBuild = Convert.ToInt32( tmpString );
					sDisplayInfo += String.Format( "{0:D03}", tmpIramBuild );
					break;
			}
			
			sDisplayInfo += NewLine;

			sDisplayInfo += "Hardware: " + LD.HWVersion;

			sDisplayInfo += NewLine;
			sDisplayInfo += "Battery: " + LD.Battery;
	
			sDisplayInfo += NewLine;
			sDisplayInfo += "VCC: " + LD.VCC;
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Key Override: ";
			if( LD.KeyOverrideActive )
				sDisplayInfo += "Engaged";
			else
				sDisplayInfo += "Not Engaged";

			sDisplayInfo += NewLine;
			sDisplayInfo += "Privacy: ";
			if( LD.PrivacyEngaged )
				sDisplayInfo += "Engaged";
			else
				sDisplayInfo += "Not Engaged";
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Uses DST: ";
			// The DST Active line is added only when the lock uses DST at all.
			if( LD.DSTUsedHere )
			{
				sDisplayInfo += "Yes";
				sDisplayInfo += NewLine;
				sDisplayInfo += "DST Active: ";
				if( LD.DSTActive )
					sDisplayInfo += "YES";
				else
					sDisplayInfo += "NO";
			}
			else
				sDisplayInfo += "No";

			sDisplayInfo += NewLine;
			sDisplayInfo += "Lock Function: " + TalveVelConvert.ToString( LD.LockFunction );
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Days in Use: " + LD.DaysInService;
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Number of Accesses: " + LD.NumberOfAccesses;
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Remote Unlock: ";
			// Engaged or Disengaged is reported only for an enabled remote unlock; otherwise just
			// Disabled.
			if( LD.RemoteUnlockEnabled )
			{
				sDisplayInfo += "Enabled";
				if( LD.RemoteUnlockEngaged )
					sDisplayInfo += ", Engaged";
				else
					sDisplayInfo += ", Disengaged";
			}
			else
				sDisplayInfo += "Disabled";
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Last Key Pressed: " + LD.LastKeyPressed;
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "DST Start: " + LD.DSTStartString;

			sDisplayInfo += NewLine;
			sDisplayInfo += "DST End: " + LD.DSTEndString;

			tbDiagnosticInfo.Text = sDisplayInfo;
		}

		/// <summary>
		/// Formats a Standard diagnostic whose voltages and frequency are integers in hundredths,
		/// so BatteryVolts 305 displays "3.05 V". Some lines appear only for certain models:
		/// Reconnect Voltage is omitted for both 2000 models, and Deadbolt, Battery Type and
		/// Thumbturn appear only for Undefined, 5000 Phase II and III and the two 2000 models. Home
		/// Switch lines appear only for the 3000 model.
		/// </summary>
		private void SetDisplayValuesStandard()
		{
			LockDiagnostic_Standard	LD = (LockDiagnostic_Standard)m_LD;

			string	sDisplayInfo = String.Format( "Model: " + TalveVelConvert.ToString(LD.EPlexVersion) );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Lock Time: " + LD.LockTime.ToString("dd MMM yyyy, HH:mm:ss") );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Battery Voltage: {0:d}.{1:d02} V", LD.BatteryVolts/100, LD.BatteryVolts%100 );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Microcontroller Voltage: {0:d}.{1:d02} V", LD.MicroControllerVolts/100, LD.MicroControllerVolts%100 );
			// Reconnect Voltage is skipped for EPlex2000 and EPlex2000PS.
			if( LD.EPlexVersion != ModelPhasesStandard.EPlex2000 && LD.EPlexVersion != ModelPhasesStandard.EPlex2000PS )
			{
				sDisplayInfo += NewLine;
				sDisplayInfo += String.Format( "Reconnect Voltage: {0:d}.{1:d02} V", LD.ReconnectVolts/100, LD.ReconnectVolts%100 );
			}
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Microcontroller Frequency: {0:d}.{1:d02} MHz", LD.MicroControllerFrequency/100, LD.MicroControllerFrequency%100 );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Firmware Version: {0:s}", LD.FWVersion );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Last Key Pressed: {0}", LD.LastKeyPressed );
			sDisplayInfo += NewLine;
		
			// Status fields are single characters; unrecognised codes are echoed so the raw value
			// stays visible.
			switch( LD.KeyOverrideSwitch )
			{
				case 'C':
					sDisplayInfo += "Key Override Switch: Closed";
					break;
				case 'O':
					sDisplayInfo += "Key Override Switch: Open";
					break;
				default:
					sDisplayInfo += "Key Override Switch: Unknown ('" + Convert.ToString(LD.KeyOverrideSwitch) + "')";
					break;
			}
		
			if( LD.EPlexVersion == ModelPhasesStandard.Undefined || LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII ||
				LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII || LD.EPlexVersion == ModelPhasesStandard.EPlex2000 ||
				LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS )
			{
				sDisplayInfo += NewLine;
				switch( LD.Deadbolt )
				{
					case 'C':
						sDisplayInfo += "Deadbolt: Engaged";
						break;
					case 'O':
						sDisplayInfo += "Deadbolt: Retracted";
						break;
					default:
					{
						// Shows the unknown code as two hex digits, e.g. 'Z' gives "Deadbolt:
						// Unknown (0x5A)".
						int iTemp = Convert.ToInt32(LD.Deadbolt);
						sDisplayInfo += "Deadbolt: Unknown (" + String.Format("0x{0:X02}", iTemp ) + ")";
					}
					break;
				}
			}

			sDisplayInfo += NewLine;
			if( LD.FlashDetected )
				sDisplayInfo += "Flash Card: Detected";
			else
				sDisplayInfo += "Flash Card: Not Detected";
		
			sDisplayInfo += NewLine;
			sDisplayInfo += "Microcontroller Model: " + LD.MicroControllerModel;
	
			if( LD.EPlexVersion == ModelPhasesStandard.Undefined || LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII ||
				LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII || LD.EPlexVersion == ModelPhasesStandard.EPlex2000 ||
				LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS )
			{
				sDisplayInfo += NewLine;
				switch( LD.BatteryType )
				{
					case 'A':
						sDisplayInfo += "Battery Type: Alcaline";
						break;
					case 'L':
						sDisplayInfo += "Battery Type: Lithium";
						break;
					default:
					{
						int iTemp = Convert.ToInt32(LD.BatteryType);
						sDisplayInfo += "Battery Type: Unknown (" + String.Format("0x{0:X02}", iTemp ) + ")";
					}
					break;
				}
			}

			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Days in use: {0:d}", LD.DaysInUse );

			sDisplayInfo += NewLine;
			switch( LD.RemoteUnlock )
			{
				case 'E':
					sDisplayInfo += "Remote Unlock: Enabled";
					break;
				case 'D':
					sDisplayInfo += "Remote Unlock: Disabled";
					break;
				case 'X':
					sDisplayInfo += "Remote Unlock: N/A";
					break;
				default:
					// A zero character is reported as "(null)" instead of being echoed, since it
					// has no visible form.
					if( LD.RemoteUnlock == 0 )
						sDisplayInfo += "Remote Unlock: Unknown (null)";
					else
						sDisplayInfo += "Remote Unlock: Unknown ('" + Convert.ToString(LD.RemoteUnlock) + "')";
					break;
			}

			sDisplayInfo += NewLine;
			switch( LD.RemoteUnlockStatus )
			{
				case 'O':
					sDisplayInfo += "Remote Unlock Status: Open";
					break;
				case 'C':
					sDisplayInfo += "Remote Unlock Status: Closed";
					break;
				case 'X':
					sDisplayInfo += "Remote Unlock Status: N/A";
					break;
				default:
					if( LD.RemoteUnlockStatus == 0 )
						sDisplayInfo += "Remote Unlock Status: Unknown (null)";
					else
						sDisplayInfo += "Remote Unlock Status: Unknown ('" + Convert.ToString(LD.RemoteUnlockStatus) + "')";
					break;
			}

			sDisplayInfo += NewLine;
			// Shows the raw function number padded to two digits beside its name, converting the
			// number to a lock function first.
			sDisplayInfo += String.Format( "Lock Function: {0:d02} ({1:s})", LD.BHMALockFunctionVal, TalveVelConvert.ToString( TalveVelConvert.ToLockFunctions( (int)LD.BHMALockFunctionVal ) ) );


			if( LD.EPlexVersion == ModelPhasesStandard.Undefined || LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII ||
				LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII || LD.EPlexVersion == ModelPhasesStandard.EPlex2000 ||
				LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS )
			{
				sDisplayInfo += NewLine;
				switch( LD.Thumbturn )
				{
					case 'A':
						sDisplayInfo += "Thumbturn: Absent";
						break;
					case 'P':
						sDisplayInfo += "Thumbturn: Present";
						break;
					default:
						if( LD.Thumbturn == 0 )
							sDisplayInfo += "Thumbturn: Unknown (null)";
						else
							sDisplayInfo += "Thumbturn: Unknown ('" + Convert.ToString(LD.Thumbturn) + "')";
						break;
				}
			}

			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Hardware Version: {0:d}", LD.HardwareVersion );

			// The Home Switch and Home Switch Status lines are added only for the EPlex3000 model.
			if( LD.EPlexVersion == ModelPhasesStandard.EPlex3000 )
			{
				sDisplayInfo += NewLine;
				switch( LD.HomeSwitch )
				{
					case 'C':
						sDisplayInfo += "Home Switch: Closed";
						break;
					case 'O':
						sDisplayInfo += "Home Switch: Open";
						break;
					default:
						sDisplayInfo += "Home Switch: Unknown ('" + Convert.ToString(LD.HomeSwitch) + "')";
						break;
				}
			}

			if( LD.EPlexVersion == ModelPhasesStandard.EPlex3000 )
			{
				sDisplayInfo += NewLine;
				switch( LD.HomeSwitchStatus )
				{
					case 'C':
						sDisplayInfo += "Home Switch Status: Closed";
						break;
					case 'O':
						sDisplayInfo += "Home Switch Status: Open";
						break;
					default:
						sDisplayInfo += "Home Switch Status: Unknown ('" + Convert.ToString(LD.HomeSwitchStatus) + "')";
						break;
				}
			}

			tbDiagnosticInfo.Text = sDisplayInfo;
		}

		/// <summary>
		/// Formats a 5700 diagnostic; voltages and frequency are hundredths as in the Standard
		/// view, e.g. VCC 330 gives "3.30 V".
		/// </summary>
		public void SetDisplayValues5700()
		{
			LockDiagnostic5700 LD = (LockDiagnostic5700)m_LD;

			string sDisplayInfo = String.Format( "Time: " + LD.LockClock.ToString("dd MMM yy, HH:mm:ss") );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "FW Version: {0:d}.{1:d02}.{2:d02}", LD.MajorVersion, LD.MinorVersion, LD.BuildVersion );
			sDisplayInfo += NewLine;

			// A 0.0 version means the module reports no version, so "N/A" is shown.
			if( LD.RF_MajorVer == 0 && LD.RF_MinorVer == 0 )
				sDisplayInfo += "RF Version: N/A";
			else
				sDisplayInfo += String.Format( "RF Version: {0:d}.{1:d}", LD.RF_MajorVer, LD.RF_MinorVer );
			sDisplayInfo += NewLine;

			if( LD.Ember_MajorVer == 0 && LD.Ember_MinorVer == 0 )
				sDisplayInfo += "Ember Version: N/A";
			else
				sDisplayInfo += String.Format( "Ember Version: {0:d}.{1:d} Build {2:d}", LD.Ember_MajorVer, LD.Ember_MinorVer, LD.Ember_Build );
			sDisplayInfo += NewLine;

			sDisplayInfo += String.Format( "Battery: {0:d}.{1:d02} V", LD.BatteryVoltage/100, LD.BatteryVoltage%100 );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "VCC: {0:d}.{1:d02} V", LD.VCC/100, LD.VCC%100 );
			sDisplayInfo += NewLine;
			sDisplayInfo += String.Format( "Processor: {0:d}.{1:d02} MHz", LD.ProcessorFrequency/100, LD.ProcessorFrequency%100 );
			sDisplayInfo += NewLine;
			sDisplayInfo += "Key Override: ";
			if( LD.KeyOverrideEngaged )
				sDisplayInfo += "Engaged";
			else
				sDisplayInfo += "Not Engaged";

			sDisplayInfo += NewLine;
			sDisplayInfo += "Privacy Switch: ";
			if( LD.PrivacyEngaged )
				sDisplayInfo += "Engaged";
			else
				sDisplayInfo += "Not Engaged";
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Door Contact: ";
			if( LD.DoorContactEngaged )
				sDisplayInfo += "Engaged";
			else
				sDisplayInfo += "Not Engaged";

			sDisplayInfo += NewLine;
			sDisplayInfo += "REX: ";
			if( LD.REXEngaged )
				sDisplayInfo += "Engaged";
			else
				sDisplayInfo += "Not Engaged";

			sDisplayInfo += NewLine;
			sDisplayInfo += "DST In Effect: ";
			if( LD.DSTInEffect )
				sDisplayInfo += "YES";
			else
				sDisplayInfo += "NO";
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Lock Function: " + TalveVelConvert.ToString( LD.LockFunction );

			sDisplayInfo += NewLine;
			sDisplayInfo += "Lock Model: " + LD.Model;
			
			sDisplayInfo += NewLine;
			// Converts seconds to whole days by integer division, so 200000 seconds shows 2.
			sDisplayInfo += "Days in Use: " + LD.SecondsInUse/60/60/24;
			
			sDisplayInfo += NewLine;
			sDisplayInfo += "Last Key Pressed: " + LD.LastKey;

			tbDiagnosticInfo.Text = sDisplayInfo;
		}

		/// <summary>
		/// Load handler: caps the window at the primary screen size (height less 50), then sets
		/// m_SysType from the combo box when login was skipped or from GlobalValues.SystemType
		/// otherwise. Setting SelectedIndex here fires SelectedIndexChanged, which does nothing
		/// while m_Loading is true. It finally subscribes OnLoaded to Application.Idle to end the
		/// loading phase.
		/// </summary>
		private void FormDiagnosticDisplay_Load( object sender, System.EventArgs e )
		{
			// Prevent flooding of drop down events while we are loading.
			m_Loading = true;

			// The Dialog box looks really dumb when it is too large. Limit the size so that it
			// cannot be made larger than the screen (it already can't be made smaller).
			int MaxWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right - System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left;
			int MaxHeight = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom - System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top) - 50;					// 50 is somewhat a fudge factor. It gets too big if MaxHeight isn't slightly smaller
			if( Width > MaxWidth )
				Width = MaxWidth;
			if( Height > MaxHeight )
				Height = MaxHeight;

			CenterToParent();

			tbDiagnosticInfo.Text = string.Empty;
			
			timer1.Interval = 1000;
			timer1.Enabled = false;

			btnSave.Visible = false;

			// Is this a user that needed to login, or did they skipp the login process?
			if( GlobalValues.SkippedLogin )
			{
				// An index of -1 casts to a SysType outside the listed members, which Get Config
				// then treats as an unknown system type.
				kcbSelectSystemType.SelectedIndex = GlobalValues.DiagnosticLockTypeIndex;
				m_SysType = (SysType)kcbSelectSystemType.SelectedIndex;
				kcbSelectSystemType.Show();
				lblSelectSystemType.Show();
			}
			else
			{
				// Don't want this to show up here. It doesn't apply. These are used to set the lock type or
				// for searching for locks.
				kcbSelectSystemType.Hide();
				lblSelectSystemType.Hide();

				switch( GlobalValues.SystemType )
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

			// The time note is hidden in the designer and shown here for every system type.
			lblTDSTimeNote.Visible = true;

			// Idle is raised only after the queued load-time messages are handled, so the combo
			// events raised during loading are already past when m_Loading is cleared.
			Application.Idle += new EventHandler(this.OnLoaded);

			// Standard systems never produce the 950 user data, so the user grid is hidden for
			// them.
			if( m_SysType == SysType.STANDARD )
				lvUserList.Visible = false;
		}

		/// <summary>
		/// One-shot: removes itself from Application.Idle (a new delegate with the same target and
		/// method matches the one added) so m_Loading is cleared once only.
		/// </summary>
		private void OnLoaded( object sender, EventArgs args )
		{
			Application.Idle -= new EventHandler(this.OnLoaded);
			m_Loading = false;
		}
		/////////////////////////////////////////////////////////////////////////

		private LockDiagnostic5700 SetLockDiagnostic( LockDiagnostic5700 LD )
		{
			// Returns the given diagnostic, or null when it is null, and enables Save only when a
			// diagnostic is present.
			LockDiagnostic5700 LockDiagVal = null;

			if( LD != null ) // Diagnostics sucessful
			{
				LockDiagVal = LD;
				btnSave.Enabled = true;
			}
			else             // Diagnostics failed
			{
				btnSave.Enabled = false;
			}

			return LockDiagVal;
		}

		private void vScrollBar1_ValueChanged( object sender, System.EventArgs e )
		{
		}
		
		/// <summary>
		/// Packs the event and its text into an array that nothing else reads.
		/// </summary>
		private void MessageEventHandler(MobileTalkToServerEvents eEvent, string MsgData)
		{
			object[] parm = { eEvent, MsgData };
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Closes the form, writing a NullReferenceException raised during close to the debug
		/// trace.
		/// </summary>
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch( System.NullReferenceException ex )
			{
				DebugTrace.Append("NullReferenceException thrown on Diagnostic form close: " + ex.Message );
			}
		}

		/// <summary>
		/// Reads the configuration once: picks the interface for m_SysType, calls
		/// PerformReadConfig, and branches on b950LockIdentified. The general branch prints named
		/// fields; the 950 branch decodes bit fields, passage times, holidays and vacations, and
		/// fills the user grid. Each step runs only while Error reports nothing; any error clears
		/// the text and shows its message. Exceptions are caught and logged, not shown.
		/// </summary>
		private void btnGetConfig_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				ErrorInfo				Error = new ErrorInfo();
				LockConfigInfo			tmpLCI = null;

				switch( m_SysType )
				{
					case SysType.FIPS:
						m_LI = new LockInterface_FIPS();
						break;
					case SysType.ENTERPRISE:
						m_LI = new LockInterface_Enterprise();
						break;
					case SysType.STANDARD:
						m_LI = new LockInterface_Standard();
						break;
					default:
						// SetIfClear records this error only when none is set, so m_LI stays null
						// and the read below is skipped.
						Error.SetIfClear( "Unknown System Type encountered during Read Config Request", ErrorInfo.ErrorTypes.Unspecified );
						break;
				}


				if( !Error.ErrorDetected )
				{
					m_LI.PerformReadConfig( out tmpLCI, ref Error );
				}

				if( !Error.ErrorDetected )
				{
					// Non-950 locks show the general fields; the group and name lines appear only
					// for Enterprise and FIPS.
					if( !tmpLCI.LockCfg950.b950LockIdentified )
					{
						tbDiagnosticInfo.Text = string.Empty;

						if( m_SysType == SysType.ENTERPRISE )
						{
							tbDiagnosticInfo.Text += "Group: " + tmpLCI.DoorGroupName;
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Name: " + tmpLCI.DoorName;
							tbDiagnosticInfo.Text += NewLine;
						}
						else if( m_SysType == SysType.FIPS )
						{
							// The FIPS branch takes group and door name from the current door list
							// row whose DOORID equals the lock ID; without a match, the values
							// already in tmpLCI are shown.
							DBStore_FIPS	DBS = new DBStore_FIPS( EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorListResponse );
							DBS.DBTable = GlobalValues.CurrentDoorListSet.Tables[0];
							DBS.Read();

							foreach( System.Data.DataRow row in GlobalValues.CurrentDoorListSet._Table.Rows )
							{
								if( Convert.ToInt32(row["DOORID"]) == tmpLCI.LockID )
								{
									tmpLCI.DoorGroupName = Convert.ToString(row["DOORGROUPNAME"]);
									tmpLCI.DoorName = Convert.ToString(row["DOORNAME"]);
									break;
								}
							}

							tbDiagnosticInfo.Text += "Group: " + tmpLCI.DoorGroupName;
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Name: " + tmpLCI.DoorName;
							tbDiagnosticInfo.Text += NewLine;
						}



						tbDiagnosticInfo.Text += "Function: " + TalveVelConvert.ToString( tmpLCI.LockFunction );
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Model: " + TalveVelConvert.ToString( tmpLCI.LockModel );
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Lock ID: " + Convert.ToString( tmpLCI.LockID );
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Tamper Count: " + Convert.ToString( tmpLCI.TamperCount );
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Shutdown: " + Convert.ToString(tmpLCI.FailedAttemptPenalty) + " s";
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Passage: " + Convert.ToString(tmpLCI.PMDuration);
						// Singular "hr" only for exactly 1; any other value, including 0, shows
						// "hrs".
						if( tmpLCI.PMDuration == 1 )
							tbDiagnosticInfo.Text += " hr";
						else
							tbDiagnosticInfo.Text += " hrs";
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "PIN Length: " + Convert.ToString(tmpLCI.PINLength);
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Unlock Time: " + Convert.ToString(tmpLCI.UnlockTime) + " s";
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Remote: ";
						if( tmpLCI.RemoteEnabled )
							tbDiagnosticInfo.Text += "Enabled";
						else
							tbDiagnosticInfo.Text += "Disabled";
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Buzzer Volume: ";
						// Buzzer volume 0 to 3 maps to Off, Low, Medium, High; any other value
						// shows Unknown.
						switch( tmpLCI.BuzzerVol )
						{
						case 0:
							tbDiagnosticInfo.Text += "Off";
							break;
						case 1:
							tbDiagnosticInfo.Text += "Low";
							break;
						case 2:
							tbDiagnosticInfo.Text += "Medium";
							break;
						case 3:
							tbDiagnosticInfo.Text += "High";
							break;
						default:
							tbDiagnosticInfo.Text += "Unknown";
							break;
						}
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Time: ";
						tbDiagnosticInfo.Text += tmpLCI.CurrentLockTime.ToString( "d MMM yy, HH:mm:ss" );
					}
					else
					{
						tbDiagnosticInfo.Text = string.Empty;
						tbDiagnosticInfo.Text += NewLine;

						tbDiagnosticInfo.Text += "Door ID: " + tmpLCI.LockCfg950.sLockID;
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Firmware Version: " + tmpLCI.LockCfg950.sLockVersion;
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Lock Time: " + tmpLCI.LockCfg950.dtCurrentLockTime.ToString();
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += "Download Time: " + tmpLCI.LockCfg950.dtDownloadTime.ToString();
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += NewLine;
						
						// Bits 3 and 4 (mask 24) select the device kind: 24 is a card reader, 16 a
						// panic device, and 0 or 8 a plain lock. For example locktype 25 shows a
						// card reader with deadbolt Y (bit 0) and passage disabled (bits 1 and 2
						// clear).
						if( (tmpLCI.LockCfg950.locktype & 24) == 24 )
						{
							tbDiagnosticInfo.Text += "Lock Type: Card Reader";
							tbDiagnosticInfo.Text += NewLine;
						}
						else if( (tmpLCI.LockCfg950.locktype & 24) == 16 )
						{
							tbDiagnosticInfo.Text += "Lock Type: Panic Device";
							tbDiagnosticInfo.Text += NewLine;
						}
						else
						{
							tbDiagnosticInfo.Text += "Lock Type: Lock";
							tbDiagnosticInfo.Text += NewLine;
						}
						
						if( (tmpLCI.LockCfg950.locktype & 1) == 1 )
						{
							tbDiagnosticInfo.Text += "Deadbolt: Y";
							tbDiagnosticInfo.Text += NewLine;
						}
						else
						{
							tbDiagnosticInfo.Text += "Deadbolt: N";
							tbDiagnosticInfo.Text += NewLine;
						}
						// Only 0, 3 and 10 have a label; any other shutdown value shows "?".
						if( tmpLCI.LockCfg950.time_usid == 0 )
						{
							tbDiagnosticInfo.Text += "Shutdown: N";
							tbDiagnosticInfo.Text += NewLine;
						}
						else if( tmpLCI.LockCfg950.time_usid == 3 )
						{
							tbDiagnosticInfo.Text += "Shutdown: 3";
							tbDiagnosticInfo.Text += NewLine;
						}
						else if( tmpLCI.LockCfg950.time_usid == 10 )
						{
							tbDiagnosticInfo.Text += "Shutdown: 10";
							tbDiagnosticInfo.Text += NewLine;
						}
						else
						{
							tbDiagnosticInfo.Text += "Shutdown: ?";
							tbDiagnosticInfo.Text += NewLine;
						}
						
						// Bits 1 and 2 (mask 6) hold the passage method; bit 0 is the deadbolt.
						if( ( tmpLCI.LockCfg950.locktype & 6 ) == 2 )
						{
							tbDiagnosticInfo.Text += "Passage Method: Thumbturn";
							tbDiagnosticInfo.Text += NewLine;
						}
						else if( ( tmpLCI.LockCfg950.locktype & 6 ) == 4 )
						{
							tbDiagnosticInfo.Text += "Passage Method: Keycard";
							tbDiagnosticInfo.Text += NewLine;
						}
						else
						{
							tbDiagnosticInfo.Text += "Passage Method: Disabled";
							tbDiagnosticInfo.Text += NewLine;
						}
						
						// Equal begin and end mean no passage period. The values are minutes, so
						// psg_begin 510 prints "08:30".
						if( ( tmpLCI.LockCfg950.psg_begin != tmpLCI.LockCfg950.psg_end ) )
						{
							tbDiagnosticInfo.Text += "Passage: Y";
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Passage Begin: " +  String.Format( "{0:d2}:", (tmpLCI.LockCfg950.psg_begin / 60) ) + String.Format( "{0:d2}", (tmpLCI.LockCfg950.psg_begin % 60) );
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Passage End: " +  String.Format( "{0:d2}:", (tmpLCI.LockCfg950.psg_end / 60) ) + String.Format( "{0:d2}", (tmpLCI.LockCfg950.psg_end % 60) );
							tbDiagnosticInfo.Text += NewLine;
						}
						else
						{
							tbDiagnosticInfo.Text += "Passage: N";
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Passage Begin: " + "--:--";
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Passage End: " + "--:--";
							tbDiagnosticInfo.Text += NewLine;
						}
						
						tbDiagnosticInfo.Text += "Passage Days: ";
						// Bits 0 to 6 of passage are Monday to Sunday and bit 7 is the holiday
						// flag.
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 0 )) == ( 1 << 0 ))
							tbDiagnosticInfo.Text += "Mo:Y,";
						else
							tbDiagnosticInfo.Text += "Mo:N,";
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 1 )) == ( 1 << 1 ))
							tbDiagnosticInfo.Text += "Tu:Y,";
						else
							tbDiagnosticInfo.Text += "Tu:N,";
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 2 )) == ( 1 << 2 ))
							tbDiagnosticInfo.Text += "We:Y,";
						else
							tbDiagnosticInfo.Text += "We:N,";
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 3 )) == ( 1 << 3 ))
							tbDiagnosticInfo.Text += "Th:Y,";
						else
							tbDiagnosticInfo.Text += "Th:N,";
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 4 )) == ( 1 << 4 ))
							tbDiagnosticInfo.Text += "Fr:Y,";
						else
							tbDiagnosticInfo.Text += "Fr:N,";
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 5 )) == ( 1 << 5 ))
							tbDiagnosticInfo.Text += "Sa:Y,";
						else
							tbDiagnosticInfo.Text += "Sa:N,";
						if((tmpLCI.LockCfg950.passage & 0x7F & ( 1 << 6 )) == ( 1 << 6 ))
							tbDiagnosticInfo.Text += "Su:Y,";
						else
							tbDiagnosticInfo.Text += "Su:N,";
						if((tmpLCI.LockCfg950.passage & ( 1 << 7 )) == ( 1 << 7 ))
							tbDiagnosticInfo.Text += "Hol:Y";
						else
							tbDiagnosticInfo.Text += "Hol:N";
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += NewLine;
						
						// Emergency Level [0].--------------------------------------------------------------
						tbDiagnosticInfo.Text += "Emergency Level#: " + tmpLCI.LockCfg950.masterlevel[0];
						tbDiagnosticInfo.Text += NewLine;
						// Area Level[1].--------------------------------------------------------------
						tbDiagnosticInfo.Text += "Area Level#: " + tmpLCI.LockCfg950.masterlevel[1];
						tbDiagnosticInfo.Text += NewLine;
						// Section Level[2].--------------------------------------------------------------
						tbDiagnosticInfo.Text += "Section Level#: " + tmpLCI.LockCfg950.masterlevel[2];
						tbDiagnosticInfo.Text += NewLine;
						// Floor Level[3].--------------------------------------------------------------
						tbDiagnosticInfo.Text += "Floor Level#: " + tmpLCI.LockCfg950.masterlevel[3];
						tbDiagnosticInfo.Text += NewLine;
						// Room Level[4].--------------------------------------------------------------
						tbDiagnosticInfo.Text += "Room Level#: " + tmpLCI.LockCfg950.masterlevel[4];
						tbDiagnosticInfo.Text += NewLine;
						tbDiagnosticInfo.Text += NewLine;
		

						// Holiday List.--------------------------------------------------------------
						UInt64		I64;
						byte		iMonth, iDate;
						int			iYear, iDays;	// iYear is the year since 1968, iDays is the number of days since Jan 1 1968
						int			i;
						// Cumulative day counts before each month, indexed by 1-based month; index
						// 1 is 0 and index 13 is the full 365-day year, so a month estimate of 13
						// can still be looked up.
						int[]		iMonthDays = new int[] {  0,
															 0,
															 31,
															 31+28,
															 31+28+31,
															 31+28+31+30,
															 31+28+31+30+31,
															 31+28+31+30+31+30,
															 31+28+31+30+31+30+31,
															 31+28+31+30+31+30+31+31,
															 31+28+31+30+31+30+31+31+30,
															 31+28+31+30+31+30+31+31+30+31,
															 31+28+31+30+31+30+31+31+30+31+30,
															 31+28+31+30+31+30+31+31+30+31+30+31 };
						tbDiagnosticInfo.Text += "Holidays: ";
						tbDiagnosticInfo.Text += NewLine;
						// Walks the 18 holiday slots from last to first, skipping zero slots, so
						// holidays print in reverse slot order.
						for( i=17; i >= 0; i-- )
						{
							if( tmpLCI.LockCfg950.Holiday.hol_date[i] != 0 )
							{
								// Scales by 4 so whole years divide out by 1461 (days in four
								// years, times 4 ÷ 4); iDays is what remains within the year. A
								// stored value of 1 gives I64 2928, iYear 2 and iDays 1.
								I64 = (UInt64)(4 * ( tmpLCI.LockCfg950.Holiday.hol_date[i] + 731 ));
								iYear = (byte)( I64 / 1461 );
								iDays = (int)( ( I64 - 1461 * (UInt64)iYear ) / 4 );
								// Estimates the month from about 30 days each, then steps back
								// once if iDays falls before that month's start. For iDays 30, the
								// estimate is 2, but 30 < 31, so the month becomes 1 and the date
								// is 30 - 0 + 1 = 31, i.e. "31 Jan".
								iMonth = (byte)( 1 + (iDays + 1) / 30 );
								// One leap day is added for months after February in years where
								// iYear is a multiple of 4.
								int	iLeapDayInMonth = ( iMonth > 2 && ( iYear & 3 ) == 0 ) ? 1 : 0;
								int	iDaysInMonth = iMonthDays[iMonth] + iLeapDayInMonth;

								if( iDays < iDaysInMonth )
								{
									iMonth--;
									iLeapDayInMonth = ( iMonth > 2 && ( iYear & 3 ) == 0 ) ? 1 : 0;
									iDaysInMonth = iMonthDays[iMonth] + iLeapDayInMonth;
								}
								
								// Day of month is the offset from the month start plus one; for
								// the stored value 1 traced above this gives "02 Jan".
								iDate = (byte)(iDays - iDaysInMonth + 1);

								tbDiagnosticInfo.Text += String.Format( "{0:d2} ", iDate ) + sMonth[iMonth - 1];
								tbDiagnosticInfo.Text += NewLine;
							}
						}
						tbDiagnosticInfo.Text += NewLine;

		
						// Vacation List.--------------------------------------------------------------
						tbDiagnosticInfo.Text += "Vacations: ";
						tbDiagnosticInfo.Text += NewLine;
						// Each of the four vacation slots prints only when its begin and end
						// differ.
						if( tmpLCI.LockCfg950.Vacation.vac_begin[0] != tmpLCI.LockCfg950.Vacation.vac_end[0] )
						{
							tbDiagnosticInfo.Text += "Vacation start: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_begin[0] );
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Vacation end: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_end[0] );
							tbDiagnosticInfo.Text += NewLine;
						}
						if( tmpLCI.LockCfg950.Vacation.vac_begin[1] != tmpLCI.LockCfg950.Vacation.vac_end[1] )
						{
							tbDiagnosticInfo.Text += "Vacation start: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_begin[1] );
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Vacation end: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_end[1] );
							tbDiagnosticInfo.Text += NewLine;
						}
						if( tmpLCI.LockCfg950.Vacation.vac_begin[2] != tmpLCI.LockCfg950.Vacation.vac_end[2] )
						{
							tbDiagnosticInfo.Text += "Vacation start: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_begin[2] );
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Vacation end: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_end[2] );
							tbDiagnosticInfo.Text += NewLine;
						}
						if( tmpLCI.LockCfg950.Vacation.vac_begin[3] != tmpLCI.LockCfg950.Vacation.vac_end[3] )
						{
							tbDiagnosticInfo.Text += "Vacation start: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_begin[3] );
							tbDiagnosticInfo.Text += NewLine;
							tbDiagnosticInfo.Text += "Vacation end: " + ConvertVacationValueToText( tmpLCI.LockCfg950.Vacation.vac_end[3] );
							tbDiagnosticInfo.Text += NewLine;
						}
		
						// Label
						labelUserQty.Text = "User Qty.: " + tmpLCI.LockCfg950.UserCount.ToString();
						// User List.--------------------------------------------------------------
						lvUserList.Items.Clear();
						lvUserList.Update();
						// SubItems indices follow the column order: 1 and 2 are the name columns,
						// shown as "N/A"; 3 is the sequence number; 4 is the time zone; 5 is
						// privacy.
						for( int j = 0; j < tmpLCI.LockCfg950.UserCount; j++ )
						{
							GlacialComponents.Controls.GLItem item = lvUserList.Items.Add(tmpLCI.LockCfg950.UserData.user_id[j].ToString() );

							item.SubItems[1].Text = "N/A";
							item.SubItems[2].Text = "N/A";
							item.SubItems[3].Text = tmpLCI.LockCfg950.UserData.seq_no[j].ToString();
							// The low 5 bits of usr_info hold the time zone (0 to 31) and bit 5
							// the resident flag, so 0x23 shows time zone 3 and "Resident".
							int iTimeZone = (tmpLCI.LockCfg950.UserData.usr_info[j] & 0x1F);
							item.SubItems[4].Text = iTimeZone.ToString();
							if((tmpLCI.LockCfg950.UserData.usr_info[j] & 0x20) == 0x20)
								item.SubItems[5].Text = "Resident";
							else
								item.SubItems[5].Text = "";
						}
					}
				}

				if( Error.ErrorDetected )
				{
					tbDiagnosticInfo.Text = string.Empty;
					MessageBox.Show(Error.ErrorMsg, "E-Plex Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}

				// Releases the interface after every read attempt so the next click starts with a
				// new one.
				if( m_LI != null )
				{
					m_LI.CloseIR();
					m_LI = null;
				}


				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			catch (Exception e1a) 
			{
				Logger.LogError("C950CommunicationProtocol GetLockConfiguration failed: " + e1a.Message );
			}
		}

		/// <summary>
		/// Turns a stored vacation day number into "dd Mon" with the same year, month and leap-day
		/// arithmetic as the holiday list; 0 gives an empty string. For iDays 364 in a non-leap
		/// year the estimate is month 13 (365 days), which steps back to 12 and gives "31 Dec".
		/// </summary>
		private string ConvertVacationValueToText( ushort VacationValue )
		{
			int[]	iMonthDays = new int[] {  0,
											  0,
											  31,
											  31+28,
											  31+28+31,
											  31+28+31+30,
											  31+28+31+30+31,
											  31+28+31+30+31+30,
											  31+28+31+30+31+30+31,
											  31+28+31+30+31+30+31+31,
											  31+28+31+30+31+30+31+31+30,
											  31+28+31+30+31+30+31+31+30+31,
											  31+28+31+30+31+30+31+31+30+31+30,
											  31+28+31+30+31+30+31+31+30+31+30+31 };

			UInt64		I64;
			byte		iMonth;
			int			iYear, iDays;	// iYear is the year since 1968, iDays is the number of days since Jan 1 1968
			byte		iDate;
			int			iLeapDayInMonth;
			int			iDaysInMonth;

			string		sTemp;

			if( VacationValue != 0 )
			{
				I64 = (UInt64)(4 * ( VacationValue + 731 ));
				iYear = (byte)( I64 / 1461 );
				iDays = (int)( ( I64 - 1461 * (UInt64)iYear ) / 4 );
				iMonth = (byte)( 1 + (iDays + 1) / 30 );
				iLeapDayInMonth = ( iMonth > 2 && ( iYear & 3 ) == 0 ) ? 1 : 0;
				iDaysInMonth = iMonthDays[iMonth] + iLeapDayInMonth;
			
				if( iDays < iDaysInMonth )
				{
					iMonth--;
					iLeapDayInMonth = ( iMonth > 2 && ( iYear & 3 ) == 0 ) ? 1 : 0;
					iDaysInMonth = iMonthDays[iMonth] + iLeapDayInMonth;
				}
				
				iDate = (byte)(iDays - iDaysInMonth + 1);

				sTemp = String.Format( "{0:d2} ", iDate ) + sMonth[iMonth - 1];
			}
			else
				sTemp = "";

			return( sTemp );
		}

		/// <summary>
		/// Replaces the text box content and repaints it at once so the message shows even while
		/// the UI thread stays busy; it always returns true.
		/// </summary>
		private bool DisplayProgress( int IntData, string strData )
		{
			tbDiagnosticInfo.Text = strData;
			tbDiagnosticInfo.Refresh();

			return( true );
		}

		private void DisplayTaskProcess( int IntData )
		{
		}


		/// <summary>
		/// Closes an interface left open, for example when an exception in btnGetConfig_Click
		/// skipped the normal release.
		/// </summary>
		private void FormDiagnosticDisplay_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{
			if( m_LI != null )
			{
				m_LI.CloseIR();
				m_LI = null;
			}
		}

		/// <summary>
		/// Disposes the form right after closing, so the instance cannot be shown again.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
			Dispose();
		}

		/// <summary>
		/// After loading, stores the chosen index globally so the next skipped-login open starts
		/// with it; a negative index (no selection) leaves m_SysType unchanged.
		/// </summary>
		private void kcbSelectSystemType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Prevent drop downs from flooding DrawList events when we are
			// loading in the values.
			if( !m_Loading )
			{
				GlobalValues.DiagnosticLockTypeIndex = kcbSelectSystemType.SelectedIndex;
				if( kcbSelectSystemType.SelectedIndex >= 0 )
					m_SysType = (SysType)kcbSelectSystemType.SelectedIndex;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which holds the menu and the timer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: the grid column order and the combo item order set here are relied on
		/// by index in the handlers above. btnClose is the CancelButton, so Esc runs its
		/// Close-and-Dispose handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GlacialComponents.Controls.GLColumn columnUserID = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnLastName = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnFirstName = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnSeq = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnTimeZone = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnPrivacy = new GlacialComponents.Controls.GLColumn();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDoorConfig));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.tbDiagnosticInfo = new System.Windows.Forms.TextBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnGetConfig = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblSelectSystemType = new System.Windows.Forms.Label();
			this.kcbSelectSystemType = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox();
			this.lblTDSTimeNote = new System.Windows.Forms.Label();
			this.lvUserList = new GlacialComponents.Controls.GlacialList();
			this.labelUserQty = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tbDiagnosticInfo
			// 
			this.tbDiagnosticInfo.Location = new System.Drawing.Point(18, 23);
			this.tbDiagnosticInfo.Multiline = true;
			this.tbDiagnosticInfo.Name = "tbDiagnosticInfo";
			this.tbDiagnosticInfo.ReadOnly = true;
			this.tbDiagnosticInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbDiagnosticInfo.Size = new System.Drawing.Size(476, 248);
			this.tbDiagnosticInfo.TabIndex = 0;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(514, 53);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 24);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "S&ave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnGetConfig
			// 
			this.btnGetConfig.Location = new System.Drawing.Point(514, 23);
			this.btnGetConfig.Name = "btnGetConfig";
			this.btnGetConfig.Size = new System.Drawing.Size(100, 24);
			this.btnGetConfig.TabIndex = 4;
			this.btnGetConfig.Text = "&Get Config";
			this.btnGetConfig.Click += new System.EventHandler(this.btnGetConfig_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(519, 536);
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
			this.lblSelectSystemType.Location = new System.Drawing.Point(292, 542);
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
			this.kcbSelectSystemType.Location = new System.Drawing.Point(373, 539);
			this.kcbSelectSystemType.Name = "kcbSelectSystemType";
			this.kcbSelectSystemType.Size = new System.Drawing.Size(121, 21);
			this.kcbSelectSystemType.TabIndex = 7;
			this.kcbSelectSystemType.SelectedIndexChanged += new System.EventHandler(this.kcbSelectSystemType_SelectedIndexChanged);
			// 
			// lblTDSTimeNote
			// 
			this.lblTDSTimeNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblTDSTimeNote.Location = new System.Drawing.Point(511, 90);
			this.lblTDSTimeNote.Name = "lblTDSTimeNote";
			this.lblTDSTimeNote.Size = new System.Drawing.Size(103, 197);
			this.lblTDSTimeNote.TabIndex = 9;
			this.lblTDSTimeNote.Text = "Note: E-Plex Standard locks always operate in Standard Time. The displayed time will be off by one hour if DST is in effect.";
			this.lblTDSTimeNote.Visible = false;
			// 
			// lvUserList
			// 
			this.lvUserList.AllowColumnResize = true;
			this.lvUserList.AllowMultiselect = true;
			this.lvUserList.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.lvUserList.AlternatingColors = false;
			this.lvUserList.AutoHeight = true;
			this.lvUserList.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lvUserList.BackgroundStretchToFit = true;
			columnUserID.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnUserID.CheckBoxes = false;
			columnUserID.DateTimeSort = false;
			columnUserID.ImageIndex = -1;
			columnUserID.Name = "columnUserID";
			columnUserID.NumericSort = false;
			columnUserID.Text = "User ID";
			columnUserID.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnUserID.Width = 75;
			columnLastName.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnLastName.CheckBoxes = false;
			columnLastName.DateTimeSort = false;
			columnLastName.ImageIndex = -1;
			columnLastName.Name = "ColumnLastName";
			columnLastName.NumericSort = false;
			columnLastName.Text = "Last Name";
			columnLastName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnLastName.Width = 150;
			columnFirstName.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnFirstName.CheckBoxes = false;
			columnFirstName.DateTimeSort = false;
			columnFirstName.ImageIndex = -1;
			columnFirstName.Name = "ColumnFirstName";
			columnFirstName.NumericSort = false;
			columnFirstName.Text = "First Name";
			columnFirstName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnFirstName.Width = 150;
			columnSeq.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnSeq.CheckBoxes = false;
			columnSeq.DateTimeSort = false;
			columnSeq.ImageIndex = -1;
			columnSeq.Name = "ColumnSeq";
			columnSeq.NumericSort = false;
			columnSeq.Text = "Seq.";
			columnSeq.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnSeq.Width = 50;
			columnTimeZone.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnTimeZone.CheckBoxes = false;
			columnTimeZone.DateTimeSort = false;
			columnTimeZone.ImageIndex = -1;
			columnTimeZone.Name = "ColumnTimeZone";
			columnTimeZone.NumericSort = false;
			columnTimeZone.Text = "Timezone";
			columnTimeZone.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnTimeZone.Width = 100;
			columnPrivacy.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnPrivacy.CheckBoxes = false;
			columnPrivacy.DateTimeSort = false;
			columnPrivacy.ImageIndex = -1;
			columnPrivacy.Name = "ColumnPrivacy";
			columnPrivacy.NumericSort = false;
			columnPrivacy.Text = "Privacy";
			columnPrivacy.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnPrivacy.Width = 50;
			this.lvUserList.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
				columnUserID,
				columnLastName,
				columnFirstName,
				columnSeq,
				columnTimeZone,
				columnPrivacy});
			this.lvUserList.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
			this.lvUserList.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvUserList.FullRowSelect = true;
			this.lvUserList.GridColor = System.Drawing.Color.LightGray;
			this.lvUserList.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.lvUserList.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
			this.lvUserList.GridTypes = GlacialComponents.Controls.GLGridTypes.gridAlways;
			this.lvUserList.HeaderHeight = 18;
			this.lvUserList.HeaderVisible = true;
			this.lvUserList.HeaderWordWrap = false;
			this.lvUserList.HotColumnTracking = false;
			this.lvUserList.HotItemTracking = false;
			this.lvUserList.HotTrackingColor = System.Drawing.Color.LightGray;
			this.lvUserList.HoverEvents = false;
			this.lvUserList.HoverTime = 1;
			this.lvUserList.ImageList = null;
			this.lvUserList.ItemHeight = 15;
			this.lvUserList.ItemWordWrap = false;
			this.lvUserList.Location = new System.Drawing.Point(18, 287);
			this.lvUserList.Name = "lvUserList";
			this.lvUserList.Selectable = true;
			this.lvUserList.SelectedTextColor = System.Drawing.Color.White;
			this.lvUserList.SelectionColor = System.Drawing.Color.RoyalBlue;
			this.lvUserList.ShowBorder = true;
			this.lvUserList.ShowFocusRect = false;
			this.lvUserList.Size = new System.Drawing.Size(601, 234);
			this.lvUserList.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
			this.lvUserList.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.lvUserList.TabIndex = 13;
			// 
			// labelUserQty
			// 
			this.labelUserQty.AutoSize = true;
			this.labelUserQty.Location = new System.Drawing.Point(15, 542);
			this.labelUserQty.Name = "labelUserQty";
			this.labelUserQty.Size = new System.Drawing.Size(77, 13);
			this.labelUserQty.TabIndex = 14;
			this.labelUserQty.Text = "User Qty.: N/A";
			// 
			// FormDoorConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(631, 580);
			this.Controls.Add(this.labelUserQty);
			this.Controls.Add(this.lvUserList);
			this.Controls.Add(this.lblTDSTimeNote);
			this.Controls.Add(this.lblSelectSystemType);
			this.Controls.Add(this.kcbSelectSystemType);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnGetConfig);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.tbDiagnosticInfo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "FormDoorConfig";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lock Configuration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDiagnosticDisplay_FormClosing);
			this.Load += new System.EventHandler(this.FormDiagnosticDisplay_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
