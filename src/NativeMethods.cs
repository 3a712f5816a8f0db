using System;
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
    }
}
