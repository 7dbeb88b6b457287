using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The store close notice; the day closes with the last cashier shift end on the cashier clock-in screen
    /// </summary>
    public class StoreCloseViewModel : BaseViewModel
    {
        public ICommand DialogCloseCommand { get; }

        public StoreCloseViewModel(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            // Closing the notice goes through the window state manager. This view model keeps no
            // state of its own.
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }

        public static StoreCloseViewModel CreateInstance(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager)
        {
            return new StoreCloseViewModel(windowStateManager, messageStateManager);
        }
    }
}
