/*
 * Wraps a callback as a WPF command that can always run, and passes the bound command parameter
 * straight to the callback.
 */
using System;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _callback;

        /// <summary>
        /// Never raised here, because CanExecute always returns true.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public RelayCommand(Action<object> callback)
        {
            _callback = callback;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _callback(parameter);
        }
    }
}
