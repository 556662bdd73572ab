/*
 * Stands in for a real ad blocking manager: Block and Unblock only set Status and report it
 * through UpdateStatusCallback, while Terminate does nothing.
 */
using System;

using AdBlockerLibrary;

namespace AdBlocker
{
	internal class AdBlockingManagerStub : IAdBlockingManager
	{
		public Action<AdBlockingStatus> UpdateStatusCallback { get; set; }
		public AdBlockingStatus Status { get; set; } = AdBlockingStatus.Unblocked;

		/// <summary>
		/// Does nothing while no callback is set.
		/// </summary>
		public void UpdateStatus() => UpdateStatusCallback?.Invoke(Status);

		public void Block()
		{
			Status = AdBlockingStatus.Blocked;
			UpdateStatus();
		}

		public void Unblock()
		{
			Status = AdBlockingStatus.Unblocked;
			UpdateStatus();
		}

		public void Terminate()
		{
		}
	}
}
