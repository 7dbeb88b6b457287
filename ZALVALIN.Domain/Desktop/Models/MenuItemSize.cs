/*
 * Item with the list of its ItemSize options.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuItemSize
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public List<ItemSize> listSize { get; set; }
    }
}
