using System;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
	/// <summary>
	/// Standard variant of the door programming control: the Standard door tree, and the lock
	/// interface built from a LockConfig_Standard, which reads the door's users.
	/// </summary>
	public class UCProgramDoor_Standard: UCProgramDoor
	{
        public UCProgramDoor_Standard()
        {
            m_LC = new LockConfig_Standard();

            AddDoorsTree(new UCDoorsTree_Standard());
        }

        /// <summary>
        /// Runs on the programming thread; the lock interface's constructor throws when the door's
        /// users cannot be read, which ends the run as an error.
        /// </summary>
        protected override void ProgramDoorThreadProc(Object SelectedLockConfig)
        {
            ThreadEI = new ErrorInfo();
            try
            {
                this.m_LI = new LockInterface_Standard((LockConfig_Standard)SelectedLockConfig);
                this.m_LI.ShowOverallProgress = new LockInterface.OverallFeedbackDelegate(InvokeUpdateOverallProgress);
                this.m_LI.ShowTaskProgress = new LockInterface.TaskFeedbackDelegate(InvokeUpdateTaskProgress);
                this.m_LI.PerformProgramLock(this.m_OverwriteID, this.m_OverwriteModel, this.m_OverwriteFunction, ref UCProgramDoor.ThreadEI);
            }
            catch (Exception ex)
            {
                ThreadEI.SetIfClear(ex.Message);
            }
            finally
            {
                if (m_LI != null)
                    m_LI.CloseIR();
            }

            try
            {
                this.Invoke(m_SignalProgrammingCompleted, 0);
            }
            catch (InvalidOperationException)
            {
                PCMUUtilities.LogError("UCProgramDoor InvalidOperationException in ProgramDoorThreadProc");
            }

            this.m_ProgramDoorThread = null;
        }

        /// <summary>
        /// Only ID and Function are shown and stored, as the overwrite-criteria screen offers.
        /// </summary>
        protected override void UpdateOverwriteCriteria(bool pOverwriteID, bool pOverwriteModel, bool pOverwriteFunction, bool SendAllUsers)
        {
            this.m_OverwriteID = pOverwriteID;
            this.m_OverwriteFunction = pOverwriteFunction;
            this.lblCriteria.Text = "Current Overwrite Selection: " + (pOverwriteID && pOverwriteFunction ? "All" : pOverwriteID ? "ID" : pOverwriteFunction ? "Function" : "None");
        }

        /// <summary>
        /// Shows the overwrite-criteria screen over this control, with the selected door's lock
        /// function, and disables the buttons until it closes.
        /// </summary>
        protected override void btnSetOverrideCriteria_Click(Object sender, EventArgs e)
        {
            try
            {
                m_LC.MapFromDBStore(0, this.dtProgramDoors.SelectedDoorID);
            }
            catch (EPlexException ePlexEx)
            {
                MessageBox.Show("Error loading Door Config Info:\n" + ePlexEx.Message, GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.m_UCSetOverwriteCriteria = new UCSetOverwriteCriteria_FIPS();
            this.m_UCSetOverwriteCriteria.BorderStyle = BorderStyle.FixedSingle;
            this.m_UCSetOverwriteCriteria.SelectedLockFunction = m_LC.LockFunction;
            this.m_UCSetOverwriteCriteria.OverwriteID = this.m_OverwriteID;
            this.m_UCSetOverwriteCriteria.OverwriteFunction = this.m_OverwriteFunction;
            this.m_UCSetOverwriteCriteria.Size = new System.Drawing.Size(this.Size.Width - 100, this.Size.Height - 50);
            this.m_UCSetOverwriteCriteria.Location = new System.Drawing.Point(50, 25);
            this.m_UCSetOverwriteCriteria.CloseUC = new CloseRequest(this.CloseUCSetOverwriteCriteria);
            this.m_UCSetOverwriteCriteria.SendNewCriteriaToParent = new UCSetOverwriteCriteria.NewCriteriaNotification(this.UpdateOverwriteCriteria);
            this.Controls.Add(this.m_UCSetOverwriteCriteria);
            this.EnableAllButtons(false);
            this.m_UCSetOverwriteCriteria.BringToFront();
        }
	}
}
