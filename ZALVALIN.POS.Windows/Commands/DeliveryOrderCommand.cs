/*
 * Starts a delivery order. The shared order setup in OrderBaseCommand runs with Delivery as its
 * parameter, then the renavigator moves to its target view.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.Commands;

public class DeliveryOrderCommand : OrderBaseCommand
{
    public DeliveryOrderCommand(IAuthenticator authenticator,
                                IMessageStateManager messageStateManager,
                                IRenavigator renavigator,
                                IWindowStateManager windowStateManager,
                                IOrderStore orderStateManager,
                                IHelperService helperService,
                                Func<enumOrderType, IOrder?> CurrentOrderResolver,
                                IAppStateManager appStateManager,
                                IViewModelFactory viewModelFactory) :
        base(
                 authenticator: authenticator,
                 messageStateManager: messageStateManager,
                 renavigator: renavigator,
                 windowStateManager: windowStateManager,
                 orderStateManager: orderStateManager,
                 helperService: helperService,
                 CurrentOrderResolver: CurrentOrderResolver,
                 appStateManager: appStateManager,
                 viewModelFactory: viewModelFactory
            )
    {

    }
    public override void Execute(object parameter)
    {
        // The incoming parameter is ignored, and Delivery is always passed in its place.
        // Renavigate runs only after base Execute returns.
        base.Execute(enumOrderType.Delivery);
        this.renavigator.Renavigate();

    }
}
