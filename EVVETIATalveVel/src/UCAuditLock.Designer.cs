namespace EVVETIA.TalveVel
{
	partial class UCAuditLock
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblNumEvents = new System.Windows.Forms.Label();
			this.knuNumEvents = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown();
			this.btnAbort = new System.Windows.Forms.Button();
			this.btnDisplay = new System.Windows.Forms.Button();
			this.btnGet = new System.Windows.Forms.Button();
			this.pbAuditProgress = new System.Windows.Forms.ProgressBar();
			this.lblActivity = new System.Windows.Forms.Label();
			this.ttAudit = new System.Windows.Forms.ToolTip(this.components);
			this.knuAuditOffset = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown();
			this.lblOffset = new System.Windows.Forms.Label();
			this.lblLockID = new System.Windows.Forms.Label();
			this.comboBoxAuditLockType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox5700AuditParameters = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.knuNumEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.knuAuditOffset)).BeginInit();
			this.groupBox5700AuditParameters.SuspendLayout();
			this.SuspendLayout();
			// 
			// picbUCIcon
			// 
			this.picbUCIcon.Image = EVVETIA.TalveVel.PLayer.Properties.Resources.Audit_icon;
			// 
			// btnClose
			// 
			this.btnClose.TabIndex = 3;
			// 
			// lblNumEvents
			// 
			this.lblNumEvents.AutoSize = true;
			this.lblNumEvents.BackColor = System.Drawing.Color.Transparent;
			this.lblNumEvents.Location = new System.Drawing.Point(21, 24);
			this.lblNumEvents.Name = "lblNumEvents";
			this.lblNumEvents.Size = new System.Drawing.Size(49, 13);
			this.lblNumEvents.TabIndex = 4;
			this.lblNumEvents.Text = "# &events";
			// 
			// knuNumEvents
			// 
			this.knuNumEvents.IsDirty = true;
			this.knuNumEvents.Location = new System.Drawing.Point(24, 41);
			this.knuNumEvents.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.knuNumEvents.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.knuNumEvents.Name = "knuNumEvents";
			this.knuNumEvents.Size = new System.Drawing.Size(97, 20);
			this.knuNumEvents.TabIndex = 5;
			this.ttAudit.SetToolTip(this.knuNumEvents, "Select the number of events that you wish to receive from the lock");
			this.knuNumEvents.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.knuNumEvents.ValueChanged += new System.EventHandler(this.knuNumEvents_ValueChanged);
			this.knuNumEvents.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCAuditLock_KeyPress);
			// 
			// btnAbort
			// 
			this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAbort.Location = new System.Drawing.Point(486, 126);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(100, 24);
			this.btnAbort.TabIndex = 2;
			this.btnAbort.Text = "&Abort";
			this.ttAudit.SetToolTip(this.btnAbort, "Abort the audit in progress. All info will be lost.");
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			this.btnAbort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCAuditLock_KeyPress);
			// 
			// btnDisplay
			// 
			this.btnDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDisplay.Location = new System.Drawing.Point(486, 97);
			this.btnDisplay.Name = "btnDisplay";
			this.btnDisplay.Size = new System.Drawing.Size(100, 24);
			this.btnDisplay.TabIndex = 1;
			this.btnDisplay.Text = "&Display";
			this.ttAudit.SetToolTip(this.btnDisplay, "Display the most recent audit");
			this.btnDisplay.UseVisualStyleBackColor = true;
			this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
			this.btnDisplay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCAuditLock_KeyPress);
			// 
			// btnGet
			// 
			this.btnGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGet.Location = new System.Drawing.Point(486, 65);
			this.btnGet.Name = "btnGet";
			this.btnGet.Size = new System.Drawing.Size(100, 24);
			this.btnGet.TabIndex = 0;
			this.btnGet.Text = "&Get";
			this.ttAudit.SetToolTip(this.btnGet, "Start the audit");
			this.btnGet.UseVisualStyleBackColor = true;
			this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
			this.btnGet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCAuditLock_KeyPress);
			// 
			// pbAuditProgress
			// 
			this.pbAuditProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbAuditProgress.Location = new System.Drawing.Point(23, 347);
			this.pbAuditProgress.Name = "pbAuditProgress";
			this.pbAuditProgress.Size = new System.Drawing.Size(274, 23);
			this.pbAuditProgress.TabIndex = 12;
			// 
			// lblActivity
			// 
			this.lblActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblActivity.AutoSize = true;
			this.lblActivity.BackColor = System.Drawing.Color.Transparent;
			this.lblActivity.Location = new System.Drawing.Point(20, 318);
			this.lblActivity.Name = "lblActivity";
			this.lblActivity.Size = new System.Drawing.Size(51, 13);
			this.lblActivity.TabIndex = 13;
			this.lblActivity.Text = "lblActivity";
			// 
			// knuAuditOffset
			// 
			this.knuAuditOffset.IsDirty = true;
			this.knuAuditOffset.Location = new System.Drawing.Point(24, 93);
			this.knuAuditOffset.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.knuAuditOffset.Name = "knuAuditOffset";
			this.knuAuditOffset.Size = new System.Drawing.Size(97, 20);
			this.knuAuditOffset.TabIndex = 7;
			this.ttAudit.SetToolTip(this.knuAuditOffset, "Select the number of events that you wish to receive from the lock");
			this.knuAuditOffset.ValueChanged += new System.EventHandler(this.knuAuditOffset_ValueChanged);
			this.knuAuditOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCAuditLock_KeyPress);
			// 
			// lblOffset
			// 
			this.lblOffset.AutoSize = true;
			this.lblOffset.BackColor = System.Drawing.Color.Transparent;
			this.lblOffset.Location = new System.Drawing.Point(21, 76);
			this.lblOffset.Name = "lblOffset";
			this.lblOffset.Size = new System.Drawing.Size(74, 13);
			this.lblOffset.TabIndex = 6;
			this.lblOffset.Text = "&Starting Offset";
			// 
			// lblLockID
			// 
			this.lblLockID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblLockID.AutoSize = true;
			this.lblLockID.BackColor = System.Drawing.Color.Transparent;
			this.lblLockID.Location = new System.Drawing.Point(20, 292);
			this.lblLockID.Name = "lblLockID";
			this.lblLockID.Size = new System.Drawing.Size(51, 13);
			this.lblLockID.TabIndex = 14;
			this.lblLockID.Text = "Lock ID: ";
			// 
			// comboBoxAuditLockType
			// 
			this.comboBoxAuditLockType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAuditLockType.FormattingEnabled = true;
			this.comboBoxAuditLockType.Items.AddRange(new object[] {
            "E-Plex Lock",
            "Solitaire Lock"});
			this.comboBoxAuditLockType.Location = new System.Drawing.Point(25, 93);
			this.comboBoxAuditLockType.Name = "comboBoxAuditLockType";
			this.comboBoxAuditLockType.Size = new System.Drawing.Size(121, 21);
			this.comboBoxAuditLockType.TabIndex = 15;
			this.comboBoxAuditLockType.SelectedIndexChanged += new System.EventHandler(this.comboBoxAuditLockType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(22, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "Lock Type";
			// 
			// groupBox5700AuditParameters
			// 
			this.groupBox5700AuditParameters.BackColor = System.Drawing.Color.Transparent;
			this.groupBox5700AuditParameters.Controls.Add(this.lblNumEvents);
			this.groupBox5700AuditParameters.Controls.Add(this.knuNumEvents);
			this.groupBox5700AuditParameters.Controls.Add(this.knuAuditOffset);
			this.groupBox5700AuditParameters.Controls.Add(this.lblOffset);
			this.groupBox5700AuditParameters.Location = new System.Drawing.Point(25, 137);
			this.groupBox5700AuditParameters.Name = "groupBox5700AuditParameters";
			this.groupBox5700AuditParameters.Size = new System.Drawing.Size(272, 134);
			this.groupBox5700AuditParameters.TabIndex = 17;
			this.groupBox5700AuditParameters.TabStop = false;
			this.groupBox5700AuditParameters.Text = "Audit Parameters";
			// 
			// UCAuditLock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox5700AuditParameters);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxAuditLockType);
			this.Controls.Add(this.lblLockID);
			this.Controls.Add(this.lblActivity);
			this.Controls.Add(this.pbAuditProgress);
			this.Controls.Add(this.btnGet);
			this.Controls.Add(this.btnDisplay);
			this.Controls.Add(this.btnAbort);
			this.Name = "UCAuditLock";
			this.Size = new System.Drawing.Size(599, 419);
			this.Load += new System.EventHandler(this.UCAuditLockBase_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCAuditLock_KeyPress);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.lblUCTitle, 0);
			this.Controls.SetChildIndex(this.picbUCIcon, 0);
			this.Controls.SetChildIndex(this.btnAbort, 0);
			this.Controls.SetChildIndex(this.btnDisplay, 0);
			this.Controls.SetChildIndex(this.btnGet, 0);
			this.Controls.SetChildIndex(this.pbAuditProgress, 0);
			this.Controls.SetChildIndex(this.lblActivity, 0);
			this.Controls.SetChildIndex(this.lblLockID, 0);
			this.Controls.SetChildIndex(this.comboBoxAuditLockType, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.groupBox5700AuditParameters, 0);
			((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.knuNumEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.knuAuditOffset)).EndInit();
			this.groupBox5700AuditParameters.ResumeLayout(false);
			this.groupBox5700AuditParameters.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblNumEvents;
		protected EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown knuNumEvents;
		private System.Windows.Forms.Button btnAbort;
		protected System.Windows.Forms.Button btnDisplay;
		private System.Windows.Forms.Button btnGet;
		protected System.Windows.Forms.ProgressBar pbAuditProgress;
		private System.Windows.Forms.Label lblActivity;
		private System.Windows.Forms.ToolTip ttAudit;
		protected EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown knuAuditOffset;
		private System.Windows.Forms.Label lblOffset;
		protected System.Windows.Forms.Label lblLockID;
		protected System.Windows.Forms.ComboBox comboBoxAuditLockType;
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox5700AuditParameters;
	}
}
