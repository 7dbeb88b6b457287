/*
 * Base for the view models: it raises PropertyChanged for bound views, holds the window and
 * message state managers that subclasses assign, and offers a Dispose that subclasses may
 * override.
 */
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.ComponentModel;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class BaseViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Factory signature; the constraint limits it to view models.
        /// </summary>
        public delegate TViewModel CreateViewModel<TViewModel>() where TViewModel : BaseViewModel;

        protected IWindowStateManager windowStateManager;
        protected IMessageStateManager messageStateManager;

        public event PropertyChangedEventHandler PropertyChanged;

        private DisplayType _displayType;
        public DisplayType displayType
        {
            get { return _displayType; }
            set { _displayType = value; NotifyPropertyChanged(nameof(displayType)); }
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Does nothing here; subclasses that subscribe to events override it to unsubscribe.
        /// </summary>
        public virtual void Dispose() { }
    }
}
