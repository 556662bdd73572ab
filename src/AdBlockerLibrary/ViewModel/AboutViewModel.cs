using System;
using System.Windows.Input;
using System.Windows.Media;


namespace AdBlockerLibrary.ViewModel
{
    public class AboutViewModel : ViewModelBase
    {
        // Private Fields
        string _title = string.Empty;
        string _assemblyName = string.Empty;
        string _assemblyVersion = string.Empty;
        string _copyright = string.Empty;
        ImageSource _icon = null;

        public AboutViewModel()
        {
            // Both commands are created once and always report that they can execute.
            CloseCommand = new RelayCommand(CloseExecute, CloseCanExecute);
            PreviewKeyDownCommand = new RelayCommand<KeyEventArgs>(PreviewKeyDownExecute, PreviewKeyDownCanExecute);
        }

        #region CloseCommand
        public RelayCommand CloseCommand { get; }

        private void CloseExecute()
        {
            // CloseAction must be assigned before the command runs; a null delegate makes Invoke
            // throw NullReferenceException.
            CloseAction.Invoke();
        }

        private bool CloseCanExecute()
        {
            return true;
        }

        public Action CloseAction { get; set; }

        #endregion

        #region PreviewKeyDownCommand
        public RelayCommand<KeyEventArgs> PreviewKeyDownCommand { get; set; }

        private void PreviewKeyDownExecute(KeyEventArgs e)
        {
            // Like CloseAction, PreviewKeyDownAction must be assigned before the command runs, or
            // Invoke throws.
            PreviewKeyDownAction.Invoke(e);
        }

        private bool PreviewKeyDownCanExecute(KeyEventArgs e)
        {
            return true;
        }

        public Action<KeyEventArgs> PreviewKeyDownAction { get; set; }

        #endregion
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Each setter stores the value and raises PropertyChanged only when the value
                // differs. Setting "About" twice notifies once.
                string previousTitle = _title;
                _title = value;
                if (previousTitle != value)
                {
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        public string AssemblyName
        {
            get
            {
                return _assemblyName;
            }
            set
            {
                string previousAssemblyName = _assemblyName;
                _assemblyName = value;
                // Strings compare by content here, so an equal but separate string raises no
                // notification.
                if (value != previousAssemblyName)
                {
                    OnPropertyChanged(nameof(AssemblyName));
                }
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return _assemblyVersion;
            }
            set
            {
                string previousAssemblyVersion = _assemblyVersion;
                _assemblyVersion = value;
                if (value != previousAssemblyVersion)
                {
                    OnPropertyChanged(nameof(AssemblyVersion));
                }
            }
        }

        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                string previousCopyright = _copyright;
                _copyright = value;
                if (value != previousCopyright)
                {
                    OnPropertyChanged(nameof(Copyright));
                }
            }
        }

        public ImageSource Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                ImageSource previousIcon = _icon;
                _icon = value;
                // ImageSource is compared by reference, so a new ImageSource built from the same
                // icon still raises a notification.
                if (value != previousIcon)
                {
                    OnPropertyChanged(nameof(Icon));
                }
            }
        }
    }
}
