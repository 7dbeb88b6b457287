/*
 * Contract for slip printing. It finds the default printer and the printers for items, counts
 * orders not yet printed, and lists orders. It flags orders or item sets as printable, printed or
 * not printable, and cancels printing for several orders. It also builds shift-end slip content.
 * Two members are synchronous helpers: one reduces item-printer pairs to unique printers, the
 * other picks out one printer's items from an order.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface ISlipHttpService
    {
        Task<RequestResponse<Printer>> GetDefaultPrinter();
        Task<List<ItemPrinter>> GetItemsPrinter(string listItem);
        Task<int> GetOrderNotPrintCount(int levelId);
        Task<List<OrderDetails>> GetMyOrders();
        Task<List<OrderDetails>> GetAllOrders();
        Task<RequestResponse> UpdatePrintStatus(int orderId);
        Task<RequestResponse> UpdatePrintable(int orderId);
        Task<RequestResponse> UpdateItemsPrintable(OrderPrintableItem listPrintableItem);
        Task<RequestResponse> UpdateItemsPrinted(OrderPrintableItem listPrintableItem);
        Task<RequestResponse> UpdateNotPrintable(int orderId);
        Task<RequestResponse> CancelPrint(int[] orderId);
        List<printer> GetItemUniquePrinter(List<ItemPrinter> listItem);
        List<OrderItem> GetPrinterItem(printer Printer, List<ItemPrinter> listItemPrinter, List<OrderItem> listItem);
        Task<RequestResponse<List<PrinterContent>>> GetShiftEndSlip(ShiftEndSlip slipContent);
    }
}
