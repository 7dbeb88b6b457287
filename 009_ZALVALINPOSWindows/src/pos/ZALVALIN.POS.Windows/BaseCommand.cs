using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows
{
    public abstract class BaseCommand : ICommand
    {
        private bool _isExecuting;

        protected readonly IAuthenticator _authenticator;
        protected readonly IRenavigator _renavigator;
        protected IMessageStateManager messageStateManager;
        protected readonly IWindowStateManager windowStateManager;

        public bool IsExecuting
        {
            get { return _isExecuting; }
            set
            {
                _isExecuting = value;
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        protected BaseCommand()
        {
        }
        protected BaseCommand(IWindowStateManager windowStateManager)
        { 
            this.windowStateManager = windowStateManager;
        }
        protected BaseCommand(IWindowStateManager windowStateManager, IRenavigator renavigator)
        {
            this.windowStateManager = windowStateManager;
            _renavigator = renavigator;
        }
        protected BaseCommand(IAuthenticator authenticator, IRenavigator renavigator,
            IMessageStateManager messageStateManager, IWindowStateManager windowStateManager)
        {
            _authenticator = authenticator;
            _renavigator = renavigator;
            this.messageStateManager = messageStateManager;
            this.windowStateManager = windowStateManager;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return !_isExecuting;
        }

        public abstract void Execute(object parameter);
    }
}
