using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Display user controls About, that displays version and support.
    /// </summary>
    /// <CreateDate>6/08/2010</CreateDate>
    /// <LastUpdateDate>6/08/2010</LastUpdateDate>
	public partial class UCAbout : UCTalveVelBase
	{
        /// <summary>
        /// Perform default class constructor
        /// </summary>
        /// <CreateDate>6/08/2010</CreateDate>
        /// <LastUpdateDate>6/08/2010</LastUpdateDate>
		public UCAbout()
		{
			// Control fields such as lblUCTitle exist only after this call, so the Load handler
			// depends on it running first.
			InitializeComponent();
		}

        /// <summary>
        /// Perform Load event for class UCAbout
        /// </summary>
        /// <param name="sender">Class which sends Load event.</param>
        /// <param name="e">Valus for event Load.</param>
        /// <CreateDate>11/27/2009</CreateDate>
        /// <LastUpdateDate>6/08/2010</LastUpdateDate>
        private void UCAbout_Load( object sender, EventArgs e )
        {
            lblUCTitle.Text = GlobalValues.AppHeader;

            Assembly execAssembly = Assembly.GetExecutingAssembly();
            Version vers = execAssembly.GetName().Version;

            // Location is the path of the loaded assembly file, so the file version is read from
            // disk. Both versions describe the assembly holding this control, which may differ
            // from the host executable.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo( execAssembly.Location );

            lblProductVersion.Text = "Product Version: " + vers.ToString();
            lblFileVersion.Text = "File Version: " + info.FileMajorPart.ToString() + "." + info.FileMinorPart.ToString();

            lblTechSupport.Text = "Tech Support & Customer Service";
            lblPhoneLocal.Text = "555-010-0100";
            lblPhone800.Text = "800-555-0199";
        }
	}
}
