/*
 * Runs a lock audit on a worker thread and reports back to the UI form, sending every status line,
 * message box and progress bar update through m_Frm.Invoke. AuditThreadProc builds a
 * LockInterface_Standard, hands it the cancel semaphore and progress callbacks, runs the audit,
 * then shows either the error or the audit timestamp and door ID.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.EPLEX.BLayer;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel {
	class AuditThreadDelegateWrapper_Standard : AuditThreadDelegateWrapper {
		
		#region Constructor
		public AuditThreadDelegateWrapper_Standard(UCAuditLock Frm, int EventsRequested, int Offset, EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType) : base(Frm, EventsRequested, Offset, eLockType) {
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// CancelSemaphore must be a Semaphore; it is shared with the lock interface for cancel
		/// checks and is released here when the operator cancels.
		/// </summary>
		public override void AuditThreadProc(object CancelSemaphore)
		{
			AuditInfoDelegate AIDel = null;
			AuditMessageBoxDelegate AMsgBoxDel = null;
			ShowControlDelegate pbDel = null;
			LockInterface_Standard lk = null;

			try
			{
				lk = new LockInterface_Standard();

				if (lk != null)
				{
					lk.semCheckCancel = (Semaphore)CancelSemaphore;
					// setup delegate to communicate with UI thread

					AIDel	= new AuditInfoDelegate(m_Frm.DisplayInfoDelegate);
					AMsgBoxDel = new AuditMessageBoxDelegate(m_Frm.DisplayMessageBoxDelegate);
					pbDel	= new ShowControlDelegate(m_Frm.ProgBarDisplayDelegate);

					ErrorInfo	EInfo = new ErrorInfo();

					
					// post status message to Audit Status Panel
					m_Frm.Invoke(AIDel,Color.Black,"Please wait ...");
		
					// Callbacks are attached before PerformLockAudit so that progress and label
					// updates can reach the form while the audit runs.
					lk.ShowOverallProgress = new LockInterface.OverallFeedbackDelegate(this.AuditThreadUpdateProgress);
					lk.SetLabel = new SetLableDelegate(this.SetLableState);
					lk.PerformLockAudit(m_EventsRequested,m_Offset,ref EInfo,EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies.EP1);

					if (EInfo.ErrorDetected)
					{
						m_Frm.Invoke(AIDel,Color.Black, string.Empty); // Clear info line so that error message is obivious
						m_Frm.Invoke(AMsgBoxDel, MessageBoxIcon.Stop, EInfo.ErrorMsg);

						if (EInfo.ErrorType == ErrorInfo.ErrorTypes.CancelledByOperator)
						{
							((Semaphore) CancelSemaphore).Release();
						}
					}
					else
					{
						m_Frm.Invoke(m_SLIDel,string.Empty,string.Empty,lk.AuditTimeStamp,lk.ConnectedDoorID);
						m_Frm.Invoke(AIDel,Color.Black,"Audit Complete");
					}
				}
			}
			catch (ThreadAbortException thrdEx)
			{
				string ErrMsg =	"Operation Aborted (ThreadAbortException: " + thrdEx.Message + ")";
				
				// AIDel is null if the failure happened before the delegates were created, so the
				// error is then only logged.
				if(AIDel != null)
				{
					m_Frm.Invoke(AIDel,Color.Red,ErrMsg);
				}
				LogMessages LM = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
				LM.LogError(ErrMsg);
			}
			catch (Exception Ex)
			{
				string ErrMsg = "Unknown Exception: " + Ex.Message;
				
				if(AIDel != null)
				{
					m_Frm.Invoke(AIDel,Color.Red,ErrMsg);
				}
				LogMessages LM = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
				LM.LogError(ErrMsg);
			}
			finally
			{
				// Cleanup runs on every outcome: close the IR link, zero the shared thread count
				// and hide the progress bar.
				if (lk != null)
				{
					lk.CloseIR();
				}
				lk = null;
				
				// Reset the Thread Count
				GlobalValues.AuditThreadCount = 0;

				if(pbDel != null)
				{
					m_Frm.Invoke(pbDel,false);
				}

				GC.Collect();
			}
		}
		#endregion

	}
}
