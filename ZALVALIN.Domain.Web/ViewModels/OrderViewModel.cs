/*
 * Describes orders. AllOrderViewModel carries one page of OrderViewModel entries. Each order holds
 * totals, flags and guest details, plus lists of OrderItem lines, OrderTax summaries and
 * OrderPayment entries, a customer and a delivery address. Each OrderItem in turn nests an
 * optional OrderItemDiscount, its OrderItemTax rates, modifier choices and pizza toppings.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class AllOrderViewModel
    {
        public List<OrderViewModel>? listItem { get; set; }
        public paging paging { get; set; }
    }
    public class OrderViewModel
    {
        public string? id { get; set; }
        public string? ticketNo { get; set; }
        public string? orderNo { get; set; }
        public string? orderType { get; set; }
        public Int32 orderTypeId { get; set; }
        /// <summary>
        /// orderDate and syncDate are strings, unlike SettledOn, which is a DateTime, so their
        /// format depends on whatever code fills them.
        /// </summary>
        public string? orderDate { get; set; }
        public decimal tax { get; set; }
        public bool isVoid { get; set; }
        /// <summary>
        /// subTotal, discount, tax and total are stored separately, and nothing here derives one
        /// from the others.
        /// </summary>
        public decimal subTotal { get; set; }
        public decimal discount { get; set; }
        public string? discountName { get; set; }
        public decimal total { get; set; }
        public string? syncDate { get; set; }
        public bool isManualSync { get; set; }
        public bool isActive { get; set; }
        public string? Guest { get; set; }
        public string? TableNo { get; set; }
        public string? Staff { get; set; }
        public string? Notes { get; set; }
        public DateTime SettledOn { get; set; }
        public bool isWalkIn { get; set; }
        public decimal Gratuity { get; set; }
        public decimal GratuityRate { get; set; }
        /// <summary>
        /// GratuityRateType is a decimal, not an int like RateTypeId in OrderItemDiscount.
        /// </summary>
        public decimal GratuityRateType { get; set; }
        /// <summary>
        /// These lists and deliveryAddress are not typed as nullable, yet nothing here creates
        /// them, so each stays null until it is assigned.
        /// </summary>
        public List<OrderItem> listItem { get; set; }
        public List<OrderTax> listTax { get; set; }
        public List<OrderPayment> listPayment { get; set; }
        public CustomerInfo? customerInfo { get; set; }
        public CustomerDeliveryAddress deliveryAddress { get; set; }
        public bool IsOnline { get; set; }
    }
    
    public class OrderItem
    {
        public string? Id { get; set; }
        public string? photo { get; set; }
        public string? group { get; set; }
        public string? name { get; set; }
        public string? size { get; set; }
        /// <summary>
        /// Quantity and unitPrice sit beside a stored price; a relation such as 2 × 4.50 = 9.00 is
        /// not enforced here.
        /// </summary>
        public int Quantity { get; set; }
        public decimal unitPrice { get; set; }
        public decimal tax { get; set; }
        public decimal price { get; set; }
        public string? seats { get; set; }
        public string? comments { get; set; }
        public bool isVoid { get; set; }
        public OrderItemDiscount? discount { get; set; }
        public List<OrderItemTax>? listTax { get; set; }
        public List<ItemModifierChoice>? listModifier { get; set; }
        public List<OrderItemPizzaTopping>? listPizzaTopping { get; set; }
    }
    /// <summary>
    /// Rate and RateTypeId describe the discount rule and Amount holds the value taken off; Amount
    /// is stored, not worked out from Rate here.
    /// </summary>
    public class OrderItemDiscount
    {
        public Int32 orderItemId { get; set; }
        public string? DisplayName { get; set; }
        public decimal Rate { get; set; }
        public Int32 RateTypeId { get; set; }
        public decimal Amount { get; set; }
    }
    /// <summary>
    /// Holds one tax rate on an order line, with its type code and symbol; no tax amount is kept
    /// for the line.
    /// </summary>
    public class OrderItemTax
    {
        public string? TaxName { get; set; }
        public Int32 RateType { get; set; }
        public decimal Rate { get; set; }
        public string? Symbol { get; set; }
    }
    /// <summary>
    /// Holds a single modifier choice flattened together with its modifier's type, required and
    /// max-can settings, chargeable flag and unit price.
    /// </summary>
    public class OrderItemModifier
    {
        public string? ModifierId { get; set; }
        public string? ModifierName { get; set; }
        public Int32 TypeId { get; set; }
        public Int32 Required { get; set; }
        public Int32 MaxCan { get; set; }
        public string? ChoiceId { get; set; }
        public string? ChoiceName { get; set; }
        public bool IsChargeable { get; set; }
        public decimal UnitPrice { get; set; }
    }
    
    /// <summary>
    /// Holds one topping on a line, carrying its group's multi-select and required flags, its size
    /// and crust area, whether it is a default topping, whether it is selected, and its unit price.
    /// </summary>
    public class OrderItemPizzaTopping
    {
        public string? GroupId { get; set; }
        public string? GroupName { get; set; }
        public bool IsMutiSelect { get; set; }
        public bool IsRequired { get; set; }
        public string? Background { get; set; }
        public string? Id { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public Int32? SizeTypeId { get; set; }
        public string? SizeTypeName { get; set; }
        public string? SizeId { get; set; }
        public string? SizeName { get; set; }
        public Int32? CrustAreaId { get; set; }
        public string? CrustAreaName { get; set; }
        public string? DetailId { get; set; }
        public bool IsDefaultTopping { get; set; }
        public bool IsSelected { get; set; }
        public decimal UnitPrice { get; set; }
    }

    /// <summary>
    /// Holds one payment toward an order; listPayment can hold several, so an order may be split
    /// across payment modes.
    /// </summary>
    public class OrderPayment
    {
        public Int32 PaymentMode { get; set; }
        public string? PaymentModeName { get; set; }
        public decimal Amount { get; set; }
    }
    /// <summary>
    /// Holds one order-level tax, with both its Rate and the resulting Amount stored.
    /// </summary>
    public class OrderTax
    {
        public string? Name { get; set; }
        public string? Symbol { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
    }
}
