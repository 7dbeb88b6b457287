/*
 * Declares operations on order lines: inserting and reading items, modifiers, pizza toppings and
 * discounts, and applying an order update split by modification type. The UpdateOrder… methods
 * take the IOrder being edited and return lists of the entity OrderItem. The read methods take an
 * order id and return model types.
 */
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IOrderItemService
{
    /// <summary>
    /// Synchronous, and takes the new order entity by ref, so an implementation can replace the
    /// reference the caller holds.
    /// </summary>
    void InsertOrderItems(IOrder order, ref Common.Entities.Desktop.Order newOrder);

    Task<List<OrderItem>> GetOrderItems(int orderId);

    Task<ItemSize> GetItemSize(int itemId, int itemType, int measurementType, int sizeId, decimal? unit);

    Task<List<OrderModifier>> GetOrderModifiers(int orderId);

    List<MenuItemModifierGroup> FilterOrderItemModifiers(OrderItem item, List<OrderModifier> listOrderModifiers);

    List<MenuItemModifierGroup> FormatModifiers(List<OrderModifier> listModifier);

    /// <summary>
    /// Takes a model item list and a ModificationType and returns a model item list synchronously.
    /// </summary>
    List<OrderItem> UpdateOrderGetItemsByModificationType(List<OrderItem> listOrderItem, Common.Models.ModificationType modificationType);

    /// <summary>
    /// Unlike the entity-returning update methods below, this one and the two after it each take
    /// the IOrder, and some also take an explicit model item list.
    /// </summary>
    Task<List<Common.Entities.Desktop.OrderItem>> UpdateOrderInsertNewItems(IOrder order, List<OrderItem> listOrderItem);

    Task<List<Common.Entities.Desktop.OrderItem>> GetOrderItemsById(List<int> listOrderItemIds);

    Task<List<Common.Entities.Desktop.OrderItem>> UpdateOrderUpdateExistingItems(IOrder order);

    Task<List<Common.Entities.Desktop.OrderItem>> UpdateOrderUpdateQuantityExistingItems(IOrder order, List<OrderItem> listOrderItem);

    Task<List<Common.Entities.Desktop.OrderItem>> UpdateOrderDeleteExistingItems(IOrder order, List<OrderItem> listOrderItem);

    decimal CalculateModifierUnitPrice(OrderItem item);

    Task<List<MenuItemPizzaTopping>> GetOrderPizzaToppings(int orderId);

    List<MenuItemPizzaToppingGroup> FilterOrderItemToppings(OrderItem item, List<MenuItemPizzaTopping> listOrderTopping);

    Task<List<Discount>> GetOrderItemsDiscount(int orderId);

    Discount FilterItemDiscount(List<Discount> listDiscount, int orderItemId);

    Task UpdateItemsDiscount(IOrder order);
}
