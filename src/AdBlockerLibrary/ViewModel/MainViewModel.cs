/*
 * Backs the hidden main window and its hosted context menu. It exposes the menu's open state and
 * offsets, and Block, Unblock, About, Exit and key-down commands that forward to delegates
 * assigned by ViewManager. Block and Unblock ask their enable functions whether they can execute,
 * so the menu follows the current status. The other commands always report that they can execute.
 */
using System;
using System.Windows.Input;


namespace AdBlockerLibrary.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        // Private Fields
        bool _hostedMenuIsOpen = false;
        double _hostedMenuHorizontalOffset = 0.0D;
        double _hostedMenuVerticalOffset = 0.0D;

        public MainViewModel()
        {
            BlockAdsCommand = new RelayCommand(BlockAdsExecute, BlockAdsCanExecute);
            UnblockAdsCommand = new RelayCommand(UnblockAdsExecute, UnblockAdsCanExecute);
            AboutCommand = new RelayCommand(AboutExecute, AboutCanExecute);
            ExitCommand = new RelayCommand(ExitExecute, ExitCanExecute);
            PreviewKeyDownCommand = new RelayCommand<KeyEventArgs>(PreviewKeyDownExecute, PreviewKeyDownCanExecute);
        }

        /// <summary>
        /// Setting this to false closes the menu, which is how ViewManager closes it. A bound
        /// change also raises the menu's Opened or Closed event.
        /// </summary>
        public bool HostedMenuIsOpen
        {
            get
            {
                return _hostedMenuIsOpen;
            }
            set
            {
                bool previousHostedMenuIsOpen = _hostedMenuIsOpen;
                _hostedMenuIsOpen = value;
                if (value != previousHostedMenuIsOpen)
                {
                    OnPropertyChanged(nameof(HostedMenuIsOpen));
                }
            }
        }

        /// <summary>
        /// The offsets hold the mouse location of the tray click that opened the menu. Equal
        /// doubles raise no notification.
        /// </summary>
        public double HostedMenuHorizontalOffset
        {
            get
            {
                return _hostedMenuHorizontalOffset;
            }
            set
            {
                double previousHostedMenuHorizontalOffset = _hostedMenuHorizontalOffset;
                _hostedMenuHorizontalOffset = value;
                if (value != previousHostedMenuHorizontalOffset)
                {
                    OnPropertyChanged(nameof(HostedMenuHorizontalOffset));
                }
            }
        }

        public double HostedMenuVerticalOffset
        {
            get
            {
                return _hostedMenuVerticalOffset;
            }
            set
            {
                double previousHostedMenuVerticalOffset = _hostedMenuVerticalOffset;
                _hostedMenuVerticalOffset = value;
                if (value != previousHostedMenuVerticalOffset)
                {
                    OnPropertyChanged(nameof(HostedMenuVerticalOffset));
                }
            }
        }

        #region BlockAdsCommand
        public RelayCommand BlockAdsCommand { get; }

        private void BlockAdsExecute()
        {
            BlockAdsAction.Invoke();
        }

        private bool BlockAdsCanExecute()
        {
            // EnableBlockAdsFunc must be set before anything queries CanExecute, or Invoke throws;
            // ViewManager sets it in the object initializer.
            return EnableBlockAdsFunc.Invoke();
        }

        public Action BlockAdsAction { get; set; }

        public Func<bool> EnableBlockAdsFunc { get; set; }
        #endregion

        #region UnblockAdsCommand
        public RelayCommand UnblockAdsCommand { get; }

        private void UnblockAdsExecute()
        {
            UnblockAdsAction.Invoke();
        }

        private bool UnblockAdsCanExecute()
        {
            // Follows the same rule as Block: the answer comes from the current status's
            // EnableUnblock flag through the lambda that ViewManager supplies.
            return EnableUnblockAdsFunc.Invoke();
        }

        public Action UnblockAdsAction { get; set; }

        public Func<bool> EnableUnblockAdsFunc { get; set; }
        #endregion

        #region AboutCommand
        public RelayCommand AboutCommand { get; }

        private void AboutExecute()
        {
            AboutAction.Invoke();
        }

        private bool AboutCanExecute()
        {
            return true;
        }

        public Action AboutAction { get; set; }
        #endregion

        #region ExitCommand
        public RelayCommand ExitCommand { get; }

        private void ExitExecute()
        {
            // Runs ViewManager's ExitAction, which only flags the exit and closes the menu; the
            // window closes later, in the menu's Closed handler.
            ExitAction.Invoke();
        }

        private bool ExitCanExecute()
        {
            return true;
        }

        public Action ExitAction { get; set; }
        #endregion

        #region PreviewKeyDownCommand
        public RelayCommand<KeyEventArgs> PreviewKeyDownCommand { get; set; }

        private void PreviewKeyDownExecute(KeyEventArgs e)
        {
            // Forwards the raw key event so that ViewManager can handle Escape and Space while the
            // menu has focus.
            PreviewKeyDownAction.Invoke(e);
        }

        private bool PreviewKeyDownCanExecute(KeyEventArgs e)
        {
            return true;
        }

        public Action<KeyEventArgs> PreviewKeyDownAction { get; set; }

        #endregion
    }
}
