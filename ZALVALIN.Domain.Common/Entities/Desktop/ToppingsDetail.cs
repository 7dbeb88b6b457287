/*
 * Price of one topping at one pizza size, with an optional topping size; each reference is an int
 * id plus a nullable sync id, and the topping size pair is optional because both of its parts are
 * nullable.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class ToppingsDetail:EntitySyncBaseClient
    {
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
    }
  
}
