/*
 * Entity for a store item's weight option: a nullable key to the StoreItem, another to its
 * ItemMeasurementTypeWeight, and a weight and a unit price stored as decimal(18,2), with two
 * places after the point.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemMeasurementTypeWeight : EntityBase
    {
        public int? itemId { get; set; }
        public int? weightTypeId { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? weight { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        [ForeignKey("weightTypeId")]
        public virtual ItemMeasurementTypeWeight ItemMeasurementTypeWeight { get; set; }
    }
}
