/*
 * Join row linking an Item to a ToppingsDetail, with each reference made of an int id and a
 * nullable sync id.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class PizzaToppings : EntitySyncBaseClient
    {
        public int itemId { get; set; }
        public string? itemSyncId { get; set; }

        [ForeignKey("itemId,itemSyncId")]
        public Item Item { get; set; }
        public int ToppingsDetailId { get; set; }
        public string? ToppingsDetailSyncId { get; set; }

        [ForeignKey("ToppingsDetailId,ToppingsDetailSyncId")]
        public ToppingsDetail ToppingsDetail { get; set; }
    }
}
