using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IMenuStore
    {
        BaseViewModel CurrentMenuItemViewType { get; set; }
        Task ShowMenuItemSizeDialog(MenuItem menuItem, List<ItemSize> listSize);
        Task ShowMenuItemModifierDialog(int itemId, string itemSyncId, string itemName, List<MenuItemModifierGroup> listModifier);
    }
}
