/*
 * Menu tile entry with a local id and a sync id. itemType and measurementType are plain ints
 * rather than enums, so any integer is accepted.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuItem
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
        public string BackColor { get; set; }
        public string Icon { get; set; }
        public int itemType { get; set; }
        public int measurementType { get; set; }
        public bool IsDiscounted { get; set; }
        public bool isSelected { get; set; }
    }
}
