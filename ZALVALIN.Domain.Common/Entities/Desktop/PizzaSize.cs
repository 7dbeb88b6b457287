/*
 * Pizza size lookup with a name, slice count, description and display position.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class PizzaSize : EntitySyncBaseClient
    {
        public string? Name { get; set; }
        public int Slices { get; set; }
        public string? Description { get; set; }
        public int DisplayOrder { get; set; }
    }
}
