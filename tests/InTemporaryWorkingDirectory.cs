using System;
using System.IO;
using Xunit;

// The working directory is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdBlocker.Tests
{
    /// <summary>
    /// Runs each test in a new temporary working directory, where a Windows path of the code is one plain file name.
    /// </summary>
    public abstract class InTemporaryWorkingDirectory : IDisposable
    {
        private readonly string _previous = Directory.GetCurrentDirectory();
        /// <summary>
        /// GetRandomFileName gives a new name for each test instance, so tests do not see each
        /// other's files.
        /// </summary>
        private readonly string _temporary = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected InTemporaryWorkingDirectory()
        {
            Directory.CreateDirectory(_temporary);
            Directory.SetCurrentDirectory(_temporary);
        }

        public void Dispose()
        {
            // The previous directory is restored first, because a process cannot delete its
            // current directory.
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(_temporary, true);
        }
    }
}
