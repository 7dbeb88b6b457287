/*
 * Describes one inventory measurement: its own name, the measurement it refers to by id and name,
 * a decimal quantity, extra info and ordering fields.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryMeasurement
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? name { get; set; }
        public string? normalizedName { get; set; }
        public string? measurementId { get; set; }
        public string? measurementName { get; set; }
        /// <summary>
        /// quantity is a decimal, so a fractional value such as 0.5 fits.
        /// </summary>
        public decimal quantity { get; set; }
        public string? addInfo { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public string? createdBy { get; set; }
        public System.DateTime createdOn { get; set; }
    }
}
