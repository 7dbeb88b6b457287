/*
 * Entity for a store item's size choice. Nullable keys link it to a StoreItem and to three
 * ItemMeasurementTypeSize rows, for height, width and depth, with a unit price.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemMeasurementTypeSize : EntityBase
    {
        public int? itemId { get; set; }
        public int? heightId { get; set; }
        public int? widthId { get; set; }
        public int? depthId { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        /// <summary>
        /// Three navigations target the same type, so InverseProperty pairs each one with its
        /// matching collection on ItemMeasurementTypeSize.
        /// </summary>
        [ForeignKey("heightId")]
        [InverseProperty("StoreItemMeasurementTypeSizeHeight")]
        public virtual ItemMeasurementTypeSize Height { get; set; }
        [ForeignKey("widthId")]
        [InverseProperty("StoreItemMeasurementTypeSizeWidth")]
        public virtual ItemMeasurementTypeSize Width { get; set; }
        [ForeignKey("depthId")]
        [InverseProperty("StoreItemMeasurementTypeSizeDepth")]
        public virtual ItemMeasurementTypeSize Depth { get; set; }
    }
}
