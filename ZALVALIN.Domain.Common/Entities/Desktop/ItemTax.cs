/*
 * Tax applied to an item, linking Item and StoreTax by id and sync id and also holding the tax
 * name, rate type, symbol and optional rate on the row.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemTax: EntitySyncBaseClient
{

    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
    public int taxId { get; set; }
    public string taxSyncId { get; set; }
    [ForeignKey("taxId,taxSyncId")]
    public virtual StoreTax StoreTax { get; set; }
    public string taxName { get; set; }
    public int taxRateTypeId { get; set; }
   public string taxRateType { get; set; }
   public string Symbol { get; set; }
   public decimal? rate { get; set; }
}
