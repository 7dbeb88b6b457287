/*
 * One size option for an item, giving height, width and depth each as an id, a name and an
 * optional decimal value, plus a unit price and an identifier.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemMeasurementTypeSize : EntitySyncBaseClient
{
    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    public string heightSizeId { get; set; }

    public string heightSizeName { get; set; }

    public decimal? height { get; set; }

    public string widthSizeId { get; set; }
    public string widthSizeName { get; set; }

    public decimal? width { get; set; }

    public string depthSizeId { get; set; }
    public string depthSizeName { get; set; }

    public decimal? depth { get; set; }

    public decimal? unitPrice { get; set; }

    public string identifier { get; set; }

    /// <summary>
    /// Both itemId and itemSyncId must match for Item to resolve.
    /// </summary>
    [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
}
