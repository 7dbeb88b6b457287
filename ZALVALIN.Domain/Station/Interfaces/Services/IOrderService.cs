/*
 * Contract for order handling. It saves orders, updates them with an approving staff access,
 * settles them, and loads them by id and type. It builds printer content for kitchen,
 * order-update, customer and void slips. It also locks and unlocks orders by lock details, by a
 * list of order ids or by order number.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface IOrderService
    {
        Task<Order> SaveOrder(IOrder order);
        Task<RequestResponse<Order>> UpdateOrder(IOrder order, List<OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId);
        Task<RequestResponse> SettleOrder(IOrder order);
        Task<RequestResponse<IOrder>> GetOrder(int id, enumOrderType orderType);
        Task<List<PrinterContent>> GetKitchenSlip(IOrder order, Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter, SlipType slipType);
        Task<List<PrinterContent>> GetKitchenSlipOnOrderUpdate(IOrder order, Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter);
        /// <summary>
        /// openCashDrawer defaults to true, so callers pass false to leave it off.
        /// </summary>
        Task<List<PrinterContent>> GetCustomerSlip(int id, enumOrderType orderType, bool openCashDrawer = true);
        Task<List<PrinterContent>> GetVoidOrderKitchenSlip(IOrder order);
        Task<RequestResponse<OrderLockDetails>> Lock(OrderLockDetails lockDetails);
        Task<RequestResponse> UnLock(OrderLockDetails lockDetails);
        Task<RequestResponse> UnLockAll(OrderLockDetails lockDetails);
        Task<RequestResponse<List<LockedOrderFullDetails>>> GetAllLocked(string orderNo);
        Task<RequestResponse<List<LockedOrderFullDetails>>> UnLock(List<int> listOrder);
        Task<RequestResponse<List<LockedOrderFullDetails>>> UnLock(string orderNo);
    }
}
