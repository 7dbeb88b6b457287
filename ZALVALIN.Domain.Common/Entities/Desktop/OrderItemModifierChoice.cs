/*
 * One chosen option under an order item modifier, referencing the modifier and the choice by id
 * and sync id, with a chargeable flag, unit price, active flag and creation time.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderItemModifierChoice:EntityBase
{
    public int ModifierId { get; set; }
    public  string ModifierSyncId { get; set; }
    [ForeignKey("ModifierId,ModifierSyncId")]
    public ItemModifier ItemModifier { get; set; }
    public int ModifierChoiceId { get; set; }
    public string ModifierChoiceSyncId { get; set; }
    [ForeignKey("ModifierChoiceId,ModifierChoiceSyncId")]
    public ItemModifierChoice ItemModifierChoice { get; set; }
    /// <summary>
    /// Plain int key to the owning OrderItemModifier row, while the other two links are composite.
    /// </summary>
    public int OrderItemModifierId { get; set; }
    [ForeignKey("OrderItemModifierId")]
    public OrderItemModifier OrderItemModifier { get; set; }
    public bool IsChargeable { get; set; }
    public decimal UnitPrice { get; set; }
    public bool isActive { get; set; }

    public DateTime CreatedOn { get; set; }
}
