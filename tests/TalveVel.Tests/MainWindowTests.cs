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
            Application.DoEvents();
            return main;
        }

        internal static T Open<T>(FormMain main, string entry) where T : Control
        {
            Button button = Descendants(main).OfType<Button>().First(b => b.Text == entry);
            button.PerformClick();
            Application.DoEvents();
            return Descendants(main).OfType<T>().Single();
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
                Assert.True(Descendants(main).OfType<Button>().First(b => b.Text == "About").Enabled);
            }
        }
    }
}
