/*
 * Implements IOrder as plain auto-properties, and DeliveryOrder, DineInOrder and DriveThruOrder
 * extend it with their own fields. It does no arithmetic of its own, so SubTotal, Amount,
 * RoundOff, TotalRecieved and BalanceReturn hold whatever the caller computes. Collection
 * properties start as null until they are assigned.
 */
using System.Collections.ObjectModel;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Models
{
    public abstract class BaseOrder : IOrder
    {
        public int id { get; set; }
        public enumOrderType OrderType { get; set; }
        public enumOrderStatus OrderStatus { get; set; }
        public string Status { get; set; }
        public string OrderNo { get; set; }
        public string OrderName { get; set; }
        /// <summary>
        /// Both dates are strings, so no parsing or formatting happens here.
        /// </summary>
        public string OrderDate { get; set; }
        public string FormattedOrderDate { get; set; }
        public string ElapsedTime { get; set; }
        /// <summary>
        /// Staff, station and settler are each referenced twice, by a local int id and a string
        /// sync id.
        /// </summary>
        public int StaffAccessId { get; set; }
        public string StaffAccessSyncId { get; set; }
        public string StaffName { get; set; }
        public int StationId { get; set; }
        public string StationSyncId { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Items, taxes and payments use ObservableCollection, which raises change notifications
        /// when entries are added or removed. listWasteItem is a plain List and raises none.
        /// </summary>
        public ObservableCollection<OrderItem> listItem { get; set; }
        public ObservableCollection<OrderTax> listTax { get; set; }
        public ObservableCollection<Payment> listPayment { get; set; }
        public List<WasteItem> listWasteItem { get; set; }
        public Discount discount { get; set; }
        public Discount discountOld { get; set; }
        public Gratuity Gratuity { get; set; }
        public decimal TotalRecieved { get; set; }
        public decimal RoundOff { get; set; }
        public decimal BalanceReturn { get; set; }
        public int SettledById { get; set; }
        public string SettledBySyncId { get; set; }
        public bool IsPrinted { get; set; }
        public bool IsPrintable { get; set; }
        public bool IsOnline { get; set; }
        public PaymentMode currentPaymentMode { get; set; }
    }
}
