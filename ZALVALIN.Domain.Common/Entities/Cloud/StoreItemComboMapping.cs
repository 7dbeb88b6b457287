/*
 * Maps a store item into a combo with a quantity, a measurement type and id, and a two-decimal
 * unit price. Unlike the other entities here, it derives from EntityBase and defines no change
 * comparison.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemComboMapping : EntityBase
    {
        public int? itemId { get; set; }
        public int? quantity { get; set; }
        public int? measurementType { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        public int? measurementId { get; set; }
        public bool? isActive { get; set; }
        public DateTime? createdOn { get; set; }
        [ForeignKey("measurementType")]
        public virtual ItemMeasurementType ItemMeasurementType { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
    }
}
