/*
 * A modifier with its list of groups, each of which holds its own choices.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuItemModifier
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public List<MenuItemModifierGroup> ListGroup { get; set; }
    }
}
