/*
 * Menu group tile with a name, an image, a border colour and a selection flag.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public string BorderColor { get; set; }
        public bool IsSelected { get; set; }
    }
}
