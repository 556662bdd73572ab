/*
 * Declares the Win32 shell constants, the notification icon data record and the one shell import
 * that the icon wrapper uses to add, change, focus and remove its icon. The struct is laid out
 * field by field in the order the shell reads it, and is passed by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyIconLibrary
{
    static class NativeMethods
    {
        public const int WM_CONTEXTMENU = 0x007B;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_APP = 0x8000;

        public const uint NIM_ADD = 0x0;
        public const uint NIM_MODIFY = 0x1;
        public const uint NIM_DELETE = 0x2;
        public const uint NIM_SETFOCUS = 0x3;
        public const uint NIM_SETVERSION = 0x4;

        public const uint NIF_MESSAGE = 0x01;
        public const uint NIF_ICON = 0x02;
        public const uint NIF_TIP = 0x04;
        public const uint NIF_SHOWTIP = 0x80;

        public const uint NOTIFYICON_VERSION_4 = 4;

        /// <summary>
        /// Sequential Unicode layout makes the tip and balloon strings marshal as inline UTF-16
        /// buffers, which matches the wide entry point below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct NOTIFYICONDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public uint uID;
            public uint uFlags;
            public uint uCallbackMessage;
            public IntPtr hIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szTip;
            public uint dwState;
            public uint dwStateMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szInfo;
            /// <summary>
            /// Sits where the native record has its timeout and version union; NIM_SETVERSION reads
            /// it.
            /// </summary>
            public uint uVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szInfoTitle;
            public uint dwInfoFlags;
            public Guid guidItem;
            public IntPtr hBalloonIcon;
        }

        /// <summary>
        /// ExactSpelling binds the wide entry point directly, and SetLastError keeps the Win32
        /// error for Marshal.GetLastWin32Error after a false return.
        /// </summary>
        [DllImport(ExternDll.Shell32, EntryPoint = "Shell_NotifyIconW", ExactSpelling = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool Shell_NotifyIcon(uint dwMessage, ref NOTIFYICONDATA lpData);
    }
}
