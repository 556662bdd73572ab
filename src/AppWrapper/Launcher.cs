using System;
using System.Threading;
using System.Windows;

namespace AppWrapper
{
    /// <summary>
    /// Starts an application once per user session.
    /// </summary>
    public static class Launcher
    {
        /// <summary>
        /// Runs <paramref name="launch"/> when no other process holds the mutex named
        /// <paramref name="mutexName"/>, and releases the mutex after; otherwise tells the user
        /// that <paramref name="applicationName"/> is already running.
        /// </summary>
        public static void Launch(string mutexName, string applicationName, Action launch)
        {
            // Asking for initial ownership makes createdNew true only for the first process to
            // create the named mutex; a later process gets the existing mutex without owning it.
            using (Mutex mutex = new Mutex(true, mutexName, out bool createdNew))
            {
                if (createdNew == false)
                {
                    ShowAlreadyRunning(applicationName);
                    return;
                }

                try
                {
                    launch();
                }
                finally
                {
                    // The mutex is released only on the owning path, because ReleaseMutex throws
                    // when this thread does not own it.
                    mutex.ReleaseMutex();
                }
            }
        }

        static void ShowAlreadyRunning(string applicationName)
        {
            MessageBox.Show(applicationName + " is already running.", applicationName,
                            MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
