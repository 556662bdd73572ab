using System;
using System.Windows.Input;


namespace AdBlockerLibrary
{
    /// <summary>
    /// A command that relays its work and its enabled state to delegates.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        /// <summary>
        /// The parameterless delegates ignore the command parameter, so Execute and CanExecute may
        /// be called with null, as the Space key handler does.
        /// </summary>
        public RelayCommand(Action execute, Func<bool> canExecute)
            : base(parameter => execute(), parameter => canExecute())
        {
        }
    }

    /// <summary>
    /// A command that relays its work and its enabled state to delegates taking the command parameter.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        // Private Fields
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // WPF raises RequerySuggested on input and focus changes, so bound controls re-query
            // CanExecute without this class raising anything.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // The cast throws InvalidCastException when the parameter is not a T.
            return _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
