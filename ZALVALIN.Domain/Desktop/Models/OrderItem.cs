using System.Collections.ObjectModel;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Models
{
    /// <summary>
    /// One line of an order: the chosen item and size, quantities, prices, discount, modifiers,
    /// pizza toppings and per-item taxes. Nothing here computes prices, so Price and
    /// UnitPriceInclusiveModifierUnitPrice hold whatever callers set.
    /// </summary>
    public class OrderItem
    {
        /// <summary>
        /// identifier is separate from Id and OrderItemId; all three are plain ints.
        /// </summary>
        public int identifier { get; set; }
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public string group { get; set; }
        public string photo { get; set; }
        public int itemType { get; set; }
        public int meaurementType { get; set; }
        public int SizeId { get; set; }
        public string SizeSyncId { get; set; }
        public string SizeName { get; set; }
        public string measurementId { get; set; }
        public decimal? Unit { get; set; }
        /// <summary>
        /// Quantity, QuantityOld and QuantityOldFix are three independent ints, and this class
        /// keeps no relation between them.
        /// </summary>
        public int Quantity { get; set; }
        public int QuantityOld { get; set; }
        public int QuantityOldFix { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Price { get; set; }
        public decimal UnitPriceInclusiveModifierUnitPrice { get; set; }
        public decimal orderDiscount { get; set; }
        public string Comments { get; set; }
        public string Seats { get; set; }
        public int OrderItemId { get; set; }
        /// <summary>
        /// modificationType and IsModified are stored separately.
        /// </summary>
        public ModificationType modificationType { get; set; }
        public bool IsModified { get; set; }
        public bool hasWaste { get; set; }
        public bool IsDiscounted { get; set; }
        public bool isCustomizable { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so when it is never set it reads as DateTime.MinValue.
        /// </summary>
        public DateTime AddedOn { get; set; }
        public Discount discount { get; set; }
        public Discount discountOld { get; set; }
        /// <summary>
        /// Modifiers and toppings use ObservableCollection, which notifies on add and remove;
        /// listTax is a plain List and does not.
        /// </summary>
        public ObservableCollection<MenuItemModifierGroup> listModifier { get; set; }
        public ObservableCollection<MenuItemPizzaToppingGroup> listPizzaTopping { get; set; }
        public List<OrderItemTax> listTax { get; set; }
    }
}
