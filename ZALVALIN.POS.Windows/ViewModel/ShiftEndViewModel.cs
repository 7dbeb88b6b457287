using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The shift end notice; the shift itself ends on the staff bank and cashier clock-in screens
    /// </summary>
    public class ShiftEndViewModel : BaseViewModel
    {
        public ICommand DialogCloseCommand { get; }

        /// <summary>
        /// Offers only closing the dialog. The window and message managers are kept on the base
        /// view model.
        /// </summary>
        public ShiftEndViewModel(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }

        public static ShiftEndViewModel CreateInstance(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager)
        {
            return new ShiftEndViewModel(windowStateManager, messageStateManager);
        }
    }
}
