/*
 * A control that lets the user check doors in a tree and download each one's data through a
 * handler the caller supplies. The constructor picks a tree type from GlobalValues.SystemType,
 * places it in the "Doors" grouper and fills it. Load then wires the tree's callbacks for Esc,
 * edits, the checked-door count and rejected checks. Download walks the checked IDs in order,
 * calls the handler once per door, marks each success in the tree and advances the progress bar,
 * stopping at the first zero return or raised global error. Refresh, Delete All and the icon
 * overlay each change the tree or the screen around it.
 */
using System;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using System.Windows.Forms;

namespace EVVETIA.TalveVel
{
    public partial class UCDownloadDoorsFromClient : UCTalveVelBase
    {
        /// <summary>
        /// The returned int is the only result the download loop reads: zero aborts the batch, and
        /// any other value counts as success.
        /// </summary>
        public delegate int DispatchGetDoorInfoEventHandler(UInt32 DoorID);
        public event DispatchGetDoorInfoEventHandler DispatchGetDoorInfoEvent;
        /// <summary>
        /// Null whenever the icon overlay is not on screen. btnIcons_Click creates it only when
        /// null, and CloseIconDisplay disposes it and resets it to null.
        /// </summary>
        private UCIcons m_UCIcons = null;
        /// <summary>
        /// Saved here but used only in Load, where true expands every node once the tree is wired.
        /// </summary>
        private bool m_ExpandTree = false;
        private const string SelectInstruction = "Select the doors from the list below that you wish\r\nto download. Then click <Download> to begin.";

        /// <summary>
        /// InitializeComponent must run first because the tree is placed inside
        /// symelorEPlexGrouper1, which it creates. With a null handler, nothing is subscribed, and
        /// Download just clears the checks.
        /// </summary>
        public UCDownloadDoorsFromClient(DispatchGetDoorInfoEventHandler GetDoorInfoHandler, bool ExpandTree)
        {
            InitializeComponent();
            m_ExpandTree = ExpandTree;
            if (GetDoorInfoHandler != null)
            {
                this.DispatchGetDoorInfoEvent += new DispatchGetDoorInfoEventHandler(GetDoorInfoHandler);
            }

            // Create tree control based on system type
            switch (GlobalValues.SystemType)
            {
                // Only these three system types are handled; any other makes the constructor
                // throw, so no control is built.
                case SystemTypes.Enterprise:
                    ucDoorsTree1 = new UCDoorsTree_Enterprise();
                    break;
                case SystemTypes.FIPS:
                    ucDoorsTree1 = new UCDoorsTree_FIPS();
                    break;
                case SystemTypes.Standard:
                    ucDoorsTree1 = new UCDoorsTree_Standard();
                    break;
                default:
                    throw new NotImplementedException("UCDownloadDoorsFromClient received invalid system type");
            }
            ucDoorsTree1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left)
                            | AnchorStyles.Right
                            | AnchorStyles.Top;
            ucDoorsTree1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            ucDoorsTree1.BorderStyle = BorderStyle.FixedSingle;
            // Left null until Load installs the real Esc handler.
            ucDoorsTree1.KeyPressNotification = null;
            ucDoorsTree1.Location = new System.Drawing.Point(23, 57);
            ucDoorsTree1.Name = "ucDoorsTree1";
            ucDoorsTree1.Operation = DoorTreeOperation.Download;
            ucDoorsTree1.Size = new System.Drawing.Size(312, 127);
            ucDoorsTree1.TabIndex = 1;
            // The tree is created in code rather than in the designer, so ucDoorsTree1 is assigned
            // only here.
            symelorEPlexGrouper1.Controls.Add(ucDoorsTree1);
            ucDoorsTree1.BackGroundColor = GlobalValues.DefaultBackColor;

            ListDoorThread();
        }

        /// <summary>
        /// Despite the name, no thread is started: the tree is filled on the calling thread.
        /// </summary>
        private void ListDoorThread()
        {
            ucDoorsTree1.PopulateDoorsTree();
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DownloadSelectedDoors();
        }

        /// <summary>
        /// Runs the whole download on the UI thread. Progress appears only because the loop forces
        /// repaints with Update and Refresh.
        /// </summary>
        private void DownloadSelectedDoors()
        {
            int iRetCode = -1;
            bool bDownLoadAborted = false;

            // The limit is inclusive: 100 checked doors proceed and 101 are refused. On refusal,
            // the checks and buttons are left as they were.
            if (ucDoorsTree1.CheckedDoorCount > 100) 
            {
                MessageBox.Show("Only 100 doors can be downloaded at a time.", "Maximum limit reached", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Disable these buttons to avoid any unnecessary inputs are provided (may cause app instability)
                btnDownload.Enabled = false;
                // Both buttons stay disabled until the end of this method. The abort path returns
                // early, so it re-enables them itself.
                btnRefresh.Enabled = false;

                if (GlobalValues.isConnected)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string strDoorList = "";
                    // Returns comma-separated IDs and fills strDoorList with names through ref.
                    // Both are split on commas and paired by index, so they must list the same
                    // doors in the same order.
                    string CheckedIDs = ucDoorsTree1.CheckedDoorIDs(ref strDoorList);
                    // An empty or blank ID string means nothing is checked.
                    if (CheckedIDs.Trim() != "")
                    {
                        char[] cDelimiters = new char[1] { ',' };
                        String[] DoorIDs = CheckedIDs.Split(cDelimiters);
                        String[] DoorIDNames = strDoorList.Split(cDelimiters);

                        //Download the door data into local storage
                        if (this.DispatchGetDoorInfoEvent != null)
                        {
                            // DoorIndex is 1-based: the name is read at DoorIndex-1, and the bar
                            // starts at 1. Trace for 3 doors: Maximum is 3, the bar is set to 1,
                            // then 1, 2 and 3 after each success, because of the post-increment,
                            // so it reaches 3 only after the last door.
                            int DoorIndex = 1;

                            progressBar1.Show();
                            progressBar1.Maximum = DoorIDs.Length;
                            EPLEXStaticUtilities.SetProgressBarValue(DoorIndex, ref progressBar1);
                            foreach (string doorID in DoorIDs)
                            {
                                lblInfo.Text = "Downloading: " + DoorIDNames[DoorIndex - 1];
                                lblInfo.Update();

                                // Convert.ToUInt32 throws on a non-numeric or out-of-range ID, and
                                // nothing here catches it.
                                iRetCode = this.DispatchGetDoorInfoEvent(Convert.ToUInt32(doorID));

                                // Check for abort conditions and abend if so
                                if (iRetCode == 0 || GlobalValues.bErrorRaised)
                                {
                                    // On abort, the checks are kept because the method returns
                                    // before UnCheckAll. Doors downloaded earlier in the batch
                                    // keep their downloaded mark.
                                    bDownLoadAborted = true;
                                    progressBar1.Hide();
                                    Cursor.Current = Cursors.Default;                                    
                                    // The global error flag is cleared so the next operation does
                                    // not see this failure.
                                    GlobalValues.bErrorRaised = false;
                                    // Buttons need to be enabled to provide a completion state to the screen
                                    btnDownload.Enabled = true;
                                    btnRefresh.Enabled = true;
                                    lblInfo.Text = "Done";
                                    lblInfo.Refresh();
                                    return;
                                }
                                else
                                {
                                    // Updating "Downloaded" image in GUI, cause no abend
                                    ucDoorsTree1.SetAsDownLoaded(doorID);
                                    // The mark and progress step happen only after a nonzero
                                    // return with no raised error.
                                    EPLEXStaticUtilities.SetProgressBarValue(DoorIndex++, ref progressBar1);
                                }
                                // Repaints the whole control between doors, because the busy UI
                                // thread would not repaint on its own.
                                this.Refresh();
                            }
                            progressBar1.Hide();
                            if (bDownLoadAborted == false)
                            {
                                lblInfo.Text = "Done";
                                lblInfo.Refresh();
                                // The count is read before UnCheckAll, so it is the number of
                                // doors checked at the start. Exactly 1 selects the singular
                                // wording.
                                String message = "Operation Complete: " +  ucDoorsTree1.CheckedDoorCount.ToString();
                                if (ucDoorsTree1.CheckedDoorCount == 1)
                                { message += " door downloaded.\nThis door must now be programmed."; }
                                else{ message += " doors downloaded.\nThese doors must now be programmed.";}
                                MessageBox.Show(message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("No doors selected.", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    //After download unchecks everything
                    ucDoorsTree1.UnCheckAll();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MessageBox.Show("No Connection Found to the Server.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                // The flag reset and button re-enabling here cover every path that reaches this
                // point.
                GlobalValues.bErrorRaised = false;
                btnDownload.Enabled = true;
                btnRefresh.Enabled = true;
            }
        }


        /// <summary>
        /// updates instructions in the absence of error messages
        /// </summary>
        private void ReactToTreeDirty()
        {
            // Use instruction to set a 'go' message
            lblInfo.Text = SelectInstruction;
            lblInfo.Refresh();
        }

        /// <summary>
        /// called by child tree when a key is pressed
        /// </summary>
        private void KeyPressNotification(KeyPressEventArgs e)
        {
            // Check for an esc key press from either of tree controls
            if (e.KeyChar == 27)		// Esc key ?
            {
                // return to main menu
                this.CloseUC();
            }
        }

        /// <summary>
        /// form load
        /// </summary>
        private void UCDownloadDoorsFromClient_Load(object sender, EventArgs e)
        {
            // set the com button transparency colours and backgrounds
            kpbInfo.SetTransparency();
            kpbInfo2.SetTransparency();

            // Icon list not yet displayed
            m_UCIcons = null;

            // Install child tree controls key press notifier
            ucDoorsTree1.KeyPressNotification = new KeypressNotification(KeyPressNotification);
            // When the tree changes, this restores the instruction text, replacing "Downloading:
            // ..." or "Done".
            ucDoorsTree1.DirtyTreeNotice = new GeneralNotification(ReactToTreeDirty);

            // Repeats the constructor's Download setting before checkboxes and images are switched
            // on.
            ucDoorsTree1.Operation = DoorTreeOperation.Download;
            ucDoorsTree1.HasCheckBoxes(true);
            ucDoorsTree1.SetTreeWithImages();

            //Set instructions
            lblUCTitle.Text = "Select doors to download from Host PC";
            lblInfo.Text = UCDownloadDoorsFromClient.SelectInstruction;
            lblInfo.Refresh();
            picbUCIcon.SetTransparency();

            // Install doors tree check count control
            ucDoorsTree1.NotifyCheckedDoorCountProc = new UCDoorsTree.NotifyCheckedDoorCount(UpdateCheckedDoorCount);
            // The tree calls this when a check is rejected; the alert text refers to the 100-door
            // limit.
            ucDoorsTree1.NotifyCheckCanceledProc = new UCDoorsTree.NotifyCheckCanceled(DisplayCheckCanceledAlert);

            // Expand all nodes ?
            if (m_ExpandTree)
            {
                ucDoorsTree1.ExpandAllNodes();
            }

        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            DownloadSelectedDoors();
        }

        /// <summary>
        /// Messages from MobileTalkToServer during a list refresh are ignored.
        /// </summary>
        private void DownloadMessageEventHandler(MobileTalkToServerEvents eEvent, string MsgData, string SiteName, string DoorName)
        {
            
        }

        private void refreshList()
        {
            if (GlobalValues.isConnected)
            {
                // Blocks the UI thread while the list is requested.
                MobileTalkToServer mobileTalk = new MobileTalkToServer(DownloadMessageEventHandler, GlobalValues.SessionConduit);
                mobileTalk.DownloadDoorsList();
                // WaitOne blocks until the semaphore can be taken, and Release gives it back at
                // once. The pair only waits out any current holder before the tree is refilled.
                GlobalValues.SemSaveDoorListOnFile.WaitOne();
                GlobalValues.SemSaveDoorListOnFile.Release();
                ListDoorThread();
            }
            else
            {
                MessageBox.Show("No Connection Found to the Server.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Destroys the icon list if it is displayed
        /// </summary>
        private bool CloseIconDisplay()
        {
            // Returns true only if an overlay existed. The overlay calls this through its CloseUC
            // request, and the buttons are re-enabled then.
            bool IsClosed = false;
            if (m_UCIcons != null)
            {
                m_UCIcons.Dispose();
                m_UCIcons = null;
                EnableButtons(true);
                IsClosed = true;
            }
            return IsClosed;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            refreshList();
        }

        private void UCDownloadDoorsFromClient_Paint(object sender, PaintEventArgs e)
        {

        }

        private void EnableButtons(bool Enabled)
        {
            // Reaches only the direct children of this control. btnClear sits inside the grouper,
            // so it is not affected.
            foreach (Control spinner in this.Controls)
            {
                if (spinner is Button)
                {
                    spinner.Enabled = Enabled;
                }
            }
        }

        private void btnIcons_Click(object sender, EventArgs e)
        {
            if (m_UCIcons == null)
            {
                // Gives the overlay four icon kinds to show, in this order.
                int[] iOrder = new int[4] { 
                (int) DoorIcon.IconOrder.IO_DOWNLOADED, 
                (int) DoorIcon.IconOrder.IO_DEFAULT,
                (int) DoorIcon.IconOrder.IO_SELECTABLE,
                (int) DoorIcon.IconOrder.IO_NOT_SELECTABLE
                };

                m_UCIcons = new UCIcons(iOrder);
                m_UCIcons.BorderStyle = BorderStyle.FixedSingle;

                int iParentHeight = this.Height;
                //User control size 90% of calling control
                int iSq = m_UCIcons.PercentSize = 90;
                m_UCIcons.Name = "m_UCIcons";
                m_UCIcons.CloseUC = new CloseRequest(CloseIconDisplay);
                m_UCIcons.Size = new System.Drawing.Size(
                (this.Size.Width * iSq) / 100, (iParentHeight * iSq) / 100);

                //create the control on screen
                int iPosX = (this.Size.Width - m_UCIcons.Size.Width) / 2;
                int iPosY = (iParentHeight - m_UCIcons.Size.Height) / 2;
                m_UCIcons.Location = new System.Drawing.Point(iPosX, iPosY);
                m_UCIcons.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left)
                                | AnchorStyles.Right)
                                | AnchorStyles.Top);

                // The overlay is added to this control and brought in front of it. The buttons
                // stay disabled until CloseIconDisplay runs.
                this.Controls.Add(m_UCIcons);
                m_UCIcons.BringToFront();

                EnableButtons(false);
                this.Refresh();

            }
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Cancel is the default button. Any result other than OK shows the cancelled message,
            // and no file is touched.
            if (MessageBox.Show(this, EVVETIA.TalveVel.PLayer.Properties.Resources.strConfirmDeleteAllDoors, GlobalValues.AppHeader, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // Deletes every file in DataPath whose name starts with either prefix. A failed
                // delete throws and stops the loop, and the tree images are then not reset.
                string[] doorFiles = System.IO.Directory.GetFiles(GlobalValues.DataPath, "MUGetDoorInfoResponse*");
                foreach (string file in doorFiles)
                {
                    System.IO.File.Delete(file);
                }
                doorFiles = System.IO.Directory.GetFiles(GlobalValues.DataPath, "MUGetDoorUsersResponse*");
                foreach (string file in doorFiles)
                {
                    System.IO.File.Delete(file);
                }
                // Resets the tree icons so they no longer show doors as downloaded.
                this.ucDoorsTree1.ResetAllImages();
            }
            else
            {
                MessageBox.Show(this, EVVETIA.TalveVel.PLayer.Properties.Resources.StrOperationCancelled, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
        }

        /// <summary>
        /// check escape key pressed
        /// </summary>
        private void UCDownloadDoorsFromClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check for an esc key press
            if (e.KeyChar == 27)		// Esc key ?
            {
                // return to main menu
                this.CloseUC();
            }
        }

        /// <summary>
        /// clear button pressed
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clear doors check boxes
            ucDoorsTree1.UnCheckAll();
        }

        /// <summary>
        /// update the door count label to match reality 
        /// </summary>
        private void UpdateCheckedDoorCount(int NewVal)
        {
            // Called by the tree with its new checked count.
            lblCheckedDoors.Text = "Selected Doors: " + NewVal.ToString();
        }
        private void DisplayCheckCanceledAlert()
        {
            MessageBox.Show("Selection canceled - Door Limit Exceeded\nThis selection would result in more than 100 doors being selected.",
                                GlobalValues.AppHeader,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
        }
    }
}
