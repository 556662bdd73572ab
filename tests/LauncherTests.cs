using System;
using AppWrapper;
using Xunit;

namespace AdBlocker.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void LaunchRunsOnlyWhileNoOtherHoldsTheMutex()
        {
            // A fresh GUID keeps this mutex apart from any running instance and from other tests.
            string mutexName = Guid.NewGuid().ToString();
            bool first = false;
            bool second = false;
            bool afterRelease = false;

            Launcher.Launch(mutexName, "Ad Blocker", () =>
            {
                first = true;
                // The refusal's message box is WPF, which Mono lacks: only that the launch did not run counts here.
                Record.Exception(() => Launcher.Launch(mutexName, "Ad Blocker", () => second = true));
            });
            // Runs again after the first Launch has released the mutex.
            Launcher.Launch(mutexName, "Ad Blocker", () => afterRelease = true);

            Assert.True(first);
            Assert.False(second);
            Assert.True(afterRelease);
        }
    }
}
