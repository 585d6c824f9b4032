/*
 * Shows a message as a SymelorMessageBox balloon and returns its DialogResult, wrapped in a
 * Control so callers get several Show overloads. Each overload picks an icon and can also set
 * buttons or first raise a given form to the front. Every call then builds a new balloon from the
 * shared application name, subscribes to its Disposed event, hides the tail, sets the icon and
 * text, and returns the result of ShowBalloon. Set ApplicationName before calling Show, since the
 * balloon is constructed with that value.
 */
using System;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EPlexMessageTypes = EVVETIA.EPLEX.BLayer.EPLEXTools.EPlexMessageTypes;

namespace EVVETIA.TalveVel
{
    public class ACSNetEPlexMessageBox : Control
    {
        /// <summary>
        /// Static, so setting ApplicationName on any instance changes the name used by every
        /// instance's later balloons; it stays null until first set.
        /// </summary>
        private static string m_sAppName;
        private MessageBoxIcon m_iconToShow;
        private SymelorMessageBox m_MessageBox;
        private DialogResult m_result;

        /// <summary>
        /// Write-only; there is no getter, so the current name cannot be read back through this
        /// property.
        /// </summary>
        public string ApplicationName
        {
            set { ACSNetEPlexMessageBox.m_sAppName = value; }
        }

        public ACSNetEPlexMessageBox()
            :base()
        {

        }

        #region Show Methods
        /// <summary>
        /// Always uses the Asterisk icon and pauses the calling thread for 500 ms before showing
        /// the balloon.
        /// </summary>
        public DialogResult Show(string sMesg)
        {
            m_iconToShow = MessageBoxIcon.Asterisk;

            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=
                new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
            m_MessageBox.IconToShow = this.m_iconToShow;
            m_MessageBox.MessageToShow = sMesg;
            //Add following statement to give some time to devices
            System.Threading.Thread.Sleep(500);
            m_result = m_MessageBox.ShowBalloon();
            return m_result;
        }

        /// <summary>
        /// Same as the single-argument overload but without the pause; the form argument is not
        /// touched here.
        /// </summary>
        public DialogResult Show(string sMesg, Form topmostForm)
        {
            m_iconToShow = MessageBoxIcon.Asterisk;

            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=
                new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
            m_MessageBox.IconToShow = this.m_iconToShow;
            m_MessageBox.MessageToShow = sMesg;
            m_result = m_MessageBox.ShowBalloon();
            return m_result;
        }

        public DialogResult Show(string sMesg, EPlexMessageTypes mesgType)
        {
            // None is the fallback, so any message type other than the three handled below shows
            // no icon.
            m_iconToShow = MessageBoxIcon.None;

            // Maps message types to icons, e.g. Error gives Hand and Warning gives Exclamation.
            switch (mesgType)
            {
                case EPlexMessageTypes.Information:
                    m_iconToShow = MessageBoxIcon.Asterisk;
                    break;
                case EPlexMessageTypes.Error:
                    m_iconToShow = MessageBoxIcon.Hand;
                    break;
                case EPlexMessageTypes.Warning:
                    m_iconToShow = MessageBoxIcon.Exclamation;
                    break;
                default:
                    break;
            }

            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=
                new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
            m_MessageBox.IconToShow = this.m_iconToShow;
            m_MessageBox.MessageToShow = sMesg;
            m_result = m_MessageBox.ShowBalloon();
            return m_result;
        }

        public DialogResult Show(string sMesg, EPlexMessageTypes mesgType, 
            Form topmostForm)
        {
            m_iconToShow = MessageBoxIcon.None;

            // These steps run before the balloon is created and throw if topmostForm is null.
            // TopMost is not reset afterwards, so the form stays topmost once this returns.
            topmostForm.Focus();
            topmostForm.BringToFront();
            topmostForm.TopMost = true;
            switch (mesgType)
            {
                case EPlexMessageTypes.Information:
                    m_iconToShow = MessageBoxIcon.Asterisk;
                    break;
                case EPlexMessageTypes.Error:
                    m_iconToShow = MessageBoxIcon.Hand;
                    break;
                case EPlexMessageTypes.Warning:
                    m_iconToShow = MessageBoxIcon.Exclamation;
                    break;
                default:
                    break;
            }

            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=
                new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
            m_MessageBox.IconToShow = this.m_iconToShow;
            m_MessageBox.MessageToShow = sMesg;
            m_result = m_MessageBox.ShowBalloon();
            return m_result;

        }

        /// <summary>
        /// Shows the text with the given buttons and no icon, with no pause and no form handling.
        /// </summary>
        public DialogResult Show(string sMesg, MessageBoxButtons buttons)
        {
            m_iconToShow = MessageBoxIcon.None;

            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=
                new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
            m_MessageBox.IconToShow = this.m_iconToShow;
            m_MessageBox.Buttons = buttons;
            m_MessageBox.MessageToShow = sMesg;
            m_result = m_MessageBox.ShowBalloon();

            return m_result;
        }

        public DialogResult Show(string sMesg, MessageBoxButtons buttons,
            Form topmostForm)
        {
            // Same as the overload above but first focuses the form, brings it to the front and
            // sets TopMost, which stays set.
            m_iconToShow = MessageBoxIcon.None;

            topmostForm.Focus();
            topmostForm.BringToFront();
            topmostForm.TopMost = true;

            m_MessageBox = new SymelorMessageBox(m_sAppName);
            m_MessageBox.Disposed +=
                new EventHandler(MessageBox_Disposed);
            m_MessageBox.ShowTail = false;
            m_MessageBox.IconToShow = this.m_iconToShow;
            m_MessageBox.Buttons = buttons;
            m_MessageBox.MessageToShow = sMesg;
            m_result = m_MessageBox.ShowBalloon();

            return m_result;
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Each Show subscribes this handler to its new balloon. Clearing the field here drops the
        /// reference to a balloon that has been disposed.
        /// </summary>
        void MessageBox_Disposed(object sender, EventArgs e)
        {
            m_MessageBox = null;
        }

        #endregion
    }
}
