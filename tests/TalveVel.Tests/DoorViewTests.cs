/*
 * Drives the Door Configuration screens through FormMain with the MainWindowTests helpers, against
 * the site that SiteData.Write stores. Each view is checked the same way. First come the group
 * names in the tree. Then comes a door with data, whose tabs, grids and labels are compared. Last
 * comes a door without data, which must collapse to a single tab with the not-available label
 * shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EVVETIA.TalveVel;
using Xunit;

namespace TalveVel.Tests
{
    /// <summary>
    /// Door Configuration: each view shows the stored door list as a tree and a selected door's
    /// four tabs, or 'No data available' for a door without stored data.
    /// </summary>
    public class DoorViewTests : IDisposable
    {
        public DoorViewTests()
        {
            // Clearing before writing means every test starts from the same stored site, whatever
            // an earlier test left behind.
            SiteData.Clear();
            SiteData.Write();
        }

        public void Dispose()
        {
            SiteData.Clear();
        }

        /// <summary>
        /// The tree has one root whose children are door groups and whose grandchildren are doors,
        /// and Single throws if the door name is missing or appears in two groups. Pumping after
        /// ExpandAll and after the selection lets the view handle each change before the caller
        /// looks at it.
        /// </summary>
        internal static void SelectDoor(Control view, string door)
        {
            TreeView tree = MainWindowTests.Descendants(view).OfType<TreeView>().First();
            tree.ExpandAll();
            MainWindowTests.Pump();
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Single(n => n.Text == door);
            MainWindowTests.Pump();
        }

        private static string Text(Control view, string name)
        {
            // Find searches all nested controls, and Single fails unless exactly one control has
            // the name.
            return view.Controls.Find(name, true).Single().Text;
        }

        private static void CheckView(string entry)
        {
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCViewDoor view = MainWindowTests.Open<UCViewDoor>(main, entry);
                TreeView tree = MainWindowTests.Descendants(view).OfType<TreeView>().First();
                // Only the first-level group names are compared, in the order the tree shows them.
                Assert.Equal(new[] { "North Wing", "South Wing" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                SelectDoor(view, "Lab");
                TabControl tabs = MainWindowTests.Descendants(view).OfType<TabControl>().First();
                Assert.Equal(new[] { "Door List", "Users", "Schedules", "Holidays", "Configuration" },
                             tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                DataGridView[] grids = MainWindowTests.Descendants(view).OfType<DataGridView>().ToArray();
                Assert.Equal(new[] { "Adams", "Brown", "Clark" }, grids.Single(g => g.Name == "dgvUsers").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["LASTNAME"].Value));
                Assert.Equal(new[] { "Always", "Office Hours" }, grids.Single(g => g.Name == "dgvSchedules").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["SCHEDULENAME"].Value));
                Assert.Equal("New Year", grids.Single(g => g.Name == "dgvHolidays").Rows[0].Cells["HOLIDAYVACATIONNAME"].Value);
                Assert.Equal("201", Text(view, "lblLockIDData"));
                Assert.Equal("7", Text(view, "lblTamperCountData"));
                Assert.Equal("Medium", Text(view, "lblBuzzerVolData"));
                // A door with stored data keeps the not-available label hidden.
                Assert.False(view.Controls.Find("lblDataNotAvailable", true).Single().Visible);

                SelectDoor(view, "Office");
                // The TabControl found for Lab is reused, so selecting Office must cut that same
                // control down to one page.
                Assert.Single(tabs.TabPages);
                Assert.True(view.Controls.Find("lblDataNotAvailable", true).Single().Visible);
                Assert.Equal("No data available", Text(view, "lblDataNotAvailable"));
            }
        }

        [Fact]
        public void EnterpriseViewShowsTheStoredDoors()
        {
            CheckView("Door Configuration (Enterprise)");
        }

        [Fact]
        public void Enterprise950ViewShowsTheStoredDoors()
        {
            CheckView("Door Configuration (Enterprise 950)");
        }

        [Fact]
        public void FipsViewShowsTheStoredDoors()
        {
            CheckView("Door Configuration (FIPS)");
        }

        [Fact]
        public void UsersTabCountsTheAssignedUsers()
        {
            using (FormMain main = MainWindowTests.StartMainWindow())
            {
                UCViewDoor view = MainWindowTests.Open<UCViewDoor>(main, "Door Configuration (Enterprise)");
                SelectDoor(view, "Lobby");
                // Index 1 is the Users tab in the tab order CheckView asserts, and the pump lets
                // the tab fill its labels before they are read.
                MainWindowTests.Descendants(view).OfType<TabControl>().First().SelectedIndex = 1;
                MainWindowTests.Pump();
                Assert.Equal("3", Text(view, "lblAssignUsersVal"));
            }
        }
    }
}
