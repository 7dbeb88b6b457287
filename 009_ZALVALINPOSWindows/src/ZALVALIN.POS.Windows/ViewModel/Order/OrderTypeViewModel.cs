using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The order type dialog of the order entry: starts a new order of the chosen type as the all orders screen does
    /// </summary>
    public class OrderTypeViewModel : BaseViewModel
    {
        public ICommand DineInOrderCommand { get; }
        public ICommand TakeAwayOrderCommand { get; }
        public ICommand DriveThruOrderCommand { get; }
        public ICommand DeliveryOrderCommand { get; }
        public ICommand DialogCloseCommand { get; }

        public OrderTypeViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator pinRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IHelperService helperService, Func<enumOrderType, IOrder> CurrentOrderResolver,
            IViewModelFactory viewModelFactory, IAppStateManager appStateManager, IRenavigator tablesRenavigator, IRenavigator customerInfoRenavigator, IRenavigator menuRenavigator)
        {
            this.windowStateManager = windowStateManager;
            DialogCloseCommand = new DialogCloseCommand(windowStateManager, "dialogOrderType");
            DineInOrderCommand = CloseFirst(new DineInOrderCommand(authenticator, messageStateManager, tablesRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.DineIn), helperService, CurrentOrderResolver, viewModelFactory, appStateManager));
            TakeAwayOrderCommand = CloseFirst(new TakeAwayOrderCommand(authenticator, messageStateManager, customerInfoRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.TakeAway), helperService, CurrentOrderResolver, appStateManager, viewModelFactory));
            DriveThruOrderCommand = CloseFirst(new DriveThruOrderCommand(authenticator, messageStateManager, menuRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.DriveThru), helperService, CurrentOrderResolver, appStateManager, viewModelFactory));
            DeliveryOrderCommand = CloseFirst(new DeliveryOrderCommand(authenticator, messageStateManager, customerInfoRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.Delivery), helperService, CurrentOrderResolver, appStateManager, viewModelFactory));
        }

        private ICommand CloseFirst(ICommand orderCommand)
        {
            return new RelayCommand(parameter =>
            {
                DialogCloseCommand.Execute(null);
                orderCommand.Execute(parameter);
            });
        }
    }
}
