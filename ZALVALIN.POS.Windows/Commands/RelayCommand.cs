/*
 * Generic command wrapping a Func callback. Execute marks the command busy, calls the callback
 * with the parameter, then clears the flag; the callback's Tout result is discarded.
 */
using System;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public class RelayCommand<Tin,Tout> : ICommand
    {
        private readonly Func<Tin,Tout> _callback;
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

        public RelayCommand(Func<Tin, Tout> callback)
        {
            _callback = callback;
        }

        public bool CanExecute(object parameter)
        {
            return !_isExecuting;
        }

        public void Execute(object parameter)
        {
            // A parameter that is not a Tin, including null, is replaced by default(Tin): for
            // example null for reference types or 0 for int.
            Execute(parameter is Tin typedParameter ? typedParameter : default(Tin));
        }

        public void Execute(Tin parameter)
        {
            IsExecuting = true;

            _callback(parameter);

            IsExecuting = false;
        }
    }
}
