using System;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Audit screen for Enterprise locks. The Lock Type choice (kept in AppSettings.AuditLockFamily)
    /// picks an Enterprise 5700 over the IrDA link, with its number of events and offset, or a
    /// Solitaire 950 over the serial port; Display shows the audit just read.
    /// </summary>
    public class UCAuditLock_Enterprise : UCAuditLock
    {
        private EPLEXLockFamilies m_eLockFamily = EPLEXLockFamilies.EPLEX5700;

        public UCAuditLock_Enterprise()
        {
            lblLockID.Hide();
        }

        protected override bool AuditsEnterpriseLocks
        {
            get { return true; }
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
            btnDisplay.Enabled = true;
        }

        protected override void btnGet_Click(System.Object sender, System.EventArgs e)
        {
            // AuditThreadCount acts as a single-audit guard. A click while an audit is running is
            // ignored.
            if (GlobalValues.AuditThreadCount == 0)
            {
                GlobalValues.AuditThreadCount = 1;
                btnDisplay.Enabled = false;

                // Combo index 0 picks the 5700 lock, 1 the 950.
                m_eLockFamily = (comboBoxAuditLockType.SelectedIndex == 1) ? EPLEXLockFamilies.Solitaire : EPLEXLockFamilies.EPLEX5700;
                StartAuditThread(new AuditThreadDelegateWrapper_Enterprise(this, Convert.ToInt32(knuNumEvents.Value), Convert.ToInt32(knuAuditOffset.Value), m_eLockFamily));
            }
        }

        protected override void btnDisplay_Click(object sender, System.EventArgs e)
        {
            // The audit is read back from the store it was saved to, named by group and door.
            if (m_eLockFamily == EPLEXLockFamilies.Solitaire)
                ShowAuditView(new UCViewCurrentAudit_Enterprise_950(m_DoorName, m_DoorGroupName));
            else
                ShowAuditView(new UCViewCurrentAudit_Enterprise(m_DoorName, m_DoorGroupName));
        }
    }
}
