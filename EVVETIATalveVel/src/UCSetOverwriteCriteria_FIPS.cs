using System;
using System.Windows.Forms;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// FIPS variant of the overwrite-criteria screen: only the lock ID and the lock function can
    /// be overwritten. OK sends the choices to the parent before closing.
    /// </summary>
    public class UCSetOverwriteCriteria_FIPS : UCSetOverwriteCriteria
    {
        public UCSetOverwriteCriteria_FIPS()
            : base()
        {
        }

        protected override void UCSetOverwriteCriteria_Load(object sender, EventArgs e)
        {
            // FIPS programming sends every user each time, so the choice is not offered.
            cbSendAllUsers.Hide();
            UCSetOverwriteCriteria_Load_Common();
        }

        /// <summary>
        /// Also called with null arguments by the Enter key.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            SaveAndClose();
        }

        /// <summary>
        /// CloseUC disposes this screen, so the criteria go to the parent first.
        /// </summary>
        protected override void SaveAndClose()
        {
            if (SendNewCriteriaToParent != null)
            {
                SendNewCriteriaToParent(chbOverrideID.Checked, false, chbOverwriteFunction.Checked, cbSendAllUsers.Checked);
            }
            this.CloseUC();
        }
    }
}
