/*
 * Topping size tied to a PizzaSize through a required int id and a nullable sync id, with a name,
 * description and display position.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class ToppingsSize:EntitySyncBaseClient
    {
        public string Name { get; set; }
        public string? Description { get; set; }
        public int DisplayOrder { get; set; }
        public int PizzaSizeId { get; set; }
        public string? PizzaSizeSyncId { get; set; }

        [ForeignKey("PizzaSizeId,PizzaSizeSyncId")] 
        public PizzaSize PizzaSize { get; set; }
    }
}
