/*
 * Starts a dine-in order by running the shared order-starting logic in OrderBaseCommand with the
 * DineIn order type, then navigating on. The constructor only forwards its dependencies to the
 * base class.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DineInOrderCommand : OrderBaseCommand
    {
        public DineInOrderCommand(IAuthenticator authenticator, IMessageStateManager messageStateManager,
            IRenavigator renavigator, IWindowStateManager windowStateManager, IOrderStore orderStateManager,
            IHelperService helperService,
            Func<enumOrderType, IOrder> CurrentOrderResolver, IViewModelFactory viewModelFactory,
            IAppStateManager appStateManager) : base(authenticator,
                messageStateManager, renavigator, windowStateManager, orderStateManager, helperService,
                CurrentOrderResolver, appStateManager, viewModelFactory)
        {

        }
        /// <summary>
        /// The incoming parameter is discarded. The base Execute always receives
        /// enumOrderType.DineIn, so the same button works without a bound parameter.
        /// </summary>
        public override void Execute(object parameter)
        {
            base.Execute(enumOrderType.DineIn);
            // Navigation runs only after the base order setup has returned, so the next view sees
            // whatever order state that setup produced.
            renavigator.Renavigate();
        }
    }
}
