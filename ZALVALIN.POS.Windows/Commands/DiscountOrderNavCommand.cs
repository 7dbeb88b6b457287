/*
 * Opens the order-level discount dialog for whichever order type is current. On each run it
 * resolves the order store from the app state's OrderType and checks that the order has items and
 * can take an order discount. It then loads order discounts with a spinner showing, fills a
 * DiscountViewModel's percentage and amount lists, initialises it, and shows it as the
 * "dialogData" dialog. Missing discounts produce a no-access message, and an order that cannot
 * take a discount produces a different error message.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DiscountOrderNavCommand : BaseAsyncCommand
    {
        private readonly IViewModelFactory viewModelFactory = null;
        private readonly INavigator navigator = null;
        private readonly IDiscountService discountService;
        /// <summary>
        /// Maps an order type to its order store. This lets one command serve every order type.
        /// </summary>
        private readonly System.Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        /// <summary>
        /// Not readonly because it is replaced on every ExecuteAsync, so the store always matches
        /// the order type current at the time of the click.
        /// </summary>
        private IOrderStore orderStateManager;
        private readonly IAppStateManager appStateManager;
        private readonly IResponseHandler responseHandler;

        public DiscountOrderNavCommand(IViewModelFactory viewModelFactory, INavigator navigator, IWindowStateManager windowStateManager,
            IDiscountService discountService,
            IAuthenticator authenticator,
            IMessageStateManager messageStateManager,
            System.Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager,
            IResponseHandler responseHandler)
            : base(authenticator, null, messageStateManager, windowStateManager)
        {
            this.viewModelFactory = viewModelFactory;
            this.navigator = navigator;
            this.discountService = discountService;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.appStateManager = appStateManager;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            // The resolve step must come first. The checks below read the items of the store it
            // returns, not a store fixed at construction.
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            // An order with null or no items does nothing, with no spinner and no message.
            if (orderStateManager.OrderItems != null && orderStateManager.OrderItems.Count > 0)
            {
                // This check runs before the spinner is shown. A refusal therefore leaves only the
                // error message, with no spinner to hide.
                if (orderStateManager.CanApplyOrderDiscount(true))
                {
                    windowStateManager.CloseOnClickAwayDataDialog = true;
                    windowStateManager.ShowSpinner();
                    List<Discount> listDiscount = await GetDiscount();
                    // A null or empty list, including one returned after a failed request that
                    // GetDiscount already reported, is shown as missing access.
                    if (listDiscount != null && listDiscount.Count > 0)
                    {
                        navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.DiscountView);
                        // The cast assumes the factory returns a DiscountViewModel for
                        // ViewType.DiscountView.
                        DiscountViewModel viewModel = (DiscountViewModel)navigator.DialogViewModel;
                        viewModel.discountPercent = new ObservableCollection<Discount>(discountService.GetPercentageDiscount(listDiscount));
                        viewModel.discountAmount = new ObservableCollection<Discount>(discountService.GetAmountDiscount(listDiscount));
                        // InitView runs after both lists are assigned. This is the order-level
                        // counterpart to the item dialog's SetSelectedDiscount step.
                        viewModel.InitView();
                        DiscountView view = new DiscountView { DataContext = viewModel, };
                        // The spinner is closed before the dialog opens.
                        windowStateManager.HideSpinner();
                        windowStateManager.ShowDialog(view, "dialogData");
                    }
                    else
                    {
                        ShowNoAccess();
                    }
                }
                else
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("Order discount can't be applied because all items are already discounted or non discountable or void");
                }
            }
        }

        /// <summary>
        /// Hides the spinner before queuing the error, so a failed fetch does not leave the spinner
        /// visible.
        /// </summary>
        private void ShowNoAccess()
        {
            windowStateManager.HideSpinner();
            messageStateManager.HasError = true;
            messageStateManager.MessageQueue.Enqueue("You don't have access to apply discount. Contact your manager");
        }
        /// <summary>
        /// Fetches order-level discounts and maps each to a Discount with Amount 0.00 and
        /// IsSelected false. It returns null when the response is null, failed, or has no data.
        /// Only a response with status false is sent to the error handler.
        /// </summary>
        private async Task<List<Discount>> GetDiscount()
        {
            List<Discount> discountList = null;
            RequestResponse<List<Domain.Common.Entities.Desktop.Discount>> response = await discountService.GetOrderDiscount();
            if (response != null && response.status && response.data != null && response.data.Count > 0)
            {
                discountList = new List<Discount>();
                foreach (Domain.Common.Entities.Desktop.Discount dis in response.data)
                {
                    discountList.Add(new Discount()
                    {
                        Id = dis.Id,
                        SyncId = dis.SyncId,
                        Name = dis.Name,
                        RateTypeId = dis.RateTypeId,
                        Rate = dis.Rate,
                        Amount = 0.00m,
                        IsSelected = false
                    });
                }
            }
            else if (response != null && !response.status)
            {
                responseHandler.HandelErrorResponse(response);
            }

            return discountList;
        }
    }
}
