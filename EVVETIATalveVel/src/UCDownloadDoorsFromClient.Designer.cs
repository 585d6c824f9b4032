namespace EVVETIA.TalveVel
{
    partial class UCDownloadDoorsFromClient
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDownloadDoorsFromClient));
            this.lblInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnIcons = new System.Windows.Forms.Button();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.lblDoorList = new System.Windows.Forms.Label();
            this.symelorEPlexGrouper1 = new EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper();
            this.lblCheckedDoors = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.kpbInfo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.kpbInfo2 = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).BeginInit();
            this.symelorEPlexGrouper1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpbInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpbInfo2)).BeginInit();
            this.SuspendLayout();
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.Door_icon;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Location = new System.Drawing.Point(80, 60);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(282, 36);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Tag = "InfoLabel";
            this.lblInfo.Text = "Line 1\r\nLine 2";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar1.Location = new System.Drawing.Point(33, 378);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(145, 20);
            this.progressBar1.TabIndex = 7;
            this.progressBar1.Visible = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(486, 130);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(100, 24);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "&Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            this.btnDownload.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCDownloadDoorsFromClient_KeyPress);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(486, 101);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 24);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCDownloadDoorsFromClient_KeyPress);
            // 
            // btnIcons
            // 
            this.btnIcons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIcons.Location = new System.Drawing.Point(486, 72);
            this.btnIcons.Name = "btnIcons";
            this.btnIcons.Size = new System.Drawing.Size(100, 24);
            this.btnIcons.TabIndex = 2;
            this.btnIcons.Text = "&Icon List";
            this.btnIcons.UseVisualStyleBackColor = true;
            this.btnIcons.Click += new System.EventHandler(this.btnIcons_Click);
            this.btnIcons.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCDownloadDoorsFromClient_KeyPress);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteAll.Location = new System.Drawing.Point(486, 159);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(100, 24);
            this.btnDeleteAll.TabIndex = 5;
            this.btnDeleteAll.Text = "D&elete All";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            this.btnDeleteAll.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCDownloadDoorsFromClient_KeyPress);
            // 
            // lblDoorList
            // 
            this.lblDoorList.AutoSize = true;
            this.lblDoorList.BackColor = System.Drawing.Color.Transparent;
            this.lblDoorList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDoorList.Location = new System.Drawing.Point(23, 34);
            this.lblDoorList.Name = "lblDoorList";
            this.lblDoorList.Size = new System.Drawing.Size(62, 13);
            this.lblDoorList.TabIndex = 0;
            this.lblDoorList.Text = "Door &List:";
            // 
            // symelorEPlexGrouper1
            // 
            this.symelorEPlexGrouper1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.symelorEPlexGrouper1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(199)))), ((int)(((byte)(236)))));
            this.symelorEPlexGrouper1.BackgroundGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.symelorEPlexGrouper1.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.symelorEPlexGrouper1.BorderColor = System.Drawing.Color.DarkGray;
            this.symelorEPlexGrouper1.BorderThickness = 1F;
            this.symelorEPlexGrouper1.Controls.Add(this.label1);
            this.symelorEPlexGrouper1.Controls.Add(this.kpbInfo2);
            this.symelorEPlexGrouper1.Controls.Add(this.lblCheckedDoors);
            this.symelorEPlexGrouper1.Controls.Add(this.btnClear);
            this.symelorEPlexGrouper1.Controls.Add(this.lblDoorList);
            this.symelorEPlexGrouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.symelorEPlexGrouper1.GroupImage = null;
            this.symelorEPlexGrouper1.GroupTitle = "Doors";
            this.symelorEPlexGrouper1.Location = new System.Drawing.Point(33, 101);
            this.symelorEPlexGrouper1.Name = "symelorEPlexGrouper1";
            this.symelorEPlexGrouper1.Padding = new System.Windows.Forms.Padding(20);
            this.symelorEPlexGrouper1.PaintGroupBox = false;
            this.symelorEPlexGrouper1.RoundCorners = 10;
            this.symelorEPlexGrouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.symelorEPlexGrouper1.ShadowControl = false;
            this.symelorEPlexGrouper1.ShadowThickness = 3;
            this.symelorEPlexGrouper1.Size = new System.Drawing.Size(368, 264);
            this.symelorEPlexGrouper1.TabIndex = 8;
            // 
            // lblCheckedDoors
            // 
            this.lblCheckedDoors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCheckedDoors.AutoSize = true;
            this.lblCheckedDoors.Location = new System.Drawing.Point(101, 239);
            this.lblCheckedDoors.Name = "lblCheckedDoors";
            this.lblCheckedDoors.Size = new System.Drawing.Size(92, 13);
            this.lblCheckedDoors.TabIndex = 3;
            this.lblCheckedDoors.Text = "Selected Doors: 0";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.Location = new System.Drawing.Point(23, 234);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(44, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "C&lear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // kpbInfo
            // 
            this.kpbInfo.BackColor = System.Drawing.Color.Transparent;
            this.kpbInfo.Image = ((System.Drawing.Image)(resources.GetObject("kpbInfo.Image")));
            this.kpbInfo.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.kpbInfo.Location = new System.Drawing.Point(33, 55);
            this.kpbInfo.Name = "kpbInfo";
            this.kpbInfo.Size = new System.Drawing.Size(25, 25);
            this.kpbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.kpbInfo.TabIndex = 109;
            this.kpbInfo.TabStop = false;
            // 
            // kpbInfo2
            // 
            this.kpbInfo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kpbInfo2.BackColor = System.Drawing.Color.Transparent;
            this.kpbInfo2.Image = ((System.Drawing.Image)(resources.GetObject("kpbInfo2.Image")));
            this.kpbInfo2.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.kpbInfo2.Location = new System.Drawing.Point(23, 195);
            this.kpbInfo2.Name = "kpbInfo2";
            this.kpbInfo2.Size = new System.Drawing.Size(25, 25);
            this.kpbInfo2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.kpbInfo2.TabIndex = 110;
            this.kpbInfo2.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(63, 195);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 36);
            this.label1.TabIndex = 111;
            this.label1.Tag = "InfoLabel";
            this.label1.Text = "Note: It is not permitted to select more than 100 doors at a time.";
            // 
            // UCDownloadDoorsFromClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.kpbInfo);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.symelorEPlexGrouper1);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnIcons);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnDownload);
            this.Name = "UCDownloadDoorsFromClient";
            this.Load += new System.EventHandler(this.UCDownloadDoorsFromClient_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCDownloadDoorsFromClient_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UCDownloadDoorsFromClient_KeyPress);
            this.Controls.SetChildIndex(this.btnDownload, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.btnRefresh, 0);
            this.Controls.SetChildIndex(this.picbUCIcon, 0);
            this.Controls.SetChildIndex(this.btnIcons, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.lblUCTitle, 0);
            this.Controls.SetChildIndex(this.btnDeleteAll, 0);
            this.Controls.SetChildIndex(this.symelorEPlexGrouper1, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.kpbInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picbUCIcon)).EndInit();
            this.symelorEPlexGrouper1.ResumeLayout(false);
            this.symelorEPlexGrouper1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpbInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kpbInfo2)).EndInit();
            this.ResumeLayout(false);

        }

        private UCDoorsTree ucDoorsTree1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnIcons;
        private System.Windows.Forms.Button btnDeleteAll;
        private System.Windows.Forms.Label lblDoorList;
        private EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper symelorEPlexGrouper1;
        private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox kpbInfo;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblCheckedDoors;
        private System.Windows.Forms.Label label1;
        private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox kpbInfo2;
    }
}
