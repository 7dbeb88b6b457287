/*
 * Declares the order lifecycle: numbering, saving, updating, loading, settling, customer lookup,
 * slip generation for kitchen and customer printers, and locking. Slip methods return lists of
 * PrinterContent built from the IOrder model. Kitchen slips also use the saved Order entity and
 * the item-printer mapping.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;
using CustomerDeliveryAddress = ZALVALIN.Domain.Desktop.Models.CustomerDeliveryAddress;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IOrderService
{
    string GetOrderNumber(int id);

    Task<Order> SaveOrder(IOrder order);

    /// <summary>
    /// Takes the approving staff member as both a numeric id and a sync id, alongside the changed
    /// item list.
    /// </summary>
    Task<Order> UpdateOrder(IOrder order, List<Models.OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId);

    Task<IOrder> GetOrder(int id);

    Task SettleOrder(IOrder order);

    Task<CustomerInfo> GetCustomerInfo(int orderId);
    Task<CustomerDeliveryAddress> GetCustomerDeliveryAddress(int orderId);

    /// <summary>
    /// Takes the model order, the saved entity, a target printer, item-to-printer mappings and a
    /// SlipType.
    /// </summary>
    Task<List<PrinterContent>> GetKitchenSlip(IOrder order, Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter, SlipType slipType);

    Task<List<PrinterContent>> GetKitchenSlipOnOrderUpdate(IOrder order, Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter);

    Task<List<PrinterContent>> GetCustomerSlip(IOrder order);

    Task<List<PrinterContent>> GetVoidOrderKitchenSlip(IOrder order);

    Task<OrderLockDetails> GetOrderLockDetails(OrderLockDto lockDetails);

    Task<OrderLockDetails> LockOrder(OrderLockDto lockDetails);

    Task<bool> UnLockOrder(OrderLockDto lockDetails);
    Task<bool> UnLockAllOrder(OrderLockDto lockDetails);
}
