using System;
using System.Windows.Forms;
using System.Threading;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel.PLayer
{
	/// <summary>
	/// Control that shows a balloon-style box for each call. The message box instance is held only
	/// until it is disposed.
	/// </summary>
	public class ACSNetEPlexMessageBox : System.Windows.Forms.Control
	{

		#region Methods

        /// <summary>
        /// Simple show method.
        /// </summary>
		public DialogResult Show(string sMesg)
		{
			// Information icon by default for the message-only overload.
			m_iconToShow = MessageBoxIcon.Asterisk;
            m_MessageBox = new SymelorMessageBox(m_sAppName);
            // The Disposed handler clears m_MessageBox, so the field does not keep a disposed box.
            m_MessageBox.Disposed +=new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
			m_MessageBox.IconToShow = m_iconToShow;
			m_MessageBox.MessageToShow = sMesg;

            // Delay to allow for any pending events to be sent to the COM and 
            // processed before the message box is showed.  This will
            // allow for the readers light blinking code to be shut down
            // before the message is sent.  This fixes the issue 
            // that only has the light continue to blink until another event
            // is sent and received.
            Thread.Sleep(500);
			// ShowBalloon's result is stored in m_result and then returned.
			m_result = m_MessageBox.ShowBalloon();
			return m_result;
		}

        /// <summary>
        /// Simple show method with the topmost parameter.
        /// </summary>
		public DialogResult Show(string sMesg, System.Windows.Forms.Form topmostForm)
		{
			m_iconToShow = MessageBoxIcon.Asterisk;
            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
			m_MessageBox.IconToShow = m_iconToShow;
			m_MessageBox.MessageToShow = sMesg;
			m_result = m_MessageBox.ShowBalloon();
			return m_result;
		}

        /// <summary>
        /// Simple show method with the message type parameter.
        /// </summary>
		public DialogResult Show(string sMesg, EPlexMessageTypes mesgType)
		{
			// Stays None when mesgType matches none of the three cases, so the box has no icon.
			m_iconToShow = MessageBoxIcon.None;
            switch (mesgType)
            {
                case EPlexMessageTypes.Information:
                    m_iconToShow = MessageBoxIcon.Asterisk;
                    break;
                case EPlexMessageTypes.Warning:
                    m_iconToShow = MessageBoxIcon.Exclamation;
                    break;
                case EPlexMessageTypes.Error:
			        // Hand is the error icon.
			        m_iconToShow = MessageBoxIcon.Hand;
                    break;
            }
            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
			m_MessageBox.IconToShow = m_iconToShow;
			m_MessageBox.MessageToShow = sMesg;
			m_result = m_MessageBox.ShowBalloon();
			return m_result;
		}

        /// <summary>
        /// Simple show method with message type and topmost parameters.
        /// </summary>
      	public DialogResult Show(string sMesg, EPlexMessageTypes mesgType, System.Windows.Forms.Form topmostForm)
		{
			m_iconToShow = MessageBoxIcon.None;
            topmostForm.Focus();
            topmostForm.BringToFront();
            topmostForm.TopMost = true;
            switch (mesgType)
            {
                case EPlexMessageTypes.Information:
                    m_iconToShow = MessageBoxIcon.Asterisk;
                    break;
                case EPlexMessageTypes.Warning:
                    m_iconToShow = MessageBoxIcon.Exclamation;
                    break;
                case EPlexMessageTypes.Error:
                    m_iconToShow = MessageBoxIcon.Hand;
                    break;
            }
            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
			m_MessageBox.IconToShow = m_iconToShow;
			m_MessageBox.MessageToShow = sMesg;
			m_result = m_MessageBox.ShowBalloon();
			return m_result;
		}

        /// <summary>
        /// Simple show method with the buttons parameter.
        /// </summary>
		public DialogResult Show(string sMesg, MessageBoxButtons buttons)
		{
			// The buttons overloads show no icon.
			m_iconToShow = MessageBoxIcon.None;
            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
			m_MessageBox.IconToShow = m_iconToShow;
			m_MessageBox.Buttons = buttons;
			m_MessageBox.MessageToShow=sMesg;
			m_result = m_MessageBox.ShowBalloon();
			return m_result;
		}

        /// <summary>
        /// Simple show method with the button and topmost parameter.
        /// </summary>
		public DialogResult Show(string sMesg, MessageBoxButtons buttons, System.Windows.Forms.Form topmostForm)
		{
			m_iconToShow = MessageBoxIcon.None;
            topmostForm.Focus();
            topmostForm.BringToFront();
            topmostForm.TopMost = true;
            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
			m_MessageBox.IconToShow = m_iconToShow;
			m_MessageBox.Buttons = buttons;
			m_MessageBox.MessageToShow=sMesg;
			m_result = m_MessageBox.ShowBalloon();
			return m_result;
		}
		#endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the balloon is disposed and drops the reference to it.
        /// </summary>
        private void MessageBox_Disposed(object sender, EventArgs e)
        {
            m_MessageBox = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Write-only. The backing field is static, so the name applies to every instance and must
        /// be set before any Show call.
        /// </summary>
        public string ApplicationName
        {
            set
            {
                m_sAppName = value;
            }
        }
        #endregion

        private static string m_sAppName;
		private MessageBoxIcon m_iconToShow;
        private SymelorMessageBox m_MessageBox;
		private DialogResult m_result;
	}
}
