/*
 * A modal dialog for choosing a login response file: the user browses with a standard open-file
 * dialog, and the chosen path appears in a read-only box. The browse handler stores the full path
 * and its file-name part in two fields, which the read-only properties expose. The result starts
 * as Cancel. On OK, the click handler checks that a file was chosen and that its name matches one
 * fixed name, ignoring case. Only a passing check sets the OK result that closes the dialog.
 */
#region Namespace Inclusions
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
#endregion

namespace EVVETIA.TalveVel.PLayer
{
	/// <summary>
	/// Modal picker for the operator login response file; callers read OperatorFilePath and
	/// OperatorFileName only after DialogResult is OK.
	/// </summary>
	public class FormBrowseForOperatorFile : ACSEPlexBaseForm 
	{
		// Class level declarations...
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox ktbOperatorFilePath;
		private System.Windows.Forms.Button btnBrowse;
		/// <summary>
		/// Holds the full path from the last accepted browse; its emptiness is how btnOK_Click
		/// tells that nothing was chosen.
		/// </summary>
		private string m_OperatorFilePath = String.Empty;
		private System.Windows.Forms.Label lblFrmTitle;
		private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox hpbIcon;
		private SymelorEPlexGrouper symelorEPlexGrouper1;
		private System.Windows.Forms.Label label1;
		private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox picbInfo;
		/// <summary>
		/// Always set together with m_OperatorFilePath, as its last path segment.
		/// </summary>
		private string m_OperatorFileName = string.Empty;

		public FormBrowseForOperatorFile()
		{
			InitializeComponent();
			this.m_OperatorFilePath = string.Empty;
			this.m_OperatorFileName = String.Empty;
			// Starts as Cancel so closing the window any other way than OK reports Cancel.
			this.DialogResult = DialogResult.Cancel;
		}

		private void FormBrowseForOperatorFile_Load(object sender, EventArgs e)
		{
			// Esc triggers btnCancel, which closes with the Cancel result set in the constructor.
			this.CancelButton = this.btnCancel;
			this.hpbIcon.SetTransparency();
			this.picbInfo.SetTransparency();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The flag lets each later check run only when earlier ones passed, so at most one
			// message box appears per click.
			bool error = false;
			// Path stays empty until the browse dialog returns OK, so this catches OK pressed
			// before any file was picked.
			if ((this.m_OperatorFilePath.Length <= 0))
			{
				error = true;
				MessageBox.Show("No file selected");
			}
			// The file dialog filter can be bypassed by typing a name, so the name is checked
			// again here, ignoring case.
			if (((error == false) 
				 && (this.m_OperatorFileName.ToUpper() != "MULOGINRESPONSE.ENC")))
			{
				error = true;
				MessageBox.Show("Invalid file selected");
			}
			if ((error == false))
			{
				// Setting OK here is what lets the caller accept the chosen file and closes the modal
				// dialog (a second Close would start the base form's fade-out again and lose the
				// OK under Mono); any earlier failure leaves the dialog open.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog frm = new OpenFileDialog();
			// The single filter pattern is the exact file name, so by default the dialog lists
			// only files with that name.
			frm.Filter = "Login Files (MULoginResponse.Enc)|MULoginResponse.Enc";
			DialogResult ret = frm.ShowDialog();
			// A cancelled browse keeps the previous selection unchanged.
			if (ret == DialogResult.OK)
			{
				this.m_OperatorFilePath = frm.FileName;
				// For example, "C:\data\muloginresponse.enc" gives "muloginresponse.enc", which
				// upper-cases to "MULOGINRESPONSE.ENC" and passes the OK check.
				this.m_OperatorFileName = System.IO.Path.GetFileName(this.m_OperatorFilePath);
				// The box is read-only, so this assignment is the only way its shown text changes.
				this.ktbOperatorFilePath.Text = this.m_OperatorFilePath;
			}
		}

		/// <summary>
		/// Returns an empty string unless a browse was accepted.
		/// </summary>
		public string OperatorFilePath
		{
			get
			{
				return this.m_OperatorFilePath;
			}
		}

		public string OperatorFileName
		{
			get 
			{
				return this.m_OperatorFileName;
			}
		}

        #region Dispose Logic

        /// <summary>
        /// The container is released only on explicit disposal; the base form handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null) { this.components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        #endregion // Dispose Logic

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVVETIA.TalveVel.PLayer.FormBrowseForOperatorFile));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.ktbOperatorFilePath = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblFrmTitle = new System.Windows.Forms.Label();
			this.hpbIcon = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
			this.symelorEPlexGrouper1 = new EVVETIA.TalveVel.PLayer.SymelorEPlexGrouper();
			this.label1 = new System.Windows.Forms.Label();
			this.picbInfo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.hpbIcon)).BeginInit();
			this.symelorEPlexGrouper1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picbInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(475, 229);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(475, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ktbOperatorFilePath
			// 
			this.ktbOperatorFilePath.Location = new System.Drawing.Point(11, 36);
			this.ktbOperatorFilePath.Name = "ktbOperatorFilePath";
			this.ktbOperatorFilePath.ReadOnly = true;
			this.ktbOperatorFilePath.Size = new System.Drawing.Size(359, 20);
			this.ktbOperatorFilePath.TabIndex = 2;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(385, 34);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(29, 23);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblFrmTitle
			// 
			this.lblFrmTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFrmTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblFrmTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.lblFrmTitle.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblFrmTitle.Location = new System.Drawing.Point(77, 20);
			this.lblFrmTitle.Name = "lblFrmTitle";
			this.lblFrmTitle.Size = new System.Drawing.Size(428, 22);
			this.lblFrmTitle.TabIndex = 4;
			this.lblFrmTitle.Text = "Find Login File";
			this.lblFrmTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// hpbIcon
			// 
			this.hpbIcon.BackColor = System.Drawing.Color.Transparent;
			this.hpbIcon.Image = global::EVVETIA.TalveVel.PLayer.Properties.Resources.browse;
			this.hpbIcon.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.hpbIcon.Location = new System.Drawing.Point(10, 8);
			this.hpbIcon.Name = "hpbIcon";
			this.hpbIcon.Size = new System.Drawing.Size(33, 33);
			this.hpbIcon.TabIndex = 5;
			this.hpbIcon.TabStop = false;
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
			this.symelorEPlexGrouper1.Controls.Add(this.ktbOperatorFilePath);
			this.symelorEPlexGrouper1.Controls.Add(this.btnBrowse);
			this.symelorEPlexGrouper1.CustomGroupBoxColor = System.Drawing.Color.White;
			this.symelorEPlexGrouper1.GroupImage = null;
			this.symelorEPlexGrouper1.GroupTitle = "Login File Location";
			this.symelorEPlexGrouper1.Location = new System.Drawing.Point(22, 175);
			this.symelorEPlexGrouper1.Name = "symelorEPlexGrouper1";
			this.symelorEPlexGrouper1.Padding = new System.Windows.Forms.Padding(20);
			this.symelorEPlexGrouper1.PaintGroupBox = false;
			this.symelorEPlexGrouper1.RoundCorners = 10;
			this.symelorEPlexGrouper1.ShadowColor = System.Drawing.Color.DarkGray;
			this.symelorEPlexGrouper1.ShadowControl = false;
			this.symelorEPlexGrouper1.ShadowThickness = 3;
			this.symelorEPlexGrouper1.Size = new System.Drawing.Size(440, 90);
			this.symelorEPlexGrouper1.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Location = new System.Drawing.Point(55, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(354, 80);
			this.label1.TabIndex = 11;
			this.label1.Tag = "InfoLabel";
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// picbInfo
			// 
			this.picbInfo.BackColor = System.Drawing.Color.Transparent;
			this.picbInfo.Image = ((System.Drawing.Image)(resources.GetObject("picbInfo.Image")));
			this.picbInfo.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.picbInfo.Location = new System.Drawing.Point(12, 68);
			this.picbInfo.Name = "picbInfo";
			this.picbInfo.Size = new System.Drawing.Size(25, 25);
			this.picbInfo.TabIndex = 161;
			this.picbInfo.TabStop = false;
			// 
			// FormBrowseForOperatorFile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(561, 279);
			this.Controls.Add(this.picbInfo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.symelorEPlexGrouper1);
			this.Controls.Add(this.hpbIcon);
			this.Controls.Add(this.lblFrmTitle);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBrowseForOperatorFile";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "E-Plex PC M-Unit";
			this.TransparencyKey = System.Drawing.Color.Yellow;
			this.Load += new System.EventHandler(this.FormBrowseForOperatorFile_Load);
			((System.ComponentModel.ISupportInitialize)(this.hpbIcon)).EndInit();
			this.symelorEPlexGrouper1.ResumeLayout(false);
			this.symelorEPlexGrouper1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picbInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion


	}
}
