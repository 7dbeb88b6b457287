/*
 * Declares receipt and kitchen slip building, plus print-status tracking. Each synchronous Get…
 * member returns a list of PrinterContent for one slip section, such as the header, order info,
 * items, totals, taxes or footer, and separate members return lists for a paper cut and for
 * opening the cash drawer. The async members read printers and orders and update print flags by
 * order id. Items are routed to printers through ItemPrinter records.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface ISlipService
{
    Task<Common.Entities.Desktop.Printer> GetDefaultPrinter();

    Task<List<Common.Entities.Desktop.ItemPrinter>> GetItemsPrinter(List<string> listItemIds);

    List<PrinterContent> GetSlipHeader(string storeName, string address, string state, string city, string postalCode, string phone);

    List<PrinterContent> GetSlipFooter(string websiteAddress, string thanksNote);

    List<PrinterContent> AutoCutPaper();

    List<PrinterContent> GetOrderBasicInfo(IOrder order, string staff, bool isVoid = false);

    List<PrinterContent> GetKitchenItem(List<OrderItem> listItem);

    List<PrinterContent> GetKitchenItemOnResend(List<OrderItem> listItem);

    List<PrinterContent> GetCustomerSlipItem(List<OrderItem> listItem);

    List<PrinterContent> GetOrderSubTotal(string subTotal);

    List<PrinterContent> GetOrderDiscount(string discount, string discountTitle);

    List<PrinterContent> GetOrderTotal(string total);

    List<PrinterContent> GetOrderTaxes(List<OrderTax> lisTax);

    /// <summary>
    /// Given one printer and the item-printer mapping, returns a list of order items.
    /// GetDefaultPrinterItem takes the same inputs but no printer.
    /// </summary>
    List<OrderItem> GetPrinterItem(printer Printer, List<Common.Entities.Desktop.ItemPrinter> listItemPrinter, List<OrderItem> listItem);

    List<OrderItem> GetDefaultPrinterItem(List<Common.Entities.Desktop.ItemPrinter> listItemPrinter, List<OrderItem> listItem);

    List<printer> GetItemUniquePrinter(List<Common.Entities.Desktop.ItemPrinter> listItem);

    /// <summary>
    /// This overload takes a staff access id as a string, and the next takes no argument.
    /// </summary>
    Task<int> GetOrderNotPrintCount(string staffAccessId);

    Task<int> GetOrderNotPrintCount();

    Task<List<OrderDetails>> GetMyOrders(string staffAccessId);

    Task<List<OrderDetails>> GetAllOrders();

    Task UpdatePrintStatus(int orderId);

    Task UpdatePrintable(int orderId);

    /// <summary>
    /// Item lists are passed as a single string rather than as a collection.
    /// </summary>
    Task UpdateItemsPrintable(int orderId, string listItem);

    Task UpdateItemsPrinted(int orderId, string listItem);

    Task UpdateNotPrintable(int orderId);

    /// <summary>
    /// Takes an array of order ids, unlike the single-id update methods above.
    /// </summary>
    Task CancelPrint(int[] orderId);

    List<PrinterContent> OpenCashDrawer();

    Task<List<PrinterContent>> GetCashierShiftEndSlip(CashierShiftEndSlip slip);

    Task<List<PrinterContent>> GetCashierShiftEndStoreCloseSlip(CashierShiftEndStoreCloseSlip slip);

    Task<List<PrinterContent>> GetStaffShiftEndSlip(StaffBankShiftEndSlip slip);
}
