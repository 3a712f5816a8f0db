using System;
using System.IO;

namespace Crayfish
{
    public static class Variables
    {
        /// <summary>
        /// The per-user data folder. It ends with a directory separator, because file names are
        /// appended to it directly.
        /// </summary>
        public static string BasePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Crayfish")
            + Path.DirectorySeparatorChar;
    }
}
