/*
 * Runs a lock audit on a worker thread through the enterprise lock interface and reports back to
 * the UCAuditLock form by invoking the form's delegates on its UI thread. The thread procedure
 * creates the lock interface, hands it the cancel semaphore and a progress callback, then calls
 * PerformLockAudit with the requested event count, offset and lock family. A reported error goes
 * to a message box and the info line, while success passes the connected door and group names to
 * m_SLIDel. Whatever the outcome, the finally block resets the global audit thread count and hides
 * the progress bar.
 */
using System;
using EVVETIA.GEN.Tools;
using EVVETIA.TalveVel.BLayer;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel
{
    internal class AuditThreadDelegateWrapper_Enterprise : AuditThreadDelegateWrapper
    {
        public AuditThreadDelegateWrapper_Enterprise(UCAuditLock Frm, int EventsRequested, int Offset, EPLEXLockFamilies eLockType)
            : base(Frm, EventsRequested, Offset, eLockType)
        {
        }

        /// <summary>
        /// CancelSemaphore must be a Semaphore; otherwise the cast below throws before any display
        /// delegate is fetched, so the error is only logged.
        /// </summary>
        public override void AuditThreadProc(Object CancelSemaphore)
        {
            // These start as null so the catch and finally blocks can tell whether the form's
            // delegates were fetched before a failure, and skip the display calls if not.
            AuditInfoDelegate AuditWindowMessageDisplay = null;
            AuditMessageBoxDelegate MessageDisplay = null;
            ShowControlDelegate ProgressBarDisplay = null;
            LockInterface_Enterprise LockInterface = null;

            try
            {
                string aborted;
                LogMessages LogMsgObj;
                string unknown;
                LogMessages LogMsgObj2;

                try
                {
                    LockInterface = new LockInterface_Enterprise();
                    if (LockInterface != null)
                    {
                        LockInterface.semCheckCancel = (Semaphore)CancelSemaphore;

                        AuditWindowMessageDisplay = this.m_Frm.DisplayInfoDelegate;
                        MessageDisplay = m_Frm.DisplayMessageBoxDelegate;
                        ProgressBarDisplay = m_Frm.ProgBarDisplayDelegate;

                        EVVETIA.TalveVel.BLayer.ErrorInfo locklastError = new EVVETIA.TalveVel.BLayer.ErrorInfo();
                        m_Frm.Invoke(AuditWindowMessageDisplay, Color.Black, "Please wait ...");

                        // The progress callback is attached before the audit starts so the
                        // interface can report overall progress while PerformLockAudit runs.
                        LockInterface.ShowOverallProgress = new EVVETIA.TalveVel.BLayer.LockInterface.OverallFeedbackDelegate(AuditThreadUpdateProgress);

                        // Failures the audit detects come back through locklastError rather than
                        // as exceptions; only unexpected faults reach the catch blocks.
                        LockInterface.PerformLockAudit(m_EventsRequested, m_Offset, ref locklastError, m_eLockType);

                        if (locklastError.ErrorDetected)
                        {
                            // report errors
                            m_Frm.Invoke(AuditWindowMessageDisplay, Color.Black, string.Empty);
                            m_Frm.Invoke(MessageDisplay, MessageBoxIcon.Error, locklastError.ErrorMsg);
                            m_Frm.Invoke(AuditWindowMessageDisplay, Color.Black, "Failed to retrieve lock audit");

                            // Only an operator cancel releases the semaphore; other errors leave
                            // its count unchanged.
                            if (locklastError.ErrorType == EVVETIA.TalveVel.BLayer.ErrorInfo.ErrorTypes.CancelledByOperator)
                            {
                                ((Semaphore)CancelSemaphore).Release();
                            }
                        }
                        else
                        {
                            uint locksReportedUsed = 0;
                            // We do not care about the lock count for this
                            m_Frm.Invoke(m_SLIDel, LockInterface.ConnectedDoorName, LockInterface.ConnectedDoorGroupName, string.Empty, locksReportedUsed);
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException e5)
                {
                    // The runtime rethrows ThreadAbortException when this block ends, but the
                    // message and log entry are written first and the outer finally still runs.
                    aborted = "Operation Aborted (ThreadAbortException: " + e5.Message + ")";
                    if (AuditWindowMessageDisplay != null)
                    {
                        m_Frm.Invoke(AuditWindowMessageDisplay, Color.Red, aborted);
                    }
                    LogMsgObj = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                    LogMsgObj.LogError(aborted);
                }
                catch (Exception e)
                {
                    unknown = "Unknown Exception: " + e.Message;

                    if (AuditWindowMessageDisplay != null)
                    {
                        m_Frm.Invoke(AuditWindowMessageDisplay, Color.Red, unknown);
                    }
                    LogMsgObj2 = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                    LogMsgObj2.LogError(unknown);
                }
            }
            finally
            {
                // The count is set to zero rather than decremented, so it marks no audit thread as
                // running whatever its value was.
                EVVETIA.TalveVel.BLayer.GlobalValues.AuditThreadCount = 0;
                if (ProgressBarDisplay != null)
                {
                    // Invoke blocks this worker until the UI thread has hidden the progress bar.
                    this.m_Frm.Invoke(ProgressBarDisplay, false);
                }
                System.GC.Collect();
            }
        }

    }
}
