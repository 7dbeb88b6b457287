/*
 * One weight option for an item: a weight id, name and optional value, with a unit price and
 * identifier, linked by itemId and itemSyncId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemMeasurementTypeWeight : EntitySyncBaseClient
{
    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    public string weightId { get; set; }

    public string weightName { get; set; }

    public decimal? weight { get; set; }

    public decimal? unitPrice { get; set; }

    public string identifier { get; set; }

    [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
}
