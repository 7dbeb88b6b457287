/*
 * Defines the order model. IOrder and the abstract Order share the header fields: totals, status,
 * staff, sync data, items, taxes, waste, payments, discounts and gratuity. Four concrete order
 * kinds derive from Order and add table, customer or delivery data. OrderItem is the only type
 * with logic: setting Quantity recomputes Price from UnitPrice and the modifier choices attached
 * at that moment. So UnitPrice and listModifier must be in place before Quantity is assigned. Tax,
 * payment, seat, modifier and waste classes support these types.
 */
using System;
using System.Collections.Generic;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.Linq;

namespace ZALVALIN.Domain.Web.Models
{
    /// <summary>
    /// Members declared without bodies in an interface are abstract, so Order has to supply each
    /// one.
    /// </summary>
    public interface IOrder
    {
        public string id { get; set; }
        public string StaffAccessId { get; set; }
        public enumOrderType OrderType { get; set; }
        public enumOrderStatus OrderStatus { get; set; }
        public string Status { get; set; }
        public string OrderNo { get; set; }
        public string OrderName { get; set; }
        /// <summary>
        /// Dates are kept as strings here, while SyncDate and SettledOn are non-nullable DateTime
        /// values and read DateTime.MinValue when unset.
        /// </summary>
        public string OrderDate { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Total { get; set; }
        public string FormattedOrderDate { get; set; }
        public bool IsSynced { get; set; }
        public DateTime SyncDate { get; set; }
        public string ElapsedTime { get; set; }
        public string StaffName { get; set; }
        public List<OrderItem> listItem { get; set; }
        public List<OrderTax> listTax { get; set; }
        public List<WasteItem> listWasteItem { get; set; }
        /// <summary>
        /// No code here derives TotalRecieved or BalanceReturn from the payments; callers set them.
        /// </summary>
        public decimal TotalRecieved { get; set; }
        public DateTime SettledOn { get; set; }
        public Gratuity Gratuity { get; set; }
        public List<Payment> listPayment { get; set; }
        public List<Discount> listDiscount { get; set; }
        public PaymentMode currentPaymentMode { get; set; }
        public decimal BalanceReturn { get; set; }
        public string CouponCode { get; set; }
        public string Notes { get; set; }
        public int userId { get; set; }
        public int PaymentOption { get; set; }

    }
    /// <summary>
    /// Cannot be created directly; one of the subclasses below has to be used. Its lists have no
    /// initializers and are null until assigned.
    /// </summary>
    public abstract class Order : IOrder
    {
        public string id { get; set; }
        public string StaffAccessId { get; set; }
        public enumOrderType OrderType { get; set; }
        public enumOrderStatus OrderStatus { get; set; }
        public string Status { get; set; }
        public string OrderNo { get; set; }
        public string OrderName { get; set; }
        public string OrderDate { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Total { get; set; }
        public string FormattedOrderDate { get; set; }
        public bool IsSynced { get; set; }
        public DateTime SyncDate { get; set; }
        public string ElapsedTime { get; set; }
        public string StaffName { get; set; }
        public List<OrderItem> listItem { get; set; }
        public List<OrderTax> listTax { get; set; }
        public List<WasteItem> listWasteItem { get; set; }
        public decimal TotalRecieved { get; set; }
        public DateTime SettledOn { get; set; }
        public Gratuity Gratuity { get; set; }
        public List<Payment> listPayment { get; set; }
        public List<Discount> listDiscount { get; set; }
        public PaymentMode currentPaymentMode { get; set; }
        public decimal BalanceReturn { get; set; }
        public string CouponCode { get; set; }
        public string Notes { get; set; }
        public int userId { get; set; }
        public int PaymentOption { get; set; }
    }

    public class OrderTax
    {
        public string Name { get; set; }
        public string TaxId { get; set; }
        public string Symbol { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
    }

    public class DineInOrder : Order
    {
        public string TableId { get; set; }
        public string TableName { get; set; }
        public string Guest { get; set; }
    }

    public class TakeAwayOrder : Order
    {
        public CustomerInfo CustomerInfo { get; set; }
        public bool IsWalkIn { get; set; }
    }

    /// <summary>
    /// Adds no members; it exists only as a distinct order kind.
    /// </summary>
    public class DriveThruOrder : Order
    {
    }

    /// <summary>
    /// Unlike TakeAwayOrder, this adds a delivery address and has no walk-in flag.
    /// </summary>
    public class DeliveryOrder : Order
    {
        public CustomerInfo CustomerInfo { get; set; }
        public CustomerDeliveryAddress CustomerDeliveryAddress { get; set; }
    }

    public class OrderItem
    {
        public int identifier { get; set; }
        public string photo { get; set; }
        public string group { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public int itemType { get; set; }
        public int meaurementType { get; set; }
        public string SizeKey { get; set; }
        public string SizeId { get; set; }
        public string ActualSizeId { get; set; }
        public string SizeName { get; set; }
        /// <summary>
        /// Backing field, so that assigning Quantity can run the price recomputation.
        /// </summary>
        private int _Quantity;

        /// <summary>
        /// The getter returns the stored count; the setter stores it and then rewrites Price.
        /// Example: UnitPrice 10.00, one group whose choices cost 1.50 and 0.50, and Quantity set
        /// to 3 give (10.00 + 2.00) × 3 = 36.00. Price is not refreshed when UnitPrice or
        /// listModifier changes later, only on the next Quantity assignment.
        /// </summary>
        public int Quantity
        {

            get => _Quantity;
            set
            {
                _Quantity = value;

                decimal tModifier = 0.00M;
                // With no modifier list the modifier total stays 0, and Price becomes UnitPrice ×
                // Quantity.
                if (listModifier != null)
                {
                    foreach (var item in listModifier)
                    {
                        // Adds every choice in every group; a null group throws
                        // NullReferenceException, and a null listChoice makes Sum throw
                        // ArgumentNullException.
                        tModifier += item.listChoice.Sum(x => x.UnitPrice);
                    }
                }

                // The modifier total counts once per unit, so it is multiplied by the quantity
                // along with UnitPrice.
                this.Price = (UnitPrice + tModifier) * Quantity;
            }
        }

        /// <summary>
        /// A plain property; the Quantity setter neither reads nor updates it.
        /// </summary>
        public int QuantityOld { get; set; }

        public decimal? Unit { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Unlike Price, neither this nor UnitPriceInclusiveModifierUnitPrice is computed here.
        /// </summary>
        public decimal PriceInclusiveTax { get; set; }
        public decimal UnitPriceInclusiveModifierUnitPrice { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// A string, while OrderItemSeat stores a seat as an int.
        /// </summary>
        public string Seats { get; set; }
        public List<MenuItemModifierGroup> listModifier { get; set; }
        public List<OrderItemTax> listTax { get; set; }
        public decimal Tax { get; set; }
        public int OrderItemId { get; set; }
        public ModificationType modificationType { get; set; }
        public bool hasWaste { get; set; }
        public DateTime AddedOn { get; set; }
    }

    /// <summary>
    /// Amount is stored beside Rate and RateType and is not computed from them here.
    /// </summary>
    public class Gratuity
    {
        public int RateType { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
    }

    public class Payment
    {
        public int identifier { get; set; }
        public PaymentMode PaymentMode { get; set; }
        public decimal Amount { get; set; }
    }

    public class OrderItemModifier
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
        public decimal UnitPrice { get; set; }
    }

    public class OrderItemSeat
    {
        public string ItemId { get; set; }
        public string ItemSizeId { get; set; }
        public int Seat { get; set; }
    }

    public class OrderItemTax
    {
        public string ItemId { get; set; }
        public string TaxId { get; set; }
        public string TaxName { get; set; }
        public int RateType { get; set; }
        public decimal Rate { get; set; }
        public string Symbol { get; set; }

    }

    /// <summary>
    /// Flat row that merges an order item, one modifier group and one choice. Existing inline
    /// comments mark where the group and choice fields begin.
    /// </summary>
    public class OrderModifier
    {
        public string itemId { get; set; }
        public string itemName { get; set; }
        public int itemType { get; set; }
        public int meaurementType { get; set; }
        public string SizeId { get; set; }
        public int OrderItemId { get; set; }
        // Modifier Group
        public string ModifierId { get; set; }
        public string ModifierName { get; set; }
        public int TypeId { get; set; }
        public int Required { get; set; }
        public int MaxCan { get; set; }
        // Modifier Group Choice
        public string ChoiceId { get; set; }
        public string ChoiceName { get; set; }
        public bool IsChargeable { get; set; }
        public decimal UnitPrice { get; set; }
    }

    /// <summary>
    /// Uses the same int OrderItemId field as OrderItem. Nothing here checks Quantity against that
    /// item's quantity.
    /// </summary>
    public class WasteItem
    {
        public int OrderItemId { get; set; }
        public int Quantity { get; set; }
        public string ReasonId { get; set; }
        public bool isWaste { get; set; }
        public string Comments { get; set; }
    }
}
