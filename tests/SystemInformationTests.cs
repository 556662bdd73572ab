/*
 * Checks that SystemInformation reports a 32 by 32 pixel icon size and a 16 by 16 pixel small icon
 * size.
 */
using System.Drawing;
using SystemInformationLibrary;
using Xunit;

namespace AdBlocker.Tests
{
    public class SystemInformationTests
    {
        [Fact]
        public void IconSizesAreTheSystemMetrics()
        {
            Assert.Equal(new Size(32, 32), SystemInformation.IconSize);
            Assert.Equal(new Size(16, 16), SystemInformation.SmallIconSize);
        }
    }
}
