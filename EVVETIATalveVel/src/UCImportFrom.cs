/*
 * Abstract user control that lets the user pick a sync folder and passes it to a subclass's
 * ExchangeData for the actual transfer. On load, a non-empty global sync folder replaces
 * AppSettings.DataTransferPath, and that path is shown in the text box. Text edits are written
 * back to AppSettings only after the first idle event that follows Load, so filling the box during
 * Load does not trigger a save. The Synchronize button checks the path, offers to create a missing
 * folder, and then calls ExchangeData.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer;

namespace EVVETIA.TalveVel
{
	public abstract class UCImportFrom : UCTalveVelBase
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnImportFromBrowse;
		private SymelorTextBox ktbImportFrom;
		private System.Windows.Forms.Label lblImportFrom;
		private System.Windows.Forms.FolderBrowserDialog fbdImportFrom;
        /// <summary>
        /// Subclasses implement the transfer here; by the time it is called the folder exists,
        /// either found or just created.
        /// </summary>
        protected abstract void ExchangeData(DirectoryInfo di);

		private const int CtlOffset = 30;
        private const int CtlSpace = 15;
        private const int ButtonSpace = 5;

        private System.Windows.Forms.Button btnImport;
        private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox picbInfo;
        private SymelorEPlexGrouper symelorEPlexGrouper1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCImportFrom));
            this.label1 = new System.Windows.Forms.Label();
            this.btnImportFromBrowse = new System.Windows.Forms.Button();
            this.ktbImportFrom = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox();
            this.lblImportFrom = new System.Windows.Forms.Label();
            this.fbdImportFrom = new System.Windows.Forms.FolderBrowserDialog();
            this.btnImport = new System.Windows.Forms.Button();
            this.picbInfo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
            this.symelorEPlexGrouper1 = new EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper();
            this.picbUCIcon.BeginInit();
            this.picbInfo.BeginInit();
            this.symelorEPlexGrouper1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUCTitle
            // 
            this.lblUCTitle.Location = new System.Drawing.Point(117, 15);
            this.lblUCTitle.Size = new System.Drawing.Size(454, 20);
            this.lblUCTitle.Text = "Synchronize PC M-Unit Data with Host PC";
            // 
            // picbUCIcon
            // 
            this.picbUCIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.memstick;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(483, 355);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(66, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(444, 80);
            this.label1.TabIndex = 10;
            this.label1.Tag = "InfoLabel";
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // btnImportFromBrowse
            // 
            this.btnImportFromBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportFromBrowse.Location = new System.Drawing.Point(495, 73);
            this.btnImportFromBrowse.Name = "btnImportFromBrowse";
            this.btnImportFromBrowse.Size = new System.Drawing.Size(33, 23);
            this.btnImportFromBrowse.TabIndex = 157;
            this.btnImportFromBrowse.Text = "...";
            this.btnImportFromBrowse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImportFromBrowse.UseVisualStyleBackColor = true;
            this.btnImportFromBrowse.Click += new System.EventHandler(this.btnImportFromBrowse_Click);
            // 
            // ktbImportFrom
            // 
            this.ktbImportFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ktbImportFrom.Location = new System.Drawing.Point(26, 73);
            this.ktbImportFrom.Name = "ktbImportFrom";
            this.ktbImportFrom.Size = new System.Drawing.Size(446, 20);
            this.ktbImportFrom.TabIndex = 156;
            this.ktbImportFrom.TextChanged += new System.EventHandler(this.ktbImportFrom_TextChanged);
            // 
            // lblImportFrom
            // 
            this.lblImportFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblImportFrom.AutoSize = true;
            this.lblImportFrom.BackColor = System.Drawing.Color.Transparent;
            this.lblImportFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportFrom.Location = new System.Drawing.Point(23, 46);
            this.lblImportFrom.Name = "lblImportFrom";
            this.lblImportFrom.Size = new System.Drawing.Size(198, 16);
            this.lblImportFrom.TabIndex = 158;
            this.lblImportFrom.Text = "PC M-Unit/Host PC Sync Folder:";
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Location = new System.Drawing.Point(377, 355);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 24);
            this.btnImport.TabIndex = 159;
            this.btnImport.Text = "&Synchronize";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // picbInfo
            // 
            this.picbInfo.BackColor = System.Drawing.Color.Transparent;
            this.picbInfo.Image = ((System.Drawing.Image)(resources.GetObject("picbInfo.Image")));
            this.picbInfo.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.picbInfo.Location = new System.Drawing.Point(20, 69);
            this.picbInfo.Name = "picbInfo";
            this.picbInfo.Size = new System.Drawing.Size(25, 25);
            this.picbInfo.TabIndex = 160;
            this.picbInfo.TabStop = false;
            // 
            // symelorEPlexGrouper1
            // 
            this.symelorEPlexGrouper1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.symelorEPlexGrouper1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(199)))), ((int)(((byte)(236)))));
            this.symelorEPlexGrouper1.BackgroundGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.symelorEPlexGrouper1.BackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            this.symelorEPlexGrouper1.BorderColor = System.Drawing.Color.DarkGray;
            this.symelorEPlexGrouper1.BorderThickness = 1F;
            this.symelorEPlexGrouper1.Controls.Add(this.lblImportFrom);
            this.symelorEPlexGrouper1.Controls.Add(this.ktbImportFrom);
            this.symelorEPlexGrouper1.Controls.Add(this.btnImportFromBrowse);
            this.symelorEPlexGrouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.symelorEPlexGrouper1.GroupImage = null;
            this.symelorEPlexGrouper1.GroupTitle = "Synchronization Files";
            this.symelorEPlexGrouper1.Location = new System.Drawing.Point(20, 223);
            this.symelorEPlexGrouper1.Name = "symelorEPlexGrouper1";
            this.symelorEPlexGrouper1.Padding = new System.Windows.Forms.Padding(20);
            this.symelorEPlexGrouper1.PaintGroupBox = false;
            this.symelorEPlexGrouper1.RoundCorners = 10;
            this.symelorEPlexGrouper1.ShadowColor = System.Drawing.Color.DarkGray;
            this.symelorEPlexGrouper1.ShadowControl = false;
            this.symelorEPlexGrouper1.ShadowThickness = 3;
            this.symelorEPlexGrouper1.Size = new System.Drawing.Size(551, 108);
            this.symelorEPlexGrouper1.TabIndex = 161;
            // 
            // UCImportFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.symelorEPlexGrouper1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picbInfo);
            this.Controls.Add(this.btnImport);
            this.Name = "UCImportFrom";
            this.Size = new System.Drawing.Size(596, 396);
            this.Load += new System.EventHandler(this.UCImportFrom_Load);
            this.Controls.SetChildIndex(this.lblUCTitle, 0);
            this.Controls.SetChildIndex(this.picbUCIcon, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.btnImport, 0);
            this.Controls.SetChildIndex(this.picbInfo, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.symelorEPlexGrouper1, 0);
            this.picbUCIcon.EndInit();
            this.picbInfo.EndInit();
            this.symelorEPlexGrouper1.ResumeLayout(false);
            this.symelorEPlexGrouper1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Stays false until OnLoaded runs, which keeps TextChanged from saving while Load is still
        /// filling the text box.
        /// </summary>
        private bool m_Loaded = false;
        public UCImportFrom()
		{
			InitializeComponent();
		}

        private void UCImportFrom_Load(object sender, EventArgs e)
        {
            m_Loaded = false;
            this.picbInfo.SetTransparency();

            // A non-empty global folder is stored in AppSettings before display, so it becomes the
            // saved path.
            if (!String.IsNullOrEmpty(GlobalValues.gstrEplexStandardMUSyncFolder))
                AppSettings.DataTransferPath = GlobalValues.gstrEplexStandardMUSyncFolder;

            this.ktbImportFrom.Text = AppSettings.DataTransferPath;

            // Subscribing to Idle defers OnLoaded until the message queue empties after Load has
            // finished.
            Application.Idle += new EventHandler(this.OnLoaded);
        }

        private void OnLoaded(Object sender, EventArgs args)
        {
            // Unsubscribing first makes OnLoaded run only once; a new delegate removes the old one
            // because delegates compare equal by target and method.
            Application.Idle -= new EventHandler(this.OnLoaded);
            m_Loaded = true;
        }
        
		private void btnImportFromBrowse_Click(object sender, System.EventArgs e)
		{
			fbdImportFrom.Description = "Select the folder containing E-Plex Data";
			if (fbdImportFrom.ShowDialog() == DialogResult.OK)
			{
				ktbImportFrom.Text = fbdImportFrom.SelectedPath;
				// Setting the text above already raises TextChanged, which saves the path too once
				// the control is loaded.
				AppSettings.DataTransferPath = this.ktbImportFrom.Text;
			}
			fbdImportFrom.Dispose();
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
            // Only empty text is rejected here; a blank or malformed path goes on to
            // DirectoryInfo.
            if (ktbImportFrom.Text.Length <= 0)
            {
                MessageBox.Show("Please enter a data path (\"Import From/To\")",
                    GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;            
            }
			//Create a DirectoryInfo object
			DirectoryInfo di = new DirectoryInfo(ktbImportFrom.Text);
			if(!Directory.Exists(ktbImportFrom.Text))
			{
				// If the user declines to create the folder, the method returns and no exchange
				// happens.
				if (MessageBox.Show("Directory " + di.FullName + " Does not exist" + "\n" 
													+ "Would you like to create it now?", 
					GlobalValues.AppHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					di.Create();
				}
				else 
				{
					return;
				}
			}
			// The wait cursor is shown while ExchangeData runs and is reset afterwards.
			Cursor.Current = Cursors.WaitCursor;
			ExchangeData(di);
			Cursor.Current = Cursors.Default;
		}

        private void ktbImportFrom_TextChanged(object sender, EventArgs e)
        {
            if (m_Loaded)
                AppSettings.DataTransferPath = this.ktbImportFrom.Text;
        }
	}
}
