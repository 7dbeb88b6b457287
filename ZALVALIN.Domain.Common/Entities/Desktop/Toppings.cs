/*
 * Topping definition within a ToppingsGroup, with an optional size type id, a flag marking a
 * no-topping choice and a display position.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Toppings:EntitySyncBaseClient
    {
        public string Name { get; set; }
        public string? Description { get; set; }
        public int GroupId { get; set; }
        public string? GroupSyncId { get; set; }

        [ForeignKey("GroupId,GroupSyncId")]
        public ToppingsGroup ToppingsGroup { get; set; }
        public int? SizeTypeId { get; set; }
        public bool IsNoTopping { get; set; }
        public int DisplayOrder { get; set; }
    }

}
