/*
 * Declares the state and operations of the order being built on screen. This covers the order
 * model, items and taxes with change events, and the item currently being added. It also covers
 * price, subtotal and tax calculation, payments and balances, order and item discounts, voided or
 * wasted items, and clearing state. Methods address items by an integer identifier.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IOrderStore
    {
        int identifier { get; set; }
        IOrder Order { get; set; }
        enumOrderType OrderType { get; set; }
        string OrderName { get; set; }
        string OrderNo { get; set; }
        event Action OrderItemsChangedEvent;
        ObservableCollection<OrderItem> OrderItems { get; set; }
        OrderItem CurrentItem { get; set; }
        event Action OrderTaxesChangedEvent;
        ObservableCollection<OrderTax> OrderTaxes { get; set; }
        /// <summary>
        /// Returns a bool so callers can branch on whether the item was set. The unit price
        /// defaults to 0.00 when omitted.
        /// </summary>
        bool SetCurrentItem(MenuItem item, decimal unitPrice = 0.00M);
        bool SetCurrentItemSize(int sizeId, string sizeSyncId, string measurementId, string sizeName, decimal unitPrice, decimal? unit, bool isCustomizable = false, List<MenuItemPizzaToppingGroup> listToppings = null);
        void AddTaxesToCurrentItem(List<OrderItemTax> listTax);
        bool AddItem();
        void IncreaseQuantity(int identifier);
        void DecreaseQuantity(int identifier);
        /// <summary>
        /// Like discounts and void reasons, the manager access is kept as both an integer id and a
        /// string sync id.
        /// </summary>
        int ManagerAboveStaffAccessId { get; set; }
        string ManagerAboveStaffAccessSyncId { get; set; }
        void DeleteNewItem(int identifier);
        void DeleteExistingItem(int identifier);
        void DeleteAllItem();
        /// <summary>
        /// The single-item form takes an item identifier and a quantity. The void-order form below
        /// takes neither.
        /// </summary>
        void AddWasteItem(int identifier, int voidReasonId, string voidReasonSyncId, string comments, int quantity, bool isWaste);
        void AddWasteItemsVoidOrder(int voidReasonId, string voidReasonSyncId, string comments, bool isWaste);
        void CalculateItemPrice();
        void CalculateSubTotal();
        void CalculateTax();
        void SetOrderModel();
        void ClearOrderState();
        void ClearOrderSettleState();
        IOrder TempOrder { get; set; }
        void SetOrderOnView(IOrder _order);
        decimal GetBalance();
        decimal GetPaymentRecieved();
        decimal GetBalanceReturn();
        decimal GetGratuity();
        /// <summary>
        /// isRoundedOff defaults to false when callers omit it.
        /// </summary>
        void RecievePayment(PaymentMode paymentMode, decimal amount, decimal balance, bool isRoundedOff = false);
        void ApplyOrderDiscount(int discountId, string discountSyncId, int rateTypeId, decimal rate);
        void ApplyItemDiscount(int discountId, string discountSyncId, int rateTypeId, decimal rate, int itemIdentifier);
        void ClearOrderDiscount();
        void ClearItemDiscount(int itemIdentifier);
        void UpdateItemPrice(OrderItem item);
        void UpdateItemPrice();
        void UpdateOrderDiscount();
        void UpdateItemDiscount(OrderItem item);
        /// <summary>
        /// allowClear defaults to false unless the caller passes true.
        /// </summary>
        bool CanApplyOrderDiscount(bool allowClear = false);
        bool IsOrderAndAllItemsDiscounted();
        bool HasOrderAndAllItemsDiscount();
    }
}
