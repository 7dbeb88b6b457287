/*
 * Lookup row for a measurement scale with a name, normalized name and ordering value, used by
 * StoreItemMeasurementTypeScale rows and linked to the User who created it through CreatedBy.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemMeasurementTypeScale : EntityBase
    {
        public string Name { get; set; }
        public string NormalizedName { get; set; }
        public Nullable<bool> isActive { get; set; }
        public Nullable<int> displayOrder { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
        public virtual ICollection<StoreItemMeasurementTypeScale> StoreItemMeasurementTypeScales { get; set; }
    }
}
