/*
 * Checks a first start in an empty data folder: the tree opens with the favourites node "fav", the
 * status bar counts no feeds, and closing the window writes each of seven state files into the
 * folder.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Crayfish.Tests
{
    public class StartTests : WindowTest
    {
        [Fact]
        public void StartShowsFavoritesAndNoFeedsThenCloseSavesState()
        {
            MainWindow window = Start();
            TreeView tree = Ui.Get<TreeView>(window, "FeedTree");
            Assert.Equal("fav", tree.Nodes[0].Name);
            Assert.Equal("Subscribed feeds: 0", Ui.Get<StatusBarPanel>(window, "statusBarPanelLeft").Text);
            Stop(window);
            foreach (string file in new[] { "feeds.xml", "customfeeds.dat", "removed.dat", "urls.dat", "fav.dat", "exports.dat", "treestate.dat" })
            {
                Assert.True(File.Exists(m_Path + file), file);
            }
        }
    }
}
