/*
 * Declares how item-level taxes are built as entities, filtered per item, inserted by ref for a
 * new order, read by order id and added for new items during an order update.
 */
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IOrderItemTaxService
{
    List<Common.Entities.Desktop.OrderItemTax> GetItemTaxEntities(IOrder order, List<OrderItem> listItem);

    List<OrderItemTax> FilterItemTaxes(OrderItem item, List<OrderItemTax> listTax);

    void InsertOrderItemTaxes(Models.IOrder order, ref Common.Entities.Desktop.Order newOrder);
    Task<List<OrderItemTax>> GetOrderItemsTaxes(int orderId);
    Task UpdateOrderInsertNewItemsTaxes(Models.IOrder order, List<OrderItem> listOrderItem);
}
