using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// The main window: one button per screen on the left; a screen opens beside them and closes
    /// with its Close button or Escape. Dialogs open modally.
    /// </summary>
    public class FormMain : TalveVelMainAppBaseForm
    {
        private readonly FlowLayoutPanel m_Menu = new FlowLayoutPanel();
        private UCTalveVelBase m_Screen;

        public FormMain()
        {
            Text = GlobalValues.AppHeader;
            Name = "FormMain";
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(PrefsXML.MainFormWidth, PrefsXML.MainFormHeight);

            m_Menu.Dock = DockStyle.Left;
            m_Menu.Width = 230;
            m_Menu.FlowDirection = FlowDirection.TopDown;
            m_Menu.Padding = new Padding(8, 30, 8, 8);
            m_Menu.BackColor = Color.Transparent;
            Controls.Add(m_Menu);

            AddEntry("About", delegate { ShowScreen(new UCAbout()); });
        }

        private void AddEntry(string text, EventHandler open)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new Size(m_Menu.Width - 20, 40);
            button.Click += open;
            m_Menu.Controls.Add(button);
        }

        /// <summary>
        /// Hosts a screen beside the menu, the way the screens host their own overlays.
        /// </summary>
        public void ShowScreen(UCTalveVelBase screen)
        {
            CloseScreen();
            m_Screen = screen;
            screen.CloseUC = new CloseRequest(CloseScreen);
            screen.AdjustUCSize(new Size(ClientSize.Width - m_Menu.Width, ClientSize.Height));
            screen.Location = new Point(m_Menu.Width, 0);
            screen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(screen);
            screen.BringToFront();
            screen.Focus();
            m_Menu.Enabled = false;
        }

        private bool CloseScreen()
        {
            if (m_Screen == null)
                return false;
            Controls.Remove(m_Screen);
            m_Screen.Dispose();
            m_Screen = null;
            m_Menu.Enabled = true;
            return true;
        }

        /// <summary>
        /// Opens a dialog modally over the main window.
        /// </summary>
        public void ShowDialogForm(Form dialog)
        {
            using (dialog)
            {
                dialog.ShowDialog(this);
            }
        }
    }
}
