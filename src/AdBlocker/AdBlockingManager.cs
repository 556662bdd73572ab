/*
 * Switches the hosts file between a blocked and an unblocked copy by copying one of them over the
 * live file. Status comes from comparing the live file's last-write time and length with each
 * copy. Block and Unblock each copy first and then call UpdateStatus, which sets Status and passes
 * it to the callback if one is set.
 */
using System;
using System.IO;
using AdBlockerLibrary;

namespace AdBlocker
{
  public class AdBlockingManager : IAdBlockingManager
  {
    public AdBlockingManager()
    {
      Status = AdBlockingStatus.Unknown;
    }

    public Action<AdBlockingStatus> UpdateStatusCallback { get; set; }

    public AdBlockingStatus Status { get; set; }

    public void UpdateStatus()
    {
      FileInfo current = new FileInfo(CurrentName);
      FileInfo unblocked = new FileInfo(UnblockedName);
      FileInfo blocked = new FileInfo(BlockedName);
      // A copy counts as a match only when both its last-write time and its length equal the live
      // file's; contents are not compared, so both copies can match at once.
      bool isUnblocked =
        unblocked.LastWriteTime == current.LastWriteTime &&
        unblocked.Length == current.Length;
      if (blocked.LastWriteTime == current.LastWriteTime &&
        blocked.Length == current.Length)
      {
        Status = isUnblocked ? AdBlockingStatus.BothBlockedAndUnblocked : AdBlockingStatus.Blocked;
      }
      else
      {
        Status = isUnblocked ? AdBlockingStatus.Unblocked : AdBlockingStatus.NeitherBlockedNorUnblocked;
      }
      UpdateStatusCallback?.Invoke(Status);
    }

    public void Block()
    {
      // Overwrite is required because the live hosts file already exists; the status is recomputed
      // straight after the copy.
      File.Copy(sourceFileName: BlockedName, destFileName: CurrentName, overwrite: true);
      UpdateStatus();
    }

    public void Unblock()
    {
      File.Copy(sourceFileName: UnblockedName, destFileName: CurrentName, overwrite: true);
      UpdateStatus();
    }

    public void Terminate()
    {
    }

    private const string CurrentName = @"C:\Windows\System32\drivers\etc\hosts";
    private const string UnblockedName = @"C:\Windows\System32\drivers\etc\hosts.unblocked";
    private const string BlockedName = @"C:\Windows\System32\drivers\etc\hosts.blocked";
  }
}
