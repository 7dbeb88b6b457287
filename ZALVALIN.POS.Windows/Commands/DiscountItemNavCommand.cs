/*
 * Opens the per-item discount dialog for one order item. The int parameter is the item's
 * identifier. The command shows a spinner, loads item discounts from the discount service, finds
 * the item in the order store, and builds a DiscountItemViewModel through the factory. It splits
 * the discounts into percentage and amount lists and shows the view as the "dialogData" dialog.
 * When no discounts come back, the user gets a no-access message instead. The spinner is hidden on
 * every path that continues past the fetch.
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
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    /// <summary>
    /// The generic int parameter carries the order item identifier rather than an object.
    /// </summary>
    public class DiscountItemNavCommand : BaseAsyncCommand<int>
    {
        private readonly IViewModelFactory viewModelFactory = null;
        private readonly INavigator navigator = null;
        private readonly IDiscountService discountService;
        private readonly IOrderStore orderStateManager = null;
        private readonly IResponseHandler responseHandler;
        public DiscountItemNavCommand(IViewModelFactory viewModelFactory, INavigator navigator, IWindowStateManager windowStateManager,
            IDiscountService discountService,
            IAuthenticator authenticator,
            IMessageStateManager messageStateManager,
            IOrderStore orderStateManager,
            IResponseHandler responseHandler)
            : base(authenticator, null, messageStateManager, windowStateManager)
        {
            this.viewModelFactory = viewModelFactory;
            this.navigator = navigator;
            this.discountService = discountService;
            this.orderStateManager = orderStateManager;
            this.responseHandler = responseHandler;
        }
        /// <summary>
        /// Always executable. Identifiers that are zero or negative are filtered out in
        /// ExecuteAsync instead.
        /// </summary>
        public override bool CanExecute(int parameter)
        {
            return true;
        }

        public override async Task ExecuteAsync(int parameter)
        {
            // Identifiers of zero or below do nothing and show no spinner.
            if (parameter > 0)
            {
                windowStateManager.CloseOnClickAwayDataDialog = true;
                windowStateManager.ShowSpinner();

                List<Discount> listDiscount = await GetDiscount();
                // A null or empty discount list is treated as the user having no discount access.
                // This includes a failed request, which has already been reported by GetDiscount,
                // so the user also sees the no-access message.
                if (listDiscount != null && listDiscount.Count > 0)
                {
                    OrderItem item = orderStateManager.OrderItems.Where(x => x.identifier == parameter).FirstOrDefault();
                    // A missing item, or one whose modificationType is Deleted, only hides the
                    // spinner. No dialog and no message is shown.
                    if (item != null && item.modificationType != Domain.Common.Models.ModificationType.Deleted)
                    {
                        navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.DiscountItemView);
                        // The cast assumes the factory returns a DiscountItemViewModel for
                        // ViewType.DiscountItemView. Any other type would throw
                        // InvalidCastException here.
                        DiscountItemViewModel viewModel = (DiscountItemViewModel)navigator.DialogViewModel;
                        // The discount service splits the single fetched list into the percentage
                        // and amount collections the dialog binds to.
                        viewModel.discountPercent = new ObservableCollection<Discount>(discountService.GetPercentageDiscount(listDiscount));
                        viewModel.discountAmount = new ObservableCollection<Discount>(discountService.GetAmountDiscount(listDiscount));
                        viewModel.itemIdentifier = parameter;
                        // Called only after both discount lists and itemIdentifier have been
                        // assigned on the view model.
                        viewModel.SetSelectedDiscount();
                        DiscountItemView view = new DiscountItemView { DataContext = viewModel, };
                        // The spinner is hidden before ShowDialog so it does not stay over the
                        // dialog.
                        windowStateManager.HideSpinner();
                        windowStateManager.ShowDialog(view, "dialogData");
                    }
                    else
                    {
                        windowStateManager.HideSpinner();
                    }

                }
                else
                {
                    ShowNoAccess();
                }
            }
        }


        /// <summary>
        /// Hides the spinner, sets the error flag and queues the access message, so every failure
        /// path leaves the spinner closed.
        /// </summary>
        private void ShowNoAccess()
        {
            windowStateManager.HideSpinner();
            messageStateManager.HasError = true;
            messageStateManager.MessageQueue.Enqueue("You don't have access to apply discount. Contact your manager");
        }
        /// <summary>
        /// Fetches item-level discounts and maps each entity to a Discount with Amount 0.00 and
        /// IsSelected false. It returns null unless the response succeeded with at least one entry.
        /// For example, a successful response with an empty list returns null rather than an empty
        /// list. Only a response with status false reaches the error handler. A null response
        /// returns null silently.
        /// </summary>
        private async Task<List<Discount>> GetDiscount()
        {
            List<Discount> discountList = null;
            RequestResponse<List<Domain.Common.Entities.Desktop.Discount>> response = await discountService.GetItemDiscount();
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
