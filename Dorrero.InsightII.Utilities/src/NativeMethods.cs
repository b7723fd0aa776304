using System;
using System.Runtime.InteropServices;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Calls into the windowing system.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Changes a window's size, position and z-order (user32).
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);
    }
}
