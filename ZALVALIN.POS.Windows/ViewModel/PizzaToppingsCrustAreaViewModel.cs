/*
 * Lists the crust areas available for one pizza topping of the order store's current item. The
 * list is rebuilt from the item's pizza topping lists each time toppingsId is set. SizeId, when
 * not null, narrows the list to that size, so it must be set before toppingsId; setting it
 * afterwards does not rebuild the list. Selection goes to PizzaToppingsCrustAreaSelectCommand and
 * closing to a parameterless DialogCloseCommand.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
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
    /// Crust areas (whole, half, full crust) of a pizza topping, of one size when SizeId is given
    /// </summary>
    public class PizzaToppingsCrustAreaViewModel : BaseViewModel
    {
        private readonly IOrderStore orderStateManager;
        private readonly IHelperService helperService;

        /// <summary>
        /// Read only while toppingsId is being set. Null means crust areas of every size are
        /// listed.
        /// </summary>
        public int? SizeId { get; set; }
        private int _toppingsId;
        public int toppingsId
        {
            get => _toppingsId;
            set
            {
                _toppingsId = value;
                // Flattens every non-null listTopping of the current item and keeps the entries
                // with this topping id, a crust area and, if SizeId is set, that size. It then
                // makes one Topping per distinct CrustAreaId, named by the helper. For example,
                // entries (Id 5, crust 1, size 2), (5, 1, 3) and (5, 2, 3) give crust 1 for SizeId
                // 2, and crusts 1 and 2 when SizeId is null. A null current item or topping list
                // gives an empty collection.
                PizzaToppingsCrust = new ObservableCollection<Topping>((orderStateManager.CurrentItem?.listPizzaTopping?.Where(x => x.listTopping != null).SelectMany(x => x.listTopping)
                    ?? Enumerable.Empty<MenuItemPizzaTopping>())
                    .Where(x => x.Id == value && x.CrustAreaId != null && (SizeId == null || x.SizeId == SizeId))
                    .Select(x => x.CrustAreaId.Value).Distinct()
                    .Select(x => new Topping { Id = x, Name = helperService.GetCrustArea(x) }));
            }
        }
        private ObservableCollection<Topping> _PizzaToppingsCrust;
        public ObservableCollection<Topping> PizzaToppingsCrust { get => _PizzaToppingsCrust; set { _PizzaToppingsCrust = value; NotifyPropertyChanged(nameof(PizzaToppingsCrust)); } }

        public ICommand PizzaToppingsCrustAreaSelectCommand { get; }
        public ICommand DialogCloseCommand { get; }

        public PizzaToppingsCrustAreaViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IMenuHttpService menuService,
            IWindowStateManager windowStateManager, IHelperService helperService)
        {
            this.windowStateManager = windowStateManager;
            this.helperService = helperService;
            // The order store is resolved once, by the order type current at construction.
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            PizzaToppingsCrustAreaSelectCommand = new PizzaToppingsCrustAreaSelectCommand(this, menuService, appStateManager, orderStateManagerResolver, windowStateManager);
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }
    }
}
