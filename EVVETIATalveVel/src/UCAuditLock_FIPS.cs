using System;
using System.Windows.Forms;
using System.Threading;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;
using EVVETIA.TalveVel;                                                                  
using EVVETIA.GEN.Tools; 

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Audit screen for secure-mode locks. The lock ID label is hidden and loading is left empty;
    /// Display shows the audit just read.
    /// </summary>
    public class UCAuditLock_FIPS : UCAuditLock
    {
        uint m_LockID;

        public UCAuditLock_FIPS()
        {
            m_LockID = 0;
            lblLockID.Hide();
        }
        override protected void UCAuditLock_Load(object sender, EventArgs e)
        {
        }
        override public void SaveAuditedLockInfoDelegate(string Doorname,
                                             string DoorGroupName,
                                             string TimeStamp,
                                             uint LockID)
        {
            m_DoorName = Doorname;
            m_DoorGroupName = DoorGroupName;
            m_LockID = LockID;
            btnDisplay.Enabled = true;
        }

        protected override void btnGet_Click(System.Object sender, System.EventArgs e)
        {
            // AuditThreadCount acts as a single-audit guard. A click while an audit is running is
            // ignored.
            if (GlobalValues.AuditThreadCount == 0)
            {
                GlobalValues.AuditThreadCount = 1;
                // The lock family is given as unknown. The numbers of events and the offset come
                // from the two spin controls.
                StartAuditThread(new AuditThreadDelegateWrapper_FIPS(this, Convert.ToInt32(knuNumEvents.Value), Convert.ToInt32(knuAuditOffset.Value), EPLEXLockFamilies.FamilyUnknown));
            }
        }
        protected override void btnDisplay_Click(object sender, System.EventArgs e)
        {
            // The audit is read back from the store it was saved to, named by the lock ID.
            ShowAuditView(new UCViewCurrentAudit_FIPS(m_LockID, m_DoorName, m_DoorGroupName));
        }

    }
}
