/*
 * Main window that builds its menu from AddEntry calls and hosts one screen control at a time
 * below the menu. ShowScreen closes any open screen, sizes and docks the new one, and hands it
 * CloseScreen as its CloseUC delegate. The menu stays disabled until CloseScreen removes and
 * disposes the screen. Dialog entries go through ShowDialogForm, which shows the form modally and
 * disposes it. The window's size comes from PrefsXML.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// The main window: a menu of the screens; a screen opens below the menu and closes with its
    /// Close button or Escape. Dialogs open modally.
    /// </summary>
    public class FormMain : TalveVelMainAppBaseForm
    {
        private readonly MenuStrip m_Menu = new MenuStrip();
        /// <summary>
        /// The hosted screen, or null when none is open; there is never more than one.
        /// </summary>
        private UCTalveVelBase m_Screen;

        public FormMain()
        {
            Text = GlobalValues.AppHeader;
            Name = "FormMain";
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(PrefsXML.MainFormWidth, PrefsXML.MainFormHeight);
            MainMenuStrip = m_Menu;
            Controls.Add(m_Menu);

            // Each click builds a new control, so a screen keeps no state between openings.
            AddEntry("Doors", "Door Configuration (Enterprise)", delegate { ShowScreen(new UCViewDoor_Enterprise()); });
            AddEntry("Doors", "Door Configuration (Enterprise 950)", delegate { ShowScreen(new UCViewDoor_Enterprise_950()); });
            AddEntry("Doors", "Door Configuration (FIPS)", delegate { ShowScreen(new UCViewDoor_FIPS()); });
            // A new MobileTalkToServer is built on each click, and its DownloadDoorInfo method is
            // handed to the screen.
            AddEntry("Doors", "Download Doors from Host PC", delegate { ShowScreen(new UCDownloadDoorsFromClient(new MobileTalkToServer(null, GlobalValues.SessionConduit).DownloadDoorInfo, true)); });
            AddEntry("Locks", "Program Door (FIPS)", delegate { ShowScreen(new UCProgramDoor_FIPS()); });
            AddEntry("Locks", "Audit Lock (FIPS)", delegate { ShowScreen(new UCAuditLock_FIPS()); });
            AddEntry("Locks", "Stored Audits (FIPS)", delegate { ShowScreen(new UCViewLockAudits_FIPS()); });
            AddEntry("Locks", "Program Door (Standard)", delegate { ShowScreen(new UCProgramDoor_Standard()); });
            AddEntry("Locks", "Audit Lock (Standard)", delegate { ShowScreen(new UCAuditLock_Standard()); });
            AddEntry("Locks", "Stored Audits (Standard)", delegate { ShowScreen(new UCViewLockAudits_Standard()); });
            AddEntry("Locks", "Audit Lock (Enterprise)", delegate { ShowScreen(new UCAuditLock_Enterprise()); });
            // Dialog entries open modally and leave the menu enabled, unlike screens.
            AddEntry("Locks", "Lock Configuration", delegate { ShowDialogForm(new FormDoorConfig()); });
            AddEntry("Locks", "Lock Diagnostic", delegate { ShowDialogForm(new FormDiagnosticDisplay()); });
            AddEntry("Locks", "Update Lock Firmware", delegate { ShowDialogForm(new FormUpdateFirmware()); });
            AddEntry("Host PC", "Synchronize PC M-Unit Data with Host PC (Standard)", delegate { ShowScreen(new UCImportFrom_Standard()); });
            AddEntry("Host PC", "Synchronize PC M-Unit Data with Host PC (Enterprise)", delegate { ShowScreen(new UCImportFrom_Enterprise()); });
            AddEntry("Host PC", "Synchronize PC M-Unit Data with Host PC (FIPS)", delegate { ShowScreen(new UCImportFrom_FIPS()); });
            AddEntry("Help", "About", delegate { ShowScreen(new UCAbout()); });
        }

        /// <summary>
        /// Top-level menus appear in the order of their first use (Doors, Locks, Host PC, Help);
        /// later entries with the same menu text join the existing drop-down.
        /// </summary>
        private void AddEntry(string menu, string text, EventHandler open)
        {
            ToolStripMenuItem top = null;
            // The cast holds because AddEntry only ever adds ToolStripMenuItem objects to the
            // strip.
            foreach (ToolStripMenuItem item in m_Menu.Items)
                if (item.Text == menu)
                    top = item;
            if (top == null)
            {
                top = new ToolStripMenuItem(menu);
                m_Menu.Items.Add(top);
            }
            // The open handler becomes the item's Click handler; no image is set.
            top.DropDownItems.Add(text, null, open);
        }

        /// <summary>
        /// Hosts a screen below the menu, the way the screens host their own overlays.
        /// </summary>
        public void ShowScreen(UCTalveVelBase screen)
        {
            // Any open screen is removed and disposed first, so opening a screen never stacks two.
            CloseScreen();
            m_Screen = screen;
            // The screen calls CloseUC to close itself, which runs CloseScreen here.
            screen.CloseUC = new CloseRequest(CloseScreen);
            // The screen is fitted to the client area minus the menu, so an 800x600 client with a
            // 24-pixel menu gives 800x576.
            screen.AdjustUCSize(new Size(ClientSize.Width, ClientSize.Height - m_Menu.Height));
            screen.Location = new Point(0, m_Menu.Height);
            // Filling the window keeps the screen to its size when it scales itself to the font.
            screen.Dock = DockStyle.Fill;
            Controls.Add(screen);
            screen.BringToFront();
            screen.Focus();
            // The menu is disabled so no other screen can be opened over this one; CloseScreen
            // enables it again.
            m_Menu.Enabled = false;
        }

        private bool CloseScreen()
        {
            // Returns false when no screen is open, so a repeated close request does nothing.
            if (m_Screen == null)
                return false;
            Controls.Remove(m_Screen);
            // Dispose runs only after the screen has been removed from Controls.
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
            // ShowDialog hides a form instead of disposing it, so the using block disposes it
            // here; a caller must not reuse the dialog afterwards.
            using (dialog)
            {
                dialog.ShowDialog(this);
            }
        }
    }
}
