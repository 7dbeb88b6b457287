/*
 * One choice within an item modifier, with a name, chargeable flag, price and display order,
 * referencing the modifier by modifierId and modifierSyncId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemModifierChoice:EntitySyncBaseClient
{
    public int modifierId { get; set; }
    public  string modifierSyncId { get; set; }

    [ForeignKey("modifierId,modifierSyncId")]
    public virtual ItemModifier ItemModifier { get; set; }
    public string name { get; set; }
    public bool isChargeable { get; set; }
    public decimal price { get; set; }
    public int? displayOrder { get; set; }
}
