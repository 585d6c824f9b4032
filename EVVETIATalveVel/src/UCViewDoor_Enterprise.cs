/*
 * Extends the door viewer with schedule and holiday tabs, door header labels, extra config fields
 * and a door tree, then fills those tabs whenever the tree's selection changes. Load hides every
 * info tab and hooks the tree's selection callback to DoorSelectionChanged, which rebuilds the tab
 * set and calls the four Fill methods. Each Fill method replaces a set object in GlobalValues,
 * reads one stored table into it through DBStore_Enterprise under a name built from the selected
 * door ID, and binds or copies its rows into the UI. Exceptions from that sequence are logged, not
 * rethrown.
 */
using System;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.EPLEX.BLayer;

namespace EVVETIA.TalveVel
{
	// design window that allows lock schedule viewing, and takes in charge all I/O on databases:
	// 1-builds list of accessible doors from database 
	// 2-gets door users from the database 
	// 3-gets door parameters from the database
	// 4-gets door schedules from the database
	public class UCViewDoor_Enterprise : UCViewDoor
    {
        /// <summary>
        /// Tab pages built in the constructor; they stay in tcDoorInfo only while a door with data
        /// is selected, since Load and DoorSelectionChanged remove and re-add them.
        /// </summary>
        System.Windows.Forms.TabPage tpSchedules;
        System.Windows.Forms.TabPage tpHolidays;
        /// <summary>
        /// Caption and value label pairs for tpConfig; the Data labels are set by the non-950
        /// branch of FillConfigtp.
        /// </summary>
        System.Windows.Forms.Label lblMasterCredentialData;
        System.Windows.Forms.Label lblMasterCredential;
        System.Windows.Forms.Label lblWiegandFormatData;
        System.Windows.Forms.Label lblWiegandFormat;
        System.Windows.Forms.Label lblRemoteUnlockData;
        System.Windows.Forms.Label lblRemoteUnlock;
        /// <summary>
        /// The lbllbl labels are fixed captions and the others hold the selected door group and
        /// door name; DoorSelectionChanged shows each caption only while its value is non-empty.
        /// </summary>
        System.Windows.Forms.Label lbllblDoorGroup;
        System.Windows.Forms.Label lblDoorGroup;
        System.Windows.Forms.Label lbllblDoorName;
        System.Windows.Forms.Label lblDoorName;

        /// <summary>
        /// Receives the exceptions that DoorSelectionChanged catches, including those thrown inside
        /// the Fill methods it calls.
        /// </summary>
        EVVETIA.GEN.Tools.LogMessages m_Logger = new EVVETIA.GEN.Tools.LogMessages("E-Plex PCMU", "E-Plex PCMU");

        #region CONSTRUCTORS DESTRUCTORS
        /// <summary>
        /// Relies on the base constructor having created the inherited grids, tab control and
        /// pages, since it moves dgvSchedules and dgvHolidays onto new pages, adds header labels to
        /// the control and config labels to tpConfig, and places a new door tree on tpDoorList.
        /// </summary>
        public UCViewDoor_Enterprise()
            : base()
        {
            //
            // tpSchedules
            //
            this.tpSchedules = new System.Windows.Forms.TabPage();
            this.tpHolidays = new System.Windows.Forms.TabPage();
            
            // Layout and initialization stay suspended while the pages and grids are configured
            // and are resumed at the end of this block, so the property changes apply as one
            // batch.
            this.tpSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).BeginInit();
            this.tpHolidays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).BeginInit();
            
            // Both pages start inside tcDoorInfo, but UCViewDoor_Load removes them again; they
            // return only through DoorSelectionChanged.
            this.tcDoorInfo.Controls.Add(this.tpSchedules);
            this.tcDoorInfo.Controls.Add(this.tpHolidays);
            //
            // tpSchedules
            //
            this.tpSchedules.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // Adding the inherited grid here makes this page its parent; the holiday grid is moved
            // onto tpHolidays the same way below.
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

            this.tpSchedules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).EndInit();

            this.tpHolidays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).EndInit();

            //top left lables
            this.lbllblDoorGroup = new System.Windows.Forms.Label();
            this.lbllblDoorGroup.AutoSize = true;
            this.lbllblDoorGroup.BackColor = System.Drawing.Color.Transparent;
            this.lbllblDoorGroup.Location = new System.Drawing.Point(20, 56);
            this.lbllblDoorGroup.Name = "lbllblDoorGroup";
            this.lbllblDoorGroup.Size = new System.Drawing.Size(65, 13);
            this.lbllblDoorGroup.TabIndex = 11;
            this.lbllblDoorGroup.Text = "Door Group:";
            this.Controls.Add(this.lbllblDoorGroup);
			// Child index 0 puts the label at the front of the z-order, so it draws above any
			// inherited control that overlaps this spot.
			this.Controls.SetChildIndex(this.lbllblDoorGroup, 0);

            //top left fields
            this.lblDoorGroup = new System.Windows.Forms.Label();
            this.lblDoorGroup.AutoSize = true;
            this.lblDoorGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblDoorGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoorGroup.Location = new System.Drawing.Point(123, 56);
            this.lblDoorGroup.Name = "lblDoorGroup";
            this.lblDoorGroup.Size = new System.Drawing.Size(81, 13);
            this.lblDoorGroup.TabIndex = 12;
            // Placeholder text is cleared in UCViewDoor_Load and replaced on every selection
            // change.
            this.lblDoorGroup.Text = "lblDoorGroup";
            this.Controls.Add(this.lblDoorGroup);
			this.Controls.SetChildIndex(this.lblDoorGroup, 0);

            //top left lables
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

            //top left fields
            this.lblDoorName = new System.Windows.Forms.Label();
            this.lblDoorName.AutoSize = true;
            this.lblDoorName.BackColor = System.Drawing.Color.Transparent;
            this.lblDoorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoorName.Location = new System.Drawing.Point(123, 71);
            this.lblDoorName.Name = "lblDoorName";
            this.lblDoorName.Size = new System.Drawing.Size(79, 13);
            this.lblDoorName.TabIndex = 14;
            this.lblDoorName.Text = "lblDoorName";
            this.Controls.Add(this.lblDoorName);
			this.Controls.SetChildIndex(this.lblDoorName, 0);

            //tpConfig -left
            this.lblRemoteUnlock = new System.Windows.Forms.Label();
            // These labels go on tpConfig, the page shown for doors outside the 950 lock family,
            // and FillConfigtp sets their values.
            this.tpConfig.Controls.Add(this.lblRemoteUnlock);
            this.lblRemoteUnlock.Location = new System.Drawing.Point(1, 122);
            this.lblRemoteUnlock.Name = "lbllblRemoteUnlockData";
            this.lblRemoteUnlock.Size = new System.Drawing.Size(95, 13);
            this.lblRemoteUnlock.TabIndex = 15;
            this.lblRemoteUnlock.Text = "Remote Unlock:";
            this.lblRemoteUnlock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            
            //tpConfig -left
            this.lblRemoteUnlockData = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblRemoteUnlockData);
            this.lblRemoteUnlockData.Location = new System.Drawing.Point(97, 122);
            this.lblRemoteUnlockData.Name = "lblRemoteUnlockData";
            this.lblRemoteUnlockData.Size = new System.Drawing.Size(95, 13);
            this.lblRemoteUnlockData.TabIndex = 16;
            // Starts empty and is set to Enabled or Disabled by FillConfigtp.
            this.lblRemoteUnlockData.Text = String.Empty;
            this.lblRemoteUnlockData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //tpConfig -right
            this.lblMasterCredential = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblMasterCredential);
            // Top and Right anchoring keeps the right-hand caption and value at a fixed distance
            // from the page's right edge when the page is resized.
            this.lblMasterCredential.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.lblMasterCredential.Location = new System.Drawing.Point(293, 122);
            this.lblMasterCredential.Name = "lblMasterCredential";
            this.lblMasterCredential.Size = new System.Drawing.Size(95, 13);
            this.lblMasterCredential.TabIndex = 17;
            this.lblMasterCredential.Text = "Master Credential:";
            this.lblMasterCredential.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //tpConfig -right
            this.lblMasterCredentialData = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblMasterCredentialData);
            this.lblMasterCredentialData.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.lblMasterCredentialData.Location = new System.Drawing.Point(399, 122);
            this.lblMasterCredentialData.Name = "lblMasterCredentialData";
            this.lblMasterCredentialData.Size = new System.Drawing.Size(110, 13);
            this.lblMasterCredentialData.TabIndex = 18;
            // Placeholder replaced by FillConfigtp with Card, PIN and Card, PIN or Unknown.
            this.lblMasterCredentialData.Text = "lblMasterCredentialData";
            this.lblMasterCredentialData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            
            //tpConfig -left
            this.lblWiegandFormat = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblWiegandFormat);
            this.lblWiegandFormat.Location = new System.Drawing.Point(1, 144);
            this.lblWiegandFormat.Name = "lblWiegandFormat";
            this.lblWiegandFormat.Size = new System.Drawing.Size(95, 13);
            this.lblWiegandFormat.TabIndex = 19;
            this.lblWiegandFormat.Text = "Wiegand Format:";
            this.lblWiegandFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            // tpConfig -left
            //
            this.lblWiegandFormatData = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblWiegandFormatData);
            this.lblWiegandFormatData.Location = new System.Drawing.Point(97, 144);
            this.lblWiegandFormatData.Name = "lblWiegandFormatData";
            this.lblWiegandFormatData.Size = new System.Drawing.Size(95, 13);
            this.lblWiegandFormatData.TabIndex = 20;
            // FillConfigtp writes one fixed string here, not a value from the config row.
            this.lblWiegandFormatData.Text = String.Empty;
            this.lblWiegandFormatData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // dtDoorDisplay
            //
            this.dtDoorDisplay = new UCDoorsTree_Enterprise();
            this.dtDoorDisplay.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtDoorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtDoorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtDoorDisplay.KeyPressNotification = null;
            this.dtDoorDisplay.Location = new System.Drawing.Point(0, 0);
            this.dtDoorDisplay.Name = "dtDoorDisplay";
            this.dtDoorDisplay.Operation = EVVETIA.TalveVel.BLayer.DoorTreeOperation.Download;
            this.dtDoorDisplay.Size = new System.Drawing.Size(529, 224);
            this.dtDoorDisplay.TabIndex = 1;
            // Key presses on the tree itself are handled by dgvUsers_KeyPress; the separate
            // KeyPressNotification callback is assigned in UCViewDoor_Load.
            this.dtDoorDisplay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUsers_KeyPress);

            this.tpDoorList.Controls.Add(this.dtDoorDisplay);
        }
        #endregion

        #region OVERRIDES
        /// <summary>
        /// Shows the assigned-users caption and a count only when tab index 1 is selected; the
        /// count is dgvUsers' row count at that moment, so it reflects the last FillUserstp call.
        /// Any other index hides both labels.
        /// </summary>
        protected override void tcSelectedIndexChanged(int NewIndex)
        {
            if (NewIndex == 1) //schedules
            {
                this.lblAssignedUsers.Show();
                int count = dgvUsers.Rows.Count;
                this.lblAssignUsersVal.Text = count.ToString();
                this.lblAssignUsersVal.Show();
            }
            else
            {
                this.lblAssignedUsers.Hide();
                this.lblAssignUsersVal.Hide();
            }
        }
		
        /// <summary>
        /// Starts with only the door list visible: header values are cleared, every info tab is
        /// removed, and the tree is populated before the selection and key-press callbacks are
        /// attached.
        /// </summary>
        protected override void UCViewDoor_Load(object sender, System.EventArgs e)
        {
            
            this.kpbInfo.SetTransparency();

            this.lblDoorGroup.Text = String.Empty;
            this.lblDoorName.Text = String.Empty;

            // Removing a page that is not in the collection does nothing, so both tpConfig and
            // tpConfig950 can be removed even though at most one can be present.
            tcDoorInfo.TabPages.Remove(tpUsers);
            tcDoorInfo.TabPages.Remove(tpSchedules);
            tcDoorInfo.TabPages.Remove(tpHolidays);
            tcDoorInfo.TabPages.Remove(tpConfig);
            tcDoorInfo.TabPages.Remove(tpConfig950);
            tcDoorInfo.Show();
            
            dtDoorDisplay.PopulateDoorsTree();
            dtDoorDisplay.SelectionNotification = new UCDoorsTree.NotifySelectionChanged(this.DoorSelectionChanged);
            dtDoorDisplay.KeyPressNotification = new BLayer.KeypressNotification(CheckKeyPress);

            // Captions stay hidden until DoorSelectionChanged finds a non-empty group or door
            // name.
            this.lbllblDoorGroup.Hide();
            this.lbllblDoorName.Hide();
        }

        /// <summary>
        /// Rebuilds the whole info area for the current tree selection. Header labels and the info
        /// picture change visibility first; then the tabs are shown and filled only when a door
        /// name is selected and the tree reports that door exists, and otherwise every info tab is
        /// removed and the not-available label shown.
        /// </summary>
        protected override void DoorSelectionChanged()
        {
            try
            {
                bool dataAvailable = false;

                this.lblDoorGroup.Text = dtDoorDisplay.SelectedDoorGroupName;
                this.lblDoorName.Text = dtDoorDisplay.SelectedDoorName;

                // Each caption follows its own value, so a non-empty group with an empty door name
                // shows only the group caption.
                if (lblDoorGroup.Text.Length == 0)
                    this.lbllblDoorGroup.Hide();
                else
                    this.lbllblDoorGroup.Show();

                if (lblDoorName.Text.Length == 0)
                    this.lbllblDoorName.Hide();
                else
                    this.lbllblDoorName.Show();


                // The info picture and label1 appear only when both group and door name are empty,
                // taking the header's place.
                if (lbllblDoorName.Visible || lbllblDoorGroup.Visible)
                {
                    this.kpbInfo.Hide();
                    this.label1.Hide();
                }
                else
                {
                    this.kpbInfo.Show();
                    this.label1.Show();
                }


                // The && stops evaluation early, so SelectedDoorExists is called only when a door
                // name is present.
                if (dtDoorDisplay.SelectedDoorName.Length > 0 && dtDoorDisplay.SelectedDoorExists())
                    dataAvailable = true;

                if (dataAvailable)
                {
                    this.lblDataNotAvailable.Hide();

                    // Every page is removed before re-adding so the order is always users,
                    // schedules, holidays, then exactly one config page, whatever the previous
                    // selection left in place.
                    tcDoorInfo.TabPages.Remove(tpUsers);
                    tcDoorInfo.TabPages.Remove(tpSchedules);
                    tcDoorInfo.TabPages.Remove(tpHolidays);
                    tcDoorInfo.TabPages.Remove(tpConfig);
                    tcDoorInfo.TabPages.Remove(tpConfig950);

                    tcDoorInfo.TabPages.Add(tpUsers);
                    tcDoorInfo.TabPages.Add(tpSchedules);
                    tcDoorInfo.TabPages.Add(tpHolidays);

                    // Doors in the 950 lock family get tpConfig950 and all others get tpConfig,
                    // matching the branch FillConfigtp takes for the same lock type.
                    if (dtDoorDisplay.SelectedLockType == EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies.Lock950)
                        tcDoorInfo.TabPages.Add(tpConfig950);
                    else
                        tcDoorInfo.TabPages.Add(tpConfig);

                    // These run after the pages are in place; if one throws, the later ones are
                    // skipped and the catch below logs the exception, leaving those tabs with the
                    // previous door's content.
                    FillUserstp();
                    FillSchedulestp();
                    FillHolidaystp();
                    FillConfigtp();
                }
                else
                {
                    this.lblDataNotAvailable.Show();

                    tcDoorInfo.TabPages.Remove(tpUsers);
                    tcDoorInfo.TabPages.Remove(tpSchedules);
                    tcDoorInfo.TabPages.Remove(tpHolidays);
                    tcDoorInfo.TabPages.Remove(tpConfig);
                    tcDoorInfo.TabPages.Remove(tpConfig950);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed read or a missing column
                // leaves the control in whatever state the last completed step produced.
                m_Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Loads the selected door's holiday and vacation rows into dgvHolidays. A fresh
        /// DoorHolVacSet is placed in GlobalValues first and its first table becomes the store's
        /// target, so the grid and GlobalValues share the same rows.
        /// </summary>
        private void FillHolidaystp()
        {
            GlobalValues.CurrentDoorHolVacSet = new DoorHolVacSet();

            DBStore_Enterprise dbStore;
            dbStore = new DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
            dbStore.DBTable = GlobalValues.CurrentDoorHolVacSet.Tables[0];
            // The stored name is a prefix plus the door ID, e.g. door 42 reads "HVAC42"; the
            // schedule and config readers use their own prefixes with the same ID.
            dbStore.DBName = "HVAC" + dtDoorDisplay.SelectedDoorID.ToString();
            dbStore.UseCompression = false;
            dbStore.Read();
            this.dgvHolidays.DataSource = dbStore.DBTable;
            // Each named column must exist in the table read: the grid's name indexer returns null
            // for an unknown name, and setting a property on that null throws, which
            // DoorSelectionChanged then logs.
            this.dgvHolidays.Columns["DOORID"].Visible = false;
            this.dgvHolidays.Columns["HOLIDAYVACATIONNAME"].HeaderText = "Name";
            this.dgvHolidays.Columns["STARTDATE"].HeaderText = "Start";
            this.dgvHolidays.Columns["ENDDATE"].HeaderText = "End";
            this.dgvHolidays.Columns["HOLIDAYVACATIONID"].Visible = false;
            this.dgvHolidays.Columns["SITEID"].Visible = false;
            this.dgvHolidays.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvHolidays.Refresh();
        }

        /// <summary>
        /// Loads the selected door's access schedules into dgvSchedules the same way FillHolidaystp
        /// does, using a new DoorSchedulesSet in GlobalValues and a name such as "SCH42" for door
        /// 42.
        /// </summary>
        private void FillSchedulestp()
        {
            GlobalValues.CurrentDoorScheduleSet = new DoorSchedulesSet();

            DBStore_Enterprise dbStore;
            dbStore = new DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
            dbStore.DBTable = GlobalValues.CurrentDoorScheduleSet.Tables[0];
            dbStore.DBName = "SCH" + dtDoorDisplay.SelectedDoorID.ToString();
            dbStore.UseCompression = false;
            dbStore.Read();

            dgvSchedules.DataSource = dbStore.DBTable;
            // Identifier, alias and Expr columns are hidden through the same name lookup, so the
            // table must contain each of them.
            this.dgvSchedules.Columns["ACCESSSCHEDULEID"].Visible = false;
            this.dgvSchedules.Columns["Expr1"].Visible = false;
            this.dgvSchedules.Columns["DOORID"].Visible = false;
            this.dgvSchedules.Columns["Expr2"].Visible = false;
            this.dgvSchedules.Columns["CREDENTIALTYPEID"].Visible = false;
            this.dgvSchedules.Columns["PASSAGEMODEID"].Visible = false;
            this.dgvSchedules.Columns["Expr3"].Visible = false;
            this.dgvSchedules.Columns["SCHEDULEID"].Visible = false;
            this.dgvSchedules.Columns["SITEID"].Visible = false;
            this.dgvSchedules.Columns["CREDENTIALTYPENAME"].HeaderText = "Credential";
            this.dgvSchedules.Columns["SCHEDULENAME"].HeaderText = "Name";
            this.dgvSchedules.Columns["SUNDAY"].HeaderText = "Sunday";
            this.dgvSchedules.Columns["MONDAY"].HeaderText = "Monday";
            this.dgvSchedules.Columns["TUESDAY"].HeaderText = "Tuesday";
            this.dgvSchedules.Columns["WEDNESDAY"].HeaderText = "Wednesday";
            this.dgvSchedules.Columns["THURSDAY"].HeaderText = "Thursday";
            this.dgvSchedules.Columns["FRIDAY"].HeaderText = "Friday";
            this.dgvSchedules.Columns["SATURDAY"].HeaderText = "Saturday";
            this.dgvSchedules.Columns["SCHEDULESTART"].HeaderText = "Start Time";
            // The HH:mm format applies to DateTime cell values and shows 24-hour hours and
            // minutes, e.g. a start of 13:05:00 displays as 13:05.
            this.dgvSchedules.Columns["SCHEDULESTART"].DefaultCellStyle.Format = "HH:mm";
            this.dgvSchedules.Columns["SCHEDULEEND"].HeaderText = "End Time";
            this.dgvSchedules.Columns["SCHEDULEEND"].DefaultCellStyle.Format = "HH:mm";
            this.dgvSchedules.Columns["LASTUPDATE"].Visible = false;
            this.dgvSchedules.Columns["ALIAS"].Visible = false;
            this.dgvSchedules.Columns["PASSAGEMODE"].HeaderText = "Passage Mode";

            
            //modify appearance of rows
            this.dgvSchedules.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvSchedules.Refresh();
        }

        /// <summary>
        /// Fills the config page matching the selected door's lock family. Both branches read the
        /// "CFG" plus door ID table into a new DoorConfigSet_Enterprise in GlobalValues and use
        /// only its first row; an empty table makes Rows[0] throw, which DoorSelectionChanged logs.
        /// </summary>
        protected override void FillConfigtp()
        {
            if (dtDoorDisplay.SelectedLockType == EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies.Lock950)
            {
                GlobalValues.CurrentDoorConfigSet_Enterprise = new EVVETIA.TalveVel.BLayer.DoorConfigSet_Enterprise();

                DBStore_Enterprise dbStoreConfig = new DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
                dbStoreConfig.DBTable = GlobalValues.CurrentDoorConfigSet_Enterprise.Tables[0];
                dbStoreConfig.DBName = "CFG" + dtDoorDisplay.SelectedDoorID.ToString();
                dbStoreConfig.UseCompression = false;
                dbStoreConfig.Read();

                // In this branch the lock ID label shows the DOORNAME column.
                label950LockID.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["DOORNAME"]);

                //emergency level always 0
                label950EmergencyLevel.Text = "0";
                // Converting to Int32 before formatting shows numeric values without decimals,
                // e.g. a stored 3.0 displays as 3.
                label950AreaLevel.Text = Convert.ToString(Convert.ToInt32(dbStoreConfig.DBTable.Rows[0]["AREA"]));
                label950SectionLevel.Text = Convert.ToString(Convert.ToInt32(dbStoreConfig.DBTable.Rows[0]["SECTION"]));
                label950FloorLevel.Text = Convert.ToString(Convert.ToInt32(dbStoreConfig.DBTable.Rows[0]["FLOOR"]));
                label950RoomLevel.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["ROOM"]);

                EPLEX.BLayer.EPLEXTools.LockType LockType;
                // LOCKTYPEID is converted to an unsigned value and cast to the LockType enum; a
                // value outside the four cases below leaves label950LockType's text as it was,
                // possibly from the previously selected door.
                LockType = (EPLEX.BLayer.EPLEXTools.LockType)Convert.ToUInt32(dbStoreConfig.DBTable.Rows[0]["LOCKTYPEID"]);
                switch (LockType)
                {
                    case EPLEX.BLayer.EPLEXTools.LockType.Solitaire950:
                        label950LockType.Text = "Lock 950";
                        break;
                    case EPLEX.BLayer.EPLEXTools.LockType.Solitaire970:
                        label950LockType.Text = "Lock 970";
                        break;
                    case EPLEX.BLayer.EPLEXTools.LockType.SolitaireCardReader:
                        label950LockType.Text = "Card Reader";
                        break;
                    case EPLEX.BLayer.EPLEXTools.LockType.SolitairePanicDevice:
                        label950LockType.Text = "Panic Device";
                        break;
                }

                label950LockModel.Text = "Solitaire";

                //N/A, never sent down to v4.1
                label950Shutdown.Text = "N/A";
                label950ShutdownTime.Text = "N/A";

                bool deadBolt;
                deadBolt = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["DEADBOLT"]);
                if (deadBolt == true)
                    label950Deadbolt.Text = "YES";
                else
                    label950Deadbolt.Text = "NO";

                bool bPassageMode;
                bool bPmByThumbturn;
                bPassageMode = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PASSAGEMODEENABLED"]);
                bPmByThumbturn = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMByThumbturn"]);
                // The passage method follows PMByThumbturn only when passage mode is on, giving
                // Thumbturn or Keycard; otherwise N/A is shown.
                if (bPassageMode == true)
                {
                    label950Passage.Text = "YES";
                    
                    if (bPmByThumbturn == true)
                    {
                        label950PassageMethod.Text = "Thumbturn";
                    }
                    else
                    {
                        label950PassageMethod.Text = "Keycard";
                    }
                }
                else
                {
                    label950Passage.Text = "NO";
                    label950PassageMethod.Text = "N/A";
                }
                
                //Site ID
                label950FacilityID.Text = "Facility ID: " + Convert.ToString(dbStoreConfig.DBTable.Rows[0]["Solitaire950SiteID"]);
                
                string sPassageStartDay = String.Empty;
                if (bPassageMode == true)
                {
                    // Hours and minutes are joined without padding, e.g. PMStartHr 8 and
                    // PMStartMinute 5 give "8:5".
                    label950PassageBegin.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["PMStartHr"]) + ":" + Convert.ToString(dbStoreConfig.DBTable.Rows[0]["PMStartMinute"]);
                    label950PassageEnd.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["PMEndHr"]) + ":" + Convert.ToString(dbStoreConfig.DBTable.Rows[0]["PMEndMinute"]);

                    bool bAppliesSunday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesSunday"]);
                    if (bAppliesSunday == true)
                    {
                        // Sunday assigns rather than appends, which gives the same result because
                        // the string is still empty at this point.
                        sPassageStartDay = "Sun, ";
                    }
                    bool bAppliesMonday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesMonday"]);
                    if (bAppliesMonday == true)
                    {
                        sPassageStartDay += "Mon, ";
                    }
                    bool bAppliesTuesday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesTuesday"]);
                    if (bAppliesTuesday == true)
                    {
                        sPassageStartDay += "Tue, ";
                    }
                    bool bAppliesWednesday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesWednesday"]);
                    if (bAppliesWednesday == true)
                    {
                        sPassageStartDay += "Wed, ";
                    }
                    bool bAppliesThursday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesThursday"]);
                    if (bAppliesThursday == true)
                    {
                        sPassageStartDay += "Thu, ";
                    }
                    bool bAppliesFriday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesFriday"]);
                    if (bAppliesFriday == true)
                    {
                        sPassageStartDay += "Fri,";
                    }
                    bool bAppliesSaturday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesSaturday"]);
                    if (bAppliesSaturday == true)
                    {
                        sPassageStartDay += "Sat, ";
                    }
                    bool bAppliesHoliday = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PMAppliesHoliday"]);
                    if (bAppliesHoliday == true)
                    {
                        sPassageStartDay += "Hol, ";
                    }
                    // TrimEnd drops the trailing separator from the last day, e.g. Mon and Hol
                    // build "Mon, Hol, " which becomes "Mon, Hol". With passage mode on but no day
                    // flag set, the label ends up empty.
                    if (sPassageStartDay.Length != 0)
                    {
                        char[] trimby = new char[2] { ' ', ',' };
                        sPassageStartDay = sPassageStartDay.TrimEnd(trimby);
                    }
                }
                else
                {
                    // With passage mode off, the begin, end and days labels all show N/A.
                    label950PassageBegin.Text = "N/A";
                    label950PassageEnd.Text = "N/A";
                    sPassageStartDay = "N/A";
                }
                
                label950PassageDays.Text = sPassageStartDay;
            }
            else
            {
                // Doors outside the 950 family fill the labels on tpConfig from the same kind of
                // config row.
                GlobalValues.CurrentDoorConfigSet_Enterprise = new EVVETIA.TalveVel.BLayer.DoorConfigSet_Enterprise();

                DBStore_Enterprise dbStoreConfig = new DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorInfoResponse);
                dbStoreConfig.DBTable = GlobalValues.CurrentDoorConfigSet_Enterprise.Tables[0];
                dbStoreConfig.DBName = "CFG" + dtDoorDisplay.SelectedDoorID.ToString();
                dbStoreConfig.UseCompression = false;
                dbStoreConfig.Read();


                lblLockFunctionData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["LOCKFUNCTIONTYPE"]);
                lblLockModelData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["DESCRIPTION"]);
                // Lock ID here comes from DOORID, formatted through Int32.
                lblLockIDData.Text = Convert.ToString(Convert.ToInt32(dbStoreConfig.DBTable.Rows[0]["DOORID"]));
                lblTamperCountData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["TAMPERCOUNT"]);
                // Units are appended to raw values, e.g. TAMPERTIME 30 shows as "30 sec" and
                // MANUALPASSAGEMODEDURATION 2 as "2 hrs".
                lblShutdownTimeData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["TAMPERTIME"]) + " sec";
                lblPMDurationData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["MANUALPASSAGEMODEDURATION"]) + " hrs";
                lblPINLengthData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["PINLENGTH"]);
                lblUnlockTimeData.Text = Convert.ToString(dbStoreConfig.DBTable.Rows[0]["UNLOCKTIME"]) + " sec";

                bool RemoteUnlock;
                RemoteUnlock = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["REMOTEUNLOCK"]);
                if (RemoteUnlock == true)
                    lblRemoteUnlockData.Text = "Enabled";
                else
                    lblRemoteUnlockData.Text = "Disabled";

                int BuzzerVol;

                BuzzerVol = Convert.ToInt32(dbStoreConfig.DBTable.Rows[0]["BUZZERVOL"]);
                // Buzzer levels 0 to 3 map to Off, Low, Medium and High; any other value shows
                // Unknown.
                switch (BuzzerVol)
                {
                    case 1: //level1
                        lblBuzzerVolData.Text = "Low";
                        break;
                    case 2: //level2
                        lblBuzzerVolData.Text = "Medium";
                        break;
                    case 3: //level3
                        lblBuzzerVolData.Text = "High";
                        break;
                    case 0:
                        lblBuzzerVolData.Text = "Off";
                        break;
                    default:
                        lblBuzzerVolData.Text = "Unknown";
                        break;
                }

                int MasterCred;
                MasterCred = Convert.ToInt32(dbStoreConfig.DBTable.Rows[0]["MASTERUSERCREDENTIALTYPEID"]);
                // Master credential codes 0, 1 and 2 map to Card, PIN and Card, and PIN; any other
                // code shows Unknown.
                switch (MasterCred)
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

                bool bPassageMode;
                bPassageMode = Convert.ToBoolean(dbStoreConfig.DBTable.Rows[0]["PASSAGEMODEENABLED"]);
                if (bPassageMode == true)
                    lblPMEnabledData.Text = "Enabled";
                else
                    lblPMEnabledData.Text = "Disabled";

                lblWiegandFormatData.Text = "HID 26-bit Default";
            }
        }

        /// <summary>
        /// Loads the users assigned to the selected door into dgvUsers, sorted by last name. Unlike
        /// the other readers it uses the door-users response, a store name that is the bare door
        /// ID, and compression; its row count is what tcSelectedIndexChanged displays.
        /// </summary>
        protected override void FillUserstp()
        {
            GlobalValues.CurrentDoorUsersSet = new DoorUserListSet();

            DBStore_Enterprise dbStore;
            dbStore = new DBStore_Enterprise(EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorUsersResponse);
            dbStore.DBTable = GlobalValues.CurrentDoorUsersSet.Tables[0];
            dbStore.DBName = dtDoorDisplay.SelectedDoorID.ToString();
            dbStore.UseCompression = true;
            dbStore.Read();

            dgvUsers.DataSource = dbStore.DBTable;
            this.dgvUsers.Columns["TEMPCARDEXPIRY"].Visible = false;
            this.dgvUsers.Columns["DOORID"].Visible = false;

            // The table carries either a single CardData column or the CardDataProx and
            // CardDataSmart pair, and the CardDataProx lookup decides which to hide; CardDataSmart
            // is accessed without a null check, so it must exist whenever CardDataProx does.
            if (dgvUsers.Columns["CardDataProx"] == null)
            {
                this.dgvUsers.Columns["CardData"].Visible = false;
            }
            else
            {
                this.dgvUsers.Columns["CardDataProx"].Visible = false;
                this.dgvUsers.Columns["CardDataSmart"].Visible = false;
            }

            this.dgvUsers.Columns["USERID"].Visible = false;
            this.dgvUsers.Columns["FIRSTNAME"].HeaderText = "First Name";
            this.dgvUsers.Columns["LASTNAME"].HeaderText = "Last Name";
            this.dgvUsers.Columns["VALIDFROM"].Visible = false;
            this.dgvUsers.Columns["VALIDTO"].Visible = false;
            this.dgvUsers.Columns["USERPIN"].Visible = false;
            this.dgvUsers.Columns["USERTYPEID"].Visible = false;
            this.dgvUsers.Columns["UserType"].HeaderText = "User Type";
            this.dgvUsers.Columns["CARDCOUNT"].Visible = false;
            this.dgvUsers.Columns["TEMPCARDCOUNT"].Visible = false;
            this.dgvUsers.Columns["CARDTYPEID"].Visible = false;
            this.dgvUsers.Columns["CardType"].Visible = false;
            this.dgvUsers.Columns["SUBJECTNAME"].Visible = false;
            this.dgvUsers.Columns["CREATIONDATE"].Visible = false;
            this.dgvUsers.Columns["CACISSUERID"].Visible = false;
            this.dgvUsers.Columns["ASSURANCELEVELCAPABILITY"].Visible = false;
            this.dgvUsers.Columns["FIRSTAUTHORIZED"].Visible = false;
            this.dgvUsers.Columns["OVERRIDEHOLYDAY"].Visible = false;
            this.dgvUsers.Columns["OVERRIDEPRIVACY"].Visible = false;
            this.dgvUsers.Columns["SCHEDULELIST"].Visible = false;
            this.dgvUsers.Columns["SERVICEUSEREXPIRY"].Visible = false;
            // PINONLY may be absent from the table, so it is hidden only when found.
            if (dgvUsers.Columns["PINONLY"] != null)
                this.dgvUsers.Columns["PINONLY"].Visible = false;
            // Rows are ordered by LASTNAME ascending, independent of the order in which the store
            // returned them.
            this.dgvUsers.Sort(this.dgvUsers.Columns["LASTNAME"], System.ComponentModel.ListSortDirection.Ascending);

            this.dgvUsers.Refresh();
        }
        #endregion
    }
}
