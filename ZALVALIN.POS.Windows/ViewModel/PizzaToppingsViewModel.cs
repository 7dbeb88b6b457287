/*
 * Shows the current pizza item's topping groups and decides whether a tapped topping needs a size
 * or crust choice before it is applied. ToppingGroups reads straight through to the order store's
 * current item and keeps no copy of its own. SelectTopping gathers every variant of the tapped
 * topping id across all groups. More than one distinct size opens the size dialog; one size with
 * several variants opens the crust dialog for that size; otherwise the topping is selected at
 * once, the item change is applied, and the view is told to re-read the groups.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Toppings of the current pizza item; a topping with sizes or crust areas asks for them in a dialog
    /// </summary>
    public class PizzaToppingsViewModel : BaseViewModel
    {
        private readonly IOrderStore orderStateManager;
        private readonly IMenuHttpService menuService;
        private readonly IMenuStore menuStateManager;

        /// <summary>
        /// Null when the store has no current item; SelectTopping then does nothing.
        /// </summary>
        public ObservableCollection<MenuItemPizzaToppingGroup> ToppingGroups => orderStateManager.CurrentItem?.listPizzaTopping;

        public ICommand ToppingSelectCommand { get; }
        public ICommand ChangeOrderItemCommand { get; }

        public PizzaToppingsViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IMenuHttpService menuService, IMenuStore menuStateManager)
        {
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            this.menuService = menuService;
            this.menuStateManager = menuStateManager;
            ToppingSelectCommand = new RelayCommand(SelectTopping);
            ChangeOrderItemCommand = new ChangeOrderItemCommand(orderStateManager);
        }

        public static PizzaToppingsViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IMenuHttpService menuService, IMenuStore menuStateManager)
        {
            return new PizzaToppingsViewModel(orderStateManagerResolver, appStateManager, menuService, menuStateManager);
        }

        private async void SelectTopping(object parameter)
        {
            if (parameter is int toppingId && ToppingGroups != null)
            {
                var variants = ToppingGroups.Where(x => x.listTopping != null).SelectMany(x => x.listTopping).Where(x => x.Id == toppingId).ToList();
                // Example: variants with SizeId 1 and 2 open the size dialog. Two variants that
                // both have SizeId 1 reach the crust branch. One variant, or none, falls through
                // to direct selection.
                if (variants.Select(x => x.SizeId).Distinct().Count() > 1)
                {
                    await menuStateManager.ShowPizzaItemToppingsSizeDialog(toppingId);
                }
                else if (variants.Count > 1)
                {
                    // All variants share one SizeId here, so the first one's size is used; a null
                    // SizeId is passed as 0.
                    await menuStateManager.ShowPizzaItemToppingsSizeCrustDialog(toppingId, variants[0].SizeId ?? 0);
                }
                else
                {
                    // A null size is passed because this topping has no size to choose.
                    menuService.SelectTopping(ToppingGroups.ToList(), toppingId, null);
                    ChangeOrderItemCommand.Execute(null);
                    // Raised by hand because ToppingGroups has no setter that could announce the
                    // change.
                    NotifyPropertyChanged(nameof(ToppingGroups));
                }
            }
        }
    }
}
