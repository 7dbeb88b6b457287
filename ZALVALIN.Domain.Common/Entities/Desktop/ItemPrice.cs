/*
 * Unit price for an item referenced by itemId and itemSyncId; unitPrice may be null.
 */
using System.ComponentModel.DataAnnotations.Schema;


namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemPrice: EntitySyncBaseClient
{
    public int  itemId { get; set; }
    public string  itemSyncId { get; set; }
    [ForeignKey("itemId,itemSyncId")]
    public  virtual Item Item { get; set; }
    public decimal? unitPrice { get; set; }
}
