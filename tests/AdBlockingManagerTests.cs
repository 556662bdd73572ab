/*
 * Drives AdBlockingManager through hosts files that are hand-edited, blocked, unblocked, touched
 * and ambiguous, and checks the status after each step. It also checks the sequence of statuses
 * pushed to UpdateStatusCallback. Statuses are compared with Assert.Same, so each one is a single
 * shared instance.
 */
using System.Collections.Generic;
using System.IO;
using AdBlockerLibrary;
using Xunit;

namespace AdBlocker.Tests
{
    public class AdBlockingManagerTests : InTemporaryWorkingDirectory
    {
        private const string CurrentName = @"C:\Windows\System32\drivers\etc\hosts";
        private const string UnblockedName = @"C:\Windows\System32\drivers\etc\hosts.unblocked";
        private const string BlockedName = @"C:\Windows\System32\drivers\etc\hosts.blocked";

        [Fact]
        public void StatusFollowsTheHostsFileThatBlockAndUnblockReplace()
        {
            File.WriteAllText(BlockedName, "0.0.0.0 ads.example.com\n");
            File.WriteAllText(UnblockedName, "# no entries\n");
            File.WriteAllText(CurrentName, "# edited by hand\n");
            List<AdBlockingStatus> reported = new List<AdBlockingStatus>();
            // Every UpdateStatus, Block and Unblock call reports exactly one status here, giving
            // five entries for five calls.
            AdBlockingManager manager = new AdBlockingManager { UpdateStatusCallback = reported.Add };

            manager.UpdateStatus();
            // The hosts file matches neither copy, so neither state holds.
            Assert.Same(AdBlockingStatus.NeitherBlockedNorUnblocked, manager.Status);

            manager.Block();
            Assert.Equal(File.ReadAllText(BlockedName), File.ReadAllText(CurrentName));
            Assert.Same(AdBlockingStatus.Blocked, manager.Status);

            manager.Unblock();
            Assert.Equal(File.ReadAllText(UnblockedName), File.ReadAllText(CurrentName));
            Assert.Same(AdBlockingStatus.Unblocked, manager.Status);

            // The copy's length with another write time is not the copy.
            File.SetLastWriteTime(CurrentName, File.GetLastWriteTime(UnblockedName).AddMinutes(1));
            // A change of write time alone is enough to leave the unblocked state.
            manager.UpdateStatus();
            Assert.Same(AdBlockingStatus.NeitherBlockedNorUnblocked, manager.Status);

            File.Copy(UnblockedName, BlockedName, true);
            File.Copy(UnblockedName, CurrentName, true);
            manager.UpdateStatus();
            // Blocked, unblocked and hosts are all copied from one file, so hosts matches both.
            Assert.Same(AdBlockingStatus.BothBlockedAndUnblocked, manager.Status);

            Assert.Equal(new[]
            {
                AdBlockingStatus.NeitherBlockedNorUnblocked, AdBlockingStatus.Blocked, AdBlockingStatus.Unblocked,
                AdBlockingStatus.NeitherBlockedNorUnblocked, AdBlockingStatus.BothBlockedAndUnblocked
            }, reported);
            // Every reported status must carry an icon and tooltip text, neither of them null.
            Assert.All(reported, status => Assert.NotNull(status.Icon));
            Assert.All(reported, status => Assert.NotNull(status.ToolTipText));
        }
    }
}
