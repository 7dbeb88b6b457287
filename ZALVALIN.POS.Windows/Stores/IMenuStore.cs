/*
 * Declares menu state shared across screens: the active item view model, the item list, and the
 * selected size and modifier, each with a change event. It also declares async methods that open
 * the size, modifier and pizza-topping dialogs.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IMenuStore
    {
        BaseViewModel CurrentMenuItemViewType { get; set; }
        event Action MenuItemsViewChanged;
        ObservableCollection<MenuItem> MenuItems { get; set; }
        event Action MenuItemSizeChanged;
        MenuItemSize MenuItemSize { get; }
        event Action MenuItemModifierChanged;
        MenuItemModifier MenuItemModifier { get; }
        Task ShowPizzaItemToppingsSizeDialog(int toppingsId);
        Task ShowPizzaItemToppingsSizeCrustDialog(int toppingsId, int sizeId);
        Task ShowMenuItemSizeDialog(MenuItem menuItem, List<ItemSize> listSize);
        Task ShowMenuItemModifierDialog(int itemId, string itemSyncId, string itemName, List<MenuItemModifierGroup> listModifier);
    }
}
