/*
 * Base classes for asynchronous WPF commands. The non-generic class exposes parameterless
 * CanExecute and ExecuteAsync to subclasses and holds shared authenticator, navigation, message
 * and window services. It routes ICommand.Execute through RunAsync, which records the running task
 * and asks WPF to re-check command state before and after it runs. The generic class adds a typed
 * parameter, converting the object WPF passes before calling the typed overloads.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public abstract class BaseAsyncCommand : IAsyncCommand
    {
        /// <summary>
        /// Holds tasks started through RunAsync that have not finished yet. A task leaves the set
        /// whether it completes or throws.
        /// </summary>
        protected readonly HashSet<Task> runningTasks = new HashSet<Task>();
        protected readonly IAuthenticator authenticator;
        protected readonly IRenavigator renavigator;
        protected IMessageStateManager messageStateManager;
        protected readonly IWindowStateManager windowStateManager;

        protected BaseAsyncCommand()
        {
        }
        protected BaseAsyncCommand(IWindowStateManager windowStateManager)
        {
            this.windowStateManager = windowStateManager;
        }
        protected BaseAsyncCommand(IWindowStateManager windowStateManager, IRenavigator renavigator)
        {
            this.windowStateManager = windowStateManager;
            this.renavigator = renavigator;
        }
        protected BaseAsyncCommand(IAuthenticator authenticator, IRenavigator renavigator = null,
            IMessageStateManager messageStateManager = null, IWindowStateManager windowStateManager = null)
        {
            this.authenticator = authenticator;
            this.renavigator = renavigator;
            this.messageStateManager = messageStateManager;
            this.windowStateManager = windowStateManager;
        }

        /// <summary>
        /// The event is forwarded to CommandManager.RequerySuggested, so WPF re-reads CanExecute
        /// whenever a requery is suggested, including the InvalidateRequerySuggested calls in
        /// RunAsync.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public abstract bool CanExecute();
        public abstract Task ExecuteAsync();

        bool ICommand.CanExecute(object parameter) => CanExecute();

        /// <summary>
        /// ExecuteAsync runs up to its first await before RunAsync adds the task to runningTasks.
        /// Because ICommand.Execute returns void, any exception escapes through this async void
        /// method.
        /// </summary>
        async void ICommand.Execute(object parameter) => await RunAsync(ExecuteAsync());

        /// <summary>
        /// The task is added before the await and removed in finally, so the set stays correct even
        /// when the task faults. Each change triggers a requery so bound controls re-check
        /// CanExecute.
        /// </summary>
        protected async Task RunAsync(Task task)
        {
            runningTasks.Add(task);
            CommandManager.InvalidateRequerySuggested();
            try
            {
                await task;
            }
            finally
            {
                runningTasks.Remove(task);
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }

    /// <summary>
    /// Re-listing ICommand makes this class's explicit implementations replace the base ones, so
    /// WPF calls the typed overloads.
    /// </summary>
    public abstract class BaseAsyncCommand<T> : BaseAsyncCommand, ICommand
    {
        protected BaseAsyncCommand()
        {
        }
        protected BaseAsyncCommand(IWindowStateManager windowStateManager) : base(windowStateManager)
        {
        }
        protected BaseAsyncCommand(IAuthenticator authenticator, IRenavigator renavigator = null,
            IMessageStateManager messageStateManager = null, IWindowStateManager windowStateManager = null)
            : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
        }

        public abstract bool CanExecute(T parameter);
        public abstract Task ExecuteAsync(T parameter);

        /// <summary>
        /// The parameterless forms pass default(T), for example null for reference types or 0 for
        /// int.
        /// </summary>
        public override bool CanExecute() => CanExecute(default(T));
        public override Task ExecuteAsync() => ExecuteAsync(default(T));

        bool ICommand.CanExecute(object parameter) => CanExecute(ToParameter(parameter));

        async void ICommand.Execute(object parameter) => await RunAsync(ExecuteAsync(ToParameter(parameter)));

        /// <summary>
        /// Converts the WPF command parameter. A T passes through unchanged and null becomes
        /// default(T). Anything else goes through Convert.ChangeType: the string "5" with T as int
        /// becomes 5, and a value that cannot be converted throws.
        /// </summary>
        private static T ToParameter(object parameter)
        {
            if (parameter is T value) return value;
            return parameter == null ? default(T) : (T)Convert.ChangeType(parameter, typeof(T));
        }
    }
}
