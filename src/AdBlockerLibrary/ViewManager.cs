/*
 * Drives the tray icon UI. It owns the notify icon wrapper, a main window that hosts the context
 * menu, and an About window that may or may not be open, and it routes menu commands to the
 * ad-blocking manager. Status reports arrive through OnStatusChange, which updates the tray icon,
 * the tooltip and the About icon, and the enable functions then answer from the new status.
 * Choosing Exit sets a flag, so closing the menu then closes the main window, which closes the
 * tray icon, whose Closed event disposes this object.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

using AdBlockerLibrary.Extensions;


namespace AdBlockerLibrary
{
    public class ViewManager : IDisposable
    {
        // Private Fields
        private readonly IAdBlockingManager _adBlockingManager = null;
        /// <summary>
        /// Set to null once the main window closes or Dispose runs, so later code must not assume
        /// it is set.
        /// </summary>
        private NotifyIconLibrary.NotifyIconWrapper _notifyIconWrapper = null;
        private readonly ViewModel.MainViewModel _mainViewModel = null;
        private readonly View.MainView _mainView = null;
        private ViewModel.AboutViewModel _aboutViewModel = null;
        private View.AboutView _aboutView = null;
        /// <summary>
        /// Set by ExitAction and read in HostedMenu_Closed, because the window is closed only after
        /// the menu has closed.
        /// </summary>
        private bool _exiting = false;
        AdBlockingStatus _adBlockingStatus = null;

        #region MainViewModel Actions

        /// <summary>
        /// Each menu action first closes the context menu so it does not stay open while the
        /// manager works.
        /// </summary>
        private void BlockAdsAction()
        {
            CloseContextMenu();
            _adBlockingManager.Block();
        }

        private void UnblockAdsAction()
        {
            CloseContextMenu();
            _adBlockingManager.Unblock();
        }

        private void AboutAction()
        {
            CloseContextMenu();
            ShowAboutView();
        }

        /// <summary>
        /// No window is closed here: setting HostedMenuIsOpen to false raises the menu's Closed
        /// event, and HostedMenu_Closed then sees the flag and closes MainView.
        /// </summary>
        private void ExitAction()
        {
            _exiting = true;
            CloseContextMenu();
        }

        #endregion

        /// <summary>
        /// Each call builds a new view model and window and overwrites the fields that refer to the
        /// previous ones.
        /// </summary>
        void ShowAboutView()
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            // AssemblyName parses the entry assembly's display name, which gives its simple name
            // and its version.
            AssemblyName assemblyName = new AssemblyName(entryAssembly.FullName);
            _aboutViewModel = new ViewModel.AboutViewModel
            {
                Title = Properties.LocalizedResources.AboutString,
                AssemblyName = assemblyName.Name,
                AssemblyVersion = assemblyName.Version.ToString(),
                Copyright = "Copyright © Example Author 2020",
                CloseAction = AboutViewClosed
            };
            // The icon is set before the window is created, so the window shows it from the start.
            UpdateAboutViewModelIcon();
            _aboutView = new View.AboutView(_aboutViewModel);
            _aboutView.Show();
        }

        void UpdateAboutViewModelIcon()
        {
            if (_aboutViewModel != null)
            {
                // This relies on _adBlockingStatus being set, which the constructor does before
                // any About window can open.
                _aboutViewModel.Icon = _adBlockingStatus.Icon.ToImageSource();
            }
        }

        /// <summary>
        /// Runs through the About view model's CloseCommand; once the fields are null, later status
        /// changes skip the About icon update.
        /// </summary>
        void AboutViewClosed()
        {
            _aboutView = null;
            _aboutViewModel = null;
        }

        AdBlockingStatus AdBlockingStatus
        {
            get
            {
                return _adBlockingStatus;
            }
            // A null status throws before anything changes. Otherwise the tray icon, tip and About
            // icon are updated in that order.
            set
            {
                _adBlockingStatus = value ?? throw new ArgumentNullException(nameof(value));
                _notifyIconWrapper.Icon = _adBlockingStatus.Icon;
                _notifyIconWrapper.ShowTip = true;
                _notifyIconWrapper.Tip = _adBlockingStatus.ToolTipText;
                _notifyIconWrapper.Update();
                UpdateAboutViewModelIcon();
            }
        }

        // Constructor

        public ViewManager(IAdBlockingManager adBlockingManager)
        {
            _adBlockingManager = adBlockingManager ?? throw new ArgumentNullException(nameof(adBlockingManager));

            // The enable lambdas read AdBlockingStatus each time they are called, so CanExecute
            // follows the latest status without the commands being rebuilt.
            _mainViewModel = new ViewModel.MainViewModel
            {
                BlockAdsAction = BlockAdsAction,
                EnableBlockAdsFunc = () => AdBlockingStatus.EnableBlock,
                UnblockAdsAction = UnblockAdsAction,
                EnableUnblockAdsFunc = () => AdBlockingStatus.EnableUnblock,
                AboutAction = AboutAction,
                ExitAction = ExitAction,
                PreviewKeyDownAction = PreviewKeyDownAction
            };
            _notifyIconWrapper = new NotifyIconLibrary.NotifyIconWrapper(NotifyIconLibrary.NotifyIconImageType.Icon);
            _mainView = new View.MainView(_mainViewModel);
            // EnsureHandle creates the native window without showing it, so the hidden window can
            // host the menu and be activated later.
            new WindowInteropHelper(_mainView).EnsureHandle();
            // This must follow the creation of the wrapper, because the setter writes to it at
            // once; Unknown leaves both commands enabled until the first report.
            AdBlockingStatus = AdBlockingStatus.Unknown;

            if (_mainView != null)
            {
                _mainView.Closed += MainView_Closed;
            }

            if (_notifyIconWrapper != null)
            {
                _notifyIconWrapper.ShowContextMenu += NotifyIconWrapper_ShowContextMenu;
                _notifyIconWrapper.LeftMouseButtonDoubleClick += NotifyIconWrapper_LeftMouseButtonDoubleClick;
                _notifyIconWrapper.Closed += NotifyIconWrapper_Closed;
            }
        }

        /// <summary>
        /// The handlers are attached on each opening and each one removes itself when it runs, so
        /// every opening gets exactly one call of each.
        /// </summary>
        public void OpenContextMenu()
        {
            _mainView.HostedMenu.Opened += HostedMenu_Opened;
            _mainView.HostedMenu.Closed += HostedMenu_Closed;
            _mainViewModel.HostedMenuIsOpen = true;
        }

        public void CloseContextMenu()
        {
            _mainViewModel.HostedMenuIsOpen = false;
        }

        void HostedMenu_Opened(object sender, RoutedEventArgs e)
        {
            _mainView.HostedMenu.Opened -= HostedMenu_Opened;
            // Focusing the menu lets the keyboard navigate it at once, which the Escape and Space
            // handling below relies on.
            _mainView.HostedMenu.Focus();
        }

        void HostedMenu_Closed(object sender, RoutedEventArgs e)
        {
            _mainView.HostedMenu.Closed -= HostedMenu_Closed;
            _mainViewModel.HostedMenuIsOpen = false;

            // When Exit was chosen, closing MainView leads to MainView_Closed and from there to
            // Dispose through the wrapper's Closed event.
            if (_exiting == true)
            {
                _mainView.Close();
            }
        }

        void PreviewKeyDownAction(KeyEventArgs e)
        {
            Debug.WriteLine($"PreviewKeyDownAction:  Key = {e.Key}");
            // Escape closes the menu and gives focus back to the tray icon; Space runs the focused
            // menu item's RelayCommand, but only if CanExecute allows it.
            switch (e.Key)
            {
                case Key.Escape:
                    CloseContextMenu();
                    _notifyIconWrapper.SetFocusOnNotifyIcon();
                    break;

                case Key.Space:
                    if (Keyboard.FocusedElement is System.Windows.Controls.MenuItem menuItem &&
                        menuItem.Command is RelayCommand command &&
                        command.CanExecute(null) == true)
                    {
                        command.Execute(null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Used as the manager's status callback, so each status report passes through the
        /// AdBlockingStatus setter.
        /// </summary>
        public void OnStatusChange(AdBlockingStatus adBlockingStatus)
        { 
            AdBlockingStatus = adBlockingStatus;
        }

        void MainView_Closed(object sender, EventArgs e)
        {
            // Closing the wrapper may raise its Closed event, which runs Dispose while this
            // handler is still running.
            _notifyIconWrapper?.Close();
            _notifyIconWrapper = null;
        }

        #region NotifyIconWrapper Event Handlers
        // NotifyIconWrapper Event Handlers

        void NotifyIconWrapper_ShowContextMenu(object sender, NotifyIconLibrary.Events.MouseLocationEventArgs e)
        {
            // The menu's offsets are taken from the click location, and the window is activated so
            // that the menu can take focus.
            if (_mainViewModel != null)
            {
                _mainViewModel.HostedMenuHorizontalOffset = e.P.X;
                _mainViewModel.HostedMenuVerticalOffset = e.P.Y;
                _mainView?.Activate();
                OpenContextMenu();
            }
        }

        void NotifyIconWrapper_LeftMouseButtonDoubleClick(object sender, NotifyIconLibrary.Events.MouseLocationEventArgs e)
        {
            // Both flags are read before any call, so the current status decides the action. For
            // Blocked (Block false, Unblock true) only Unblock runs; for Unknown (both true)
            // Unblock runs and then Block.
            bool enableUnblock = _adBlockingStatus.EnableUnblock;
            bool enableBlock = _adBlockingStatus.EnableBlock;

            if (enableUnblock == true)
            {
                _adBlockingManager.Unblock();
            }

            if (enableBlock == true)
            {
                _adBlockingManager.Block();
            }
        }

        void NotifyIconWrapper_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches the event handlers whether it is called from Dispose or from the finalizer. It
        /// closes no window.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_notifyIconWrapper != null)
            {
                _notifyIconWrapper.ShowContextMenu -= NotifyIconWrapper_ShowContextMenu;
                _notifyIconWrapper.LeftMouseButtonDoubleClick -= NotifyIconWrapper_LeftMouseButtonDoubleClick;
                _notifyIconWrapper.Closed -= NotifyIconWrapper_Closed;
                _notifyIconWrapper = null;
            }

            if (_mainView != null)
            {
                _mainView.Closed -= MainView_Closed;
            }
        }

        ~ViewManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
