using System;
using System.Runtime.InteropServices;

namespace DPSApp2
{
    /// <summary>
    /// The window messages by which a second launch hands its URL command to the running one.
    /// </summary>
    internal class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        public const int WM_COPYDATA = 0x004A;
        public static readonly int WM_SHOWDPS2APP = RegisterWindowMessage("WM_SHOWDPS2APP");

        /// <summary>
        /// lpData carries the auth token of a kUrlCmdAuth command.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        public static extern int RegisterWindowMessage(string message);
    }
}
