/*
 * Modifier selection on an order item line, holding the item and size, the modifier by id and sync
 * id, its type, required and maximum counts, an active flag, a creation time and the chosen
 * choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderItemModifier:EntityBase
{
    /// <summary>
    /// Starts the choices collection empty so choices can be added before saving.
    /// </summary>
    public OrderItemModifier()
    {
        OrderItemModifierChoices = new HashSet<OrderItemModifierChoice>();
    }

    public int ItemId { get; set; }
    public  string ItemSyncId { get; set; }
    [ForeignKey("ItemId,ItemSyncId")]
    public Item Item { get; set; }
    /// <summary>
    /// Nullable, so the modifier need not be tied to a size.
    /// </summary>
    public int? SizeId { get; set; }    
    public string SizeSyncId { get; set; }
    public int ModifierId { get; set; }
    public string ModifierSyncId
    {
        get;
        set;
    }
    [ForeignKey("ModifierId,ModifierSyncId")]
    public ItemModifier ItemModifier { get; set; }
    public int OrderItemId { get; set; }
    [ForeignKey("OrderItemId")]
    public OrderItem OrderItem { get; set; }
    public int TypeId { get; set; }
    public int Required { get; set; }
    public int MaxCan { get; set; }
    public bool isActive { get; set; }

    public DateTime CreatedOn { get; set; }

    public virtual ICollection<OrderItemModifierChoice> OrderItemModifierChoices { get; set; }
}
