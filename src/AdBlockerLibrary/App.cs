/*
 * Hosts the application. It gives the ad-blocking manager a ViewManager's OnStatusChange as its
 * status callback, asks for an initial status, and tears both objects down on exit, on session end
 * or on Dispose. Cleanup nulls each field after releasing it, so later calls skip the work already
 * done.
 */
using System;
using System.Windows;


namespace AdBlockerLibrary
{
    public class App : Application, IDisposable
    {
        // Private Fields
        ViewManager _viewManager = null;
        IAdBlockingManager _adBlockingManager = null;

        public App(IAdBlockingManager adBlockingManager)
        {
            _adBlockingManager = adBlockingManager ?? throw new ArgumentNullException(nameof(adBlockingManager));
            // The process ends when the main window closes, which ViewManager triggers after Exit
            // is chosen from the menu.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            _viewManager = new ViewManager(_adBlockingManager);
            // The callback is assigned before UpdateStatus so that the first status report can
            // reach the view.
            _adBlockingManager.UpdateStatusCallback = _viewManager.OnStatusChange;
            _adBlockingManager.UpdateStatus();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Cleanup();
            base.OnExit(e);
        }

        protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
        {
            Cleanup();
            base.OnSessionEnding(e);
        }

        // Implementation Methods
        void Cleanup()
        {
            if (_adBlockingManager != null)
            {
                // Clearing the callback first detaches the ViewManager before Terminate runs and
                // before the view is disposed below.
                _adBlockingManager.UpdateStatusCallback = null;
                _adBlockingManager.Terminate();
                _adBlockingManager = null;
            }

            if (_viewManager != null)
            {
                _viewManager.Dispose();
                _viewManager = null;
            }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                Cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
