/*
 * Abstract WinForms base for a door viewer: a tab control with a door-list page, a read-only users
 * grid and two configuration pages of caption and value label pairs, plus an info hint and an
 * Icons button. The constructor builds and wires every control, hooking Load to the subclass's
 * UCViewDoor_Load. Once the form is open, ReloadTree fills the door tree and routes its selection
 * callback to DoorSelectionChanged and its key callback to CheckKeyPress. Tab switches reach
 * subclasses through tcSelectedIndexChanged. Escape from the grids, the tab control, the control
 * itself or the tree invokes CloseUC, and an EPlexException from closing is shown in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer;
using EVVETIA.GEN.PLayer.FormsUIComponents;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Base screen that lists doors in a tree and shows the selected lock's users and configuration
    /// on tabs. Subclasses supply the load, selection, tab-change and tab-filling behaviour.
    /// </summary>
    public abstract class UCViewDoor : UCTalveVelBase
    {
        /// <summary>
        /// Released in Dispose when non-null; InitializeComponent never assigns it, so it stays
        /// null unless a subclass sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The door tree that ReloadTree fills and hooks up; subclasses reach the selected door
        /// through it.
        /// </summary>
        protected UCDoorsTree dtDoorDisplay;
        protected TabControl tcDoorInfo;
        protected TabPage tpUsers;
        protected TabPage tpConfig;
        protected DataGridView dgvUsers;
        protected DataGridView dgvSchedules;
        protected DataGridView dgvHolidays;
        protected Label lblLockFunctionData;
        protected Label lblLockModelData;
        protected Label lblLockIDData;
        protected Label lblTamperCountData;
        protected Label lblShutdownTimeData;
        protected Label lblPMDurationData;
        protected Label lblPINLengthData;
        protected Label lblUnlockTimeData;
        protected Label lblBuzzerVolData;
        protected Label lblPMEnabledData;
        private Label lblLockModelLabel;
        private Label lblLockFunctionLabel;
        private Label lblShutdownTimeLabel;
        private Label lblLockIDLabel;
        private Label lblPMDurationLabel;
        private Label lblBuzzerVolLabel;
        private Label lblPINLengthLabel;
        private Label lblTamperCountLabel;
        private Label lblPMEnabledLabel;
        private Label lblUnlockTimeLabel;
        protected TabPage tpDoorList;
        /// <summary>
        /// Info icon that sits beside label1's hint text; its image is read from this class's
        /// resource file.
        /// </summary>
        protected SymelorPictureBox kpbInfo;
        protected Label label1;
        protected Label lblDataNotAvailable;
        protected Label lblAssignedUsers;
        protected Label lblAssignUsersVal;
        private Button btnIcons;
        protected TabPage tpConfig950;
        private Label label9;
        private Label label10;
        protected Label label950LockID;
        protected Label label950LockModel;
        protected Label label950FacilityID;
        private Label label11;
        protected Label label950RoomLevel;
        private Label label7;
        protected Label label950FloorLevel;
        private Label label5;
        protected Label label950SectionLevel;
        private Label label3;
        protected Label label950AreaLevel;
        private Label label2;
        protected Label label950EmergencyLevel;
        private Label label4;
        protected Label label950LockType;
        private Label label12;
        protected Label label950Shutdown;
        private Label label6;
        protected Label label950Deadbolt;
        private Label label18;
        protected Label label950PassageDays;
        private Label label17;
        protected Label label950PassageEnd;
        private Label label16;
        protected Label label950PassageBegin;
        private Label label15;
        protected Label label950Passage;
        private Label label14;
        protected Label label950PassageMethod;
        private Label label13;
        protected Label label950DataFormat;
        private Label label8;
        protected Label label950ShutdownTime;

        /*Eplex Door View Methods*/
        protected abstract void DoorSelectionChanged();
        /// <summary>
        /// Receives the new SelectedIndex of tcDoorInfo.
        /// </summary>
        protected abstract void tcSelectedIndexChanged(int NewIndex);
        /// <summary>
        /// Hooked to the Load event in InitializeComponent, so each concrete subclass's version
        /// runs when the control first loads.
        /// </summary>
        protected abstract void UCViewDoor_Load(object sender, EventArgs e);
        /// <summary>
        /// Neither fill method is called in this class, so a subclass must call them itself, for
        /// example on selection or tab change.
        /// </summary>
        protected abstract void FillUserstp();
        protected abstract void FillConfigtp();
        /*End Eplex Door View Methods*/

        #region Constructors

        public UCViewDoor()
        {
            // Runs before any subclass constructor body, so every designer control already exists
            // and is wired by the time a subclass constructor uses it.
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Can be called repeatedly; each call repopulates the tree and re-attaches both callbacks.
        /// </summary>
        public void ReloadTree()
        {
            // While the form is not open, nothing is populated and no handlers are wired, so a
            // tree loaded earlier stays as it was.
            if (m_bOpenForm == false) return;

            // The tree is filled before the callbacks are assigned; the callbacks are then bound
            // to this instance's DoorSelectionChanged and CheckKeyPress.
            dtDoorDisplay.PopulateDoorsTree();
            // Assigning replaces any earlier delegate rather than adding one, so calling this
            // again never makes a selection or key press fire twice.
            dtDoorDisplay.SelectionNotification = new UCDoorsTree.NotifySelectionChanged(DoorSelectionChanged);
            ((UCDoorsTree)dtDoorDisplay).KeyPressNotification = new BLayer.KeypressNotification( CheckKeyPress );

        }

        #endregion

        #region Private Methods
      
        /// <summary>
        /// Shared Escape check for every key handler here and for the tree's key callback, so
        /// changing it changes closing behaviour for the whole screen.
        /// </summary>
        protected void CheckKeyPress(KeyPressEventArgs e)
        {
            // Escape is the only key acted on; every other key passes through with no effect.
            if (e.KeyChar == (char)Keys.Escape)
            {
                // CloseUC is invoked directly, so it must hold a delegate before Escape can be
                // handled; a null value would throw a NullReferenceException, which is not caught
                // here.
                try
                {
                    // Only EPlexException is caught and shown to the user; any other exception
                    // from closing reaches the caller.
                    CloseUC.Invoke();
                }
                catch (EPlexException ePlx)
                {
                    // The error text goes to the user and the screen stays open.
                    MessageBox.Show(ePlx.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        #region Component Events
        #region Eplex Event Methods

        /// <summary>
        /// The tab control, all three grids and the control itself share this handler, so Escape
        /// closes the screen from any of them.
        /// </summary>
        protected void dgvUsers_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Forwards only the event args, because CheckKeyPress ignores which control raised the
            // key press.
            CheckKeyPress(e);
        }

        #endregion

        /// <summary>
        /// Applies the same Escape check to the inherited close button.
        /// </summary>
        private void btnClose_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckKeyPress(e);
        }

        /// <summary>
        /// Subclasses see only the new index, not the page object, so they must map indexes to
        /// pages themselves.
        /// </summary>
        private void tcDoorInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index follows the order the pages are added in InitializeComponent: 0 Door List,
            // 1 Users, 2 Configuration, 3 the second Configuration page. Reordering those Add
            // calls changes what subclasses receive.
            tcSelectedIndexChanged(tcDoorInfo.SelectedIndex);
        }

        /// <summary>
        /// Empty by design; subclasses override it to give the Icons button its behaviour.
        /// </summary>
        protected virtual void btnIcons_Click(object sender, EventArgs e)
        {
            /* Do Not Create Any Code Here, Must be declared in child classes for different behavior. */
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can be null when the designer added nothing that needs it.
            if (disposing && (components != null))
            {
                // Owned components are released before the base class tears down its own controls.
                components.Dispose();
            }
            // Always called, even when components is null or disposing is false, so the base class
            // still cleans up.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Page and label positions here must match the indexes and names that
        /// subclasses use.
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCViewDoor));
            this.tcDoorInfo = new System.Windows.Forms.TabControl();
            this.tpDoorList = new System.Windows.Forms.TabPage();
            this.tpUsers = new System.Windows.Forms.TabPage();
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.tpConfig = new System.Windows.Forms.TabPage();
            this.lblPMEnabledLabel = new System.Windows.Forms.Label();
            this.lblUnlockTimeLabel = new System.Windows.Forms.Label();
            this.lblPINLengthLabel = new System.Windows.Forms.Label();
            this.lblTamperCountLabel = new System.Windows.Forms.Label();
            this.lblBuzzerVolLabel = new System.Windows.Forms.Label();
            this.lblPMDurationLabel = new System.Windows.Forms.Label();
            this.lblShutdownTimeLabel = new System.Windows.Forms.Label();
            this.lblLockIDLabel = new System.Windows.Forms.Label();
            this.lblLockModelLabel = new System.Windows.Forms.Label();
            this.lblLockFunctionLabel = new System.Windows.Forms.Label();
            this.lblPMEnabledData = new System.Windows.Forms.Label();
            this.lblBuzzerVolData = new System.Windows.Forms.Label();
            this.lblUnlockTimeData = new System.Windows.Forms.Label();
            this.lblPINLengthData = new System.Windows.Forms.Label();
            this.lblPMDurationData = new System.Windows.Forms.Label();
            this.lblShutdownTimeData = new System.Windows.Forms.Label();
            this.lblTamperCountData = new System.Windows.Forms.Label();
            this.lblLockIDData = new System.Windows.Forms.Label();
            this.lblLockModelData = new System.Windows.Forms.Label();
            this.lblLockFunctionData = new System.Windows.Forms.Label();
            this.tpConfig950 = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.label950PassageDays = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label950PassageEnd = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label950PassageBegin = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label950Passage = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label950PassageMethod = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label950DataFormat = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label950ShutdownTime = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label950Shutdown = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label950Deadbolt = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label950LockType = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label950RoomLevel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label950FloorLevel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label950SectionLevel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label950AreaLevel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label950EmergencyLevel = new System.Windows.Forms.Label();
            this.label950FacilityID = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label950LockID = new System.Windows.Forms.Label();
            this.label950LockModel = new System.Windows.Forms.Label();
            this.dgvSchedules = new System.Windows.Forms.DataGridView();
            this.dgvHolidays = new System.Windows.Forms.DataGridView();
            this.kpbInfo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDataNotAvailable = new System.Windows.Forms.Label();
            this.lblAssignedUsers = new System.Windows.Forms.Label();
            this.lblAssignUsersVal = new System.Windows.Forms.Label();
            this.btnIcons = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();
            this.tcDoorInfo.SuspendLayout();
            this.tpUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            this.tpConfig.SuspendLayout();
            this.tpConfig950.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUCTitle
            // 
            this.lblUCTitle.Text = "Door Configuration";
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.Door_icon;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(491, 376);
            this.btnClose.TabIndex = 3;
            // 
            // tcDoorInfo
            // 
            this.tcDoorInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tcDoorInfo.Controls.Add(this.tpDoorList);
            this.tcDoorInfo.Controls.Add(this.tpUsers);
            this.tcDoorInfo.Controls.Add(this.tpConfig);
            this.tcDoorInfo.Controls.Add(this.tpConfig950);
            this.tcDoorInfo.Location = new System.Drawing.Point(39, 102);
            this.tcDoorInfo.Name = "tcDoorInfo";
            this.tcDoorInfo.SelectedIndex = 0;
            this.tcDoorInfo.Size = new System.Drawing.Size(537, 250);
            this.tcDoorInfo.TabIndex = 10;
            this.tcDoorInfo.SelectedIndexChanged += new System.EventHandler(this.tcDoorInfo_SelectedIndexChanged);
            this.tcDoorInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUsers_KeyPress);
            // 
            // tpDoorList
            // 
            this.tpDoorList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpDoorList.Location = new System.Drawing.Point(4, 22);
            this.tpDoorList.Name = "tpDoorList";
            this.tpDoorList.Size = new System.Drawing.Size(529, 224);
            this.tpDoorList.TabIndex = 4;
            this.tpDoorList.Text = "Door List";
            // 
            // tpUsers
            // 
            this.tpUsers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpUsers.Controls.Add(this.dgvUsers);
            this.tpUsers.Location = new System.Drawing.Point(4, 22);
            this.tpUsers.Name = "tpUsers";
            this.tpUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tpUsers.Size = new System.Drawing.Size(529, 224);
            this.tpUsers.TabIndex = 0;
            this.tpUsers.Text = "Users";
            this.tpUsers.UseVisualStyleBackColor = true;
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUsers.Location = new System.Drawing.Point(3, 3);
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.Size = new System.Drawing.Size(519, 214);
            this.dgvUsers.TabIndex = 0;
            this.dgvUsers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUsers_KeyPress);
            // 
            // tpConfig
            // 
            this.tpConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpConfig.Controls.Add(this.lblPMEnabledLabel);
            this.tpConfig.Controls.Add(this.lblUnlockTimeLabel);
            this.tpConfig.Controls.Add(this.lblPINLengthLabel);
            this.tpConfig.Controls.Add(this.lblTamperCountLabel);
            this.tpConfig.Controls.Add(this.lblBuzzerVolLabel);
            this.tpConfig.Controls.Add(this.lblPMDurationLabel);
            this.tpConfig.Controls.Add(this.lblShutdownTimeLabel);
            this.tpConfig.Controls.Add(this.lblLockIDLabel);
            this.tpConfig.Controls.Add(this.lblLockModelLabel);
            this.tpConfig.Controls.Add(this.lblLockFunctionLabel);
            this.tpConfig.Controls.Add(this.lblPMEnabledData);
            this.tpConfig.Controls.Add(this.lblBuzzerVolData);
            this.tpConfig.Controls.Add(this.lblUnlockTimeData);
            this.tpConfig.Controls.Add(this.lblPINLengthData);
            this.tpConfig.Controls.Add(this.lblPMDurationData);
            this.tpConfig.Controls.Add(this.lblShutdownTimeData);
            this.tpConfig.Controls.Add(this.lblTamperCountData);
            this.tpConfig.Controls.Add(this.lblLockIDData);
            this.tpConfig.Controls.Add(this.lblLockModelData);
            this.tpConfig.Controls.Add(this.lblLockFunctionData);
            this.tpConfig.Location = new System.Drawing.Point(4, 22);
            this.tpConfig.Name = "tpConfig";
            this.tpConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfig.Size = new System.Drawing.Size(529, 224);
            this.tpConfig.TabIndex = 3;
            this.tpConfig.Text = "Configuration";
            // 
            // lblPMEnabledLabel
            // 
            this.lblPMEnabledLabel.Location = new System.Drawing.Point(1, 56);
            this.lblPMEnabledLabel.Name = "lblPMEnabledLabel";
            this.lblPMEnabledLabel.Size = new System.Drawing.Size(95, 13);
            this.lblPMEnabledLabel.TabIndex = 4;
            this.lblPMEnabledLabel.Text = "Passage Mode:";
            this.lblPMEnabledLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnlockTimeLabel
            // 
            this.lblUnlockTimeLabel.Location = new System.Drawing.Point(1, 100);
            this.lblUnlockTimeLabel.Name = "lblUnlockTimeLabel";
            this.lblUnlockTimeLabel.Size = new System.Drawing.Size(95, 13);
            this.lblUnlockTimeLabel.TabIndex = 12;
            this.lblUnlockTimeLabel.Text = "Unlock Time:";
            this.lblUnlockTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPINLengthLabel
            // 
            this.lblPINLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPINLengthLabel.Location = new System.Drawing.Point(293, 78);
            this.lblPINLengthLabel.Name = "lblPINLengthLabel";
            this.lblPINLengthLabel.Size = new System.Drawing.Size(95, 13);
            this.lblPINLengthLabel.TabIndex = 20;
            this.lblPINLengthLabel.Text = "PIN Length:";
            this.lblPINLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTamperCountLabel
            // 
            this.lblTamperCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTamperCountLabel.Location = new System.Drawing.Point(293, 56);
            this.lblTamperCountLabel.Name = "lblTamperCountLabel";
            this.lblTamperCountLabel.Size = new System.Drawing.Size(95, 13);
            this.lblTamperCountLabel.TabIndex = 18;
            this.lblTamperCountLabel.Text = "Tamper Count:";
            this.lblTamperCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBuzzerVolLabel
            // 
            this.lblBuzzerVolLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBuzzerVolLabel.Location = new System.Drawing.Point(293, 100);
            this.lblBuzzerVolLabel.Name = "lblBuzzerVolLabel";
            this.lblBuzzerVolLabel.Size = new System.Drawing.Size(95, 13);
            this.lblBuzzerVolLabel.TabIndex = 22;
            this.lblBuzzerVolLabel.Text = "Buzzer Volume:";
            this.lblBuzzerVolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPMDurationLabel
            // 
            this.lblPMDurationLabel.Location = new System.Drawing.Point(1, 78);
            this.lblPMDurationLabel.Name = "lblPMDurationLabel";
            this.lblPMDurationLabel.Size = new System.Drawing.Size(95, 13);
            this.lblPMDurationLabel.TabIndex = 6;
            this.lblPMDurationLabel.Text = "PM Duration:";
            this.lblPMDurationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblShutdownTimeLabel
            // 
            this.lblShutdownTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShutdownTimeLabel.Location = new System.Drawing.Point(293, 34);
            this.lblShutdownTimeLabel.Name = "lblShutdownTimeLabel";
            this.lblShutdownTimeLabel.Size = new System.Drawing.Size(95, 13);
            this.lblShutdownTimeLabel.TabIndex = 16;
            this.lblShutdownTimeLabel.Text = "Shutdown Time:";
            this.lblShutdownTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLockIDLabel
            // 
            this.lblLockIDLabel.Location = new System.Drawing.Point(1, 12);
            this.lblLockIDLabel.Name = "lblLockIDLabel";
            this.lblLockIDLabel.Size = new System.Drawing.Size(95, 13);
            this.lblLockIDLabel.TabIndex = 0;
            this.lblLockIDLabel.Text = "Lock ID:";
            this.lblLockIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLockModelLabel
            // 
            this.lblLockModelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLockModelLabel.Location = new System.Drawing.Point(293, 12);
            this.lblLockModelLabel.Name = "lblLockModelLabel";
            this.lblLockModelLabel.Size = new System.Drawing.Size(95, 13);
            this.lblLockModelLabel.TabIndex = 14;
            this.lblLockModelLabel.Text = "Lock Model:";
            this.lblLockModelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLockFunctionLabel
            // 
            this.lblLockFunctionLabel.Location = new System.Drawing.Point(1, 34);
            this.lblLockFunctionLabel.Name = "lblLockFunctionLabel";
            this.lblLockFunctionLabel.Size = new System.Drawing.Size(95, 13);
            this.lblLockFunctionLabel.TabIndex = 2;
            this.lblLockFunctionLabel.Text = "Lock Function:";
            this.lblLockFunctionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPMEnabledData
            // 
            this.lblPMEnabledData.Location = new System.Drawing.Point(97, 56);
            this.lblPMEnabledData.Name = "lblPMEnabledData";
            this.lblPMEnabledData.Size = new System.Drawing.Size(110, 13);
            this.lblPMEnabledData.TabIndex = 5;
            this.lblPMEnabledData.Text = "lblPMEnabledData";
            this.lblPMEnabledData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBuzzerVolData
            // 
            this.lblBuzzerVolData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBuzzerVolData.Location = new System.Drawing.Point(399, 100);
            this.lblBuzzerVolData.Name = "lblBuzzerVolData";
            this.lblBuzzerVolData.Size = new System.Drawing.Size(110, 13);
            this.lblBuzzerVolData.TabIndex = 23;
            this.lblBuzzerVolData.Text = "lblBuzzerVolData";
            this.lblBuzzerVolData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnlockTimeData
            // 
            this.lblUnlockTimeData.Location = new System.Drawing.Point(97, 100);
            this.lblUnlockTimeData.Name = "lblUnlockTimeData";
            this.lblUnlockTimeData.Size = new System.Drawing.Size(110, 13);
            this.lblUnlockTimeData.TabIndex = 13;
            this.lblUnlockTimeData.Text = "lblUnlockTimeData";
            this.lblUnlockTimeData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPINLengthData
            // 
            this.lblPINLengthData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPINLengthData.Location = new System.Drawing.Point(399, 78);
            this.lblPINLengthData.Name = "lblPINLengthData";
            this.lblPINLengthData.Size = new System.Drawing.Size(110, 13);
            this.lblPINLengthData.TabIndex = 21;
            this.lblPINLengthData.Text = "lblPINLengthData";
            this.lblPINLengthData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPMDurationData
            // 
            this.lblPMDurationData.Location = new System.Drawing.Point(97, 78);
            this.lblPMDurationData.Name = "lblPMDurationData";
            this.lblPMDurationData.Size = new System.Drawing.Size(110, 13);
            this.lblPMDurationData.TabIndex = 7;
            this.lblPMDurationData.Text = "lblPMDurationData";
            this.lblPMDurationData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShutdownTimeData
            // 
            this.lblShutdownTimeData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShutdownTimeData.Location = new System.Drawing.Point(399, 34);
            this.lblShutdownTimeData.Name = "lblShutdownTimeData";
            this.lblShutdownTimeData.Size = new System.Drawing.Size(110, 13);
            this.lblShutdownTimeData.TabIndex = 17;
            this.lblShutdownTimeData.Text = "lblSDTData";
            this.lblShutdownTimeData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTamperCountData
            // 
            this.lblTamperCountData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTamperCountData.Location = new System.Drawing.Point(399, 56);
            this.lblTamperCountData.Name = "lblTamperCountData";
            this.lblTamperCountData.Size = new System.Drawing.Size(110, 13);
            this.lblTamperCountData.TabIndex = 19;
            this.lblTamperCountData.Text = "lblTamperCountData";
            this.lblTamperCountData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLockIDData
            // 
            this.lblLockIDData.Location = new System.Drawing.Point(97, 12);
            this.lblLockIDData.Name = "lblLockIDData";
            this.lblLockIDData.Size = new System.Drawing.Size(110, 13);
            this.lblLockIDData.TabIndex = 1;
            this.lblLockIDData.Text = "lblLockIDData";
            this.lblLockIDData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLockModelData
            // 
            this.lblLockModelData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLockModelData.Location = new System.Drawing.Point(399, 12);
            this.lblLockModelData.Name = "lblLockModelData";
            this.lblLockModelData.Size = new System.Drawing.Size(110, 13);
            this.lblLockModelData.TabIndex = 15;
            this.lblLockModelData.Text = "lblLockModelData";
            this.lblLockModelData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLockFunctionData
            // 
            this.lblLockFunctionData.Location = new System.Drawing.Point(97, 34);
            this.lblLockFunctionData.Name = "lblLockFunctionData";
            this.lblLockFunctionData.Size = new System.Drawing.Size(110, 13);
            this.lblLockFunctionData.TabIndex = 3;
            this.lblLockFunctionData.Text = "lblLockFunctionData";
            this.lblLockFunctionData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpConfig950
            // 
            this.tpConfig950.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpConfig950.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpConfig950.Controls.Add(this.label18);
            this.tpConfig950.Controls.Add(this.label950PassageDays);
            this.tpConfig950.Controls.Add(this.label17);
            this.tpConfig950.Controls.Add(this.label950PassageEnd);
            this.tpConfig950.Controls.Add(this.label16);
            this.tpConfig950.Controls.Add(this.label950PassageBegin);
            this.tpConfig950.Controls.Add(this.label15);
            this.tpConfig950.Controls.Add(this.label950Passage);
            this.tpConfig950.Controls.Add(this.label14);
            this.tpConfig950.Controls.Add(this.label950PassageMethod);
            this.tpConfig950.Controls.Add(this.label13);
            this.tpConfig950.Controls.Add(this.label950DataFormat);
            this.tpConfig950.Controls.Add(this.label8);
            this.tpConfig950.Controls.Add(this.label950ShutdownTime);
            this.tpConfig950.Controls.Add(this.label12);
            this.tpConfig950.Controls.Add(this.label950Shutdown);
            this.tpConfig950.Controls.Add(this.label6);
            this.tpConfig950.Controls.Add(this.label950Deadbolt);
            this.tpConfig950.Controls.Add(this.label4);
            this.tpConfig950.Controls.Add(this.label950LockType);
            this.tpConfig950.Controls.Add(this.label11);
            this.tpConfig950.Controls.Add(this.label950RoomLevel);
            this.tpConfig950.Controls.Add(this.label7);
            this.tpConfig950.Controls.Add(this.label950FloorLevel);
            this.tpConfig950.Controls.Add(this.label5);
            this.tpConfig950.Controls.Add(this.label950SectionLevel);
            this.tpConfig950.Controls.Add(this.label3);
            this.tpConfig950.Controls.Add(this.label950AreaLevel);
            this.tpConfig950.Controls.Add(this.label2);
            this.tpConfig950.Controls.Add(this.label950EmergencyLevel);
            this.tpConfig950.Controls.Add(this.label950FacilityID);
            this.tpConfig950.Controls.Add(this.label9);
            this.tpConfig950.Controls.Add(this.label10);
            this.tpConfig950.Controls.Add(this.label950LockID);
            this.tpConfig950.Controls.Add(this.label950LockModel);
            this.tpConfig950.Location = new System.Drawing.Point(4, 22);
            this.tpConfig950.Name = "tpConfig950";
            this.tpConfig950.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfig950.Size = new System.Drawing.Size(529, 224);
            this.tpConfig950.TabIndex = 5;
            this.tpConfig950.Text = "Configuration";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label18.Location = new System.Drawing.Point(44, 198);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(95, 13);
            this.label18.TabIndex = 45;
            this.label18.Text = "Passage Days:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950PassageDays
            // 
            this.label950PassageDays.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950PassageDays.Location = new System.Drawing.Point(143, 198);
            this.label950PassageDays.Name = "label950PassageDays";
            this.label950PassageDays.Size = new System.Drawing.Size(127, 13);
            this.label950PassageDays.TabIndex = 46;
            this.label950PassageDays.Text = "label950PassageDays";
            this.label950PassageDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label17.Location = new System.Drawing.Point(44, 182);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 13);
            this.label17.TabIndex = 43;
            this.label17.Text = "Passage End:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950PassageEnd
            // 
            this.label950PassageEnd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950PassageEnd.Location = new System.Drawing.Point(143, 182);
            this.label950PassageEnd.Name = "label950PassageEnd";
            this.label950PassageEnd.Size = new System.Drawing.Size(127, 13);
            this.label950PassageEnd.TabIndex = 44;
            this.label950PassageEnd.Text = "label950PassageEnd";
            this.label950PassageEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label16.Location = new System.Drawing.Point(44, 165);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 41;
            this.label16.Text = "Passage Begin:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950PassageBegin
            // 
            this.label950PassageBegin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950PassageBegin.Location = new System.Drawing.Point(143, 165);
            this.label950PassageBegin.Name = "label950PassageBegin";
            this.label950PassageBegin.Size = new System.Drawing.Size(127, 13);
            this.label950PassageBegin.TabIndex = 42;
            this.label950PassageBegin.Text = "label950PassageBegin";
            this.label950PassageBegin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label15.Location = new System.Drawing.Point(44, 149);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 13);
            this.label15.TabIndex = 39;
            this.label15.Text = "Passage:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950Passage
            // 
            this.label950Passage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950Passage.Location = new System.Drawing.Point(143, 149);
            this.label950Passage.Name = "label950Passage";
            this.label950Passage.Size = new System.Drawing.Size(127, 13);
            this.label950Passage.TabIndex = 40;
            this.label950Passage.Text = "label950Passage";
            this.label950Passage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label14.Location = new System.Drawing.Point(44, 132);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 13);
            this.label14.TabIndex = 37;
            this.label14.Text = "Passage Method:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950PassageMethod
            // 
            this.label950PassageMethod.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950PassageMethod.Location = new System.Drawing.Point(143, 132);
            this.label950PassageMethod.Name = "label950PassageMethod";
            this.label950PassageMethod.Size = new System.Drawing.Size(127, 13);
            this.label950PassageMethod.TabIndex = 38;
            this.label950PassageMethod.Text = "label950PassageMethod";
            this.label950PassageMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label13.Location = new System.Drawing.Point(274, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(95, 13);
            this.label13.TabIndex = 35;
            this.label13.Text = "Data Format:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Visible = false;
            // 
            // label950DataFormat
            // 
            this.label950DataFormat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950DataFormat.Location = new System.Drawing.Point(373, 37);
            this.label950DataFormat.Name = "label950DataFormat";
            this.label950DataFormat.Size = new System.Drawing.Size(127, 13);
            this.label950DataFormat.TabIndex = 36;
            this.label950DataFormat.Text = "label950DataFormat";
            this.label950DataFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label950DataFormat.Visible = false;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.Location = new System.Drawing.Point(44, 97);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 13);
            this.label8.TabIndex = 33;
            this.label8.Text = "Shutdown Time:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950ShutdownTime
            // 
            this.label950ShutdownTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950ShutdownTime.Location = new System.Drawing.Point(143, 98);
            this.label950ShutdownTime.Name = "label950ShutdownTime";
            this.label950ShutdownTime.Size = new System.Drawing.Size(127, 13);
            this.label950ShutdownTime.TabIndex = 34;
            this.label950ShutdownTime.Text = "label950ShutdownTime";
            this.label950ShutdownTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.Location = new System.Drawing.Point(44, 81);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Shutdown:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950Shutdown
            // 
            this.label950Shutdown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950Shutdown.Location = new System.Drawing.Point(143, 81);
            this.label950Shutdown.Name = "label950Shutdown";
            this.label950Shutdown.Size = new System.Drawing.Size(110, 13);
            this.label950Shutdown.TabIndex = 32;
            this.label950Shutdown.Text = "label950Shutdown";
            this.label950Shutdown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.Location = new System.Drawing.Point(44, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "Deadbolt:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950Deadbolt
            // 
            this.label950Deadbolt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950Deadbolt.Location = new System.Drawing.Point(143, 63);
            this.label950Deadbolt.Name = "label950Deadbolt";
            this.label950Deadbolt.Size = new System.Drawing.Size(110, 13);
            this.label950Deadbolt.TabIndex = 30;
            this.label950Deadbolt.Text = "label950Deadbolt";
            this.label950Deadbolt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.Location = new System.Drawing.Point(44, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Lock Type:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950LockType
            // 
            this.label950LockType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950LockType.Location = new System.Drawing.Point(141, 37);
            this.label950LockType.Name = "label950LockType";
            this.label950LockType.Size = new System.Drawing.Size(110, 13);
            this.label950LockType.TabIndex = 28;
            this.label950LockType.Text = "label950LockType";
            this.label950LockType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.Location = new System.Drawing.Point(276, 132);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Room Level:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Visible = false;
            // 
            // label950RoomLevel
            // 
            this.label950RoomLevel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950RoomLevel.Location = new System.Drawing.Point(373, 132);
            this.label950RoomLevel.Name = "label950RoomLevel";
            this.label950RoomLevel.Size = new System.Drawing.Size(128, 13);
            this.label950RoomLevel.TabIndex = 26;
            this.label950RoomLevel.Text = "label950RoomLevel";
            this.label950RoomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label950RoomLevel.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.Location = new System.Drawing.Point(276, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "Floor Level:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950FloorLevel
            // 
            this.label950FloorLevel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950FloorLevel.Location = new System.Drawing.Point(373, 115);
            this.label950FloorLevel.Name = "label950FloorLevel";
            this.label950FloorLevel.Size = new System.Drawing.Size(128, 13);
            this.label950FloorLevel.TabIndex = 24;
            this.label950FloorLevel.Text = "label950FloorLevel";
            this.label950FloorLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.Location = new System.Drawing.Point(276, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Section Level:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950SectionLevel
            // 
            this.label950SectionLevel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950SectionLevel.Location = new System.Drawing.Point(373, 98);
            this.label950SectionLevel.Name = "label950SectionLevel";
            this.label950SectionLevel.Size = new System.Drawing.Size(128, 13);
            this.label950SectionLevel.TabIndex = 22;
            this.label950SectionLevel.Text = "label950SectionLevel";
            this.label950SectionLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.Location = new System.Drawing.Point(276, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Area Level:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950AreaLevel
            // 
            this.label950AreaLevel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950AreaLevel.Location = new System.Drawing.Point(373, 81);
            this.label950AreaLevel.Name = "label950AreaLevel";
            this.label950AreaLevel.Size = new System.Drawing.Size(128, 13);
            this.label950AreaLevel.TabIndex = 20;
            this.label950AreaLevel.Text = "label950AreaLevel";
            this.label950AreaLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.Location = new System.Drawing.Point(276, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Emergency Level:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // label950EmergencyLevel
            // 
            this.label950EmergencyLevel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950EmergencyLevel.Location = new System.Drawing.Point(373, 63);
            this.label950EmergencyLevel.Name = "label950EmergencyLevel";
            this.label950EmergencyLevel.Size = new System.Drawing.Size(128, 13);
            this.label950EmergencyLevel.TabIndex = 18;
            this.label950EmergencyLevel.Text = "label950EmergencyLevel";
            this.label950EmergencyLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label950EmergencyLevel.Visible = false;
            // 
            // label950FacilityID
            // 
            this.label950FacilityID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950FacilityID.Location = new System.Drawing.Point(312, 165);
            this.label950FacilityID.Name = "label950FacilityID";
            this.label950FacilityID.Size = new System.Drawing.Size(144, 13);
            this.label950FacilityID.TabIndex = 16;
            this.label950FacilityID.Text = "*Facility ID: ";
            this.label950FacilityID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.Location = new System.Drawing.Point(44, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Lock ID:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.Location = new System.Drawing.Point(274, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Lock Model:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label950LockID
            // 
            this.label950LockID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950LockID.Location = new System.Drawing.Point(141, 20);
            this.label950LockID.Name = "label950LockID";
            this.label950LockID.Size = new System.Drawing.Size(110, 13);
            this.label950LockID.TabIndex = 1;
            this.label950LockID.Text = "label950LockID";
            this.label950LockID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label950LockModel
            // 
            this.label950LockModel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label950LockModel.Location = new System.Drawing.Point(373, 20);
            this.label950LockModel.Name = "label950LockModel";
            this.label950LockModel.Size = new System.Drawing.Size(110, 13);
            this.label950LockModel.TabIndex = 15;
            this.label950LockModel.Text = "label950LockModel";
            this.label950LockModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvSchedules
            // 
            this.dgvSchedules.AllowUserToAddRows = false;
            this.dgvSchedules.AllowUserToDeleteRows = false;
            this.dgvSchedules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSchedules.Location = new System.Drawing.Point(3, 3);
            this.dgvSchedules.Name = "dgvSchedules";
            this.dgvSchedules.ReadOnly = true;
            this.dgvSchedules.Size = new System.Drawing.Size(519, 214);
            this.dgvSchedules.TabIndex = 1;
            this.dgvSchedules.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUsers_KeyPress);
            // 
            // dgvHolidays
            // 
            this.dgvHolidays.AllowUserToAddRows = false;
            this.dgvHolidays.AllowUserToDeleteRows = false;
            this.dgvHolidays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHolidays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHolidays.Location = new System.Drawing.Point(3, 3);
            this.dgvHolidays.Name = "dgvHolidays";
            this.dgvHolidays.ReadOnly = true;
            this.dgvHolidays.Size = new System.Drawing.Size(519, 214);
            this.dgvHolidays.TabIndex = 2;
            this.dgvHolidays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUsers_KeyPress);
            // 
            // kpbInfo
            // 
            this.kpbInfo.BackColor = System.Drawing.Color.Transparent;
            this.kpbInfo.Image = ((System.Drawing.Image)(resources.GetObject("kpbInfo.Image")));
            this.kpbInfo.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.kpbInfo.Location = new System.Drawing.Point(42, 57);
            this.kpbInfo.Name = "kpbInfo";
            this.kpbInfo.Size = new System.Drawing.Size(25, 25);
            this.kpbInfo.TabIndex = 15;
            this.kpbInfo.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(98, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 26);
            this.label1.TabIndex = 16;
            this.label1.Tag = "InfoLabel";
            this.label1.Text = "Select a door from the list below to\r\nview its configuration data.";
            // 
            // lblDataNotAvailable
            // 
            this.lblDataNotAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDataNotAvailable.AutoSize = true;
            this.lblDataNotAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblDataNotAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataNotAvailable.ForeColor = System.Drawing.Color.Red;
            this.lblDataNotAvailable.Location = new System.Drawing.Point(39, 376);
            this.lblDataNotAvailable.Name = "lblDataNotAvailable";
            this.lblDataNotAvailable.Size = new System.Drawing.Size(107, 13);
            this.lblDataNotAvailable.TabIndex = 17;
            this.lblDataNotAvailable.Text = "No data available";
            // 
            // lblAssignedUsers
            // 
            this.lblAssignedUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAssignedUsers.AutoSize = true;
            this.lblAssignedUsers.BackColor = System.Drawing.Color.Transparent;
            this.lblAssignedUsers.Location = new System.Drawing.Point(329, 382);
            this.lblAssignedUsers.Name = "lblAssignedUsers";
            this.lblAssignedUsers.Size = new System.Drawing.Size(86, 13);
            this.lblAssignedUsers.TabIndex = 18;
            this.lblAssignedUsers.Text = "Assigned Users: ";
            this.lblAssignedUsers.Visible = false;
            // 
            // lblAssignUsersVal
            // 
            this.lblAssignUsersVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAssignUsersVal.AutoSize = true;
            this.lblAssignUsersVal.BackColor = System.Drawing.Color.Transparent;
            this.lblAssignUsersVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAssignUsersVal.Location = new System.Drawing.Point(413, 382);
            this.lblAssignUsersVal.Name = "lblAssignUsersVal";
            this.lblAssignUsersVal.Size = new System.Drawing.Size(14, 13);
            this.lblAssignUsersVal.TabIndex = 19;
            this.lblAssignUsersVal.Text = "0";
            this.lblAssignUsersVal.Visible = false;
            // 
            // btnIcons
            // 
            this.btnIcons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIcons.Location = new System.Drawing.Point(491, 59);
            this.btnIcons.Name = "btnIcons";
            this.btnIcons.Size = new System.Drawing.Size(100, 23);
            this.btnIcons.TabIndex = 20;
            this.btnIcons.Text = "Icons...";
            this.btnIcons.UseVisualStyleBackColor = true;
            this.btnIcons.Click += new System.EventHandler(this.btnIcons_Click);
            // 
            // UCViewDoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnIcons);
            this.Controls.Add(this.lblAssignUsersVal);
            this.Controls.Add(this.lblDataNotAvailable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.kpbInfo);
            this.Controls.Add(this.lblAssignedUsers);
            this.Controls.Add(this.tcDoorInfo);
            this.Name = "UCViewDoor";
            this.Load += new System.EventHandler(this.UCViewDoor_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvUsers_KeyPress);
            this.Controls.SetChildIndex(this.tcDoorInfo, 0);
            this.Controls.SetChildIndex(this.lblAssignedUsers, 0);
            this.Controls.SetChildIndex(this.kpbInfo, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblDataNotAvailable, 0);
            this.Controls.SetChildIndex(this.lblAssignUsersVal, 0);
            this.Controls.SetChildIndex(this.btnIcons, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblUCTitle, 0);
            this.Controls.SetChildIndex(this.picbUCIcon, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
            this.tcDoorInfo.ResumeLayout(false);
            this.tpUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            this.tpConfig.ResumeLayout(false);
            this.tpConfig950.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHolidays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpbInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
