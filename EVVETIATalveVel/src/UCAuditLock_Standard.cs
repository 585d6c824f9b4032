/*
 * Standard-lock audit screen. Get starts one audit at a time, guarded by the shared
 * GlobalValues.AuditThreadCount. SaveAuditedLockInfoDelegate keeps the lock ID and timestamp that
 * were read and enables Display, which opens the view for that lock and timestamp.
 */
using System;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Audit screen for Standard locks: Get reads the lock's audit on a worker thread
    /// (AuditThreadDelegateWrapper_Standard), which saves it for the stored audits; Display shows it.
    /// </summary>
    public class UCAuditLock_Standard : UCAuditLock
    {
        uint m_LockID;

        override protected void UCAuditLock_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The door name and group are ignored here. Only the lock ID and timestamp are kept,
        /// because they are all btnDisplay_Click passes to the view.
        /// </summary>
        override public void SaveAuditedLockInfoDelegate(string Doorname,
                                             string DoorGroupName,
                                             string TimeStamp,
                                             uint LockID)
        {
            m_AuditTimestamp = TimeStamp;
            m_LockID = LockID;
            btnDisplay.Enabled = true;
        }

        protected override void btnGet_Click(System.Object sender, System.EventArgs e)
        {
            // A click while an audit is running is ignored. Display stays enabled during a new
            // audit, so it can still show the previous one.
            if (GlobalValues.AuditThreadCount == 0)
            {
                GlobalValues.AuditThreadCount = 1;
                // The lock family is always EP1 here.
                StartAuditThread(new AuditThreadDelegateWrapper_Standard(this, Convert.ToInt32(knuNumEvents.Value), Convert.ToInt32(knuAuditOffset.Value), EPLEXLockFamilies.EP1));
            }
        }

        protected override void btnDisplay_Click(object sender, System.EventArgs e)
        {
            ShowAuditView(new UCViewCurrentAudit_Standard(m_LockID, m_AuditTimestamp));
        }
    }
}
