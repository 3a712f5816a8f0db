using System;
using System.IO;
using System.Windows.Forms;

namespace Crayfish
{
    static class Program
    {
        /// <summary>
        /// Creates the per-user data folder and opens the main window. An optional first
        /// argument is a feed URL to add once the window is shown.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Directory.CreateDirectory(Variables.BasePath);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
            {
                Application.Run(new MainWindow(Variables.BasePath, args[0]));
            }
            else
            {
                Application.Run(new MainWindow(Variables.BasePath));
            }
        }
    }
}
