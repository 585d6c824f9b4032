/*
 * Dialog that sends a chosen firmware file to a lock on a background thread. Browsing picks a file
 * with filters for the selected lock type and keeps the 0-based filter index in
 * PrefsXML.FWFilesIndex. Start disables the controls and builds a FIPS or Standard lock interface.
 * Progress reports come back through Invoke, and each report's return value tells the update
 * whether to go on. Completion comes back through BeginInvoke. Closing while m_Thread is set only
 * raises m_StopRequested; the dialog closes itself once the update reports completion.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Sends a firmware file to a lock: FIPS (a 5800 firmware or bootloader .bin, through
    /// LockInterface_FIPS) or Standard (a model's FW .enc, with the model's BFW bootstrapper file
    /// from the same folder, through LockInterface_Standard). The kind of file chosen in the file
    /// picker is kept as PrefsXML.FWFilesIndex.
    /// </summary>
    public class FormUpdateFirmware : Form
    {
        /// <summary>
        /// The file picker's choices by lock type, in the order of kcbSelectSystemType; a Standard
        /// firmware file is sent with the bootstrapper file of the same model.
        /// </summary>
        private static readonly string[] FipsFilters = { GlobalValues.FindFilter5800FW, GlobalValues.FindFilter5800Boot };
        /// <summary>
        /// Entry i here and entry i in StandardBootFilters describe the same model, so the two
        /// arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] StandardFilters = { GlobalValues.FindFilter5000FW, GlobalValues.FindFilter3000FW,
            GlobalValues.FindFilter2000FW, GlobalValues.FindFilter2KPSFW, GlobalValues.FindFilter1500FW };
        private static readonly string[] StandardBootFilters = { GlobalValues.FindFilter5000Boot, GlobalValues.FindFilter3000Boot,
            GlobalValues.FindFilter2000Boot, GlobalValues.FindFilter2KPSBoot, GlobalValues.FindFilter1500Boot };
        /// <summary>
        /// The combo index of the "FIPS" item; index 1 is "Standard", in the order
        /// InitializeComponent adds them.
        /// </summary>
        private const int FIPS = 0;
        /// <summary>
        /// The second FIPS filter entry, which selects a bootloader update instead of a firmware
        /// update.
        /// </summary>
        private const int FipsBootloaderIndex = 1;

        private delegate bool delUpdateOverallProgress(int percent, string msg);

        /// <summary>
        /// m_Thread is non-null while an update runs; UpdateComplete clears it, and FormClosing
        /// checks it.
        /// </summary>
        private LockInterface m_LI = null;
        private Thread m_Thread = null;
        /// <summary>
        /// Set by FormClosing and read by UpdateOverallProgress, both on the UI thread.
        /// </summary>
        private bool m_StopRequested = false;

        public FormUpdateFirmware()
        {
            InitializeComponent();
            kcbSelectSystemType.SelectedIndex = FIPS;
            // Start stays off until tbFile has text; tbFile_TextChanged turns it on.
            btnStart.Enabled = false;
        }

        private bool IsFIPS
        {
            get { return kcbSelectSystemType.SelectedIndex == FIPS; }
        }

        /// <summary>
        /// The kept file kind, within the choices of the selected lock type.
        /// </summary>
        private int FileIndex
        {
            // Clamps the kept index to the current type's filters. A kept index of 4 from Standard
            // gives min(4, 1) = 1 under FIPS, the bootloader entry.
            get { return Math.Min(PrefsXML.FWFilesIndex, (IsFIPS ? FipsFilters : StandardFilters).Length - 1); }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Each entry must itself be a "description|pattern" pair for the joined Filter
                // string to be valid.
                dlg.Filter = string.Join("|", IsFIPS ? FipsFilters : StandardFilters);
                // FilterIndex is 1-based, while the kept index is 0-based.
                dlg.FilterIndex = FileIndex + 1;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    tbFile.Text = dlg.FileName;
                    PrefsXML.FWFilesIndex = dlg.FilterIndex - 1;
                }
            }
        }

        private void tbFile_TextChanged(object sender, EventArgs e)
        {
            btnStart.Enabled = tbFile.Text.Length > 0;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            ErrorInfo EI = new ErrorInfo();
            string path = tbFile.Text;
            // The index is taken here, on the UI thread, so the FIPS thread never reads the combo
            // box or the preferences.
            int index = FileIndex;

            EPLEXStaticUtilities.SetProgressBarValue(0, ref pbOverall);
            lblStatus.Text = "Updating...";
            // These controls are re-enabled only in UpdateComplete.
            btnStart.Enabled = btnBrowse.Enabled = kcbSelectSystemType.Enabled = btnClose.Enabled = false;
            m_StopRequested = false;

            if (IsFIPS)
            {
                LockInterface_FIPS li = new LockInterface_FIPS();
                // The chosen path is set as s19BLFilePath; for a firmware update it is also passed
                // to PerformUpdateFW.
                li.s19BLFilePath = path;
                m_LI = li;
                m_LI.ShowOverallProgress = new LockInterface.OverallFeedbackDelegate(InvokeUpdateOverallProgress);
                m_LI.ThreadComplete = new GeneralNotificationWithErrorInfo(InvokeUpdateComplete);
                m_Thread = new Thread(delegate()
                {
                    ErrorInfo ThreadEI = new ErrorInfo();
                    // Index 1 runs the bootloader update; index 0 runs the firmware update.
                    if (index == FipsBootloaderIndex)
                        li.PerformUpdateBootloader(ref ThreadEI);
                    else
                        li.PerformUpdateFW(index, ref ThreadEI, path);
                    // The thread reports its own completion, so UpdateComplete runs with ThreadEI.
                    li.ThreadComplete(ThreadEI);
                });
                m_Thread.IsBackground = true;
                m_Thread.Start();
            }
            else
            {
                // The bootstrapper is found by the model's BFW wildcard in the firmware file's folder.
                string bootSpec = StandardBootFilters[index].Substring(StandardBootFilters[index].IndexOf('|') + 1);
                LockInterface_Standard li = new LockInterface_Standard();
                li.s19FWFilePath = path;
                // The folder of the firmware file is joined with the part after the first '|' of
                // the boot filter. For example, D:\fw\a.enc with a filter "Boot|b*.enc" gives
                // D:\fw\b*.enc.
                li.s19BLFilePath = Path.Combine(Path.GetDirectoryName(path), bootSpec);
                m_LI = li;
                m_LI.ShowOverallProgress = new LockInterface.OverallFeedbackDelegate(InvokeUpdateOverallProgress);
                m_LI.ThreadComplete = new GeneralNotificationWithErrorInfo(InvokeUpdateComplete);
                // m_Thread holds what PerformUpdateFWFiles returns; FormClosing holds the dialog
                // open only while it is non-null.
                m_Thread = li.PerformUpdateFWFiles(ref EI);
            }
        }

        /// <summary>
        /// Called from the update thread; false asks it to stop (the dialog is being closed).
        /// </summary>
        private bool InvokeUpdateOverallProgress(int percent, string msg)
        {
            // If Invoke fails because the form is gone, the update is told to continue.
            bool retVal = true;
            try
            {
                // Invoke blocks the update thread until the UI thread has shown the progress and
                // returned !m_StopRequested.
                retVal = Convert.ToBoolean(Invoke(new delUpdateOverallProgress(UpdateOverallProgress), new object[] { percent, msg }));
            }
            catch (InvalidOperationException)
            {
                PCMUUtilities.LogError("FormUpdateFirmware InvalidOperationException in InvokeUpdateOverallProgress");
            }
            return retVal;
        }

        private bool UpdateOverallProgress(int percent, string msg)
        {
            EPLEXStaticUtilities.SetProgressBarValue(percent, ref pbOverall);
            lblStatus.Text = msg;
            lblStatus.Refresh();
            return !m_StopRequested;
        }

        private void InvokeUpdateComplete(ErrorInfo EI)
        {
            try
            {
                // BeginInvoke does not wait, so the update thread can finish without blocking on
                // the UI.
                BeginInvoke(new GeneralNotificationWithErrorInfo(UpdateComplete), new object[] { EI });
            }
            catch (InvalidOperationException)
            {
                PCMUUtilities.LogError("FormUpdateFirmware InvalidOperationException in InvokeUpdateComplete");
            }
        }

        private void UpdateComplete(ErrorInfo EI)
        {
            // Clearing m_Thread lets the next Close pass FormClosing.
            m_Thread = null;
            m_LI = null;
            btnStart.Enabled = btnBrowse.Enabled = kcbSelectSystemType.Enabled = btnClose.Enabled = true;
            if (m_StopRequested)
            {
                // A close that was held back during the update is carried out now, and the result
                // is not shown.
                Close();
                return;
            }
            if (EI.ErrorDetected)
            {
                lblStatus.Text = EI.ErrorMsg;
                MessageBox.Show(EI.ErrorMsg, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                EPLEXStaticUtilities.SetProgressBarValue(100, ref pbOverall);
                lblStatus.Text = "Update Complete";
            }
        }

        private void FormUpdateFirmware_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running update is asked to stop at its next progress report; the dialog closes
            // when it has.
            if (m_Thread != null)
            {
                m_StopRequested = true;
                // The close is cancelled; the running update sees the stop flag at its next
                // progress report.
                e.Cancel = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing goes through FormClosing, so a running update is asked to stop first.
            Close();
        }

        private EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox kcbSelectSystemType;
        private System.Windows.Forms.Label lblSelectSystemType;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox tbFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ProgressBar pbOverall;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnClose;

        #region Windows Form Designer generated code
        /// <summary>
        /// CancelButton makes Escape press btnClose; the combo items FIPS then Standard match the
        /// FIPS constant 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSelectSystemType = new System.Windows.Forms.Label();
            this.kcbSelectSystemType = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pbOverall = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSelectSystemType
            // 
            this.lblSelectSystemType.AutoSize = true;
            this.lblSelectSystemType.Location = new System.Drawing.Point(18, 21);
            this.lblSelectSystemType.Name = "lblSelectSystemType";
            this.lblSelectSystemType.Size = new System.Drawing.Size(71, 13);
            this.lblSelectSystemType.TabIndex = 0;
            this.lblSelectSystemType.Text = "System Type:";
            // 
            // kcbSelectSystemType
            // 
            this.kcbSelectSystemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbSelectSystemType.FormattingEnabled = true;
            this.kcbSelectSystemType.Items.AddRange(new object[] {
            "FIPS",
            "Standard"});
            this.kcbSelectSystemType.LoadingControl = false;
            this.kcbSelectSystemType.Location = new System.Drawing.Point(110, 18);
            this.kcbSelectSystemType.Name = "kcbSelectSystemType";
            this.kcbSelectSystemType.Size = new System.Drawing.Size(121, 21);
            this.kcbSelectSystemType.TabIndex = 1;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(18, 55);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(74, 13);
            this.lblFile.TabIndex = 2;
            this.lblFile.Text = "Firmware File:";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(110, 52);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new System.Drawing.Size(300, 20);
            this.tbFile.TabIndex = 3;
            this.tbFile.TextChanged += new System.EventHandler(this.tbFile_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(416, 50);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 24);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // pbOverall
            // 
            this.pbOverall.Location = new System.Drawing.Point(18, 92);
            this.pbOverall.Name = "pbOverall";
            this.pbOverall.Size = new System.Drawing.Size(428, 20);
            this.pbOverall.TabIndex = 5;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(18, 118);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(428, 40);
            this.lblStatus.TabIndex = 6;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(240, 166);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 24);
            this.btnStart.TabIndex = 7;
            this.btnStart.Text = "&Update";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(346, 166);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 24);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormUpdateFirmware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(464, 206);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbOverall);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.kcbSelectSystemType);
            this.Controls.Add(this.lblSelectSystemType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateFirmware";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Lock Firmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUpdateFirmware_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
