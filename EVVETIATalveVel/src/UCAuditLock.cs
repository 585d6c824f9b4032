using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using GENUtils = EVVETIA.GEN.Tools;

using EVVETIA.GEN.PLayer.FormsUIComponents;

using BLayer = EVVETIA.TalveVel.BLayer;

using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer.Properties;


namespace EVVETIA.TalveVel
{
	public abstract partial class UCAuditLock : UCTalveVelBase
	{
		#region Instance Variables

		protected UCViewCurrentAudit m_UCViewCurrentAudit = null;
		protected static Thread m_AuditThread = null;
		protected string m_DoorName = null;
		protected string m_DoorGroupName = null;
		protected string m_AuditTimestamp = null;
		protected AuditThreadDelegateWrapper ATDW;

		// variables used to avoid save of section data upon 
		// value changed events fired during load
		private bool	m_LoadComplete = false;	// false during load
		protected Semaphore m_CancelAuditSem;				// Sems used on events to synchronize

		#endregion
		/// <summary>
		/// Whether the screen audits Enterprise locks and so offers the lock-family choice: on an
		/// Enterprise system, and on the Enterprise audit screen.
		/// </summary>
		protected virtual bool AuditsEnterpriseLocks
		{
			get { return GlobalValues.SystemType == SystemTypes.Enterprise; }
		}
		#region Abstract Methods
		abstract protected void UCAuditLock_Load(object sender, EventArgs e);
		abstract protected void btnDisplay_Click(object sender, EventArgs e);
		abstract public void SaveAuditedLockInfoDelegate(String Doorname, String DoorGroupName,
												String TimeStamp, uint LockID);
	 	abstract protected void btnGet_Click(object sender, EventArgs e);
		#endregion
		#region Constructor
		public UCAuditLock()
		{
			InitializeComponent();
		
			this.m_DoorName = null;
			this.m_DoorGroupName = null;
			this.m_AuditTimestamp = null;
			this.m_UCViewCurrentAudit = null;

			this.m_CancelAuditSem = new Semaphore(1,1);
		}
		#endregion
		#region Methods
		//R2.15. 2014.November.13 - Window Slam Task. Add new Lock Type combo for 5700/4700.
		//								Add new groupbox for number and start offset parameters.
		private void UCAuditLockBase_Load(object sender, EventArgs e)
		{
            // Application.Idle fires only after the load-time ValueChanged and
            // SelectedIndexChanged events have run, so OnLoaded ends the load state once the
            // restored values are in place and none of them is written back to AppSettings.
            Application.Idle += OnLoaded;
            m_LoadComplete = false;

			lblActivity.Text = String.Empty;
			picbUCIcon.SetTransparency();
			lblUCTitle.Text = "Audit Doors";
			lblActivity.MinimumSize = new Size(pbAuditProgress.Size.Width,0);

            // This lowers the designer maximum of 30000 so the restore check below and the control
            // agree; a stored offset outside 0..29997 falls back to 0.
            this.knuAuditOffset.Maximum = 29998;
			// The stored count is clamped into the control's Minimum..Maximum range (1..10000 in
			// the designer), because setting Value outside it would throw.
			int tmpInt = AppSettings.NumAuditEvents;
			if (tmpInt < this.knuNumEvents.Minimum)
				knuNumEvents.Value = Convert.ToDecimal(this.knuNumEvents.Minimum);
			else if (tmpInt > knuNumEvents.Maximum)
				knuNumEvents.Value = Convert.ToDecimal(this.knuNumEvents.Maximum);
			else
				knuNumEvents.Value = Convert.ToDecimal(tmpInt);

			tmpInt = AppSettings.AuditStartAt;
			if (tmpInt >= 0 && tmpInt < 29998)
				knuAuditOffset.Value = System.Convert.ToDecimal(tmpInt);
			else
				knuAuditOffset.Value = Convert.ToDecimal(0);

			btnDisplay.Enabled = false;

			if (GlobalValues.SystemType == SystemTypes.Unknown)
			{
				this.btnDisplay.Hide();
				// The Abort button takes the hidden Display button's place so that no gap is left.
				this.btnAbort.Location = btnDisplay.Location;
			}
			else if (AuditsEnterpriseLocks)
			{
				tmpInt = AppSettings.AuditLockFamily;
				// A stored lock family that is not a valid combo index is ignored, and the combo
				// and group box keep their designer state.
				if (tmpInt >= 0 && tmpInt < this.comboBoxAuditLockType.Items.Count)
				{
					// Index 0 is the first combo item; only that lock type shows the count and
					// offset group box.
					this.comboBoxAuditLockType.SelectedIndex = tmpInt;
					if (tmpInt == 0)
						this.groupBox5700AuditParameters.Visible = true;
					else
						this.groupBox5700AuditParameters.Visible = false;
				}
			}

			// The derived class's load runs last, after the shared controls have been restored.
			this.UCAuditLock_Load(sender, e);
		}

		public void SetLockIDLabelDelegate(bool Visible, String text)
		{
			this.lblLockID.Visible = Visible;
			this.lblLockID.Text = text;
			this.lblLockID.Refresh();
		}

		public void UpdateProgressDelegate(int percent, String msg)
		{
			pbAuditProgress.Value = percent;
			lblActivity.ForeColor = System.Drawing.Color.Black;
			lblActivity.Text = msg;
			lblActivity.Refresh();
		}

		public void DisplayInfoDelegate(System.Drawing.Color ForeColor, String message)
		{
			lblActivity.ForeColor = ForeColor;
			lblActivity.Text = message;
			lblActivity.Refresh();
			if (ForeColor == Color.Red)
			{
				// Red messages also sound an 880 Hz tone for 250 ms.
				GENUtils.SymelorSound.Beep(880, 250);
			}
		}


		public void DisplayMessageBoxDelegate(MessageBoxIcon Icon, String message)
		{
			MessageBox.Show(message, BLayer.GlobalValues.AppHeader, MessageBoxButtons.OK, Icon, MessageBoxDefaultButton.Button1);
		}

		public void ProgBarDisplayDelegate(Boolean Visible)
		{
		}

		private void MessageEventHandler(MobileTalkToServerEvents eEvent, String MsgData, String SiteName, String DoorName)
		{
			object[] args = new object[] { eEvent, MsgData };
		}

		protected bool CloseAuditDisplay()
		{
			bool result = false;
			if (m_UCViewCurrentAudit != null)
			{
                // Disposing removes the audit view, but the field still holds the reference, so
                // later calls also return true.
                m_UCViewCurrentAudit.Dispose();
				result = true;
			}
			EnableAllControls(true);
			return result;
		}


		protected void ShowLoadProgress(object sender, ProgressReportEvt e)
		{
		}

		/// <summary>
		/// Starts the wrapper's audit on its own thread, with the progress bar at 0.
		/// </summary>
		protected void StartAuditThread(AuditThreadDelegateWrapper Wrapper)
		{
			pbAuditProgress.Show();
			pbAuditProgress.Minimum = 0;
			pbAuditProgress.Maximum = 100;
			pbAuditProgress.Value = 0;
			ATDW = Wrapper;
			m_AuditThread = new Thread(new ParameterizedThreadStart(ATDW.AuditThreadProc));
			m_AuditThread.Start(m_CancelAuditSem);
		}

		/// <summary>
		/// Shows the audit just read over this screen until it is closed.
		/// </summary>
		protected void ShowAuditView(UCViewCurrentAudit View)
		{
			m_UCViewCurrentAudit = View;
			m_UCViewCurrentAudit.LoadInfoProgressEvt += ShowLoadProgress;
			m_UCViewCurrentAudit.Size = Size;
			m_UCViewCurrentAudit.Location = new System.Drawing.Point(0, 0);
			m_UCViewCurrentAudit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			m_UCViewCurrentAudit.CloseUC = CloseAuditDisplay;
			EnableAllControls(false);
			m_UCViewCurrentAudit.Enabled = true;
			Controls.Add(m_UCViewCurrentAudit);
			m_UCViewCurrentAudit.BringToFront();
		}
		#endregion
		#region Events

		#region Load events


		private void btnClose_Click(object sender, EventArgs e)
		{
			CloseUC();
		}

		private void UCAuditLock_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Escape)
			{
				// Escape from any wired child control closes this screen the same way the Close
				// button does.
				btnClose_Click(null, null);
			}

		}

		// get out of load state
        void OnLoaded(object sender, EventArgs args) {
            // The handler unsubscribes itself so that later idle events do not repeat the change.
            Application.Idle -= OnLoaded;
			m_LoadComplete = true; 
		}

		private void knuNumEvents_ValueChanged(object sender, EventArgs e)
		{
			// R2.14.1 Track audit count/offset
			if (m_LoadComplete)
				AppSettings.NumAuditEvents = Convert.ToInt32(knuNumEvents.Value);
		}

		private void knuAuditOffset_ValueChanged(object sender, EventArgs e)
		{
			// R2.14.1 Track audit count/offset
			if (m_LoadComplete)
				AppSettings.AuditStartAt = Convert.ToInt32(knuAuditOffset.Value);
		}


		#endregion

		private void btnAbort_Click(object sender, EventArgs e)
		{
			// Abort the audit download
			this.m_CancelAuditSem.WaitOne(100, false);
		}

		//R2.15. 2014.November.13 - Window Slam Task. Added to hide new parms groupbox.
		private void comboBoxAuditLockType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Lock type changes are saved only after loading has finished and only where Enterprise
			// locks are audited, which matches where the load code restores them.
			if (m_LoadComplete && AuditsEnterpriseLocks)
			{
				if (this.comboBoxAuditLockType.SelectedIndex == 0)
					this.groupBox5700AuditParameters.Visible = true;
				else
					this.groupBox5700AuditParameters.Visible = false;

				AppSettings.AuditLockFamily = this.comboBoxAuditLockType.SelectedIndex;
			}

		}


		#endregion

    }
}
