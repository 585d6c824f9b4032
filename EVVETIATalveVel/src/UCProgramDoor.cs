/*
 * Lets the user pick a door from a tree, choose which lock settings may be overwritten, and
 * program the lock on a worker thread while two progress bars and a status label report on the UI
 * thread. A subclass hands in the tree through AddDoorsTree before Load, assigns m_LC, and
 * implements ProgramDoorThreadProc and the criteria button handler. btnProgram_Click and
 * Program_SelectedDoor check the selection, load the door's LockConfig, create the marshalling
 * delegates and start the thread with m_LC. The worker reports through InvokeUpdateTaskProgress
 * and InvokeUpdateOverallProgress and learns of a cancel from the latter's result.
 * SignalProgrammingCompleted then reports the outcome it finds in the static ThreadEI.
 */
using System;
using System.Threading;
using EVVETIA.TalveVel.BLayer;
using System.Windows.Forms;
using GEN = EVVETIA.GEN.Tools;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel
{
	
	
	
	
	/// <summary>
	/// The purpose of this SUC is to program a user into a lock
	/// </summary>
	public abstract class UCProgramDoor : UCTalveVelBase
	{
		#region Constants/Enumerations/Structs
		/// <summary>
		/// Target of m_SignalProgrammingCompleted; it touches controls, so a caller on the worker
		/// thread has to reach it through Invoke.
		/// </summary>
		protected delegate void delSignalProgrammingCompleted( int LockID );
		/// <summary>
		/// The bool result carries the cancel request back to the worker: UpdateOverallProgress
		/// returns false once Close has asked to stop.
		/// </summary>
		private delegate bool delUpdateOverallProgress( int percent, string msg );
		private delegate void delUpdateTaskProgress( int percent );
		#endregion

		#region Instance
		/// <summary>
		/// Should the data GRID be expanded on load? (expensive != default)
		/// </summary>
		protected bool m_ExpandTreeOnLoad = false;
		/// <summary>
		/// SUC variables if there is a change to the programing overwrite criteria
		/// </summary>
		protected bool m_OverwriteModel = false;
		/// <summary>
		/// UpdateOverwriteCriteria writes only m_OverwriteID and m_OverwriteFunction;
		/// m_OverwriteModel and m_SendAllUsers keep their initial false in this class.
		/// </summary>
		protected bool m_OverwriteID = false;
		protected bool m_OverwriteFunction = false;
		protected bool m_SendAllUsers = false;
		protected UCSetOverwriteCriteria m_UCSetOverwriteCriteria = null;
		protected LockInterface m_LI = null;
		
		
		
		
		/// <summary>
		/// Both progress delegates are created in Program_SelectedDoor before the thread starts, so
		/// the worker's Invoke calls always have a target.
		/// </summary>
		private delUpdateOverallProgress m_delUpdateOverallProgress;
		private delUpdateTaskProgress m_delUpdateTaskProgress;
		/// <summary>
		/// A non-null value marks a run as active: btnProgram_Click ignores clicks and Close asks
		/// before closing. It has to be cleared to null before another run can start.
		/// </summary>
		protected Thread m_ProgramDoorThread = null;
		protected delSignalProgrammingCompleted m_SignalProgrammingCompleted;
		protected LockConfig m_LC;
		/// <summary>
		/// Set by the Close confirmation and cleared before each new thread; it reaches the worker
		/// only through UpdateOverallProgress's return value.
		/// </summary>
		private bool ThreadStopRequested;
		/// <summary>
		/// Static, so every instance and subclass shares it; SignalProgrammingCompleted reads
		/// ErrorDetected and ErrorMsg from it to choose success or failure.
		/// </summary>
		protected static ErrorInfo ThreadEI = new ErrorInfo();

		#endregion

		public UCProgramDoor() : base()
		{
			InitializeComponent();

		
			// dtProgramDoors is still null here because InitializeComponent does not create it, so
			// this leaves the Edit button disabled and the criteria label hidden.
			ResetOverwriteCriteria();
			
			//set to null in case we ever reopen the form
			m_UCSetOverwriteCriteria = null;
		}

		/// <summary>
		/// Places the lock type's door tree in the door selection group. The tree is built in
		/// code, so these layout values stand in for designer settings and must fit inside
		/// kegDoorSelection; its key presses go to the same handler as the control's.
		/// </summary>
		protected void AddDoorsTree(UCDoorsTree Tree)
		{
			dtProgramDoors = Tree;
			dtProgramDoors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dtProgramDoors.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			// Cleared here and replaced in UCProgramDoor_Load by a callback into the Escape
			// handler.
			dtProgramDoors.KeyPressNotification = null;
			dtProgramDoors.Location = new System.Drawing.Point(23, 53);
			dtProgramDoors.Name = "dtProgramDoors";
			dtProgramDoors.Operation = DoorTreeOperation.Download;
			dtProgramDoors.Size = new System.Drawing.Size(501, 193);
			dtProgramDoors.TabIndex = 2;
			dtProgramDoors.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCProgramDoor_KeyPress);
			// Must run before Load, since UCProgramDoor_Load dereferences dtProgramDoors without a
			// null check.
			kegDoorSelection.Controls.Add(dtProgramDoors);
		}

		private void ResetOverwriteCriteria()
		{
			UpdateOverwriteCriteria(false, false, false, false);
			btnSetOverrideCriteria.Enabled = false;
			lblCriteria.Visible = false;

			// Editing criteria needs a door whose configuration is stored, so the button and label
			// appear only then; this runs on every tree selection change via Load_dtProgramDoors.
			if (( dtProgramDoors != null ) && ( dtProgramDoors.SelectedDoorExists() )) 
			{
				btnSetOverrideCriteria.Enabled = true;
				lblCriteria.Visible = true;
			}
		}

		private void ReactToTreeDirty(string DoorName)
		{
			// A new selection discards the progress shown for the previous door, including a red
			// failure message.
			EPLEXStaticUtilities.SetProgressBarValue(0, ref pbTask);
			EPLEXStaticUtilities.SetProgressBarValue(0, ref pbOverall);
			lblActivity.ForeColor = System.Drawing.Color.Black;
			lblActivity.Text = string.Empty;
			lblSelectedDoor.Text = DoorName;
			lblSelectedDoor.Update();
		}

		private void OnLoaded( object sender, EventArgs args )
		{
			Cursor.Current = Cursors.WaitCursor;

			// Unsubscribing first makes this run once per Load, at the first idle moment after the
			// control is shown, so the tree is not filled before the control draws.
			Application.Idle -= new EventHandler( OnLoaded );

			Load_dtProgramDoors();
			
			Cursor.Current = Cursors.Default;
		}

		public void ReloadTree()
		{
			// m_bOpenForm is true from Load until a Close path clears it, so a reload is skipped
			// for a closed control.
			if ( m_bOpenForm )
			{
				Cursor.Current = Cursors.WaitCursor;

				Load_dtProgramDoors();
            
				Cursor.Current = Cursors.Default;
			}
		}


		private void UCProgramDoor_Load(object sender, System.EventArgs e)
		{
			// Change the Background color of the Info Pictures
			picbInfo.SetTransparency();
			picbInfo2.SetTransparency();
            

			// Hide the close button on the main UC
			// Show the close button on this UC.
			// This allows the transition of responsibility for closing this particular form
			btnClose.Hide();
			btnCloseProgUC.Show();

			
			Cursor.Current = Cursors.WaitCursor;

			pbTask.Hide();
			pbOverall.Hide();
			m_bOpenForm = true;

			// Filling the tree is deferred to OnLoaded rather than done in this handler.
			Application.Idle += new EventHandler( OnLoaded );

			dtProgramDoors.SelectionChangedNotice = new GeneralNotificationWithMsg( ReactToTreeDirty );
			dtProgramDoors.KeyPressNotification = new KeypressNotification( UCProgramDoor_KeyPress );

			lblUCTitle.Text = "Select a door to program";
			lblActivity.Text = string.Empty;

			pbTask.Minimum = 0;
			pbTask.Maximum = 100;
			EPLEXStaticUtilities.SetProgressBarValue(0, ref pbTask);

			pbOverall.Minimum = 0;
			pbOverall.Maximum = 100;
			EPLEXStaticUtilities.SetProgressBarValue(0, ref pbOverall);
		}

		private void Load_dtProgramDoors()
		{
			dtProgramDoors.PopulateDoorsTree();
			dtProgramDoors.SelectionNotification =new UCDoorsTree.NotifySelectionChanged( ResetOverwriteCriteria );
			dtProgramDoors.BackGroundColor = EVVETIA.TalveVel.BLayer.GlobalValues.DefaultBackColor;
			if ( m_ExpandTreeOnLoad )
			{
				dtProgramDoors.ExpandAllNodes();
			}
		}

		/// <summary>
		/// Called only after a run ends with no error in ThreadEI.
		/// </summary>
		protected virtual void SaveMUEvent( int LockID )
		{
			//placeholder for Enhanced Security
			return;
		}

		private void SignalProgrammingCompleted( int LockID )
		{
			//Clean up control interactions
			pbTask.Hide();
			pbOverall.Hide();

			//Did the app request the thread be terminated?
			if ( ThreadStopRequested ) 
			{
				// A stop was confirmed from Close, so the control closes without showing results
				// or re-enabling anything.
				CloseUC();
				return;
			}

			if ( ThreadEI.ErrorDetected == false ) 
			{
				//Save Unit Transactions
				SaveMUEvent( LockID );

				//Clean up control interactions
				dtProgramDoors.SetSelectedDoorIconClean();
				lblActivity.Text = "Programming Complete";
				lblActivity.Update();
			}
			else 
			{
				lblActivity.ForeColor = System.Drawing.Color.Red;
				lblActivity.Text = "Programming Failed";
				lblActivity.Update();
				MessageBox.Show(ThreadEI.ErrorMsg, GlobalValues.AppHeader,
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
			}

			// Re-enables the three controls btnProgram_Click disabled before the run.
			dtProgramDoors.Enabled = true;
			btnSetOverrideCriteria.Enabled = true;
			btnProgram.Enabled = true;
			btnClose.Select();
		}

		protected void InvokeUpdateTaskProgress( int percent )
		{
			int InputVal = percent;

			try
			{
				// Clamps to the bar's 0..100 range set in Load, e.g. 130 becomes 100 and -5
				// becomes 0.
				if ( InputVal < 0 )
				{
					InputVal = 0;
				}
				else if ( InputVal > 100 )
				{
					InputVal = 100;
				}
				// Invoke blocks the worker until UpdateTaskProgress has run on the UI thread.
				this.Invoke( m_delUpdateTaskProgress, new object [] { InputVal } );
			}
			catch ( ArgumentOutOfRangeException )
			{
				GEN.Tools.DebugTrace.Append( "UCProgramDoor ArgumentOutOfRangeException in InvokeUpdateTaskProgress" );
			}
			catch ( InvalidOperationException )
			{
				GEN.Tools.DebugTrace.Append( "UCProgramDoor InvalidOperationException in InvokeUpdateTaskProgress" );

			}
		}
		private void UpdateTaskProgress( int percent )
		{
			EPLEXStaticUtilities.SetProgressBarValue( percent, ref pbTask );
			
			pbTask.Refresh();
		}

		private bool UpdateOverallProgress( int percent, string msg )
		{
			lblActivity.Text = msg;
			lblActivity.Refresh();
	

			EPLEXStaticUtilities.SetProgressBarValue( percent, ref pbOverall );
			pbOverall.Refresh();

			return !ThreadStopRequested;
		}

		protected bool InvokeUpdateOverallProgress( int percent, string msg )
		{
			bool retVal = true;

			try
			{
				// Unlike the task bar, percent is not clamped here. If Invoke fails, retVal stays
				// true, so the worker is not told to stop.
				retVal = Convert.ToBoolean( this.Invoke( m_delUpdateOverallProgress, new object [] { percent, msg } ) );
			}
			catch ( InvalidOperationException )
			{
				GEN.Tools.DebugTrace.Append( "UCProgramDoor InvalidOperationException in InvokeUpdateOverallProgress" );
			}

			return retVal;
		}

		protected void MessageEventHandler( MobileTalkToServerEvents eEvent, string MsgData, string SiteName, string DoorName )
		{
			object [] args = new object [] { eEvent, MsgData };
		}


		private void Program_SelectedDoor()
		{
			EPLEXStaticUtilities.SetProgressBarValue(0, ref pbOverall);
			pbOverall.Show();
			EPLEXStaticUtilities.SetProgressBarValue(0, ref pbTask);
			pbTask.Show();

			m_delUpdateOverallProgress = new delUpdateOverallProgress( UpdateOverallProgress );
			m_delUpdateTaskProgress = new delUpdateTaskProgress( UpdateTaskProgress );
			m_SignalProgrammingCompleted = new delSignalProgrammingCompleted( SignalProgrammingCompleted );

			lblActivity.ForeColor = System.Drawing.Color.Black;
			lblActivity.Text = "Programming...";
			lblActivity.Update();

			ErrorInfo EI = new ErrorInfo();

			// Both checks repeat btnProgram_Click's; SetIfClear keeps the first message, and each
			// later step runs only while no error is recorded.
			if ( dtProgramDoors.SelectedDoorID < 0 ) 
			{
				EI.SetIfClear("There is no door selected",ErrorInfo.ErrorTypes.Unspecified);
			}
                
			if ( EI.ErrorDetected == false ) 
			{
				if ( dtProgramDoors.SelectedDoorExists() == false ) 
				{
					EI.SetIfClear("The configuration of the selected door is not available. You must download this door from the server before it can be programmed.",ErrorInfo.ErrorTypes.Unspecified);
				}
			}

			if ( EI.ErrorDetected == false ) 
			{
				//CL_Load selected door configuration
				try 
				{
                    // m_LC must already be assigned by the subclass; it is refilled for the
                    // selected door and later passed to the thread.
                    m_LC.MapFromDBStore(0, Convert.ToInt32(dtProgramDoors.SelectedDoorID));

					// For these four lock types only the overall bar stays visible.
					if ( ( m_LC.LockType == DBLOCKTYPES.Solitaire950 ) ||
						( m_LC.LockType == DBLOCKTYPES.Solitaire970 ) ||
						( m_LC.LockType == DBLOCKTYPES.SolitaireCardReader ) ||
						( m_LC.LockType == DBLOCKTYPES.SolitairePanicDevice ) )
					{
						pbTask.Hide();
					}
				}
				catch (EPlexException e) 
				{
					EI.SetIfClear("Unable to read Door File: " 
						+ e.Message, ErrorInfo.ErrorTypes.EPlexException );
				}
			}

			if ( ( EI.ErrorDetected == false ) && ( m_ProgramDoorThread != null ) )
			{
				EI.SetIfClear("Attempted to launch duplicate programming thread");
				GEN.Tools.DebugTrace.Append("Attempted to launch duplicate programming thread");
			}

			if ( EI.ErrorDetected == false )
			{
				// Reset before each start so a stop confirmed during an earlier run does not end
				// this one at once.
				ThreadStopRequested = false;
				m_ProgramDoorThread = new Thread(new ParameterizedThreadStart(ProgramDoorThreadProc));
				m_ProgramDoorThread.Start( m_LC );

				lblActivity.Text = "Programming Started";
				lblActivity.Update();
			}
			else
			{
				MessageBox.Show(EI.ErrorMsg, GlobalValues.AppHeader,
					MessageBoxButtons.OK, MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1 );
				// Restores the controls disabled by btnProgram_Click, since no thread will call
				// SignalProgrammingCompleted.
				dtProgramDoors.Enabled = true;
				btnSetOverrideCriteria.Enabled = true;
				btnProgram.Enabled = true;
			}
		}

		private void btnProgram_Click(object sender, System.EventArgs e)
		{
			if ( m_ProgramDoorThread == null ) 
			{
				// Failures here return before any control is disabled, so nothing needs restoring.
				if ( dtProgramDoors.SelectedDoorID < 0 ) 
				{
					MessageBox.Show("There is no door selected",GlobalValues.AppHeader,
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				if ( dtProgramDoors.SelectedDoorExists() == false ) 
				{
					MessageBox.Show("There is no data available for the selected door",GlobalValues.AppHeader,
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				btnProgram.Enabled = false;
				btnSetOverrideCriteria.Enabled = false;
				dtProgramDoors.Enabled = false;

				Program_SelectedDoor();
			}
		}

		/// <summary>
		/// Shows the overwrite-criteria panel over this control and disables the buttons until the
		/// panel closes. The panel offers the selected door's lock function, read through lc.
		/// </summary>
		protected void ShowOverwriteCriteria(LockConfig lc)
		{
			try
			{
				//build the User Control for setting the criteria
				this.m_UCSetOverwriteCriteria = new UCSetOverwriteCriteria_FIPS();

				this.m_UCSetOverwriteCriteria.BorderStyle = BorderStyle.FixedSingle;

				lc.MapFromDBStore(0, Convert.ToInt32(this.dtProgramDoors.SelectedDoorID));


				this.m_UCSetOverwriteCriteria.SelectedLockFunction = lc.LockFunction;
				this.m_UCSetOverwriteCriteria.OverwriteID = this.m_OverwriteID;
				this.m_UCSetOverwriteCriteria.OverwriteFunction = this.m_OverwriteFunction;
				// The panel is inset by 50 on the left and right and 25 at the top and bottom: at
				// 599x551 it becomes 499x501 at (50,25).
				this.m_UCSetOverwriteCriteria.Size = new System.Drawing.Size(this.Size.Width - 100, this.Size.Height - 50);
				this.m_UCSetOverwriteCriteria.Location = new System.Drawing.Point(50, 25);
				this.m_UCSetOverwriteCriteria.CloseUC
					= new CloseRequest(this.CloseUCSetOverwriteCriteria);
				// Criteria chosen in the panel come back through UpdateOverwriteCriteria, which
				// updates the label and the two stored flags.
				this.m_UCSetOverwriteCriteria.SendNewCriteriaToParent
					= new UCSetOverwriteCriteria.NewCriteriaNotification(this.UpdateOverwriteCriteria);
				//add it to our form.
				this.Controls.Add(this.m_UCSetOverwriteCriteria);
				//toggle control
				this.EnableAllButtons(false);

				//BringToFront so it will be on top of everything else in the form.
				this.m_UCSetOverwriteCriteria.BringToFront();

			}
			catch (EPlexException ePlexEx)
			{
				MessageBox.Show("Error loading Door Config Info:\n" + ePlexEx.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected bool CloseUCSetOverwriteCriteria()
		{
			bool retVal = false;
			// Returns false and does nothing when no panel is open, so a repeated close request is
			// ignored.
			if ( m_UCSetOverwriteCriteria != null ) 
			{
				m_UCSetOverwriteCriteria.Dispose();
				m_UCSetOverwriteCriteria = null;
			
				EnableAllButtons( true );
				retVal = true;
			}
			return retVal;
		}

		private void btnSetOverrideCriteria_MouseHover(object sender, System.EventArgs e)
		{
			// The tip stays up for 10000 ms, ten seconds.
			ttOverwrite.Show("Check this box to permit changing the identity of the lock during programming.\n\rYou will not be prompted once programming has begun.",
				btnSetOverrideCriteria,10000);
		}

		private void btnCloseProgUC_Click(object sender, System.EventArgs e)
		{
			if ( m_ProgramDoorThread == null ) 
			{
				CloseUC();
				m_bOpenForm = false;
			}
			else 
			{
				if ( MessageBox.Show("There is a Lock Programming operation in progress, that will be\naborted if this form is closed.\n\nCancel programming now and close this form?",
					"E-Plex M-Unit", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
					== DialogResult.OK )  
				{
					this.Enabled = false;
					this.Cursor = Cursors.WaitCursor;
					// Parent must be non-null here; the wait cursor covers the hosting control
					// while the worker winds down.
					this.Parent.Cursor = Cursors.WaitCursor;

					//set this flag so the unit load thread can handle cleanup itself
					ThreadStopRequested = true;

					btnCloseProgUC.Enabled = false;
					m_bOpenForm = false;

					// The run can end while the question is open; then nothing else closes the form.
					if ( m_ProgramDoorThread == null )
						CloseUC();
				}
			}
		}

		protected void UCProgramDoor_KeyPress(object sender, KeyPressEventArgs e)
		{
			const int ESCKEY = 27;
			// Character 27 is Escape, which acts like the Close button; the handler ignores its
			// null arguments.
			if ( e.KeyChar == ESCKEY )
			{
				btnCloseProgUC_Click(null, null);
			}
		}

		// Need this to handle keypress from the tree
		protected void UCProgramDoor_KeyPress( KeyPressEventArgs e )
		{
			// Adapts the tree's one-argument KeypressNotification to the standard handler.
			UCProgramDoor_KeyPress( null, e );
		}

		/// <summary>
		/// btnIcons starts hidden, so this runs only if a subclass shows the button.
		/// </summary>
		protected virtual void btnIcons_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Only ID and Function are shown and stored; pOverwriteModel and SendAllUsers are ignored
		/// by the overwrite-criteria screen both variants show.
		/// </summary>
		protected void UpdateOverwriteCriteria(bool pOverwriteID, bool pOverwriteModel, bool pOverwriteFunction, bool SendAllUsers)
		{
			this.lblCriteria.Text = "Current Overwrite Selection: ";
			// Example: ID true and Function false gives "Current Overwrite Selection: ID"; both
			// true gives "All", both false gives "None".
			if (pOverwriteID && pOverwriteFunction == true)
			{
				this.lblCriteria.Text += "All";
			}
			else if (pOverwriteID == false && pOverwriteFunction == false)
			{
				this.lblCriteria.Text += "None";
			}
			else
			{
				bool NeedsComma = false;
				if (pOverwriteID)
				{
					this.lblCriteria.Text += "ID";
					NeedsComma = true;
				}
				if (pOverwriteFunction)
				{
					if (NeedsComma)
					{
						this.lblCriteria.Text += ", ";
					}
					this.lblCriteria.Text += "Function";
				}
			}

			this.m_OverwriteID = pOverwriteID;
			this.m_OverwriteFunction = pOverwriteFunction;
		}

		/// <summary>
		/// Runs on the worker thread with m_LC as its argument; it must report only through the
		/// Invoke helpers and m_SignalProgrammingCompleted.
		/// </summary>
		protected abstract void ProgramDoorThreadProc( Object SelectedLockConfig );
		protected abstract void btnSetOverrideCriteria_Click(object sender, System.EventArgs e);

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		//Required by the Windows.Forms Component Designer
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Not created by InitializeComponent; the subclass supplies it through AddDoorsTree.
		/// </summary>
		protected UCDoorsTree dtProgramDoors;
		private System.Windows.Forms.Button btnProgram;
		protected System.Windows.Forms.Label lblActivity;
		/// <summary>
		/// Hidden for the Solitaire lock types during a run, and both bars are hidden between runs.
		/// </summary>
		private System.Windows.Forms.ProgressBar pbTask;
		private System.Windows.Forms.ProgressBar pbOverall;
		private System.Windows.Forms.Label lblSelectedDoor;
		private System.Windows.Forms.Label lblSelectedDoorTitle;
		private System.Windows.Forms.ToolTip ttOverwrite;
		private System.Windows.Forms.Button btnSetOverrideCriteria;
		protected System.Windows.Forms.Label lblCriteria;
		private System.Windows.Forms.Button btnCloseProgUC;
		protected EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper kegDoorSelection;
		private EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper kegSelectOverwriteCriteria;
		protected System.Windows.Forms.Label lblOverwriteCriteria;
		private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox picbInfo;
		private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox picbInfo2;
		private System.Windows.Forms.Label lblSelectDoorToProgram;
		protected System.Windows.Forms.Button btnIcons;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCProgramDoor));
            this.btnProgram = new System.Windows.Forms.Button();
            this.lblActivity = new System.Windows.Forms.Label();
            this.pbTask = new System.Windows.Forms.ProgressBar();
            this.pbOverall = new System.Windows.Forms.ProgressBar();
            this.lblSelectedDoor = new System.Windows.Forms.Label();
            this.lblSelectedDoorTitle = new System.Windows.Forms.Label();
            this.ttOverwrite = new System.Windows.Forms.ToolTip(this.components);
            this.btnSetOverrideCriteria = new System.Windows.Forms.Button();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.btnCloseProgUC = new System.Windows.Forms.Button();
            this.kegDoorSelection = new EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper();
            this.kegSelectOverwriteCriteria = new EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper();
            this.lblOverwriteCriteria = new System.Windows.Forms.Label();
            this.picbInfo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.picbInfo2 = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.lblSelectDoorToProgram = new System.Windows.Forms.Label();
            this.btnIcons = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();
            this.kegDoorSelection.SuspendLayout();
            this.kegSelectOverwriteCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbInfo2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUCTitle
            // 
            this.lblUCTitle.TabIndex = 6;
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.Program_icon;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(499, 479);
            this.btnClose.TabIndex = 4;
            // 
            // btnProgram
            // 
            this.btnProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProgram.Location = new System.Drawing.Point(372, 510);
            this.btnProgram.Name = "btnProgram";
            this.btnProgram.Size = new System.Drawing.Size(100, 24);
            this.btnProgram.TabIndex = 3;
            this.btnProgram.Text = "&Program";
            this.btnProgram.UseVisualStyleBackColor = true;
            this.btnProgram.Click += new System.EventHandler(this.btnProgram_Click);
            this.btnProgram.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCProgramDoor_KeyPress);
            // 
            // lblActivity
            // 
            this.lblActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblActivity.AutoSize = true;
            this.lblActivity.BackColor = System.Drawing.Color.Transparent;
            this.lblActivity.Location = new System.Drawing.Point(24, 467);
            this.lblActivity.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(200, 13);
            this.lblActivity.TabIndex = 9;
            this.lblActivity.Text = "label1";
            // 
            // pbTask
            // 
            this.pbTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbTask.Location = new System.Drawing.Point(27, 488);
            this.pbTask.Name = "pbTask";
            this.pbTask.Size = new System.Drawing.Size(204, 11);
            this.pbTask.TabIndex = 10;
            // 
            // pbOverall
            // 
            this.pbOverall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbOverall.Location = new System.Drawing.Point(27, 505);
            this.pbOverall.Name = "pbOverall";
            this.pbOverall.Size = new System.Drawing.Size(204, 11);
            this.pbOverall.TabIndex = 11;
            // 
            // lblSelectedDoor
            // 
            this.lblSelectedDoor.AutoSize = true;
            this.lblSelectedDoor.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedDoor.Location = new System.Drawing.Point(106, 91);
            this.lblSelectedDoor.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblSelectedDoor.Name = "lblSelectedDoor";
            this.lblSelectedDoor.Size = new System.Drawing.Size(200, 13);
            this.lblSelectedDoor.TabIndex = 8;
            // 
            // lblSelectedDoorTitle
            // 
            this.lblSelectedDoorTitle.AutoSize = true;
            this.lblSelectedDoorTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedDoorTitle.Location = new System.Drawing.Point(23, 31);
            this.lblSelectedDoorTitle.Name = "lblSelectedDoorTitle";
            this.lblSelectedDoorTitle.Size = new System.Drawing.Size(52, 13);
            this.lblSelectedDoorTitle.TabIndex = 1;
            this.lblSelectedDoorTitle.Text = "&Door List:";
            // 
            // btnSetOverrideCriteria
            // 
            this.btnSetOverrideCriteria.Location = new System.Drawing.Point(22, 30);
            this.btnSetOverrideCriteria.Name = "btnSetOverrideCriteria";
            this.btnSetOverrideCriteria.Size = new System.Drawing.Size(100, 24);
            this.btnSetOverrideCriteria.TabIndex = 0;
            this.btnSetOverrideCriteria.Text = "&Edit...";
            this.btnSetOverrideCriteria.UseVisualStyleBackColor = true;
            this.btnSetOverrideCriteria.Click += new System.EventHandler(this.btnSetOverrideCriteria_Click);
            this.btnSetOverrideCriteria.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCProgramDoor_KeyPress);
            this.btnSetOverrideCriteria.MouseHover += new System.EventHandler(this.btnSetOverrideCriteria_MouseHover);
            // 
            // lblCriteria
            // 
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.BackColor = System.Drawing.Color.Transparent;
            this.lblCriteria.Location = new System.Drawing.Point(130, 36);
            this.lblCriteria.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(200, 13);
            this.lblCriteria.TabIndex = 7;
            this.lblCriteria.Text = "lblCriteria";
            // 
            // btnCloseProgUC
            // 
            this.btnCloseProgUC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseProgUC.Location = new System.Drawing.Point(484, 510);
            this.btnCloseProgUC.Name = "btnCloseProgUC";
            this.btnCloseProgUC.Size = new System.Drawing.Size(100, 24);
            this.btnCloseProgUC.TabIndex = 5;
            this.btnCloseProgUC.Text = "&Close";
            this.btnCloseProgUC.UseVisualStyleBackColor = true;
            this.btnCloseProgUC.Click += new System.EventHandler(this.btnCloseProgUC_Click);
            this.btnCloseProgUC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCProgramDoor_KeyPress);
            // 
            // kegDoorSelection
            // 
            this.kegDoorSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kegDoorSelection.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(199)))), ((int)(((byte)(236)))));
            this.kegDoorSelection.BackgroundGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.kegDoorSelection.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.kegDoorSelection.BorderColor = System.Drawing.Color.DarkGray;
            this.kegDoorSelection.BorderThickness = 1F;
            this.kegDoorSelection.Controls.Add(this.lblSelectedDoorTitle);
            this.kegDoorSelection.CustomGroupBoxColor = System.Drawing.Color.White;
            this.kegDoorSelection.GroupImage = null;
            this.kegDoorSelection.GroupTitle = "Door Selection";
            this.kegDoorSelection.Location = new System.Drawing.Point(27, 201);
            this.kegDoorSelection.Name = "kegDoorSelection";
            this.kegDoorSelection.Padding = new System.Windows.Forms.Padding(20);
            this.kegDoorSelection.PaintGroupBox = false;
            this.kegDoorSelection.RoundCorners = 10;
            this.kegDoorSelection.ShadowColor = System.Drawing.Color.DarkGray;
            this.kegDoorSelection.ShadowControl = false;
            this.kegDoorSelection.ShadowThickness = 3;
            this.kegDoorSelection.Size = new System.Drawing.Size(547, 263);
            this.kegDoorSelection.TabIndex = 12;
            // 
            // kegSelectOverwriteCriteria
            // 
            this.kegSelectOverwriteCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.kegSelectOverwriteCriteria.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(199)))), ((int)(((byte)(236)))));
            this.kegSelectOverwriteCriteria.BackgroundGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.kegSelectOverwriteCriteria.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.kegSelectOverwriteCriteria.BorderColor = System.Drawing.Color.DarkGray;
            this.kegSelectOverwriteCriteria.BorderThickness = 1F;
            this.kegSelectOverwriteCriteria.Controls.Add(this.btnSetOverrideCriteria);
            this.kegSelectOverwriteCriteria.Controls.Add(this.lblCriteria);
            this.kegSelectOverwriteCriteria.CustomGroupBoxColor = System.Drawing.Color.White;
            this.kegSelectOverwriteCriteria.GroupImage = null;
            this.kegSelectOverwriteCriteria.GroupTitle = "Overwrite Criteria";
            this.kegSelectOverwriteCriteria.Location = new System.Drawing.Point(27, 93);
            this.kegSelectOverwriteCriteria.Name = "kegSelectOverwriteCriteria";
            this.kegSelectOverwriteCriteria.Padding = new System.Windows.Forms.Padding(20);
            this.kegSelectOverwriteCriteria.PaintGroupBox = false;
            this.kegSelectOverwriteCriteria.RoundCorners = 10;
            this.kegSelectOverwriteCriteria.ShadowColor = System.Drawing.Color.DarkGray;
            this.kegSelectOverwriteCriteria.ShadowControl = false;
            this.kegSelectOverwriteCriteria.ShadowThickness = 3;
            this.kegSelectOverwriteCriteria.Size = new System.Drawing.Size(547, 70);
            this.kegSelectOverwriteCriteria.TabIndex = 13;
            // 
            // lblOverwriteCriteria
            // 
            this.lblOverwriteCriteria.AutoSize = true;
            this.lblOverwriteCriteria.BackColor = System.Drawing.Color.Transparent;
            this.lblOverwriteCriteria.Location = new System.Drawing.Point(64, 58);
            this.lblOverwriteCriteria.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblOverwriteCriteria.Name = "lblOverwriteCriteria";
            this.lblOverwriteCriteria.Size = new System.Drawing.Size(362, 26);
            this.lblOverwriteCriteria.TabIndex = 14;
            this.lblOverwriteCriteria.Tag = "InfoLabel";
            this.lblOverwriteCriteria.Text = "By default, the lock prevents you from changing its ID, Model and Function.\r\nClick" +
                " <Edit> if you wish to overwrite these settings.";
            // 
            // picbInfo
            // 
            this.picbInfo.BackColor = System.Drawing.Color.Transparent;
            this.picbInfo.Image = ((System.Drawing.Image)(resources.GetObject("picbInfo.Image")));
            this.picbInfo.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.picbInfo.Location = new System.Drawing.Point(27, 58);
            this.picbInfo.Name = "picbInfo";
            this.picbInfo.Size = new System.Drawing.Size(25, 25);
            this.picbInfo.TabIndex = 18;
            this.picbInfo.TabStop = false;
            // 
            // picbInfo2
            // 
            this.picbInfo2.BackColor = System.Drawing.Color.Transparent;
            this.picbInfo2.Image = ((System.Drawing.Image)(resources.GetObject("picbInfo2.Image")));
            this.picbInfo2.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.picbInfo2.Location = new System.Drawing.Point(28, 174);
            this.picbInfo2.Name = "picbInfo2";
            this.picbInfo2.Size = new System.Drawing.Size(25, 25);
            this.picbInfo2.TabIndex = 20;
            this.picbInfo2.TabStop = false;
            // 
            // lblSelectDoorToProgram
            // 
            this.lblSelectDoorToProgram.AutoSize = true;
            this.lblSelectDoorToProgram.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectDoorToProgram.Location = new System.Drawing.Point(60, 178);
            this.lblSelectDoorToProgram.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblSelectDoorToProgram.Name = "lblSelectDoorToProgram";
            this.lblSelectDoorToProgram.Size = new System.Drawing.Size(266, 13);
            this.lblSelectDoorToProgram.TabIndex = 19;
            this.lblSelectDoorToProgram.Tag = "InfoLabel";
            this.lblSelectDoorToProgram.Text = "Select the door you wish to program from the list below.";
            // 
            // btnIcons
            // 
            this.btnIcons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIcons.Location = new System.Drawing.Point(484, 58);
            this.btnIcons.Name = "btnIcons";
            this.btnIcons.Size = new System.Drawing.Size(100, 23);
            this.btnIcons.TabIndex = 21;
            this.btnIcons.Text = "Icons...";
            this.btnIcons.UseVisualStyleBackColor = true;
            this.btnIcons.Visible = false;
            this.btnIcons.Click += new System.EventHandler(this.btnIcons_Click);
            // 
            // UCProgramDoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnIcons);
            this.Controls.Add(this.picbInfo2);
            this.Controls.Add(this.lblSelectDoorToProgram);
            this.Controls.Add(this.picbInfo);
            this.Controls.Add(this.lblOverwriteCriteria);
            this.Controls.Add(this.kegSelectOverwriteCriteria);
            this.Controls.Add(this.kegDoorSelection);
            this.Controls.Add(this.btnCloseProgUC);
            this.Controls.Add(this.lblSelectedDoor);
            this.Controls.Add(this.pbOverall);
            this.Controls.Add(this.pbTask);
            this.Controls.Add(this.lblActivity);
            this.Controls.Add(this.btnProgram);
            this.Name = "UCProgramDoor";
            this.Size = new System.Drawing.Size(599, 551);
            this.Load += new System.EventHandler(this.UCProgramDoor_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCProgramDoor_KeyPress);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblUCTitle, 0);
            this.Controls.SetChildIndex(this.picbUCIcon, 0);
            this.Controls.SetChildIndex(this.btnProgram, 0);
            this.Controls.SetChildIndex(this.lblActivity, 0);
            this.Controls.SetChildIndex(this.pbTask, 0);
            this.Controls.SetChildIndex(this.pbOverall, 0);
            this.Controls.SetChildIndex(this.lblSelectedDoor, 0);
            this.Controls.SetChildIndex(this.btnCloseProgUC, 0);
            this.Controls.SetChildIndex(this.kegDoorSelection, 0);
            this.Controls.SetChildIndex(this.kegSelectOverwriteCriteria, 0);
            this.Controls.SetChildIndex(this.lblOverwriteCriteria, 0);
            this.Controls.SetChildIndex(this.picbInfo, 0);
            this.Controls.SetChildIndex(this.lblSelectDoorToProgram, 0);
            this.Controls.SetChildIndex(this.picbInfo2, 0);
            this.Controls.SetChildIndex(this.btnIcons, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
            this.kegDoorSelection.ResumeLayout(false);
            this.kegDoorSelection.PerformLayout();
            this.kegSelectOverwriteCriteria.ResumeLayout(false);
            this.kegSelectOverwriteCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbInfo2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
