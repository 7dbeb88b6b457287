/*
 * Describes one pizza size in a store: its name, number of slices, description, active flag and
 * display position.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaSize
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? name { get; set; }
        public int slices { get; set; }
        public string? description { get; set; }
        public bool isActive { get; set; }
        public int storeId { get; set; }
        public int displayOrder { get; set; }
    }
}
