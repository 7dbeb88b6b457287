/*
 * Modifier group attached to an item, with a name, modifier type, selection bounds and display
 * order, holding its ItemModifierChoice rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemModifier:EntitySyncBaseClient
{
    public int itemId { get; set; }
    public string itemSyncId { get; set; }

     [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
    public string name { get; set; }
    public int modifierTypeId { get; set; }
    public string modifierTypeName { get; set; }
    /// <summary>
    /// Paired with maxSelectionRequired as a count range of choices; the entity itself enforces
    /// neither bound.
    /// </summary>
    public int minSelectionRequired { get; set; }
    public int maxSelectionRequired { get; set; }
    public int? displayOrder { get; set; }
    
    public virtual ICollection<ItemModifierChoice> ItemModifierChoices { get; set; }
}
