/*
 * One modifier choice. UnitPrice sits beside IsChargeable, and nothing here ties the two together.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuItemModifierGroupChoice
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public bool IsChargeable { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
