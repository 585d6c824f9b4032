/*
 * Runs a lock audit on a worker thread and reports its progress and outcome back to a user
 * control. The abstract wrapper keeps the control and binds its progress, label and save-result
 * methods as delegates. Every call into the control goes through Control.Invoke, so it runs on the
 * UI thread while the worker waits. The FIPS subclass builds a lock interface and gives it the
 * cancel semaphore and the progress callback. It then runs the audit for the requested event count
 * and offset, and either shows the error or saves the connected door's details.
 */
#define TRACE_LOWLEVELDETAIL
#define TRACEDETAIL
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel.PLayer;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel
{
    // Encapsulate the delegate methods in a simple class that can be constructed from a UC and start a thread.
    public abstract class AuditThreadDelegateWrapper
    {
        protected EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies m_eLockType;
        protected int m_EventsRequested;
        protected int m_Offset;
        protected UCAuditLock m_Frm;
        private DisplayProgressDelegate m_DPDel;
        protected SetLableDelegate m_SLDel;
        protected SaveAuditedLockInfoDelegate m_SLIDel;

        /// <summary>
        /// Starts the audit at offset zero; the second constructor lets the caller choose the
        /// offset.
        /// </summary>
        public AuditThreadDelegateWrapper(UCAuditLock Frm, int EventsRequested, EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType)
        {
            Init(Frm, EventsRequested, 0, eLockType);
        }

        public AuditThreadDelegateWrapper(UCAuditLock Frm, int EventsRequested, int Offset, EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType)
        {
            Init(Frm, EventsRequested, Offset, eLockType);
        }

        private void Init(UCAuditLock Frm, int EventsRequested, int Offset, EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType)
        {
            m_EventsRequested = EventsRequested;
            m_Frm = Frm;
            // All three delegates are bound to this control instance, so a wrapper only ever
            // reports to the control it was constructed with.
            m_DPDel = new DisplayProgressDelegate(Frm.UpdateProgressDelegate);
            m_SLIDel = new SaveAuditedLockInfoDelegate(Frm.SaveAuditedLockInfoDelegate);
            m_SLDel = new SetLableDelegate(Frm.SetLockIDLabelDelegate);
            m_Offset = Offset;
            m_eLockType = eLockType;
        }

        public void SetLableState(bool Visible, string text)
        {
            // Invoke blocks the calling worker thread until the control has run the label update.
            m_Frm.Invoke(m_SLDel, Visible, text);
        }

        /// <summary>
        /// Fits the progress callback the lock interface expects; it always returns true, and it
        /// waits until the control has drawn the new percentage.
        /// </summary>
        public bool AuditThreadUpdateProgress(int percent, string msg)
        {
            m_Frm.Invoke(m_DPDel, percent, msg);
            return true;
        }

        /// <summary>
        /// Takes object so it fits a parameterized thread start; the FIPS override casts this
        /// argument to Semaphore.
        /// </summary>
        public abstract void AuditThreadProc(object CancelSemaphore);
    }

    class AuditThreadDelegateWrapper_FIPS : AuditThreadDelegateWrapper
    {
        public AuditThreadDelegateWrapper_FIPS(UCAuditLock Frm, int EventsRequested, int Offset, EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType)
            : base(Frm, EventsRequested, Offset, eLockType)
        {
        }

        public override void AuditThreadProc(object CancelSemaphore)
        {
            AuditInfoDelegate m_LockAuditInfoDel = null;
            AuditMessageBoxDelegate m_AuditMBDel = null;
            ShowControlDelegate m_PBDel = null;
            LockInterface_FIPS FipsLockInterface = null;

            try
            {
                ErrorInfo ErrInfo;

                FipsLockInterface = new LockInterface_FIPS();
                if (FipsLockInterface != null)
                {
                    // A non-Semaphore argument throws InvalidCastException here, which the general
                    // catch below reports and logs.
                    FipsLockInterface.semCheckCancel = (Semaphore)CancelSemaphore;
                    m_LockAuditInfoDel = new AuditInfoDelegate(m_Frm.DisplayInfoDelegate);
                    m_AuditMBDel = new AuditMessageBoxDelegate(m_Frm.DisplayMessageBoxDelegate);
                    m_PBDel = new ShowControlDelegate(m_Frm.ProgBarDisplayDelegate);
                    ErrInfo = new ErrorInfo();

                    m_Frm.Invoke(m_LockAuditInfoDel, Color.Black, "Please wait ...");

                    FipsLockInterface.ShowOverallProgress = this.AuditThreadUpdateProgress;

                    // Blocks until the audit ends; ErrInfo is passed by ref and is the only
                    // channel through which a failure or an operator cancel comes back.
                    FipsLockInterface.PerformLockAudit(m_EventsRequested, m_Offset, ref ErrInfo, m_eLockType);

                    if (ErrInfo.ErrorDetected == true)
                    {
                        // Clears the wait text before the error box appears.
                        m_Frm.Invoke(m_LockAuditInfoDel, Color.Black, String.Empty);
                        m_Frm.Invoke(m_AuditMBDel, MessageBoxIcon.Error, ErrInfo.ErrorMsg);

                        // On an operator cancel the cancel semaphore is released once from this
                        // worker thread.
                        if (ErrInfo.ErrorType == ErrorInfo.ErrorTypes.CancelledByOperator)
                        {
                            ((Semaphore)CancelSemaphore).Release();
                        }
                    }
                    else
                    {
                        // On success the connected door's name, group name, an empty string and
                        // door ID are saved through the control.
                        m_Frm.Invoke(m_SLIDel, FipsLockInterface.ConnectedDoorName, FipsLockInterface.ConnectedDoorGroupName, String.Empty, FipsLockInterface.ConnectedDoorID);
                    }
                  }
                
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                String msg = "Operation Aborted (ThreadAbortException: " + ex.Message + ")";
                // The info delegate is null if the failure came before it was built, so nothing is
                // shown then, but the message is still logged.
                if (m_LockAuditInfoDel != null)
                {
                    m_Frm.Invoke(m_LockAuditInfoDel, Color.Red, msg);
                }
                LogMessages x = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                x.LogError(msg);
            }
            catch (Exception ex)
            {
                String msg = "Unknown Exception: " + ex.Message;
                if (m_LockAuditInfoDel != null)
                {
                    m_Frm.Invoke(m_LockAuditInfoDel, Color.Red, msg);
                }
                LogMessages x = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                x.LogError(msg);
            }
            finally
            {
                // Runs after success, error and abort alike, so the global count is set to zero
                // rather than decremented.
                EVVETIA.TalveVel.BLayer.GlobalValues.AuditThreadCount = 0;
                if (m_PBDel != null)
                {
                    m_Frm.Invoke(m_PBDel, false);
                }
                GC.Collect();
            }
        }
    }
}
