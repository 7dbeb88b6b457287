/*
 * Holds the current menu view model and the menu items for display, along with the size and
 * modifier data of the item being customised, and raises events when these change. The Show
 * methods each create a dialog view model from the factory, store it as the navigator's dialog
 * view model, wrap it in a view and show it on the "dialogData" dialog host. For size and modifier
 * dialogs, the item data is put into MenuItemSize or MenuItemModifier before the dialog opens.
 * Pizza dialogs instead receive their ids directly on the created view model.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Stores
{
    public class MenuStore : ObservableObject, IMenuStore
    {
        private readonly IViewModelFactory viewModelFactory;
        private readonly INavigator navigator;
        private BaseViewModel _CurrentMenuItemViewType;
        private System.Collections.ObjectModel.ObservableCollection<MenuItem> _MenuItems;
        private MenuItemSize _MenuItemSize;
        private MenuItemModifier _MenuItemModifier;

        public MenuStore(IViewModelFactory viewModelFactory, INavigator navigator)
        {
            this.viewModelFactory = viewModelFactory;
            this.navigator = navigator;
        }

        public event Action MenuItemsViewChanged;

        private void OnMenuItemsViewChanged()
        {
            MenuItemsViewChanged?.Invoke();
        }

        /// <summary>
        /// Setting a new value disposes the previous view model, so the store owns whatever it
        /// holds. Callers should not keep using the old one afterwards.
        /// </summary>
        public BaseViewModel CurrentMenuItemViewType
        {
            get
            {
                return _CurrentMenuItemViewType;
            }
            set
            {
                _CurrentMenuItemViewType?.Dispose();
                _CurrentMenuItemViewType = value;
                OnMenuItemsViewChanged();
            }
        }
        public event Action MenuItemsChanged;

        private void OnMenuItemsChanged()
        {
            MenuItemsChanged?.Invoke();
        }

        /// <summary>
        /// Each of these three setters raises both PropertyChanged and its own Action event.
        /// Bindings and code subscribers are therefore both notified on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MenuItem> MenuItems
        {
            get => _MenuItems;
            set
            {
                _MenuItems = value;
                OnPropertyChanged(nameof(MenuItems));
                OnMenuItemsChanged();
            }
        }


        public event Action MenuItemSizeChanged;

        private void OnMenuItemSizeChanged()
        {
            MenuItemSizeChanged?.Invoke();
        }

        public MenuItemSize MenuItemSize
        {
            get => _MenuItemSize;
            set
            {
                _MenuItemSize = value;
                OnPropertyChanged(nameof(MenuItemSize));
                OnMenuItemSizeChanged();
            }
        }


        public event Action MenuItemModifierChanged;

        private void OnMenuItemModifierChanged()
        {
            MenuItemModifierChanged?.Invoke();
        }

        public MenuItemModifier MenuItemModifier
        {
            get => _MenuItemModifier;
            set
            {
                _MenuItemModifier = value;
                OnPropertyChanged(nameof(MenuItemModifier));
                OnMenuItemModifierChanged();
            }
        }

        public async Task ShowMenuItemSizeDialog(MenuItem menuItem, List<ZALVALIN.Domain.Desktop.Models.ItemSize> listSize)
        {

            // The navigator's dialog view model is replaced even when the dialog host turns out to
            // be already open below. In that case no new dialog appears.
            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.ItemSizeView);

            ItemSizeView view = new ItemSizeView
            {
                DataContext = navigator.DialogViewModel
            };
            // Assigning MenuItemSize raises PropertyChanged and MenuItemSizeChanged before the
            // dialog is shown.
            MenuItemSize = new MenuItemSize
            {
                Id = menuItem.Id,
                SyncId = menuItem.SyncId,
                Name = menuItem.Name,
                listSize = listSize,
            };
            // A second dialog is never stacked on the "dialogData" host. The call awaits until the
            // dialog closes, and its result is ignored.
            if (!DialogHost.IsDialogOpen("dialogData"))
            {
                var result = await DialogHost.Show(view, "dialogData");
            }

        }

        public async Task ShowMenuItemModifierDialog(int itemId, string itemSyncId, string itemName, List<MenuItemModifierGroup> listModifier)
        {

            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.ItemModifierView);

            ItemModifierView view = new ItemModifierView
            {
                DataContext = navigator.DialogViewModel
            };

            // The modifier data is published the same way as sizes, before the host check and the
            // Show call.
            MenuItemModifier = new MenuItemModifier
            {
                Id = itemId,
                SyncId = itemSyncId,
                Name = itemName,
                ListGroup = listModifier,
            };
            if (!DialogHost.IsDialogOpen("dialogData"))
            {
                var result = await DialogHost.Show(view, "dialogData");
            }

        }

        public async Task ShowPizzaItemToppingsSizeDialog(int toppingsId)
        {

            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.PizzaToppingsSizeView);
            // The factory result is cast with as. If it is not a PizzaToppingsSizeViewModel,
            // toppingsId is not set and the view gets a null DataContext.
            var toppingsSizeViewModel = navigator.DialogViewModel as PizzaToppingsSizeViewModel;
            if (toppingsSizeViewModel != null)
            {
                toppingsSizeViewModel.toppingsId = toppingsId;
            }

            var view = new PizzaToppingsSizeView
            {
                DataContext = toppingsSizeViewModel
            };
            if (!DialogHost.IsDialogOpen("dialogData"))
            {
                var result = await DialogHost.Show(view, "dialogData");
            }

        }

        public async Task ShowPizzaItemToppingsSizeCrustDialog(int toppingsId)
        {

            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.PizzaToppingsCrustAreaView);
            var toppingsCrustAreaViewModel = navigator.DialogViewModel as PizzaToppingsCrustAreaViewModel;
            if (toppingsCrustAreaViewModel != null)
            {
                toppingsCrustAreaViewModel.toppingsId = toppingsId;
            }

            var view = new PizzaToppingsCrustAreaView
            {
                DataContext = toppingsCrustAreaViewModel
            };
            if (!DialogHost.IsDialogOpen("dialogData"))
            {
                var result = await DialogHost.Show(view, "dialogData");
            }

        }

        /// <summary>
        /// Overload that also passes the size. SizeId is set before toppingsId on the crust view
        /// model.
        /// </summary>
        public async Task ShowPizzaItemToppingsSizeCrustDialog(int toppingsId, int sizeId)
        {

            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.PizzaToppingsCrustAreaView);
            var toppingsCrustAreaViewModel = navigator.DialogViewModel as PizzaToppingsCrustAreaViewModel;
            if (toppingsCrustAreaViewModel != null)
            {
                toppingsCrustAreaViewModel.SizeId = sizeId;
                toppingsCrustAreaViewModel.toppingsId = toppingsId; 
            }

            var view = new PizzaToppingsCrustAreaView
            {
                DataContext = toppingsCrustAreaViewModel
            };
            if (!DialogHost.IsDialogOpen("dialogData"))
            {
                var result = await DialogHost.Show(view, "dialogData");
            }

        }
    }
}
