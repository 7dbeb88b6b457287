/*
 * Contract for menu and order browsing. It covers menu groups and their items, item search, sizes,
 * unit price, taxes, and modifiers and pizza toppings grouped for display. It also gives order
 * lists, lookup by order number, and order statistics for the current staff or for everyone. Two
 * members work on data already in memory: one picks a menu item from an observable collection by
 * id, the other marks a topping as selected.
 */
using System.Collections.ObjectModel;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface IMenuHttpService
    {
        MenuItem FilterMenuItemList(ObservableCollection<MenuItem> listMenuItem, int Id);
        Task<RequestResponse<List<MenuGroup>>> GetMenuGroups();
        Task<RequestResponse<List<MenuItem>>> GetGroupItems(int id);
        Task<RequestResponse<List<MenuItem>>> FilterItems(string searchText);
        Task<RequestResponse<List<ItemSize>>> GetMenuItemSize(int itemId, int itemType, int measurementType);
        /// <summary>
        /// sizeId defaults to null, so callers may ask for a price without giving a size.
        /// </summary>
        Task<RequestResponse<decimal>> GetItemUnitPrice(int itemId, int itemType, int measurementType, int? sizeId = null);
        Task<RequestResponse<List<OrderItemTax>>> GetItemTaxes(int itemId);
        Task<RequestResponse<List<MenuItemModifierGroup>>> GetItemModifiersFormatted(int itemId);
        Task<RequestResponse<List<MenuItemPizzaToppingGroup>>> GetItemPizzaToppingsFormatted(int itemId, int sizeId);
        Task<RequestResponse<List<MenuItemPizzaToppingGroup>>> GetCustomizablePizzaToppingsFormatted(int itemId, int sizeId);
        /// <summary>
        /// toppingSizeId must be passed but may be null, while crustAreaId is optional.
        /// </summary>
        void SelectTopping(List<MenuItemPizzaToppingGroup> toppingGroup, int toppingId, int? toppingSizeId, int? crustAreaId = null);
        Task<RequestResponse<List<OrderDetails>>> GetMyOrders();
        Task<RequestResponse<List<OrderDetails>>> GetAllOrders();
        Task<RequestResponse<List<OrderDetails>>> GetByOrderNo(string orderNo);
        Task<RequestResponse<List<OrderStats>>> GetMyOrdersStat();
        Task<RequestResponse<List<OrderStats>>> GetOrdersStat();
    }
}
