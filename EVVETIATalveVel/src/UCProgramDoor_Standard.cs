using System;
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

        protected override void btnSetOverrideCriteria_Click(Object sender, EventArgs e)
        {
            this.ShowOverwriteCriteria(m_LC);
        }
	}
}
