/*
 * Lists doors through a FIPS doors tree passed to the base control. On View it overlays a
 * full-size FIPS audit display for the selected door, disables the other controls, and hands over
 * CloseAuditDisplay as the display's CloseUC callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EVVETIA.TalveVel.BLayer;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel
{
	#region UCViewLockAudits_FIPS
	internal class UCViewLockAudits_FIPS : UCViewLockAudits
	{
		public UCViewLockAudits_FIPS()
			: base(new UCDoorsTree_FIPS())
		{
		}

		protected override void btnView_Click(object sender, System.EventArgs e)
		{
			m_UCViewCurrentAudit = 
				new UCViewCurrentAudit_FIPS
					(Convert.ToUInt32(dtAudits.SelectedDoorID), dtAudits.SelectedDoorName, dtAudits.SelectedDoorGroupName);

			m_UCViewCurrentAudit.LoadInfoProgressEvt += ShowLoadProgress;

			m_UCViewCurrentAudit.Size = Size;
			m_UCViewCurrentAudit.Location = new Point(0, 0);
			m_UCViewCurrentAudit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			m_UCViewCurrentAudit.CloseUC = CloseAuditDisplay;
			EnableAllControls(false);
			// The display is enabled after EnableAllControls(false), so it stays usable even if
			// that call reaches it.
			m_UCViewCurrentAudit.Enabled = true;
			Controls.Add(m_UCViewCurrentAudit);
			m_UCViewCurrentAudit.BringToFront();
			Refresh();
		}
	}
	#endregion UCViewLockAudits_FIPS
}
