/*
 * Category of measurement that groups ItemMeasurement rows through their typeId and is also
 * referenced by store items and combo mappings; CreatedBy links to the User who created it.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemMeasurementType : EntityBase
    {    
        public string Name { get; set; }
        public Nullable<bool> isActive { get; set; }
        public Nullable<int> displayOrder { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public virtual ICollection<ItemMeasurement> ItemMeasurements { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
        public virtual ICollection<StoreItem> StoreItems { get; set; }
        public virtual ICollection<StoreItemComboMapping> StoreItemComboMappings { get; set; }

    }
}
