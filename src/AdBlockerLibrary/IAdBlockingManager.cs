using System;

namespace AdBlockerLibrary;

/// <summary>
/// Provides a template for ad blocking managers.
/// </summary>
public interface IAdBlockingManager {
    /// <summary>
    /// Gets or sets the callback method to invoke when the blocking status changes.
    /// </summary>
    /// <remarks>
    /// The callback method must expect one argument of type <see cref="AdBlockingStatus"/>.
    /// </remarks>
    Action<AdBlockingStatus>? UpdateStatusCallback { get; set; }

    /// <summary>
    /// Gets or sets the current blocking status.
    /// </summary>
    AdBlockingStatus Status { get; set; }

    /// <summary>
    /// Updates the blocking status of the manager.
    /// </summary>
    void UpdateStatus();

    /// <summary>
    /// <c>Block</c>s specified URLs.
    /// </summary>
    void Block();

    /// <summary>
    /// Unblocks any <c>Block</c>ed URLs.
    /// </summary>
    void Unblock();

    /// <summary>
    /// Unblocks any <c>Block</c>ed URLs and terminates functionality of the manager.
    /// </summary>
    void Terminate();
}
