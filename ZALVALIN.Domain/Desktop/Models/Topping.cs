/*
 * A topping for display, with its id, sync id, name and background, and flags for selection and
 * visibility.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class Topping
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public string Background { get; set; }
        public bool IsSelected { get; set; }
        public bool IsVisible { get; set; }
    }
}
