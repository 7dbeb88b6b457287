/*
 * One numeric measurement option for an item, with an optional number and unit price and an
 * identifier, linked to the item by itemId and itemSyncId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemMeasurementTypeNumber : EntitySyncBaseClient
{
    public int itemId { get; set; }
    public string itemSyncId { get; set; }

    public decimal? number { get; set; }

    public decimal? unitPrice { get; set; }

    public string identifier { get; set; }

    [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
}
