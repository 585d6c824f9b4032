/*
 * Shows the stored details of a door chosen in a door tree, and moves encrypted exchange files
 * between a chosen folder and the application's data folder. The door view builds extra tabs and
 * labels in its constructor and strips the detail tabs on load. It rebuilds them through
 * DoorSelectionChanged whenever the tree reports a new selection. Each Fill method puts a new data
 * set into BLayer.GlobalValues, loads one table through a DBStore_Enterprise named after the
 * selected door ID, and binds that table or copies it into the UI. The import control copies
 * request files out, copies response files back, and deletes those responses only after every copy
 * succeeds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVVETIA.TalveVel
{
	/// <summary>
	/// Door view that adds schedule and holiday grids, group and name captions, and extra
	/// configuration fields to the inherited door view; the tab order it manages is door list,
	/// users, schedules, holidays, config.
	/// </summary>
	public class UCViewDoor_Enterprise_950: UCViewDoor
	{
		private System.Windows.Forms.TabPage tpSchedules;
		private System.Windows.Forms.TabPage tpHolidays;
		/// <summary>
		/// Paired labels: each ...Data label holds a value set by FillConfigtp, and its partner
		/// holds the fixed caption shown to its left.
		/// </summary>
		private Label lblMasterCredentialData;
		private Label lblMasterCredential;
		private Label lblWiegandFormatData;
		private Label lblWiegandFormat;
		private Label lblRemoteUnlockData;
		private Label lblRemoteUnlock;
		/// <summary>
		/// The lbllbl labels are captions, shown only while their matching value label holds text;
		/// DoorSelectionChanged keeps them in step.
		/// </summary>
		private Label lbllblDoorGroup;
		private System.Windows.Forms.Label lblDoorGroup;
		private System.Windows.Forms.Label lbllblDoorName;
		private System.Windows.Forms.Label lblDoorName;

		public UCViewDoor_Enterprise_950()
		{
			tpSchedules = new TabPage();
			tpHolidays = new TabPage();

			// Layout is suspended and the grids held in initialization while they move onto the
			// new pages, so each property change doesn't trigger its own layout pass;
			// ResumeLayout(false) and EndInit follow once both pages are set up.
			this.tpSchedules.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).BeginInit();
			this.tpHolidays.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).BeginInit();
			// The pages are added here so the tab control owns them during setup; UCViewDoor_Load
			// removes them again until a door is chosen.
			this.tcDoorInfo.Controls.Add(this.tpSchedules);
			this.tcDoorInfo.Controls.Add(this.tpHolidays);
			// 
			// tpSchedules
			// 
			this.tpSchedules.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tpSchedules.Controls.Add(this.dgvSchedules);
			this.tpSchedules.Location = new System.Drawing.Point(4, 22);
			this.tpSchedules.Name = "tpSchedules";
			this.tpSchedules.Padding = new System.Windows.Forms.Padding(3);
			this.tpSchedules.Size = new System.Drawing.Size(529, 224);
			this.tpSchedules.TabIndex = 1;
			this.tpSchedules.Text = "Schedules";
			this.tpSchedules.BackColor = System.Drawing.Color.Gainsboro;
			//
			// tpHolidays
			//
			this.tpHolidays.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tpHolidays.Controls.Add(this.dgvHolidays);
			this.tpHolidays.Location = new System.Drawing.Point(4, 22);
			this.tpHolidays.Name = "tpHolidays";
			this.tpHolidays.Padding = new System.Windows.Forms.Padding(3);
			this.tpHolidays.Size = new System.Drawing.Size(529, 224);
			this.tpHolidays.TabIndex = 2;
			this.tpHolidays.Text = "Holidays";
			this.tpHolidays.BackColor = System.Drawing.Color.WhiteSmoke;

			// ResumeLayout(false) ends the suspension without forcing an immediate layout pass.
			this.tpSchedules.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvSchedules).EndInit();
			this.tpHolidays.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvHolidays).EndInit();

			// The group and name captions and values sit directly on this control, not on a tab
			// page, in two rows at y 56 and 71, with the values starting at x 123.
			this.lbllblDoorGroup = new Label();
			this.lbllblDoorGroup.AutoSize = true;
			this.lbllblDoorGroup.BackColor = System.Drawing.Color.Transparent;
			this.lbllblDoorGroup.Location = new System.Drawing.Point(20, 56);
			this.lbllblDoorGroup.Name = "lbllblDoorGroup";
			this.lbllblDoorGroup.Size = new System.Drawing.Size(65, 13);
			this.lbllblDoorGroup.TabIndex = 11;
			this.lbllblDoorGroup.Text = "Door Group:";
			this.Controls.Add(this.lbllblDoorGroup);
			// SetChildIndex with 0 moves each new label to the front of the z-order so it draws
			// above the inherited controls; each later call pushes the previous label back one
			// place.
			this.Controls.SetChildIndex(this.lbllblDoorGroup, 0);
			this.lblDoorGroup = new Label();
			this.lblDoorGroup.AutoSize = true;
			this.lblDoorGroup.BackColor = System.Drawing.Color.Transparent;
			this.lblDoorGroup.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDoorGroup.Location = new System.Drawing.Point(123, 56);
			this.lblDoorGroup.Name = "lblDoorGroup";
			this.lblDoorGroup.Size = new System.Drawing.Size(81, 13);
			this.lblDoorGroup.TabIndex = 12;
			this.lblDoorGroup.Text = "lblDoorGroup";
			this.Controls.Add(this.lblDoorGroup);
			this.Controls.SetChildIndex(this.lblDoorGroup, 0);
			//
			// lbllblDoorName
			//
			this.lbllblDoorName = new System.Windows.Forms.Label();
			this.lbllblDoorName.AutoSize = true;
			this.lbllblDoorName.BackColor = System.Drawing.Color.Transparent;
			this.lbllblDoorName.Location = new System.Drawing.Point(20, 71);
			this.lbllblDoorName.Name = "lbllblDoorName";
			this.lbllblDoorName.Size = new System.Drawing.Size(33, 13);
			this.lbllblDoorName.TabIndex = 13;
			this.lbllblDoorName.Text = "Door:";
			this.Controls.Add(this.lbllblDoorName);
			this.Controls.SetChildIndex(this.lbllblDoorName, 0);
			//
			// lblDoorName
			//
			this.lblDoorName = new System.Windows.Forms.Label();
			this.lblDoorName.AutoSize = true;
			this.lblDoorName.BackColor = System.Drawing.Color.Transparent;
			this.lblDoorName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDoorName.Location = new System.Drawing.Point(123, 71);
			this.lblDoorName.Name = "lblDoorName";
			this.lblDoorName.Size = new System.Drawing.Size(79, 13);
			this.lblDoorName.TabIndex = 14;
			this.lblDoorName.Text = "lblDoorName";
			this.Controls.Add(this.lblDoorName);
			this.Controls.SetChildIndex(this.lblDoorName, 0);

			// 
			// lblRemoteUnlock
			// 
			this.lblRemoteUnlock = new Label();
			// Remote unlock and master credential share the row at y 122 of the config tab; the
			// remote unlock pair sits at the left, at x 1 and 97.
			this.tpConfig.Controls.Add(this.lblRemoteUnlock);
			this.lblRemoteUnlock.Location = new System.Drawing.Point(1, 122);
			this.lblRemoteUnlock.Name = "lbllblRemoteUnlockData";
			this.lblRemoteUnlock.Size = new System.Drawing.Size(95, 13);
			this.lblRemoteUnlock.TabIndex = 15;
			this.lblRemoteUnlock.Text = "Remote Unlock:";
			this.lblRemoteUnlock.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblRemoteUnlockData
			// 
			this.lblRemoteUnlockData = new Label();
			this.tpConfig.Controls.Add(this.lblRemoteUnlockData);
			this.lblRemoteUnlockData.Location = new System.Drawing.Point(97, 122);
			this.lblRemoteUnlockData.Name = "lblRemoteUnlockData";
			this.lblRemoteUnlockData.Size = new System.Drawing.Size(95, 13);
			this.lblRemoteUnlockData.TabIndex = 16;
			this.lblRemoteUnlockData.Text = string.Empty;
			this.lblRemoteUnlockData.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblMasterCredential
			// 
			this.lblMasterCredential = new Label();
			this.tpConfig.Controls.Add(this.lblMasterCredential);
			// Anchoring right and top keeps the master credential pair at a fixed distance from
			// the config tab's right edge when the tab is resized.
			this.lblMasterCredential.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.lblMasterCredential.Location = new System.Drawing.Point(293, 122);
			this.lblMasterCredential.Name = "lblMasterCredential";
			this.lblMasterCredential.Size = new System.Drawing.Size(95, 13);
			this.lblMasterCredential.TabIndex = 17;
			this.lblMasterCredential.Text = "Master Credential:";
			this.lblMasterCredential.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblMasterCredentialData
			// 
			this.lblMasterCredentialData = new Label();
			this.tpConfig.Controls.Add(this.lblMasterCredentialData);
			this.lblMasterCredentialData.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.lblMasterCredentialData.Location = new System.Drawing.Point(399, 122);
			this.lblMasterCredentialData.Name = "lblMasterCredentialData";
			this.lblMasterCredentialData.Size = new System.Drawing.Size(110, 13);
			this.lblMasterCredentialData.TabIndex = 18;
			this.lblMasterCredentialData.Text = "lblMasterCredentialData";
			this.lblMasterCredentialData.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblWiegandFormat
			// 
			this.lblWiegandFormat = new Label();
			// The format pair sits on a second row at y 144, lined up under the remote unlock
			// pair.
			this.tpConfig.Controls.Add(this.lblWiegandFormat);
			this.lblWiegandFormat.Location = new System.Drawing.Point(1, 144);
			this.lblWiegandFormat.Name = "lblWiegandFormat";
			this.lblWiegandFormat.Size = new System.Drawing.Size(95, 13);
			this.lblWiegandFormat.TabIndex = 19;
			this.lblWiegandFormat.Text = "Wiegand Format:";
			this.lblWiegandFormat.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblWiegandFormatData
			// 
			this.lblWiegandFormatData = new Label();
			this.tpConfig.Controls.Add(this.lblWiegandFormatData);
			this.lblWiegandFormatData.Location = new System.Drawing.Point(97, 144);
			this.lblWiegandFormatData.Name = "lblWiegandFormatData";
			this.lblWiegandFormatData.Size = new System.Drawing.Size(95, 13);
			this.lblWiegandFormatData.TabIndex = 20;
			this.lblWiegandFormatData.Text = string.Empty;
			this.lblWiegandFormatData.TextAlign = ContentAlignment.MiddleLeft;

			//Prepare tree control

			dtDoorDisplay = new UCDoorsTree_Enterprise();
			this.dtDoorDisplay.BackColor = Color.WhiteSmoke;
			this.dtDoorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dtDoorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			// KeyPressNotification starts out null and is set to CheckKeyPress in UCViewDoor_Load;
			// the tree's KeyPress event is routed separately to dgvUsers_KeyPress.
			this.dtDoorDisplay.KeyPressNotification = null;
			this.dtDoorDisplay.Location = new System.Drawing.Point(0, 0);
			this.dtDoorDisplay.Name = "dtDoorDisplay";
			this.dtDoorDisplay.Operation = BLayer.DoorTreeOperation.Download;
			this.dtDoorDisplay.Size = new System.Drawing.Size(529, 224);
			this.dtDoorDisplay.TabIndex = 1;
			this.dtDoorDisplay.KeyPress += new KeyPressEventHandler(this.dgvUsers_KeyPress);

			// The tree goes on tpDoorList, the one page that UCViewDoor_Load and
			// DoorSelectionChanged never remove.
			this.tpDoorList.Controls.Add(this.dtDoorDisplay);
		}


		/// <summary>
		/// Runs with the newly selected tab index. When a door is selected, index 1 is the users
		/// page, since tpUsers is the first page added after the door list. The label then shows
		/// the grid's row count; for example, 25 bound users gives "25". Any other index hides both
		/// labels.
		/// </summary>
		protected override void tcSelectedIndexChanged(int NewIndex)
		{
			if (NewIndex == 1)
			{
				lblAssignedUsers.Show();
				int rows = dgvUsers.Rows.Count;
				lblAssignUsersVal.Text = rows.ToString();

				lblAssignUsersVal.Show();
			}
			else
			{
				lblAssignedUsers.Hide();
				lblAssignUsersVal.Hide();
			}
		}

		/// <summary>
		/// Clears the name and group values, then removes every detail page so that tcDoorInfo
		/// holds only the door list page. DoorSelectionChanged depends on this, because it re-adds
		/// the pages only when the count is exactly 1.
		/// </summary>
		protected override void UCViewDoor_Load(object sender, System.EventArgs e)
		{
			//initialize Info box transparency
			kpbInfo.SetTransparency();
			lblDoorGroup.Text = string.Empty;
			lblDoorName.Text = string.Empty;

			//remove tabs while no door is selected
			this.tcDoorInfo.TabPages.Remove(this.tpUsers);
			this.tcDoorInfo.TabPages.Remove(this.tpSchedules);
			this.tcDoorInfo.TabPages.Remove(this.tpHolidays);
			this.tcDoorInfo.TabPages.Remove(this.tpConfig);
			this.tcDoorInfo.TabPages.Remove(this.tpConfig950);
			this.tcDoorInfo.Show();

			//populate tree with items
			dtDoorDisplay.PopulateDoorsTree();

			//set events
			dtDoorDisplay.SelectionNotification = new UCDoorsTree.NotifySelectionChanged(DoorSelectionChanged);
			// Both notifications are wired after PopulateDoorsTree, and tree selection changes
			// then run DoorSelectionChanged.
			dtDoorDisplay.KeyPressNotification = new BLayer.KeypressNotification(CheckKeyPress);

			// The captions start hidden because both value labels were just emptied.
			lbllblDoorGroup.Hide();
			this.lbllblDoorName.Hide();
		}

		/// <summary>
		/// Refreshes the view for the tree's current selection. Each caption follows its value
		/// label, and the info box and label1 show only when both values are empty. The detail
		/// pages are added and filled only when the door has a name and SelectedDoorExists returns
		/// true. Example: group "North" with an empty name shows the group caption and hides the
		/// info box; with no door selected, the pages are removed and the not-available label is
		/// shown.
		/// </summary>
		protected override void DoorSelectionChanged()
		{
			bool DoorSelected = false;

			lblDoorGroup.Text = dtDoorDisplay.SelectedDoorGroupName;
			lblDoorName.Text = dtDoorDisplay.SelectedDoorName;

			if (lblDoorGroup.Text.Length == 0)
				lbllblDoorGroup.Hide();
			else
				lbllblDoorGroup.Show();

			if (lblDoorName.Text.Length == 0)
				lbllblDoorName.Hide();
			else
				lbllblDoorName.Show();

			// default status message info hide
			if ( lbllblDoorName.Visible ||  lbllblDoorGroup.Visible )
			{
				this.kpbInfo.Hide();
				label1.Hide();
			}
			else
			{
				this.kpbInfo.Show();
				label1.Show();
			}
	
			//a door is selected only if it has a name and exists
			if (dtDoorDisplay.SelectedDoorName.Length > 0 && dtDoorDisplay.SelectedDoorExists())
				DoorSelected = true;


			if (DoorSelected)
			{
				this.lblDataNotAvailable.Hide();
				//show tabs
				if (this.tcDoorInfo.TabPages.Count == 1)	//only 1 page [door list page is there by default]
				{
					// Pages are re-added only when the door list is the sole page, so choosing
					// another door while they are shown refills them without adding duplicates.
					this.tcDoorInfo.TabPages.Add(this.tpUsers);
					this.tcDoorInfo.TabPages.Add(this.tpSchedules);
					this.tcDoorInfo.TabPages.Add(this.tpHolidays);
					this.tcDoorInfo.TabPages.Add(this.tpConfig);
				}

				//fill data
				FillUserstp();
				// Each fill reads its table by SelectedDoorID, so all four pages show the same
				// door.
				FillSchedulestp();
				FillHolidaystp();
				FillConfigtp();
			}
			else
			{
				this.lblDataNotAvailable.Show();
				// Removing the pages hides the previous door's data; the grids keep their last
				// data source until the next fill.
				this.tcDoorInfo.TabPages.Remove(this.tpUsers);
				this.tcDoorInfo.TabPages.Remove(this.tpSchedules);
				this.tcDoorInfo.TabPages.Remove(this.tpHolidays);
				this.tcDoorInfo.TabPages.Remove(this.tpConfig);
			}
		}

		/// <summary>
		/// Replaces CurrentDoorHolVacSet with a new set and reads into its first table from a store
		/// named "HVAC" plus the door ID, uncompressed; for example, door 12 reads "HVAC12". The
		/// grid is bound to that same table, so the global set and the grid share rows.
		/// </summary>
		private void FillHolidaystp()
		{
			BLayer.GlobalValues.CurrentDoorHolVacSet = new BLayer.DoorHolVacSet();
			BLayer.DBStore_Enterprise dbStore = new EVVETIA.TalveVel.BLayer.DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
			dbStore.DBTable = BLayer.GlobalValues.CurrentDoorHolVacSet.Tables[0];
			dbStore.DBName = "HVAC" + dtDoorDisplay.SelectedDoorID.ToString();
			dbStore.UseCompression = false;
			//call db read functions
			dbStore.Read();

			//set datasource
			dgvHolidays.DataSource = dbStore.DBTable;

			//spruce up grid
			dgvHolidays.Columns["DOORID"].Visible = false;

			// Columns are looked up by name after binding. A name missing from the loaded table
			// returns null, and setting a property on it throws NullReferenceException, so these
			// names must match the table's columns.
			dgvHolidays.Columns["HOLIDAYVACATIONNAME"].HeaderText = "Name";
			dgvHolidays.Columns["STARTDATE"].HeaderText = "Start";
			dgvHolidays.Columns["ENDDATE"].HeaderText = "End";
			dgvHolidays.Columns["HOLIDAYVACATIONID"].Visible = false;
			dgvHolidays.Columns["SITEID"].Visible = false;
			dgvHolidays.BackgroundColor = Color.WhiteSmoke;

			dgvHolidays.Refresh();
		}

		/// <summary>
		/// Follows the same steps as FillHolidaystp, using CurrentDoorScheduleSet and a store named
		/// "SCH" plus the door ID, for example "SCH12". ID, site and helper columns are hidden, and
		/// the rest get readable headers.
		/// </summary>
		private void FillSchedulestp()
		{
			BLayer.GlobalValues.CurrentDoorScheduleSet = new BLayer.DoorSchedulesSet();

			BLayer.DBStore_Enterprise dbStore = new EVVETIA.TalveVel.BLayer.DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
			dbStore.DBTable = BLayer.GlobalValues.CurrentDoorScheduleSet.Tables[0];
			dbStore.DBName = "SCH" + dtDoorDisplay.SelectedDoorID.ToString();
			dbStore.UseCompression = false;
			//call db read functions
			dbStore.Read();

			//set datasource
			dgvSchedules.DataSource = dbStore.DBTable;

			//spruce up grid
			dgvSchedules.Columns["ACCESSSCHEDULEID"].Visible = false;
			// The Expr columns are hidden along with the ID columns, LASTUPDATE and ALIAS; only
			// credential, name, weekdays, times and passage mode stay visible.
			dgvSchedules.Columns["Expr1"].Visible = false;
			dgvSchedules.Columns["DOORID"].Visible = false;
			dgvSchedules.Columns["Expr2"].Visible = false;
			dgvSchedules.Columns["CREDENTIALTYPEID"].Visible = false;
			dgvSchedules.Columns["PASSAGEMODEID"].Visible = false;
			dgvSchedules.Columns["Expr3"].Visible = false;
			dgvSchedules.Columns["SCHEDULEID"].Visible = false;
			dgvSchedules.Columns["SITEID"].Visible = false;
			dgvSchedules.Columns["CREDENTIALTYPENAME"].HeaderText = "Credential";
			dgvSchedules.Columns["SCHEDULENAME"].HeaderText = "Name";
			dgvSchedules.Columns["SUNDAY"].HeaderText = "Sunday";
			dgvSchedules.Columns["MONDAY"].HeaderText = "Monday";
			dgvSchedules.Columns["TUESDAY"].HeaderText = "Tuesday";
			dgvSchedules.Columns["WEDNESDAY"].HeaderText = "Wednesday";
			dgvSchedules.Columns["THURSDAY"].HeaderText = "Thursday";
			dgvSchedules.Columns["FRIDAY"].HeaderText = "Friday";
			dgvSchedules.Columns["SATURDAY"].HeaderText = "Saturday";
			dgvSchedules.Columns["SCHEDULESTART"].HeaderText = "Start Time";
			// The "HH:mm" format shows date-time values as 24-hour hours and minutes without the
			// date; for example, 1:05 PM appears as 13:05.
			dgvSchedules.Columns["SCHEDULESTART"].DefaultCellStyle.Format = "HH:mm";
			dgvSchedules.Columns["SCHEDULEEND"].HeaderText = "End Time";
			dgvSchedules.Columns["SCHEDULEEND"].DefaultCellStyle.Format = "HH:mm";
			dgvSchedules.Columns["LASTUPDATE"].Visible = false;
			dgvSchedules.Columns["ALIAS"].Visible = false;
			dgvSchedules.Columns["PASSAGEMODE"].HeaderText = "Passage Mode";
			dgvSchedules.BackgroundColor = Color.WhiteSmoke;

			dgvSchedules.Refresh();
		}

		/// <summary>
		/// Reads the door's configuration from a store named "CFG" plus the door ID into
		/// CurrentDoorConfigSet_Enterprise. It copies fields of the first row into labels instead
		/// of binding a grid. The table must hold at least one row, since Rows[0] on an empty table
		/// throws.
		/// </summary>
		protected override void FillConfigtp()
		{
			BLayer.GlobalValues.CurrentDoorConfigSet_Enterprise = new BLayer.DoorConfigSet_Enterprise();

			BLayer.DBStore_Enterprise dbStore = new EVVETIA.TalveVel.BLayer.DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
			dbStore.DBTable = BLayer.GlobalValues.CurrentDoorConfigSet_Enterprise.Tables[0];
			dbStore.DBName = "CFG" + dtDoorDisplay.SelectedDoorID.ToString();
			dbStore.UseCompression = false;
			//call db read functions
			dbStore.Read();

			// Convert.ToString turns a DBNull field into an empty string, so a missing value shows
			// blank, or only its unit such as " sec". The Boolean and Int32 conversions below
			// throw on DBNull instead.
			lblLockFunctionData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["LOCKFUNCTIONTYPE"]);
			lblLockModelData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["DESCRIPTION"]);
			// The door ID passes through Convert.ToInt32 first, so a decimal 12.0 shows as "12"
			// rather than "12.0".
			lblLockIDData.Text = Convert.ToString(Convert.ToInt32(dbStore.DBTable.Rows[0]["DOORID"]));
			lblTamperCountData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["TAMPERCOUNT"]);
			lblShutdownTimeData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["TAMPERTIME"]) + " sec";
			lblPMDurationData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["MANUALPASSAGEMODEDURATION"]) + " hrs";
			lblPINLengthData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["PINLENGTH"]);

			lblUnlockTimeData.Text = Convert.ToString(dbStore.DBTable.Rows[0]["UNLOCKTIME"]) + " sec";


			Boolean remoteUnlock = Convert.ToBoolean(dbStore.DBTable.Rows[0]["REMOTEUNLOCK"]);
			if (remoteUnlock)
				lblRemoteUnlockData.Text = "Enabled";
			else
				lblRemoteUnlockData.Text = "Disabled";

			// Buzzer codes map 0 to Off, 1 to Low, 2 to Medium and 3 to High; any other value, for
			// example 4, shows "Unknown".
			Int32 buzzerVol = Convert.ToInt32(dbStore.DBTable.Rows[0]["BUZZERVOL"]);
			switch (buzzerVol)
			{
				case 1:
					lblBuzzerVolData.Text = "Low";
					break;
				case 2:
					lblBuzzerVolData.Text = "Medium";
					break;
				case 3:
					lblBuzzerVolData.Text = "High";
					break;
				case 0:
					lblBuzzerVolData.Text = "Off";
					break;
				default:
					lblBuzzerVolData.Text = "Unknown";
					break;
			}
			// Master credential codes map 0 to Card, 1 to PIN and Card, and 2 to PIN; anything
			// else shows "Unknown".
			Int32 MasterCredentialType = Convert.ToInt32(dbStore.DBTable.Rows[0]["MASTERUSERCREDENTIALTYPEID"]);
			switch (MasterCredentialType)
			{
				case 0:
					lblMasterCredentialData.Text = "Card";
					break;
				case 1:
					lblMasterCredentialData.Text = "PIN and Card";
					break;
				case 2:
					lblMasterCredentialData.Text = "PIN";
					break;
				default:
					lblMasterCredentialData.Text = "Unknown";
					break;
			}

			Boolean PassageModeEnabled = Convert.ToBoolean(dbStore.DBTable.Rows[0]["PASSAGEMODEENABLED"]);
			if (PassageModeEnabled)
				lblPMEnabledData.Text = "Enabled";
			else
				lblPMEnabledData.Text = "Disabled";

			

                        // This label gets the same fixed text on every call and is not read from
                        // the row.
                        lblWiegandFormatData.Text = "HID 26-bit Default";
		}

		/// <summary>
		/// Loads the door's user list from a store named only by the door ID, for example "12",
		/// with compression on; the other three stores add a prefix and read uncompressed. The
		/// bound grid keeps names and user type visible and is then sorted ascending by last name.
		/// </summary>
		protected override void FillUserstp()
		{
			BLayer.GlobalValues.CurrentDoorUsersSet = new BLayer.DoorUserListSet();
			BLayer.DBStore_Enterprise dbStore = new EVVETIA.TalveVel.BLayer.DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorUsersResponse);
			dbStore.DBTable = BLayer.GlobalValues.CurrentDoorUsersSet.Tables[0];
			dbStore.DBName = dtDoorDisplay.SelectedDoorID.ToString();
			dbStore.UseCompression = true;
			//call db read functions
			dbStore.Read();

			//set datasource
			dgvUsers.DataSource = dbStore.DBTable;

			//spruce up grid
			dgvUsers.Columns["TEMPCARDEXPIRY"].Visible = false;
			dgvUsers.Columns["DOORID"].Visible = false;

			// Two column layouts are handled: without a CardDataProx column, the single CardData
			// column is hidden; otherwise both CardDataProx and CardDataSmart are hidden.
			if (dgvUsers.Columns["CardDataProx"] == null)
			{
				dgvUsers.Columns["CardData"].Visible = false;
			}
			else
			{
				dgvUsers.Columns["CardDataProx"].Visible = false;
				dgvUsers.Columns["CardDataSmart"].Visible = false;
			}
			dgvUsers.Columns["USERID"].Visible = false;
			dgvUsers.Columns["FIRSTNAME"].HeaderText = "First Name";
			dgvUsers.Columns["LASTNAME"].HeaderText = "Last Name";
			dgvUsers.Columns["VALIDFROM"].Visible = false;
			dgvUsers.Columns["VALIDTO"].Visible = false;
			dgvUsers.Columns["USERPIN"].Visible = false;
			dgvUsers.Columns["USERTYPEID"].Visible = false;
			dgvUsers.Columns["UserType"].HeaderText = "User Type";
			dgvUsers.Columns["CARDCOUNT"].Visible = false;
			dgvUsers.Columns["TEMPCARDCOUNT"].Visible = false;
			dgvUsers.Columns["CARDTYPEID"].Visible = false;
			dgvUsers.Columns["CardType"].Visible = false;
			dgvUsers.Columns["SUBJECTNAME"].Visible = false;
			dgvUsers.Columns["CREATIONDATE"].Visible = false;
			dgvUsers.Columns["CACISSUERID"].Visible = false;
			dgvUsers.Columns["ASSURANCELEVELCAPABILITY"].Visible = false;
			dgvUsers.Columns["FIRSTAUTHORIZED"].Visible = false;
			dgvUsers.Columns["OVERRIDEHOLYDAY"].Visible = false;
			dgvUsers.Columns["OVERRIDEPRIVACY"].Visible = false;
			dgvUsers.Columns["SCHEDULELIST"].Visible = false;
			dgvUsers.Columns["SERVICEUSEREXPIRY"].Visible = false;

			//TTP:4264
			if (dgvUsers.Columns["PINONLY"] != null)
			{
				// PINONLY is checked for null first, so tables without that column still load
				// without an exception here.
				dgvUsers.Columns["PINONLY"].Visible = false;
			}

			//TTP: 4375
			dgvUsers.Sort(dgvUsers.Columns["LASTNAME"], System.ComponentModel.ListSortDirection.Ascending);

			//Update display
			dgvUsers.Refresh();
		}
	}

	/// <summary>
	/// Exchanges files with a folder the user picks: request files are copied into the data folder,
	/// and audit response files are copied back out.
	/// </summary>
	public class UCImportFrom_FIPS : UCImportFrom
	{

		/// <summary>
		/// Write the request & read the files from destination folder to the current explorer location
		/// </summary>
		/// <param name="di"></param>
		override protected void ExchangeData(DirectoryInfo di)
		{
			// The wait cursor is set before the try and restored after it; any exception other
			// than IOException leaves the method before the restore line runs.
			Cursor.Current = Cursors.WaitCursor;

			bool transferCancelled = false;
			try
			{

				// The data folder comes from GlobalValues.DataPath and is created if it is
				// missing, so the copy and the later GetFiles calls have a folder to work with.
				string tfAppIncomingDataPath = BLayer.GlobalValues.DataPath;

				FileInfo[] eplexEncFiles = di.GetFiles("MU*.Enc");
				FileInfo[] tfResEncFiles = null;

				FileInfo[] eplexResEncFilesSystem = null;


				if (!Directory.Exists(tfAppIncomingDataPath))
				{
					Directory.CreateDirectory(tfAppIncomingDataPath);
				}

				DirectoryInfo diTFToRead = new DirectoryInfo(tfAppIncomingDataPath);

				// Step 1 copies every request file (MU*.Enc) from the chosen folder into the data
				// folder. If this copy returns false, no response file is looked up, copied or
				// deleted.
				transferCancelled = !GEN.Tools.FileTools.CopyFiles(eplexEncFiles, tfAppIncomingDataPath);

				if (!transferCancelled)
				{

					// Step 2 copies the door audit response files found in the data folder back to
					// the chosen folder; it runs only when step 1 returned true.
					tfResEncFiles = diTFToRead.GetFiles("MUSaveDoorsAuditsResponse*.Enc");
					transferCancelled = !GEN.Tools.FileTools.CopyFiles(tfResEncFiles, di.FullName);
				}

				if (!transferCancelled)
				{                     
					// Step 3 uses an exact file name with no wildcard, so it finds at most one
					// file.
					eplexResEncFilesSystem = diTFToRead.GetFiles("MUSaveSystemAuditsResponse.Enc");
					transferCancelled = !GEN.Tools.FileTools.CopyFiles(eplexResEncFilesSystem, di.FullName);
				}
				
				// Response files are deleted from the data folder only when all three copies
				// returned true; a failed copy leaves them where they are.
				if (!transferCancelled)
				{
					//File moved, delete from the source location
					
                    if (tfResEncFiles != null)
					{
						// The null checks matter because either array stays null when its copy
						// step was skipped.
						foreach (FileInfo fi in tfResEncFiles)
						{
							fi.Delete();
						}
					}

					if (eplexResEncFilesSystem != null)
					{
						foreach (FileInfo fi in eplexResEncFilesSystem)
						{
							fi.Delete();
						}
					}
				}
				// The refresh runs whether or not the transfer was cancelled, and before the
				// result message is shown.
				this.Refresh();

				// Cancelled here means a CopyFiles call returned false; an IOException goes to the
				// catch below and shows its own message instead.
				if (transferCancelled)
				{
					MessageBox.Show("Transfer Cancelled", BLayer.GlobalValues.AppHeader,
						MessageBoxButtons.OK, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);
				}
				else
				{
					MessageBox.Show("Transfer Complete", BLayer.GlobalValues.AppHeader,
						MessageBoxButtons.OK, MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button1);
				}
			}
			catch(IOException exp)
			{
				MessageBox.Show(exp.Message, BLayer.GlobalValues.AppHeader,
					MessageBoxButtons.OK, MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
			}

			Cursor.Current = Cursors.Default;
		}
	}
}
