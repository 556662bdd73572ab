/*
 * Reports the system's standard and small icon sizes by querying user32 metrics on every property
 * read, caching nothing.
 */
using System.Drawing;
namespace SystemInformationLibrary
{
    public static class SystemInformation
    {
        public static Size IconSize
        {
            get
            {
                // The first metric gives the width and the second the height.
                return new Size(NativeMethods.GetSystemMetrics(11),
                                NativeMethods.GetSystemMetrics(12));
            }
        }

        public static Size SmallIconSize
        {
            get
            {
                return new Size(NativeMethods.GetSystemMetrics(49),
                                NativeMethods.GetSystemMetrics(50));
            }
        }
    }
}
