/*
 * Specializes the door-programming control with FIPS lock config, doors tree and lock interface.
 * Programming runs on a worker thread and reports progress and completion back through Invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer.Properties;

namespace EVVETIA.TalveVel
{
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


        protected override void ProgramDoorThreadProc(Object SelectedLockConfig)
        {
            // A new interface is built for each run from the config passed to the thread.
            this.m_LI = new LockInterface_FIPS((LockConfig_FIPS)SelectedLockConfig);
            if (m_LI != null)
            {
                this.m_LI.ShowOverallProgress =
                    new LockInterface.OverallFeedbackDelegate(InvokeUpdateOverallProgress);
                this.m_LI.ShowTaskProgress =
                    new LockInterface.TaskFeedbackDelegate(InvokeUpdateTaskProgress);
                // A fresh ErrorInfo per run keeps errors from an earlier run out of this result.
                ThreadEI = new ErrorInfo();
                this.m_LI.PerformProgramLock(this.m_OverwriteID, this.m_OverwriteModel, this.m_OverwriteFunction, ref UCProgramDoor.ThreadEI);
            }

            try
            {
                // Marshals the completion signal to the UI thread. Invoke can throw if the
                // control's handle is gone, so failures are logged, not rethrown.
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
            
            // Cleared last, after completion has been signalled.
            this.m_ProgramDoorThread = null;
        }

        protected override void btnSetOverrideCriteria_Click(Object sender, EventArgs e)
        {
            this.ShowOverwriteCriteria(new LockConfig_FIPS());
        }
	}
}
