/*
 * Declares the user32 system-metric query that SystemInformation calls to read icon dimensions.
 */
using System.Runtime.InteropServices;

namespace SystemInformationLibrary
{
    static class NativeMethods
    {
        [DllImport(ExternDll.User32, EntryPoint = "GetSystemMetrics", ExactSpelling = true, SetLastError = true)]
        public static extern int GetSystemMetrics(int nIndex);
    }
}
