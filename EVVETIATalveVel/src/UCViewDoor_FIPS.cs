/*
 * Shows a door tree and, for the door picked in it, read-only tabs of users, schedules, holidays
 * and configuration, built on the base door view. The constructor adds the schedules and holidays
 * pages, the door identity labels, extra configuration labels and the tree to controls inherited
 * from the base. On load every detail page is removed, and the tree is populated before its
 * selection and key callbacks are wired. Each selection either restores the four detail pages and
 * refills them from DBStore_Enterprise reads keyed by the door ID, or removes them and shows the
 * not-available label.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVVETIA.TalveVel.BLayer;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
#endregion

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Door view variant whose detail tabs are present only while the tree's selected door exists;
    /// each fill method replaces the matching GlobalValues set before reading into it, so those
    /// sets hold data for the door last shown.
    /// </summary>
    public class UCViewDoor_FIPS : UCViewDoor
    {
        /// <summary>
        /// Pages created in the constructor to hold the inherited schedule and holiday grids; Load
        /// detaches them and DoorSelectionChanged adds them back for an existing door.
        /// </summary>
        private System.Windows.Forms.TabPage tpSchedules;
        private System.Windows.Forms.TabPage tpHolidays;
        /// <summary>
        /// Caption and value label pairs on the configuration page; the Data label of each pair
        /// receives its text from FillConfigtp, and both Wiegand labels are hidden.
        /// </summary>
        private System.Windows.Forms.Label lblMasterCredentialData;
        private System.Windows.Forms.Label lblMasterCredential;
        private System.Windows.Forms.Label lblWiegandFormatData;
        private System.Windows.Forms.Label lblWiegandFormat;
        private System.Windows.Forms.Label lblRemoteUnlockData;
        private System.Windows.Forms.Label lblRemoteUnlock;
        /// <summary>
        /// Caption and value labels for the selected door's group and name, refreshed from the tree
        /// on every selection.
        /// </summary>
        private System.Windows.Forms.Label lbllblDoorGroup;
        private System.Windows.Forms.Label lblDoorGroup;
        private System.Windows.Forms.Label lbllblDoorName;
        private System.Windows.Forms.Label lblDoorName;

        /// <summary>
        /// Builds the extra controls in code after the base constructor has run, adding them to the
        /// inherited tab control, grids, configuration page and door list page.
        /// </summary>
        public UCViewDoor_FIPS() : base()
        {
            this.tpSchedules = new System.Windows.Forms.TabPage();
            this.tpHolidays = new System.Windows.Forms.TabPage();

            // Each SuspendLayout and BeginInit here is matched by a ResumeLayout and EndInit
            // further down; keep the pairs matched if pages are added or removed.
            this.tpSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).BeginInit();
            this.tpHolidays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).BeginInit();

            // Both pages join the tab control here, but Load removes them again, so they appear
            // only once an existing door is selected.
            this.tcDoorInfo.Controls.Add(this.tpSchedules);
            this.tcDoorInfo.Controls.Add(this.tpHolidays);

            this.tpSchedules.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // The schedules grid is an inherited field; adding it here makes this page its parent.
            this.tpSchedules.Controls.Add(this.dgvSchedules);
            this.tpSchedules.Location = new System.Drawing.Point(4, 22);
            this.tpSchedules.Name = "tpSchedules";
            this.tpSchedules.Padding = new System.Windows.Forms.Padding(3);
            // Same 529 by 224 size as the door tree set below, so the pages share one client area.
            this.tpSchedules.Size = new System.Drawing.Size(529, 224);
            this.tpSchedules.TabIndex = 1;
            this.tpSchedules.Text = "Schedules";
            this.tpSchedules.UseVisualStyleBackColor = true;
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
            this.tpHolidays.UseVisualStyleBackColor = true;

            // ResumeLayout(false) ends the suspension without forcing an immediate layout pass.
            this.tpSchedules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).EndInit();
            this.tpHolidays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).EndInit();

            // Identity labels go on the control itself rather than a tab page, with the caption at
            // x 20 and the bold value at x 123 on the same row.
            this.lbllblDoorGroup                    = new System.Windows.Forms.Label();
            this.lbllblDoorGroup.AutoSize           = true;
            this.lbllblDoorGroup.BackColor          = System.Drawing.Color.Transparent;
            this.lbllblDoorGroup.Location           = new System.Drawing.Point(20, 56);
            this.lbllblDoorGroup.Name               = "lbllblDoorGroup";
            this.lbllblDoorGroup.Size               = new System.Drawing.Size(65, 13);
            this.lbllblDoorGroup.TabIndex           = 11;
            this.lbllblDoorGroup.Text               = "Door Group:";
            // SetChildIndex 0 moves the label to the top of the z-order, so it draws above any
            // inherited control that overlaps it.
            this.Controls.Add(this.lbllblDoorGroup); this.Controls.SetChildIndex(this.lbllblDoorGroup, 0);

            this.lblDoorGroup                       = new System.Windows.Forms.Label();
            this.lblDoorGroup.AutoSize              = true;
            this.lblDoorGroup.BackColor             = System.Drawing.Color.Transparent;
            this.lblDoorGroup.Font                  = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoorGroup.Location              = new System.Drawing.Point(123, 56);
            this.lblDoorGroup.Name                  = "lblDoorGroup";
            this.lblDoorGroup.Size                  = new System.Drawing.Size(81, 13);
            this.lblDoorGroup.TabIndex              = 12;
            // This placeholder text is cleared in Load and then replaced from the tree on each
            // selection.
            this.lblDoorGroup.Text                  = "lblDoorGroup";
            this.Controls.Add(this.lblDoorGroup); this.Controls.SetChildIndex(this.lblDoorGroup, 0);

            this.lbllblDoorName                     = new System.Windows.Forms.Label();
            this.lbllblDoorName.AutoSize            = true;
            this.lbllblDoorName.BackColor           = System.Drawing.Color.Transparent;
            this.lbllblDoorName.Location            = new System.Drawing.Point(20, 71);
            this.lbllblDoorName.Name                = "lbllblDoorName";
            this.lbllblDoorName.Size                = new System.Drawing.Size(33, 13);
            this.lbllblDoorName.TabIndex            = 13;
            this.lbllblDoorName.Text                = "Door:";
            this.Controls.Add(this.lbllblDoorName); this.Controls.SetChildIndex(this.lbllblDoorName, 0);

            this.lblDoorName                        = new System.Windows.Forms.Label();
            this.lblDoorName.AutoSize               = true;
            this.lblDoorName.BackColor              = System.Drawing.Color.Transparent;
            this.lblDoorName.Font                   = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoorName.Location               = new System.Drawing.Point(123, 71);
            this.lblDoorName.Name                   = "lblDoorName";
            this.lblDoorName.Size                   = new System.Drawing.Size(79, 13);
            this.lblDoorName.TabIndex               = 14;
            this.lblDoorName.Text                   = "lblDoorName";
            this.Controls.Add(this.lblDoorName); this.Controls.SetChildIndex(this.lblDoorName, 0);

            // Configuration labels go on the inherited configuration page in rows at y 122 and y
            // 144, each right-aligned caption placed just left of its left-aligned value.
            this.lblRemoteUnlock                    = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblRemoteUnlock);
            this.lblRemoteUnlock.Location           = new System.Drawing.Point(1, 122);
            this.lblRemoteUnlock.Name               = "lbllblRemoteUnlockData";
            this.lblRemoteUnlock.Size               = new System.Drawing.Size(95, 13);
            this.lblRemoteUnlock.TabIndex           = 15;
            this.lblRemoteUnlock.Text               = "Remote Unlock:";
            this.lblRemoteUnlock.TextAlign          = System.Drawing.ContentAlignment.MiddleRight;

            this.lblRemoteUnlockData                = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblRemoteUnlockData);
            this.lblRemoteUnlockData.Location       = new System.Drawing.Point(97, 122);
            this.lblRemoteUnlockData.Name           = "lblRemoteUnlockData";
            this.lblRemoteUnlockData.Size           = new System.Drawing.Size(95, 13);
            this.lblRemoteUnlockData.TabIndex       = 16;
            // Stays empty until FillConfigtp writes Enabled or Disabled.
            this.lblRemoteUnlockData.Text           = string.Empty;
            this.lblRemoteUnlockData.TextAlign          = System.Drawing.ContentAlignment.MiddleLeft;

            this.lblMasterCredential                = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblMasterCredential);
            // Top and Right anchoring keeps the master credential pair at a fixed distance from
            // the page's right edge when the page resizes.
            this.lblMasterCredential.Anchor         = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblMasterCredential.Location       = new System.Drawing.Point(293, 122);
            this.lblMasterCredential.Name           = "lblMasterCredential";
            this.lblMasterCredential.Size           = new System.Drawing.Size(95, 13);
            this.lblMasterCredential.TabIndex       = 17;
            this.lblMasterCredential.Text           = "Master Credential:";
            this.lblMasterCredential.TextAlign      = System.Drawing.ContentAlignment.MiddleRight;

            this.lblMasterCredentialData            = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblMasterCredentialData);
            this.lblMasterCredentialData.Anchor     = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblMasterCredentialData.Location   = new System.Drawing.Point(399, 122);
            this.lblMasterCredentialData.Name       = "lblMasterCredentialData";
            this.lblMasterCredentialData.Size       = new System.Drawing.Size(110, 13);
            this.lblMasterCredentialData.TabIndex   = 18;
            // Placeholder that FillConfigtp overwrites with the credential name or Unknown for
            // each selected door.
            this.lblMasterCredentialData.Text       = "lblMasterCredentialData";
            this.lblMasterCredentialData.TextAlign  = System.Drawing.ContentAlignment.MiddleLeft;

            this.lblWiegandFormat                    = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblWiegandFormat);
            this.lblWiegandFormat.Location           = new System.Drawing.Point(1, 144);
            this.lblWiegandFormat.Name               = "lblWiegandFormat";
            this.lblWiegandFormat.Size               = new System.Drawing.Size(95, 13);
            this.lblWiegandFormat.TabIndex           = 19;
            this.lblWiegandFormat.Text               = "Wiegand Format:";
            this.lblWiegandFormat.TextAlign          = System.Drawing.ContentAlignment.MiddleRight;
            // Hidden, as is its value label below, so the fixed text FillConfigtp writes stays
            // invisible unless Show is called.
            this.lblWiegandFormat.Hide();

            this.lblWiegandFormatData                = new System.Windows.Forms.Label();
            this.tpConfig.Controls.Add(this.lblWiegandFormatData);
            this.lblWiegandFormatData.Location       = new System.Drawing.Point(97, 144);
            this.lblWiegandFormatData.Name           = "lblWiegandFormatData";
            this.lblWiegandFormatData.Size           = new System.Drawing.Size(95, 13);
            this.lblWiegandFormatData.TabIndex       = 20;
            this.lblWiegandFormatData.Text           = string.Empty;
            this.lblWiegandFormatData.TextAlign          = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWiegandFormatData.Hide();

            // Assigns a new UCDoorsTree_Enterprise to the inherited field; every selection handler
            // below reads the chosen door from this instance.
            this.dtDoorDisplay = new UCDoorsTree_Enterprise();

            this.dtDoorDisplay.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.dtDoorDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtDoorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            // The notification stays null until Load assigns CheckKeyPress.
            this.dtDoorDisplay.KeyPressNotification = null;
            this.dtDoorDisplay.Location = new System.Drawing.Point(0, 0);
            this.dtDoorDisplay.Name = "dtDoorDisplay";
            this.dtDoorDisplay.Operation = EVVETIA.TalveVel.BLayer.DoorTreeOperation.Download;
            this.dtDoorDisplay.Size = new System.Drawing.Size(529, 224);
            this.dtDoorDisplay.TabIndex = 1;

            // The tree's own KeyPress event goes to the inherited users grid handler, separate
            // from the KeyPressNotification callback wired in Load.
            this.dtDoorDisplay.KeyPress += new KeyPressEventHandler(dgvUsers_KeyPress);
            this.tpDoorList.Controls.Add(this.dtDoorDisplay);

        }

        /// <summary>
        /// This function is called on the load event
        /// </summary>
        protected override void UCViewDoor_Load(object sender, EventArgs e)
        {
            this.kpbInfo.SetTransparency();

            // Clears the design-time placeholders so the identity row stays blank until the first
            // selection fills it.
            this.lblDoorGroup.Text = string.Empty;
            this.lblDoorName.Text = string.Empty;

            // Detaches every detail page, including tpConfig950, which this class never adds back.
            this.tcDoorInfo.TabPages.Remove(tpUsers);
            this.tcDoorInfo.TabPages.Remove(tpSchedules);
            this.tcDoorInfo.TabPages.Remove(tpHolidays);
            this.tcDoorInfo.TabPages.Remove(tpConfig);
            this.tcDoorInfo.TabPages.Remove(this.tpConfig950);
            this.tcDoorInfo.Show();

            // The tree is populated before the selection callback is set, so DoorSelectionChanged
            // is hooked up only once the tree holds its doors.
            this.dtDoorDisplay.PopulateDoorsTree();
            this.dtDoorDisplay.SelectionNotification = new UCDoorsTree.NotifySelectionChanged(DoorSelectionChanged);
            this.dtDoorDisplay.KeyPressNotification = new KeypressNotification(CheckKeyPress);
        }

        /// <summary>
        /// Empty override, so changing tabs in this view runs none of the base implementation.
        /// </summary>
        protected override void tcSelectedIndexChanged(int NewIndex)
        {
        }

        /// <summary>
        /// Reached through the tree's selection notification; shows or hides the detail pages and
        /// refills them for the newly selected door.
        /// </summary>
        protected override void DoorSelectionChanged()
        {
            Boolean DoorExists = false;

            // Identity labels update before the existence check, so they reflect the selection
            // even when the detail pages are then removed.
            this.lblDoorGroup.Text = this.dtDoorDisplay.SelectedDoorGroupName;
            this.lblDoorName.Text = this.dtDoorDisplay.SelectedDoorName;

            // An empty name means no door is picked, and the && short-circuit skips
            // SelectedDoorExists in that case.
            if(this.dtDoorDisplay.SelectedDoorName.Length > 0 && this.dtDoorDisplay.SelectedDoorExists() == true)
                DoorExists = true;

            if (DoorExists == true)
            {
                this.lblDataNotAvailable.Hide();

                // Pages are added only when exactly one page remains; after the first add the
                // count is above one, so later selections of existing doors refill the tabs
                // without adding them again.
                if (this.tcDoorInfo.TabPages.Count == 1)
                {
                    this.tcDoorInfo.TabPages.Add(this.tpUsers);
                    this.tcDoorInfo.TabPages.Add(this.tpSchedules);
                    this.tcDoorInfo.TabPages.Add(this.tpHolidays);
                    this.tcDoorInfo.TabPages.Add(this.tpConfig);
                }

                // All four pages refill on every selection of an existing door, each with its own
                // store object and its own fresh GlobalValues set.
                this.FillUserstp();
                this.FillSchedulestp();
                this.FillHolidaystp();
                this.FillConfigtp();
            }
            else
            {
                this.lblDataNotAvailable.Show();

                // Removing the pages for a missing door keeps the previous door's rows from
                // staying visible beside the not-available label.
                this.tcDoorInfo.TabPages.Remove(this.tpUsers);
                this.tcDoorInfo.TabPages.Remove(this.tpSchedules);
                this.tcDoorInfo.TabPages.Remove(this.tpHolidays);
                this.tcDoorInfo.TabPages.Remove(this.tpConfig);
            }
        }

        /// <summary>
        /// Reads the door's holiday and vacation table from the door info store and binds it to the
        /// holidays grid; for door ID 42 the store name is HVAC42.
        /// </summary>
        private void FillHolidaystp()
        {
            GlobalValues.CurrentDoorHolVacSet = new DoorHolVacSet();

            DBStore_Enterprise DB = new DBStore_Enterprise(ConduitRemoting.MUGetDoorInfoResponse);
            // DBTable is pointed at the first table of the set just created, and the grid is bound
            // to DB.DBTable after Read.
            DB.DBTable = GlobalValues.CurrentDoorHolVacSet.Tables[0];
            DB.DBName = "HVAC" + this.dtDoorDisplay.SelectedDoorID.ToString();
            DB.UseCompression = false;
            DB.Read();

            this.dgvHolidays.DataSource = DB.DBTable;

            // Columns are looked up by name, and the indexer returns null for a missing name, so
            // each column named here must exist in the table read or the property set throws.
            this.dgvHolidays.Columns["DOORID"].Visible = false;
            this.dgvHolidays.Columns["HOLIDAYVACATIONNAME"].HeaderText = "Name";
            this.dgvHolidays.Columns["STARTDATE"].HeaderText = "Start";
            this.dgvHolidays.Columns["ENDDATE"].HeaderText = "End";
            this.dgvHolidays.Columns["HOLIDAYVACATIONID"].Visible = false;
            this.dgvHolidays.Columns["SITEID"].Visible = false;

            this.dgvHolidays.Refresh();
        }

        /// <summary>
        /// Follows the holidays pattern with the SCH prefix, reading SCH42 for door 42, then hides
        /// the key and Expr columns and labels the day and time columns.
        /// </summary>
        private void FillSchedulestp()
        {
            GlobalValues.CurrentDoorScheduleSet = new DoorSchedulesSet();

            DBStore_Enterprise DB = new DBStore_Enterprise(ConduitRemoting.MUGetDoorInfoResponse);
            DB.DBTable = GlobalValues.CurrentDoorScheduleSet.Tables[0];
            DB.DBName = "SCH" + this.dtDoorDisplay.SelectedDoorID.ToString();
            DB.UseCompression = false;
            DB.Read();

            this.dgvSchedules.DataSource = DB.DBTable;

            this.dgvSchedules.Columns["ACCESSSCHEDULEID"].Visible = false;
            this.dgvSchedules.Columns["Expr1"].Visible = false;
            this.dgvSchedules.Columns["DOORID"].Visible = false;
            this.dgvSchedules.Columns["Expr2"].Visible = false;
            this.dgvSchedules.Columns["CREDENTIALTYPEID"].Visible = false;
            this.dgvSchedules.Columns["PASSAGEMODEID"].Visible = false;
            this.dgvSchedules.Columns["Expr3"].Visible = false;
            this.dgvSchedules.Columns["SCHEDULEID"].Visible = false;
            this.dgvSchedules.Columns["SITEID"].Visible = false;

            this.dgvSchedules.Columns["SCHEDULENAME"].HeaderText = "Name";
            this.dgvSchedules.Columns["SUNDAY"].HeaderText = "Sunday";
            this.dgvSchedules.Columns["MONDAY"].HeaderText = "Monday";
            this.dgvSchedules.Columns["TUESDAY"].HeaderText = "Tuesday";
            this.dgvSchedules.Columns["WEDNESDAY"].HeaderText = "Wednesday";
            this.dgvSchedules.Columns["THURSDAY"].HeaderText = "Thursday";
            this.dgvSchedules.Columns["FRIDAY"].HeaderText = "Friday";
            this.dgvSchedules.Columns["SATURDAY"].HeaderText = "Saturday";
            this.dgvSchedules.Columns["SCHEDULESTART"].HeaderText = "Start Time";
            // HH:mm gives 24-hour time, so a start of 1:05 PM shows as 13:05; the format takes
            // effect when the cell holds a DateTime.
            this.dgvSchedules.Columns["SCHEDULESTART"].DefaultCellStyle.Format = "HH:mm";
            this.dgvSchedules.Columns["SCHEDULEEND"].HeaderText = "End Time";
            this.dgvSchedules.Columns["SCHEDULEEND"].DefaultCellStyle.Format = "HH:mm";
            this.dgvSchedules.Columns["LASTUPDATE"].Visible = false;
            this.dgvSchedules.Columns["ALIAS"].Visible = false;
            this.dgvSchedules.Columns["PASSAGEMODE"].HeaderText = "Passage Mode";
            // DisplayIndex 22 moves the credential column toward the end of the displayed order;
            // the value must stay below the column count or the grid throws.
            this.dgvSchedules.Columns["CREDENTIALTYPENAME"].DisplayIndex = 22;
            this.dgvSchedules.Columns["CREDENTIALTYPENAME"].HeaderText = "Credential";
            
            this.dgvSchedules.Refresh();
        }

        /// <summary>
        /// Reads the configuration table with the CFG prefix, CFG42 for door 42, and copies fields
        /// of its first row into the inherited configuration labels, turning codes into text.
        /// </summary>
        protected override void FillConfigtp()
        {
            GlobalValues.CurrentDoorConfigSet_Enterprise = new DoorConfigSet_Enterprise();

            DBStore_Enterprise DB = new DBStore_Enterprise(ConduitRemoting.MUGetDoorInfoResponse);
            DB.DBTable = GlobalValues.CurrentDoorConfigSet_Enterprise.Tables[0];
            DB.DBName = "CFG" + this.dtDoorDisplay.SelectedDoorID.ToString();
            DB.UseCompression = false;
            DB.Read();

            // Only Rows[0] is used, so an empty table makes this indexer throw; a DBNull field
            // converts to an empty string here.
            this.lblLockFunctionData.Text   = Convert.ToString(DB.DBTable.Rows[0]["LOCKFUNCTIONTYPE"]);
            this.lblLockModelData.Text      = Convert.ToString(DB.DBTable.Rows[0]["DESCRIPTION"]);
            // DOORID passes through Convert.ToInt32 before becoming text, so the label shows an
            // integer form, and a DBNull value throws here instead of showing empty.
            this.lblLockIDData.Text         = Convert.ToString(Convert.ToInt32(DB.DBTable.Rows[0]["DOORID"]));
            this.lblTamperCountData.Text    = Convert.ToString(DB.DBTable.Rows[0]["TAMPERCOUNT"]);
            // Units are appended as text: a TAMPERTIME of 30 shows as 30 sec, and a
            // MANUALPASSAGEMODEDURATION of 2 shows as 2 hrs.
            this.lblShutdownTimeData.Text   = Convert.ToString(DB.DBTable.Rows[0]["TAMPERTIME"]) + " sec";
            this.lblPMDurationData.Text     = Convert.ToString(DB.DBTable.Rows[0]["MANUALPASSAGEMODEDURATION"]) + " hrs";
            this.lblPINLengthData.Text      = Convert.ToString(DB.DBTable.Rows[0]["PINLENGTH"]);
            this.lblUnlockTimeData.Text     = Convert.ToString(DB.DBTable.Rows[0]["UNLOCKTIME"]) + " sec";

            // Convert.ToBoolean accepts a bool or a number, and any nonzero number counts as true.
            Boolean remoteUnlockEnable = Convert.ToBoolean(DB.DBTable.Rows[0]["REMOTEUNLOCK"]);
            if (remoteUnlockEnable)
            {
                this.lblRemoteUnlockData.Text = "Enabled";
            }
            else
            {
                this.lblRemoteUnlockData.Text = "Disabled";
            }

            // Codes 0 to 3 map to Off, Low, Medium and High; any other value, for example 5, shows
            // Unknown.
            int buzzerVol = Convert.ToInt32(DB.DBTable.Rows[0]["BUZZERVOL"]);
            switch (buzzerVol)
            {
                case 1:
                    this.lblBuzzerVolData.Text = "Low";
                    break;
                case 2:
                    this.lblBuzzerVolData.Text = "Medium";
                    break;
                case 3:
                    this.lblBuzzerVolData.Text = "High";
                    break;
                case 0:
                    this.lblBuzzerVolData.Text = "Off";
                    break;
                default:
                    this.lblBuzzerVolData.Text = "Unknown";
                    break;
            }

            // Code 0 is Card, 1 is PIN and Card, and 2 is PIN; any other code, such as 3, shows
            // Unknown.
            int masterCredential = Convert.ToInt32(DB.DBTable.Rows[0]["MASTERUSERCREDENTIALTYPEID"]);
            switch (masterCredential)
            {
                case 0:
                    this.lblMasterCredentialData.Text = "Card";
                    break;
                case 1:
                    this.lblMasterCredentialData.Text = "PIN and Card";
                    break;
                case 2:
                    this.lblMasterCredentialData.Text = "PIN";
                    break;
                default:
                    this.lblMasterCredentialData.Text = "Unknown";
                    break;
            }

            Boolean PMenable = Convert.ToBoolean(DB.DBTable.Rows[0]["PASSAGEMODEENABLED"]);
            if (PMenable)
            {
                this.lblPMEnabledData.Text = "Enabled";
            }
            else
            {
                this.lblPMEnabledData.Text = "Disabled";
            }

            // The Wiegand text is fixed instead of read from the row, and the constructor has
            // hidden its label.
            this.lblWiegandFormatData.Text = "HID 26-bit Default";
        }

        /// <summary>
        /// Reads the selected door's user list into a new DoorUserListSet and binds it to the users
        /// grid, leaving only the first name, last name and user type columns visible.
        /// </summary>
        protected override void FillUserstp()
        {
            GlobalValues.CurrentDoorUsersSet = new DoorUserListSet();

            // Users come from the door users store, and the store name is the bare door ID with
            // compression on, unlike the other three tabs, which use the door info store with a
            // prefixed name.
            DBStore_Enterprise DB = new DBStore_Enterprise(ConduitRemoting.MUGetDoorUsersResponse);
            DB.DBTable = GlobalValues.CurrentDoorUsersSet.Tables[0];

            DB.DBName = this.dtDoorDisplay.SelectedDoorID.ToString();
            DB.UseCompression = true;
            DB.Read();

            this.dgvUsers.DataSource = DB.DBTable;

            // Every column named in this method except PINONLY must exist in the read table,
            // because a missing name yields null and the property set then throws.
            this.dgvUsers.Columns["TEMPCARDEXPIRY"].Visible = false;
            this.dgvUsers.Columns["DOORID"].Visible = false;
            this.dgvUsers.Columns["CardData"].Visible = false;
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

            // PINONLY is the one column checked for null first, so tables that lack it still bind
            // without error.
            if (this.dgvUsers.Columns["PINONLY"] != null)
            {
                this.dgvUsers.Columns["PINONLY"].Visible = false;
            }
            
            this.dgvUsers.Refresh();
        }
    }
}
