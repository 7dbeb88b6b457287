/*
 * One topping choice on an order item, recording the item, topping, topping detail, pizza size and
 * optional topping size it refers to, the unit price charged, and default and selected flags.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class OrderToppingsDetail:EntityBase
    {
        public int OrderItemId { get; set; }

        [ForeignKey("OrderItemId")]
        public OrderItem OrderItem { get; set; }
        public int ItemId { get; set; }
        public string? ItemSyncId { get; set; }

        /// <summary>
        /// Each reference here is an int id paired with a nullable string sync id, and the
        /// ForeignKey lists both, so together they must match a two-part key on the target.
        /// </summary>
        [ForeignKey("ItemId,ItemSyncId")]
        public virtual Item Item { get; set; }

        public int ToppingDetailId { get; set; }
        public string? ToppingDetailSyncId { get; set; }

        [ForeignKey("ToppingDetailId,ToppingDetailSyncId")]
        public ToppingsDetail ToppingsDeatil { get; set; }

        public int ToppingsId { get; set; }
        public string? ToppingsSyncId { get; set; }
        [ForeignKey("ToppingsId,ToppingsSyncId")]
        public Toppings Toppings { get; set; }

        public int PizzaSizeId { get; set; }
        public string? PizzaSizeSyncId { get; set; }

        [ForeignKey("PizzaSizeId,PizzaSizeSyncId")]
        public PizzaSize PizzaSize { get; set; }
        public int? ToppingsSizeId { get; set; }
        public string? ToppingsSizeSyncId { get; set; }

        [ForeignKey("ToppingsSizeId,ToppingsSizeSyncId")]
        public ToppingsSize ToppingsSize { get; set; }
        public int? CrustAreaId { get; set; }
        public decimal UnitPrice { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSelected { get; set; }
        public bool isActive { get; set; }
        public DateTime CreatedOn { get; set; } 
    }
}
