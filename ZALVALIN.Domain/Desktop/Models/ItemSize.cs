/*
 * One size option of a menu item, with an optional Unit quantity and a unit price.
 * IsPizzaSizeActive is tracked apart from IsActive.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class ItemSize
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string measurementId { get; set; }
        public string Name { get; set; }
        public decimal? Unit { get; set; }
        public decimal UnitPrice { get; set; }
        public bool IsCustomizable { get; set; }
        public bool IsActive { get; set; }
        public bool IsPizzaSizeActive { get; set; }
    }
}
