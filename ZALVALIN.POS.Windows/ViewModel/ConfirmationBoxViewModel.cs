/*
 * Backs a confirmation box: title, subtitle and an OK command with its parameter are set by
 * whoever shows the box, while the close command is fixed at construction around the window state
 * manager. Each setter raises change notification, so a view refreshes when a caller swaps the
 * text or the action.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class ConfirmationBoxViewModel : BaseViewModel
    {
        private string _Title;
        public string Title { get => _Title; set { _Title = value; NotifyPropertyChanged(nameof(Title)); } }
        private string _SubTitle;
        public string SubTitle { get => _SubTitle; set { _SubTitle = value; NotifyPropertyChanged(nameof(SubTitle)); } }
        private ICommand _OKCommand;
        /// <summary>
        /// Settable, unlike the close command, so each caller can supply its own action and
        /// argument.
        /// </summary>
        public ICommand OKCommand { get => _OKCommand; set { _OKCommand = value; NotifyPropertyChanged(nameof(OKCommand)); } }
        private object _OKCommandParameter;
        public object OKCommandParameter { get => _OKCommandParameter; set { _OKCommandParameter = value; NotifyPropertyChanged(nameof(OKCommandParameter)); } }

        public ICommand ConfirmationBoxCloseCommand { get; }

        public ConfirmationBoxViewModel(IWindowStateManager windowStateManager)
        {
            this.windowStateManager = windowStateManager;
            ConfirmationBoxCloseCommand = new ConfirmationBoxCloseCommand(windowStateManager);
        }
    }
}
