/*
 * Abstract base for WPF commands that block re-entry. CanExecute returns false while IsExecuting
 * is true, and every assignment to IsExecuting raises CanExecuteChanged so bound controls re-query
 * it. Derived classes supply Execute and pick a constructor to store the services they use. Any
 * service not passed is left null.
 */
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

        protected readonly IAuthenticator authenticator;
        protected readonly IRenavigator renavigator;
        /// <summary>
        /// Unlike the other service fields this one is not readonly, so derived classes can
        /// reassign it after construction.
        /// </summary>
        protected IMessageStateManager messageStateManager;
        protected readonly IWindowStateManager windowStateManager;

        public bool IsExecuting
        {
            get { return _isExecuting; }
            set
            {
                _isExecuting = value;
                // Raised on every set, even when the value does not change.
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
            this.renavigator = renavigator;
        }
        /// <summary>
        /// A derived constructor calling base with no arguments binds to the parameterless
        /// overload, not this one.
        /// </summary>
        protected BaseCommand(IAuthenticator authenticator = null, IRenavigator renavigator = null,
            IMessageStateManager messageStateManager = null, IWindowStateManager windowStateManager = null)
        {
            this.authenticator = authenticator;
            this.renavigator = renavigator;
            this.messageStateManager = messageStateManager;
            this.windowStateManager = windowStateManager;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is ignored; only the busy flag decides.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !_isExecuting;
        }

        public abstract void Execute(object parameter);
    }
}
