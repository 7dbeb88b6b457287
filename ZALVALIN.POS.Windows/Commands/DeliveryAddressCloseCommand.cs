/*
 * Cancels the delivery address dialog by discarding the address being edited and hiding the
 * dialog.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class DeliveryAddressCloseCommand : BaseCommand
{
    #region Declaration

    private readonly DeliveryAddressViewModel viewModel;

    #endregion

    #region Constructor

    public DeliveryAddressCloseCommand(DeliveryAddressViewModel viewModel,
                                       IWindowStateManager windowStateManager) : base(windowStateManager)
    {
        this.viewModel = viewModel;
    }

    #endregion

    public override void Execute(object parameter)
    {
        viewModel.CustomerDeliveryAddress = null;
        windowStateManager.HideDialog("dialogData");
    }
}
