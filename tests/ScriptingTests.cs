/*
 * Tests scripts kept in the scripts folder under the data path. The constructor turns scripting on
 * and writes three files: a script that hooks OnAddFeed, a script that does not compile, and
 * enabled.dat listing both. Every test therefore starts with two enabled scripts. One test checks
 * the compile error at start and that the working script reacts when a feed is added. The other
 * test edits, disables, creates and deletes scripts through the scripts dialog.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crayfish.Properties;
using Xunit;

namespace Crayfish.Tests
{
    /// <summary>
    /// Scripts in the data folder, compiled and started at start, editing and managing them.
    /// </summary>
    public class ScriptingTests : WindowTest
    {
        /// <summary>
        /// The script's constructor subscribes to OnAddFeed and marks the first item of each added
        /// feed as read through ScriptingMethods.
        /// </summary>
        private const string LISTENER =
            "using Crayfish;\n" +
            "public class Listener\n{\n" +
            "    public Listener()\n    {\n" +
            "        ScriptingMethods.m_Events.OnAddFeed += feed => ScriptingMethods.m_Client.MarkArticleAsRead(feed.Items[0].Url);\n" +
            "    }\n}\n";

        public ScriptingTests()
        {
            Settings.Default.ActivateScripts = true;
            Directory.CreateDirectory(m_Path + "scripts");
            File.WriteAllText(m_Path + "scripts/Listener.cs", LISTENER);
            // "int x = ;" is not valid C#, so this script fails to compile at start.
            File.WriteAllText(m_Path + "scripts/Broken.cs", "public class Broken { int x = ; }");
            // One script name per line, so both scripts are enabled.
            File.WriteAllText(m_Path + "scripts/enabled.dat", "Broken\nListener\n");
        }

        [Fact]
        public void EnabledScriptsStartAtStartAndHearTheProgramWhileABrokenOneIsReported()
        {
            using (FeedServer server = new FeedServer())
            {
                server["a.xml"] = server.Rss("Alpha", "one", "two");
                string error = null;
                Ui.WhenShown<MyMessageBoxError>(dialog => { error = Ui.Find<Label>(dialog).Text; dialog.Close(); });
                MainWindow window = Start();
                // Only the broken script is reported. The handler closes the error box and
                // start-up goes on.
                Assert.Equal("The script \"Broken\" does not compile.", error);
                Assert.True(Ui.Get<MenuItem>(window, "menuItemAdvanced").Visible);

                AddFeed(window, server.Root + "a.xml");
                // As soon as the feed is added, the listener marks its first item, "one", as
                // visited and gives it the read colour.
                Assert.Equal(new[] { server.Root + "one" }, Ui.Get<IFeedManager>(window, "m_FeedManager").VisitedItems.Keys);
                Assert.Equal(System.Drawing.Color.BlueViolet, Tree(window).Nodes["Alpha"].Nodes[0].ForeColor);
                Stop(window);
            }
        }

        [Fact]
        public void ScriptsAreEditedAndManagedInTheirFolder()
        {
            // With the broken script gone, start-up raises no error box and the dialog has only
            // Listener.
            File.Delete(m_Path + "scripts/Broken.cs");
            MainWindow window = Start();
            Ui.Click(window, "menuItemScripting");
            // The Scripting menu opens the dialog on its first tab, the source editor.
            ScriptsDialog dialog = Application.OpenForms.OfType<ScriptsDialog>().Single();
            TabControl tabs = Ui.Get<TabControl>(dialog, "tabControl");
            Assert.Equal(0, tabs.SelectedIndex);
            Assert.Equal("Listener", Ui.Get<ComboBox>(dialog, "comboBoxScripts").Text);
            Ui.Get<TextBox>(dialog, "textBoxSource").Text = "// edited\n" + LISTENER;
            // The only button on the editor tab saves the text box back to the script's file.
            tabs.TabPages[0].Controls.OfType<Button>().Single().PerformClick();
            Assert.StartsWith("// edited", File.ReadAllText(m_Path + "scripts/Listener.cs"));
            dialog.Close();

            Ui.Click(window, "menuItemScriptManager");
            dialog = Application.OpenForms.OfType<ScriptsDialog>().Single();
            // Script Manager opens the same dialog on its second tab.
            Assert.Equal(1, Ui.Get<TabControl>(dialog, "tabControl").SelectedIndex);
            CheckedListBox scripts = Ui.Get<CheckedListBox>(dialog, "checkedListBoxScripts");
            Assert.True(scripts.GetItemChecked(0));
            scripts.SetItemChecked(0, false);
            // Unchecking rewrites enabled.dat at once, and the file is now empty.
            Assert.Equal(new string[0], File.ReadAllLines(m_Path + "scripts/enabled.dat"));

            Ui.Get<TextBox>(dialog, "textBoxNewName").Text = "Extra";
            Button[] buttons = scripts.Parent.Controls.OfType<Button>().ToArray();
            buttons.Single(button => button.Text == "New").PerformClick();
            Assert.True(File.Exists(m_Path + "scripts/Extra.cs"));
            Ui.Get<TextBox>(dialog, "textBoxNewName").Text = "Listener";
            // New with the name of an existing script leaves that file as it was and adds no
            // second entry.
            buttons.Single(button => button.Text == "New").PerformClick();
            Assert.StartsWith("// edited", File.ReadAllText(m_Path + "scripts/Listener.cs"));
            Assert.Equal(new[] { "Listener", "Extra" }, scripts.Items.Cast<Script>().Select(script => script.Name));
            scripts.SelectedIndex = 1;
            // Delete removes both the file and the list entry of the selected script, here "Extra"
            // at index 1.
            buttons.Single(button => button.Text == "Delete").PerformClick();
            Assert.False(File.Exists(m_Path + "scripts/Extra.cs"));
            Assert.Equal(new[] { "Listener" }, scripts.Items.Cast<Script>().Select(script => script.Name));
            dialog.Close();
            Stop(window);
        }
    }
}
