/*
 * Line on an order for one item, with size, quantity and previous quantity, modification type,
 * unit, waste flag, pricing fields, comments, seats and print flags, plus its modifiers, toppings
 * and item-level discounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderItem: EntityBase
{
    /// <summary>
    /// Creates the three child collections as empty sets, so modifiers, toppings and discounts can
    /// be added to a new line right away.
    /// </summary>
    public OrderItem()
    {
        OrderItemDiscounts = new HashSet<OrderItemDiscount>();
        OrderItemModifiers = new HashSet<OrderItemModifier>();
        OrderPizzaToppings = new HashSet<OrderToppingsDetail>();
    }
    public int OrderId { get; set; }
    [ForeignKey("OrderId")]
    public  Order Order { get; set; }
    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    /// <summary>
    /// Item resolves only when itemId and itemSyncId both match, while OrderId alone links the line
    /// to its order.
    /// </summary>
    [ForeignKey("itemId,itemSyncId")]
    public Item Item { get; set; }
    public int itemType { get; set; }
    public int meaurementType { get; set; }
    public int? SizeId { get; set; }
    public string SizeSyncId { get; set; }
    public int Quantity { get; set; }

    public int QuantityOld { get; set; }
   
    public int ModificationType { get; set; }
    public decimal? Unit { get; set; }
    public bool hasWaste { get; set; }
   
    public decimal UnitPrice { get; set; }
    public decimal Discount { get; set; }
    public decimal OrderDiscount { get; set; }
    public decimal Price { get; set; }
    public decimal InclusivePrice { get; set; }
    public string Comments { get; set; }
    public string Seats { get; set; }
    public bool IsActive { get; set; }
    public DateTime CreatedOn { get; set; }
    public virtual ICollection<OrderItemModifier> OrderItemModifiers { get; set; }
    public virtual ICollection<OrderToppingsDetail> OrderPizzaToppings { get; set; }
    public virtual ICollection<OrderItemDiscount> OrderItemDiscounts { get; set; } 
    
    public DateTime AddedOn { get; set; }
    
    public bool IsPrintable { get; set; }
    public bool IsPrinted { get; set; }
    
}
