using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Crayfish.Properties;

namespace Crayfish.Tests
{
    /// <summary>
    /// Drives the program's windows as a user does: menus, buttons and dialogs, pumping the
    /// message loop in between.
    /// </summary>
    static class Ui
    {
        public static void PumpUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException("The window did not get there in time.");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        /// <summary>
        /// Opens the item's menu, then clicks the item, which must be enabled.
        /// </summary>
        public static void Click(object window, string menuItem)
        {
            MenuItem item = Get<MenuItem>(window, menuItem);
            Popup(item.Parent);
            if (!item.Enabled)
            {
                throw new InvalidOperationException(menuItem + " is disabled.");
            }
            item.PerformClick();
        }

        /// <summary>
        /// Opens a context menu and clicks its item with the given text.
        /// </summary>
        public static void ContextClick(object window, string contextMenu, string text)
        {
            ContextMenu menu = Get<ContextMenu>(window, contextMenu);
            Popup(menu);
            menu.MenuItems.Cast<MenuItem>().First(item => item.Text == text).PerformClick();
        }

        private static void Popup(Menu menu)
        {
            menu.GetType().GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(menu, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs act on the first shown form of type T, once, while the caller (a modal
        /// dialog's loop, say) pumps messages.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().First();
        }
    }

    /// <summary>
    /// A new user's data folder and settings for each test, with the recommended feeds not
    /// shown at start and no refresh at start unless a test asks for them.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected static readonly string Opened;
        protected readonly string m_Path;
        protected readonly RegistryManager m_Registry;

        /// <summary>
        /// URLs the program opens go to a stand-in xdg-open, which notes them in Opened.
        /// </summary>
        static WindowTest()
        {
            string bin = Path.Combine(Path.GetTempPath(), "crayfish-test-opener");
            Directory.CreateDirectory(bin);
            Opened = Path.Combine(bin, "opened.txt");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + Opened + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        protected WindowTest()
        {
            File.Delete(Opened);
            m_Path = Path.Combine(Path.GetTempPath(), "crayfish-test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(m_Path);
            Variables.BasePath = m_Path;
            Settings.Default.Reset();
            Settings.Default.RefreshFeedsOnStartup = false;
            m_Registry = new RegistryManager(m_Path);
            m_Registry.SetShowRecommendedFeedsOnStartUp(false);
            m_Registry.SetShowRemoveFeedConfirm(true);
        }

        internal MainWindow Start(string url = null)
        {
            MainWindow window = url == null ? new MainWindow(m_Path) : new MainWindow(m_Path, url);
            window.Show();
            Ui.PumpUntil(() => Ui.Get<IFeedManager>(window, "m_FeedManager") != null &&
                               Ui.Get<StatusBarPanel>(window, "statusBarPanelRight").Text == " " &&
                               !Ui.Get<bool>(window, "m_IsSyncOnGoing"));
            return window;
        }

        /// <summary>
        /// The URL the program opened last, taken out of Opened.
        /// </summary>
        protected static string TakeOpened()
        {
            Ui.PumpUntil(() => File.Exists(Opened) && File.ReadAllText(Opened).EndsWith("\n"));
            string url = File.ReadAllLines(Opened).Last();
            File.Delete(Opened);
            return url;
        }

        internal static void AddFeed(MainWindow window, string url)
        {
            Ui.WhenShown<AddFeedDialog>(dialog =>
            {
                Ui.Find<ComboBox>(dialog).Text = url;
                dialog.AcceptButton.PerformClick();
            });
            Ui.Click(window, "menuItemAdd");
        }

        internal static TreeView Tree(MainWindow window)
        {
            return Ui.Get<TreeView>(window, "FeedTree");
        }

        internal static string Status(MainWindow window, string panel)
        {
            return Ui.Get<StatusBarPanel>(window, panel).Text;
        }

        /// <summary>
        /// Clicks a toolbar button; a toggle button changes its state first, as under a click.
        /// </summary>
        internal static void Press(MainWindow window, string name)
        {
            ToolBarButton button = Ui.Get<ToolBarButton>(window, name);
            if (button.Style == ToolBarButtonStyle.ToggleButton)
            {
                button.Pushed = !button.Pushed;
            }
            Ui.Call(window, "MainToolBar_ButtonClick", null, new ToolBarButtonClickEventArgs(button));
        }

        internal static void Key(MainWindow window, Keys key)
        {
            Ui.Call(window, "MainWindow_KeyDown", window, new KeyEventArgs(key));
        }

        internal static void Stop(MainWindow window)
        {
            window.Close();
            Ui.PumpUntil(() => window.IsDisposed);
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Directory.Delete(m_Path, true);
        }
    }
}
