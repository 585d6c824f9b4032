/*
 * Copies exported files from a folder the caller picks into the application's data path, and sends
 * lock audit stores back the other way. ExchangeData passes every MUGet*.Enc file to
 * FileTools.CopyFiles, then a login response taken from the folder or picked in a dialog. Only
 * when that first copy succeeds does it go on to the audit response stores in the data path. It
 * reads each one into one of two shared global audit sets, chosen by the lock family coded in its
 * name, copies files not yet exported back to the folder, and marks their rows as exported. It
 * ends by copying an audit header XML file back and showing whether the transfer completed or was
 * cancelled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel
{
	public class UCImportFrom_Enterprise : UCImportFrom
	{
        #region Form Code
        /// <summary>
        /// Designer container; Dispose checks it for null before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer container before the base control; when disposing is false only
		/// the base runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion

        /// <summary>
        /// Every exception is caught and shown in a message box inside this method, so nothing
        /// reaches the caller and the cursor reset at the end always runs.
        /// </summary>
        protected override void ExchangeData(DirectoryInfo di)
        {
            // Shown for the whole transfer; it is restored only at the end of the method.
            Cursor.Current = Cursors.WaitCursor;
            bool bFailure = false;

            try
            {
                string sDestPath = GlobalValues.DataPath;
                // Searched in the chosen folder; the audit stores further down are searched in the
                // data path.
                FileInfo[] aFiles = di.GetFiles("MUGet*.Enc");

                // Created here so the copy below has a target on a first run.
                if (!(System.IO.Directory.Exists(sDestPath)))
                {
                    System.IO.Directory.CreateDirectory(sDestPath);
                }

                // A false result skips the login and audit steps and leads to the Transfer
                // Cancelled message.
                bFailure = !(FileTools.CopyFiles(aFiles, sDestPath));

                if (!bFailure)
                {
                    aFiles = di.GetFiles("MULoginResponse.Enc");
                    if (aFiles.Length > 0)
                    {
                        // The result of this copy is not checked, so a failure here still ends
                        // with Transfer Complete.
                        FileTools.CopyFiles(aFiles, sDestPath);
                    }
                    else
                    {
                        // Without a login file in the folder the user points at the one the
                        // Host PC exported; Cancel goes on without it.
                        PLayer.FormBrowseForOperatorFile frmLogin = new PLayer.FormBrowseForOperatorFile();
                        if (frmLogin.ShowDialog(this) == DialogResult.OK)
                            FileTools.CopyFiles(frmLogin.OperatorFilePath, sDestPath);
                        // Disposed after either dialog result.
                        frmLogin.Dispose();
                    }
                }
                

                // Copy audit report
                if (!bFailure)
                {
                    DirectoryInfo dataDir = new DirectoryInfo(sDestPath);
                    string sSearchPatternAudit = "MUSaveDoorsAuditsResponse_";

                    // Looks in the data path, not the import folder, because the audit stores are
                    // sent back to the import folder from here.
                    aFiles = dataDir.GetFiles(sSearchPatternAudit + "???????????????????????????????????????????.Enc");
                    try
                    {
                        // Created on first use and kept in GlobalValues, so later imports reuse
                        // the same sets; each file is read into their first table.
                        if (GlobalValues.CurrentDoorAuditSet_Enterprise == null)
                        {
                            GlobalValues.CurrentDoorAuditSet_Enterprise = new DoorAuditInfoSet_Enterprise();
                        }
                        if (GlobalValues.CurrentDoorAuditSet_Enterprise_950 == null)
                        {
                            GlobalValues.CurrentDoorAuditSet_Enterprise_950 = new DoorAuditInfoSet_Enterprise_950();
                        }

                        foreach (FileInfo fi in aFiles)
                        {
                            // Start of the key that follows the prefix; GetFiles has already
                            // matched the prefix at the start of the name.
                            Int32 iExtIndex = fi.Name.IndexOf(sSearchPatternAudit, 0) + sSearchPatternAudit.Length;

                            // Takes the two characters at offset 40 of the key and parses them as
                            // a decimal number for the lock family. Non-digits throw
                            // FormatException, which the empty catch below swallows; that ends the
                            // loop for the remaining files without a message.
                            string sProductCode = fi.Name.Substring(iExtIndex + 40, 2);
                            EPLEXLockFamilies enumLockVersion = (EPLEXLockFamilies)(UInt32)Convert.ToUInt32(sProductCode);
                            // Families other than these two are skipped and stay in the data path.
                            if (enumLockVersion == EPLEXLockFamilies.EPLEX5700)
                            {
                                DBStore_Enterprise ConfigStore = new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
                                DBStore DataStore = ConfigStore.DataStore as DBStore;
                                // Runs from Length - 47 to Length - 4, so the store name is the
                                // text between the prefix and the ".Enc" extension.
                                DataStore.DBName = fi.Name.Substring((fi.Name.Length - 47), 43);
                                DataStore.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0];
                                DataStore.Read();
                                if (GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0].Rows.Count > 0)
                                {
                                    // Only the first row is checked; -1 means this audit was
                                    // already exported by an earlier import.
                                    int iAudit = Convert.ToInt32(GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0].Rows[0]["LOCKAUDITID"]);
                                    if (iAudit != -1)
                                    {
                                        // Copies the store back into the chosen folder; rows are
                                        // marked only when this copy succeeds.
                                        bool bCopySuccessful = FileTools.CopyFiles(fi.FullName, di.FullName);
                                        if (bCopySuccessful)
                                        {
                                            foreach (DataRow dtRow in GlobalValues.CurrentDoorAuditSet_Enterprise.Tables[0].Rows)
                                            {
                                                // Every row gets -1 so the next import sees the
                                                // first row as exported and skips the copy.
                                                dtRow["LOCKAUDITID"] = (Int32)(-1);
                                            }
                                            // Writes the marks back into the same store in the
                                            // data path.
                                            DataStore.Save();
                                        }
                                    }
                                }
                            }
                            else if (enumLockVersion == EPLEXLockFamilies.EPLEX950)
                            {
                                // Same steps as the 5700 branch, using the separate 950 audit set.
                                DBStore_Enterprise ConfigStore = new DBStore_Enterprise(ConduitRemoting.MUSaveDoorsAuditsResponse);
                                DBStore DataStore = ConfigStore.DataStore as DBStore;
                                DataStore.DBName = fi.Name.Substring((fi.Name.Length - 47), 43);
                                DataStore.DBTable = GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0];
                                DataStore.Read();
                                if (GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0].Rows.Count > 0)
                                {
                                    int iAudit = Convert.ToInt32(GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0].Rows[0]["LOCKAUDITID"]);
                                    if (iAudit != -1)
                                    {
                                        bool bCopySuccessful = FileTools.CopyFiles(fi.FullName, di.FullName);
                                        if (bCopySuccessful)
                                        {
                                            foreach (DataRow dtRow in GlobalValues.CurrentDoorAuditSet_Enterprise_950.Tables[0].Rows)
                                            {
                                                dtRow["LOCKAUDITID"] = (Int32)(-1);
                                            }
                                            DataStore.Save();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // The header file is copied back only when GetFiles finds it exactly once.
                    dataDir = new DirectoryInfo(sDestPath);
                    sSearchPatternAudit = "AuditHeaders5700.xml";
                    aFiles = dataDir.GetFiles(sSearchPatternAudit);
                    if (aFiles.Length == 1)
                    {
                        FileTools.CopyFiles(aFiles[0].FullName, di.FullName);
                    }
                }

                // Repaints the control before the message box blocks.
                Refresh();

                // bFailure can only come from the MUGet*.Enc copy; later failures are caught and
                // shown as errors instead.
                if (bFailure)
                {
                    MessageBox.Show("Transfer Cancelled", GlobalValues.AppHeader,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("Transfer Complete", GlobalValues.AppHeader,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, GlobalValues.AppHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show(ex.Message, GlobalValues.AppHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GlobalValues.AppHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            Cursor.Current = Cursors.Default;
        }
		#endregion
    }
}
