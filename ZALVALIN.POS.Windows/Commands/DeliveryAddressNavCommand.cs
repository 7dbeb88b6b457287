/*
 * Switches the customer info screen from choosing a saved address to entering a new one. The
 * parameter is the phone number. A string of exactly 10 characters, the same length the customer
 * validation requires, clears the selected address and shows the address controls. Anything else
 * does nothing.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class DeliveryAddressNavCommand : BaseCommand
{
    #region Declaration

    private readonly CustomerInfoViewModel viewModel;

    #endregion

    #region Constructor

    public DeliveryAddressNavCommand(CustomerInfoViewModel viewModel, IWindowStateManager windowStateManager,
                                     IRenavigator renavigator) : base(windowStateManager, renavigator)
    {
        this.viewModel = viewModel;
    }

    #endregion

    public override void Execute(object parameter)
    {
        if (parameter != null && parameter is string)
        {
            string prevPhone = parameter as string;

            if (!string.IsNullOrWhiteSpace(prevPhone) && prevPhone.Length == 10)
            {
                viewModel.SelectedAddress = null;
                viewModel.ShowAddressControls = true;
            }
        }
    }
}
