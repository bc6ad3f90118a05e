/*
 * Declares the user32 imports that register a named window message and post one, plus
 * HWND_BROADCAST, the handle addressing all top-level windows.
 */
using System;
using System.Runtime.InteropServices;

namespace voiceManager
{
    internal static class NativeMethods
    {
        public static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);

        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, nint wParam, nint lParam);
    }
}
