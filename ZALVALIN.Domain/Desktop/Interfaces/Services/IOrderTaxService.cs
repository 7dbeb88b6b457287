/*
 * Declares order-level tax operations: summing a tax list into a decimal, inserting taxes for a
 * new order by ref, building entities, and reading, updating and deleting taxes by order id.
 */
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IOrderTaxService
{
    decimal GetOrderTax(List<OrderTax> listTax);

    void InsertOrderTaxes(IOrder order, ref Common.Entities.Desktop.Order newOrder);

    List<Common.Entities.Desktop.OrderTax> GetOrderTaxEntities(IOrder order, List<OrderItem> listItem);

    Task<List<OrderTax>> GetOrderTaxes(int orderId);

    Task UpdatedOrderUpdateTaxes(IOrder order);

    Task DeleteOrderTax(int orderId);
}
