using System.Windows.Forms;

namespace Crayfish
{
    /// <summary>
    /// What a running script reaches the program through. Set once the main window is shown.
    /// </summary>
    public static class ScriptingMethods
    {
        public static IFeedManager m_FeedManager;
        public static TreeView m_View;
        public static MainMenu m_Menu;
        public static ScriptingEvents m_Events;
        public static IMainWindowClient m_Client;
    }
}
