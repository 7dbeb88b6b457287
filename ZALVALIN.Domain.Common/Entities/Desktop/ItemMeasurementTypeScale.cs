/*
 * One scale option for an item, storing a scale id and name, an optional unit price and an
 * identifier, linked to the item by itemId and itemSyncId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemMeasurementTypeScale : EntitySyncBaseClient
{
    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    public string scaleId { get; set; }

    public string scale { get; set; }

    public decimal? unitPrice { get; set; }

    public string identifier { get; set; }

    [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
}
