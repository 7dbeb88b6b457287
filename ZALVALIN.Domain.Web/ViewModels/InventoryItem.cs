/*
 * Describes one stock item whose group, location, vendor and measurement are each held as a string
 * id beside a display name, plus a pack name, a description and ordering fields.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryItem
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? name { get; set; }
        public string? normalizedName { get; set; }
        public string? groupId { get; set; }
        public string? groupName { get; set; }
        public string? locationId { get; set; }
        public string? locationName { get; set; }
        public string? vendorId { get; set; }
        public string? vendorName { get; set; }
        public string? containerPackName { get; set; }
        public string? measurementId { get; set; }
        public string? measurementName { get; set; }
        /// <summary>
        /// reOrderLevel and replenishLevel are plain ints, and this class enforces no range or
        /// ordering between them.
        /// </summary>
        public int reOrderLevel { get; set; }
        public int replenishLevel { get; set; }
        public string? description { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public string? createdBy { get; set; }
        public DateTime createdOn { get; set; }
    }
}
