/*
 * One line of an order, holding the store item, its type, measurement, size, quantity, prices and
 * discounts, with child collections of modifiers, discounts and topping details that point back to
 * it by OrderItemId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItem : EntityBase
    {
        /// <summary>
        /// Starts all three child collections as empty sets, so modifiers, discounts and toppings
        /// can be added to a new line before it is saved.
        /// </summary>
        public OrderItem()
        {
            OrderItemModifiers = new HashSet<OrderItemModifier>();
            OrderItemDiscounts = new HashSet<OrderItemDiscount>();
            OrderItemToppingsDetails = new HashSet<OrderItemToppingsDetail>();
        }
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        public Int32 itemId { get; set; }
        [ForeignKey("itemId")]
        public StoreItem Item { get; set; }
        public Int32 itemType { get; set; }
        /// <summary>
        /// meaurementType and SizeId are plain numbers with no ForeignKey, so no navigation is
        /// linked to them here.
        /// </summary>
        public Int32 meaurementType { get; set; }
        public Int32? SizeId { get; set; }
        public Int32 Quantity { get; set; }
        public Decimal? Unit { get; set; }
        public Boolean hasWaste { get; set; }

        public Decimal UnitPrice { get; set; }

        /// <summary>
        /// Discount and OrderDiscount are kept as separate amounts on the line, and this entity
        /// does not compute how they feed into Price or InclusivePrice.
        /// </summary>
        public Decimal Discount { get; set; }
        public Decimal OrderDiscount { get; set; }

        public Decimal Price { get; set; }
        public Decimal InclusivePrice { get; set; }
        public Boolean IsVoid { get; set; }
        public string Comments { get; set; }
        public string Seats { get; set; }
        public Boolean IsActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public virtual ICollection<OrderItemDiscount> OrderItemDiscounts { get; set; }
        public virtual ICollection<OrderItemModifier> OrderItemModifiers { get; set; }
        public virtual ICollection<OrderItemToppingsDetail> OrderItemToppingsDetails { get; set; }
        public DateTime AddedOn { get; set; }
        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }

    }

}
