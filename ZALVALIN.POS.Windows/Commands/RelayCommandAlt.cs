/*
 * Parameterless counterpart of RelayCommand: it runs an Action and disables itself through
 * IsExecuting while that Action runs.
 */
using System;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public class RelayCommandAlt : ICommand
    {
        private readonly Action _callback;
        private bool _isExecuting;

        public bool IsExecuting
        {
            get { return _isExecuting; }
            set
            {
                _isExecuting = value;
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler CanExecuteChanged;

        public RelayCommandAlt(Action callback)
        {
            _callback = callback;
        }

        public bool CanExecute(object parameter)
        {
            return !_isExecuting;
        }

        public void Execute(object parameter)
        {
            // The parameter supplied by WPF is dropped because the Action takes none.
            Execute();
        }

        public void Execute()
        {
            // Setting the flag raises CanExecuteChanged, so bound controls see CanExecute return
            // false until the flag is cleared.
            IsExecuting = true;

            _callback();

            IsExecuting = false;
        }
    }
}
