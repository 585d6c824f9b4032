using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer.Properties;

namespace EVVETIA.TalveVel
{
	/// <summary>
	/// FIPS variant of the door programming control: it swaps in the FIPS lock config and door
	/// tree, and builds the lock interface from a LockConfig_FIPS.
	/// </summary>
	public class UCProgramDoor_FIPS: UCProgramDoor
	{
        public UCProgramDoor_FIPS()
        {
            // create the LockConfig


            m_LC = new LockConfig_FIPS();


            // Initialize strings
            this.lblOverwriteCriteria.Text = "By default, the lock prevents you from changing its ID and Function.\r\nClick <Edit> if you wish to overwrite these settings.";
            AddDoorsTree(new UCDoorsTree_FIPS());
        }


        /// <summary>
        /// Runs on the programming thread, so progress and completion reach the UI only through
        /// Invoke-based delegates.
        /// </summary>
        protected override void ProgramDoorThreadProc(Object SelectedLockConfig)
        {
            // The cast throws if the caller passes anything other than a LockConfig_FIPS.
            this.m_LI = new LockInterface_FIPS((LockConfig_FIPS)SelectedLockConfig);
            if (m_LI != null)
            {
                this.m_LI.ShowOverallProgress =
                    new LockInterface.OverallFeedbackDelegate(InvokeUpdateOverallProgress);
                this.m_LI.ShowTaskProgress =
                    new LockInterface.TaskFeedbackDelegate(InvokeUpdateTaskProgress);
                // A fresh ErrorInfo is made for each run so that errors from an earlier run are
                // not reported again.
                ThreadEI = new ErrorInfo();
                this.m_LI.PerformProgramLock(this.m_OverwriteID, this.m_OverwriteModel, this.m_OverwriteFunction, ref UCProgramDoor.ThreadEI);
            }

            try
            {
                // Invoke throws InvalidOperationException when the control's handle is gone, for
                // example after the form closed mid-run; that case is logged and not rethrown.
                this.Invoke(m_SignalProgrammingCompleted, 0);
            }
            catch (InvalidOperationException)
            {
                PCMUUtilities.LogError("UCProgramDoor InvalidOperationException in ProgramDoorThreadProc");
            }
            catch (Exception ex1)
            {
                PCMUUtilities.LogError("UCProgramDoor Exception in ProgramDoorThreadProc: " + ex1.Message);
            }
            
            // Cleared last so the thread reference stays set until completion has been signalled.
            this.m_ProgramDoorThread = null;
        }

        /// <summary>
        /// Only ID and Function are shown and stored; pOverwriteModel and SendAllUsers are ignored
        /// in this variant.
        /// </summary>
        protected override void UpdateOverwriteCriteria(bool pOverwriteID, bool pOverwriteModel, bool pOverwriteFunction, bool SendAllUsers)
        {
            this.lblCriteria.Text = "Current Overwrite Selection: ";
            if (pOverwriteID && pOverwriteFunction == true)
            {
                this.lblCriteria.Text += "All";
            }
            else if (pOverwriteID == false && pOverwriteFunction == false)
            {
                this.lblCriteria.Text += "None";
            }
            else
            {
                // Reached only when exactly one of ID and Function is set, so at most one name is
                // appended.
                bool NeedsComma = false;
                if (pOverwriteID)
                {
                    this.lblCriteria.Text += "ID";
                    NeedsComma = true;
                }
                if (pOverwriteFunction)
                {
                    if (NeedsComma)
                    {
                        this.lblCriteria.Text += ", ";
                    }
                    this.lblCriteria.Text += "Function";
                }
            }

            this.m_OverwriteID = pOverwriteID;
            this.m_OverwriteFunction = pOverwriteFunction;
        }

        /// <summary>
        /// Shows the overwrite-criteria panel over this control and disables the buttons until the
        /// panel closes.
        /// </summary>
        protected override void btnSetOverrideCriteria_Click(Object sender, EventArgs e)
        {
            try
            {
                //build the User Control for setting the criteria
                this.m_UCSetOverwriteCriteria = new UCSetOverwriteCriteria_FIPS();

                this.m_UCSetOverwriteCriteria.BorderStyle = BorderStyle.FixedSingle;

                // Loads the selected door from the database; a bad door ID ends in the
                // EPlexException message box below.
                LockConfig_FIPS lc = new LockConfig_FIPS();
                lc.MapFromDBStore(0, Convert.ToInt32(this.dtProgramDoors.SelectedDoorID));


                this.m_UCSetOverwriteCriteria.SelectedLockFunction = lc.LockFunction;
                this.m_UCSetOverwriteCriteria.OverwriteID = this.m_OverwriteID;
                this.m_UCSetOverwriteCriteria.OverwriteFunction = this.m_OverwriteFunction;
                // Sized 100 by 50 pixels smaller than this control and offset by 50 by 25, which
                // leaves a 50 by 25 margin on each side.
                this.m_UCSetOverwriteCriteria.Size = new System.Drawing.Size(this.Size.Width - 100, this.Size.Height - 50);
                this.m_UCSetOverwriteCriteria.Location = new System.Drawing.Point(50, 25);
                this.m_UCSetOverwriteCriteria.CloseUC
                    = new CloseRequest(this.CloseUCSetOverwriteCriteria);
                // The panel reports the user's choices back through UpdateOverwriteCriteria.
                this.m_UCSetOverwriteCriteria.SendNewCriteriaToParent
                    = new UCSetOverwriteCriteria.NewCriteriaNotification(this.UpdateOverwriteCriteria);
                //add it to our form.
                this.Controls.Add(this.m_UCSetOverwriteCriteria);
                //toggle control
                this.EnableAllButtons(false);

                //BringToFront so it will be on top of everything else in the form.
                this.m_UCSetOverwriteCriteria.BringToFront();

            }
            catch (EPlexException ePlexEx)
            {
                MessageBox.Show("Error loading Door Config Info:\n" + ePlexEx.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	}
}
