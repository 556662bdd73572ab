using System.Runtime.InteropServices;

namespace SystemInformationLibrary
{
    static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", ExactSpelling = true, SetLastError = true)]
        public static extern int GetSystemMetrics(int nIndex);
    }
}
