using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.TalveVel;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.TalveVel.BLayer;
using Xunit;

namespace TalveVel.Tests
{
    public class MainWindowTests
    {
        internal static FormMain StartMainWindow()
        {
            s_Boxes.Clear();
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

        /// <summary>
        /// The texts (or types) of the message boxes closed since the last WaitFor.
        /// </summary>
        private static readonly List<string> s_Boxes = new List<string>();

        /// <summary>
        /// The text of a box MessageBox.Show shows (Mono's MessageBoxForm).
        /// </summary>
        internal static readonly FieldInfo BoxText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Clicks the button and handles the pending messages; a job that ends at once may show
        /// its message box meanwhile, which is closed and kept for the next WaitFor.
        /// </summary>
        internal static void Click(Control screen, string button)
        {
            s_Boxes.AddRange(ClosingBoxes(delegate
            {
                ((Button)screen.Controls.Find(button, true).Single()).PerformClick();
                Pump();
            }));
        }

        /// <summary>
        /// Pumps messages until done() holds; message boxes shown meanwhile, or during the Click
        /// before, are closed and their texts (or types) returned.
        /// </summary>
        internal static List<string> WaitFor(Func<bool> done)
        {
            s_Boxes.AddRange(ClosingBoxes(delegate
            {
                for (DateTime end = DateTime.Now.AddSeconds(40); !done() && DateTime.Now < end; Thread.Sleep(20))
                    Pump();
            }));
            Assert.True(done());
            List<string> boxes = new List<string>(s_Boxes);
            s_Boxes.Clear();
            return boxes;
        }

        /// <summary>
        /// Runs action while a timer answers the modal forms opened after it started (Cancel
        /// closes them); their texts (or types) are returned.
        /// </summary>
        internal static List<string> ClosingBoxes(Action action, DialogResult answer = DialogResult.Cancel)
        {
            List<string> answered = new List<string>();
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None && !before.Contains(f)).ToArray())
                    {
                        answered.Add(box is SymelorMessageBox ? ((SymelorMessageBox)box).MessageToShow
                            : BoxText.DeclaringType.IsInstanceOfType(box) ? (string)BoxText.GetValue(box) : box.GetType().Name);
                        box.DialogResult = answer;
                    }
                };
                closer.Start();
                action();
            }
            return answered;
        }

        /// <summary>
        /// Opens a dialog from the main window's menu with the given system type chosen (offered
        /// when working offline) and drives it from inside its modal loop; it is closed afterwards.
        /// </summary>
        internal static void InDialog<T>(FormMain main, string entry, int systemType, Action<T> drive) where T : Form
        {
            Exception error = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    timer.Stop();
                    try
                    {
                        Pump();
                        ((ComboBox)dialog.Controls.Find("kcbSelectSystemType", true).Single()).SelectedIndex = systemType;
                        drive(dialog);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    dialog.Close();
                };
                timer.Start();
                GlobalValues.SkippedLogin = true;
                main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == entry).PerformClick();
            }
            if (error != null)
                throw new Exception("in " + typeof(T).Name, error);
        }

        internal static DataGridView AuditGrid(Control screen)
        {
            UCViewCurrentAudit view = Descendants(screen).OfType<UCViewCurrentAudit>().Single();
            return Descendants(view).OfType<DataGridView>().Single();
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
