/*
 * Describes one inventory vendor: a numeric id, a string itemId, a name and a normalized name, an
 * address and phone, extra info, an active flag, a display position and a creation stamp.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryVendor
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? name { get; set; }
        public string? normalizedName { get; set; }
        public string? address { get; set; }
        public string? phone { get; set; }
        public string? addInfo { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public string? createdBy { get; set; }
        public System.DateTime createdOn { get; set; }
    }
}
