/*
 * Common shape of an order, implemented by BaseOrder, so dine-in, delivery and drive-thru orders
 * can be handled through one type. Every member is a read-write property, so any change here must
 * be made in BaseOrder as well.
 */
using System.Collections.ObjectModel;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Models
{
    public interface IOrder
    {
        int id { get; set; }
        /// <summary>
        /// enumOrderType and enumOrderStatus come from Common.Models, not from the Desktop
        /// OrderStatus enum.
        /// </summary>
        enumOrderType OrderType { get; set; }
        enumOrderStatus OrderStatus { get; set; }
        string Status { get; set; }
        string OrderNo { get; set; }
        string OrderName { get; set; }
        string OrderDate { get; set; }
        string FormattedOrderDate { get; set; }
        string ElapsedTime { get; set; }
        int StaffAccessId { get; set; }
        string StaffAccessSyncId { get; set; }
        string StaffName { get; set; }
        int StationId { get; set; }
        string StationSyncId { get; set; }
        decimal SubTotal { get; set; }
        decimal Amount { get; set; }
        ObservableCollection<OrderItem> listItem { get; set; }
        ObservableCollection<OrderTax> listTax { get; set; }
        ObservableCollection<Payment> listPayment { get; set; }
        List<WasteItem> listWasteItem { get; set; }
        /// <summary>
        /// discountOld sits beside discount, and OrderItem declares the same pair.
        /// </summary>
        Discount discount { get; set; }
        Discount discountOld { get; set; }
        Gratuity Gratuity { get; set; }
        decimal TotalRecieved { get; set; }
        decimal RoundOff { get; set; }
        decimal BalanceReturn { get; set; }
        int SettledById { get; set; }
        string SettledBySyncId { get; set; }
        /// <summary>
        /// IsPrinted and IsPrintable are independent flags; nothing here keeps them consistent.
        /// </summary>
        bool IsPrinted { get; set; }
        bool IsPrintable { get; set; }
        bool IsOnline { get; set; }
        PaymentMode currentPaymentMode { get; set; }
    }
}
