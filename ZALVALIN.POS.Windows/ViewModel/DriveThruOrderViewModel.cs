/*
 * Drive-thru variant of the order screen. It hands every dependency to OrderViewModel unchanged
 * and adds only one flag after initialization. CreateInstance is the path that calls Init, so
 * building with the constructor alone skips that setup. Init runs the base setup first and then
 * sets IsTakeAwayOrDriveThru from the current order's type, so the flag reflects whatever
 * CurrentOrder the base setup leaves.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
namespace ZALVALIN.POS.Windows.ViewModel
{
    public class DriveThruOrderViewModel: OrderViewModel
    {
        public DriveThruOrderViewModel(IAuthenticator authenticator,
                                        IMessageStateManager messageStateManager,
                                        IRenavigator renavigator,
                                        IWindowStateManager windowStateManager,
                                        Func<enumOrderType, IOrderStore> orderStateManagerResolver,
                                        Func<enumOrderType, IOrder> CurrentOrderResolver,
                                        INavigator navigator,
                                        IViewModelFactory viewModelFactory,
                                        IAppStateManager appStateManager,
                                        IMenuStore menuStateManager,
                                        IDiscountService discountService,
                                        IResponseHandler responseHandler) : base(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory, appStateManager, menuStateManager, discountService, responseHandler)
        {
        }

        /// <summary>
        /// Builds the view model and then runs Init, because the constructor body itself does no
        /// setup.
        /// </summary>
        public static DriveThruOrderViewModel CreateInstance(IAuthenticator authenticator,
                                        IMessageStateManager messageStateManager,
                                        IRenavigator renavigator,
                                        IWindowStateManager windowStateManager,
                                        Func<enumOrderType, IOrderStore> orderStateManagerResolver,
                                        Func<enumOrderType, IOrder> CurrentOrderResolver,
                                        INavigator navigator,
                                        IViewModelFactory viewModelFactory,
                                        IAppStateManager appStateManager,
                                        IMenuStore menuStateManager,
                                        IDiscountService discountService,
                                        IResponseHandler responseHandler)
        {
            var viewModel = new DriveThruOrderViewModel(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory, appStateManager, menuStateManager, discountService, responseHandler);

            // Init is a virtual method called after construction, so this override runs on an
            // object whose base constructor has already finished.
            viewModel.Init();

            return viewModel;
        }

        protected override void Init()
        {
            // The base setup must run first, because CurrentOrder is read on the next line.
            base.Init();
            // The flag is true only when a current order exists and its type is DriveThru; a null
            // order gives false instead of throwing.
            IsTakeAwayOrDriveThru = CurrentOrder != null && CurrentOrder.OrderType == enumOrderType.DriveThru;
        }

        ~DriveThruOrderViewModel()
        {
        }

        /// <summary>
        /// Adds no cleanup of its own and leaves all disposal to base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
