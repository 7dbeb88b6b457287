/*
 * Offers the sizes of one topping on the current pizza item and applies the size the user picks.
 * Setting toppingsId rebuilds Sizes from that topping's variants in the current item, with one
 * entry per SizeId. SelectSize hides the dialog first. If the chosen size has several variants, it
 * opens the crust dialog; otherwise it selects the topping on the item's topping groups and runs
 * ChangeOrderItemCommand on the same order store.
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
    /// Sizes of a pizza topping; a size with crust areas asks for the crust area next
    /// </summary>
    public class PizzaToppingsSizeViewModel : BaseViewModel
    {
        private readonly IOrderStore orderStateManager;
        private readonly IMenuHttpService menuService;
        private readonly IMenuStore menuStateManager;

        private int _toppingsId;
        /// <summary>
        /// Set toppingsId before the view reads Sizes. Each set re-reads the current item, so later
        /// changes to the item show only after toppingsId is set again. GroupBy with First keeps
        /// the first variant per SizeId: variants with sizes 1, 1, 2 give two entries, for sizes 1
        /// and 2.
        /// </summary>
        public int toppingsId { get => _toppingsId; set { _toppingsId = value; Sizes = new ObservableCollection<MenuItemPizzaTopping>(Variants().GroupBy(x => x.SizeId).Select(x => x.First())); } }
        private ObservableCollection<MenuItemPizzaTopping> _Sizes;
        public ObservableCollection<MenuItemPizzaTopping> Sizes { get => _Sizes; set { _Sizes = value; NotifyPropertyChanged(nameof(Sizes)); } }

        public ICommand SizeSelectCommand { get; }
        public ICommand DialogCloseCommand { get; }

        public PizzaToppingsSizeViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IMenuHttpService menuService,
            IWindowStateManager windowStateManager, IMenuStore menuStateManager)
        {
            this.windowStateManager = windowStateManager;
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            this.menuService = menuService;
            this.menuStateManager = menuStateManager;
            SizeSelectCommand = new RelayCommand(SelectSize);
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }

        public static PizzaToppingsSizeViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IMenuHttpService menuService,
            IWindowStateManager windowStateManager, IMenuStore menuStateManager)
        {
            return new PizzaToppingsSizeViewModel(orderStateManagerResolver, appStateManager, menuService, windowStateManager, menuStateManager);
        }

        private IEnumerable<MenuItemPizzaTopping> Variants()
        {
            // Collects toppings from all groups whose Id equals toppingsId, skipping groups with a
            // null listTopping. A missing current item or topping list yields an empty sequence
            // rather than null.
            return orderStateManager.CurrentItem?.listPizzaTopping?.Where(x => x.listTopping != null).SelectMany(x => x.listTopping).Where(x => x.Id == toppingsId)
                ?? Enumerable.Empty<MenuItemPizzaTopping>();
        }

        private async void SelectSize(object parameter)
        {
            if (parameter is int sizeId)
            {
                windowStateManager.HideDialog("dialogData");
                // Several variants for one size mean there is a crust area to choose, so the crust
                // dialog takes over with both ids. One variant, or none, goes straight to
                // selection.
                if (Variants().Count(x => x.SizeId == sizeId) > 1)
                {
                    await menuStateManager.ShowPizzaItemToppingsSizeCrustDialog(toppingsId, sizeId);
                }
                else
                {
                    // The service gets the item's groups as a list together with both ids, and
                    // ChangeOrderItemCommand then runs with no parameter.
                    menuService.SelectTopping(orderStateManager.CurrentItem.listPizzaTopping.ToList(), toppingsId, sizeId);
                    new ChangeOrderItemCommand(orderStateManager).Execute(null);
                }
            }
        }
    }
}
