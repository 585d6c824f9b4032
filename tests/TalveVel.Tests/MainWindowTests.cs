using System.Linq;
using System.Windows.Forms;
using EVVETIA.TalveVel;
using EVVETIA.TalveVel.BLayer;
using Xunit;

namespace TalveVel.Tests
{
    public class MainWindowTests
    {
        internal static FormMain StartMainWindow()
        {
            Program.Initialize();
            FormMain main = new FormMain();
            main.Show();
            Pump();
            return main;
        }

        internal static T Open<T>(FormMain main, string entry) where T : Control
        {
            foreach (ToolStripMenuItem menu in main.MainMenuStrip.Items)
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Text == entry)
                        item.PerformClick();
            Pump();
            return Descendants(main).OfType<T>().Single();
        }

        /// <summary>
        /// Handles the pending messages and then raises Idle, as the message loop does when it
        /// has nothing left to do.
        /// </summary>
        internal static void Pump()
        {
            Application.DoEvents();
            Application.RaiseIdle(System.EventArgs.Empty);
            Application.DoEvents();
        }

        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                    yield return d;
            }
        }

        [Fact]
        public void AboutOpensInTheMainWindowAndCloses()
        {
            using (FormMain main = StartMainWindow())
            {
                UCAbout about = Open<UCAbout>(main, "About");
                Assert.Equal(GlobalValues.AppHeader, about.Controls.Find("lblUCTitle", true).Single().Text);
                Assert.StartsWith("Product Version: 1.0", about.Controls.Find("lblProductVersion", true).Single().Text);

                Assert.True(about.CloseUC());
                Assert.Empty(Descendants(main).OfType<UCAbout>());
                Assert.True(main.MainMenuStrip.Enabled);
            }
        }
    }
}
