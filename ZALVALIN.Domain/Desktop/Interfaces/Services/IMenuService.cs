/*
 * Declares the menu, pricing, topping and order-query operations for the desktop client. Most
 * members are asynchronous and return lists. FilterMenuItemList, FormatToppings, UnSelectTopping
 * and SelectTopping are synchronous and work on collections the caller passes in. Several
 * staff-scoped queries take both a numeric staff access id and its string sync id.
 */
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.ObjectModel;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IMenuService
{
    /// <summary>
    /// A synchronous lookup by integer id over the observable collection the caller supplies, so no
    /// await is involved.
    /// </summary>
    MenuItem FilterMenuItemList(ObservableCollection<MenuItem> listMenuItem, int Id);

    Task<List<ItemSize>> GetMenuItemSize(int itemId, int itemType, int measurementType);

    Task<List<MenuItem>> GetAllItems();

    Task<List<MenuItem>> GetGroupItemsByName(string groupName);

    Task<List<MenuItem>> GetGroupItems(int id);

    Task<List<MenuItem>> FilterItems(string searchText);

    /// <summary>
    /// The optional sizeId defaults to null, so callers may leave it out.
    /// </summary>
    Task<decimal> GetItemUnitPrice(int itemId, int itemType, int measurementType, int? sizeId = null);

    Task<List<OrderItemTax>> GetItemTaxes(int itemId);

    Task<List<OrderDetails>> GetMyOrders(int staffAccessId, string StaffAccessSyncId);

    Task<List<OrderStatsRaw>> GetMyOrdersStat(int staffAccessId, string StaffAccessSyncId);

    Task<List<OrderStatsRaw>> GetOrdersStat();

    Task<decimal> GetMyAllOrdersAmount(int staffAccessId, string StaffAccessSyncId);

    Task<decimal> GetMyTotalGratuity(int staffAccessId, string StaffAccessSyncId);

    Task<List<OrderDetails>> GetAllOrders();

    Task<List<OrderDetails>> GetByOrderNo(string orderNo);

    Task<List<MenuItemPizzaTopping>> GetPizzaToppings(int itemId, int sizeId);

    Task<List<MenuItemPizzaTopping>> GetCustomizablePizzaToppings(int itemId, int sizeId);

    Task<List<MenuItemPizzaToppingGroup>> GetItemPizzaToppingsFormatted(int itemId, int sizeId);

    Task<List<MenuItemPizzaToppingGroup>> GetCustomizablePizzaToppingsFormatted(int itemId, int sizeId);

    List<MenuItemPizzaToppingGroup> FormatToppings(List<MenuItemPizzaTopping> listTopping, bool isNewOrder = false);

    bool UnSelectTopping(List<MenuItemPizzaToppingGroup> listToppingGroup, int toppingId);

    /// <summary>
    /// Returns void, so any selection change happens inside the passed group list. toppingSizeId is
    /// nullable and crustAreaId defaults to null.
    /// </summary>
    void SelectTopping(List<MenuItemPizzaToppingGroup> toppingGroup, int toppingId, int? toppingSizeId, int? crustAreaId = null);

    Task<bool> HasUnSettledOrders(int staffAccessId, string StaffAccessSyncId);

    Task<List<LockedOrderFullDetails>> GetAllLockedOrders(string orderNo);

    /// <summary>
    /// UnLockOrders takes integer order ids, while UnLockOrder takes a single order number string.
    /// Both return a bool.
    /// </summary>
    Task<bool> UnLockOrders(List<int> listOrder);
    Task<bool> UnLockOrder(string orderNo);
}
