using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Crayfish
{
    static class NativeMethods
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "SetWindowTheme")]
        private static extern int SetWindowThemeNative(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The theme is cosmetic: where uxtheme.dll does not exist (Mono), the tree keeps its
        /// plain look.
        /// </summary>
        internal static int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList)
        {
            try
            {
                return SetWindowThemeNative(hWnd, pszSubAppName, pszSubIdList);
            }
            catch (DllNotFoundException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Opens a URL with the user's default handler. Where the runtime finds none itself
        /// (Mono's Process.Start(url) fails here), xdg-open is asked directly.
        /// </summary>
        internal static void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", url);
            }
        }
    }
}
