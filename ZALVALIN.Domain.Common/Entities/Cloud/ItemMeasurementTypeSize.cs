/*
 * Lookup row for a size value that StoreItemMeasurementTypeSize rows can refer to for height,
 * width or depth.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemMeasurementTypeSize : EntityBase
    {
        public string Name { get; set; }
        public string NormalizedName { get; set; }
        public Nullable<bool> isActive { get; set; }
        public Nullable<int> displayOrder { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }

        /// <summary>
        /// Three collections of one type form three separate relationships; EF Core cannot pair
        /// them by convention, so each must be tied to its own foreign key on the other entity.
        /// </summary>
        public virtual ICollection<StoreItemMeasurementTypeSize> StoreItemMeasurementTypeSizeHeight { get; set; }
        public virtual ICollection<StoreItemMeasurementTypeSize> StoreItemMeasurementTypeSizeWidth { get; set; }
        public virtual ICollection<StoreItemMeasurementTypeSize> StoreItemMeasurementTypeSizeDepth { get; set; }
    }
}
