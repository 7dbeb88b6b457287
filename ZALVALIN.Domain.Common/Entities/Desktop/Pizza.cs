/*
 * Priced pizza offering that ties an Item to a PizzaSize through id and sync id pairs, with a base
 * price and a customizable flag.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Pizza : EntitySyncBaseClient
    {
        public int itemId { get; set; }
        public string? itemSyncId { get; set; }

        [ForeignKey("itemId,itemSyncId")]
        public Item Item { get; set; }
        public int PizzaSizeId { get; set; }
        public string? PizzaSizeSyncId { get; set; }

        [ForeignKey("PizzaSizeId,PizzaSizeSyncId")]
        public PizzaSize PizzaSize { get; set; }
        public decimal BasePrice { get; set; }
        public bool IsCustomizable { get; set; }
    }
}
