/*
 * Unit of measure with a name, a measurement type and flags for menu and inventory use, which also
 * links measurements to each other through ItemMeasurementSibling rows.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemMeasurement : EntityBase
    {
        public string name { get; set; }
        public string normalizedName { get; set; }
        public Nullable<int> typeId { get; set; }
        public Nullable<bool> isActive { get; set; }
        public Nullable<int> displayOrder { get; set; }
        public Nullable<System.DateTime> createdOn { get; set; }
        public Nullable<int> createdBy { get; set; }
        public Nullable<bool> isAvailableForMenu { get; set; }
        public Nullable<bool> isAvailableForInventory { get; set; }
        [ForeignKey("createdBy")]
        public virtual User User { get; set; }
        [ForeignKey("typeId")]
        public virtual ItemMeasurementType ItemMeasurementType { get; set; }

        public virtual ICollection<StoreInventoryMeasurement> StoreInventoryMeasurements { get; set; }

        /// <summary>
        /// Two collections of the same sibling type need InverseProperty: this one gathers rows
        /// whose measurementId points here, and the one below gathers rows whose siblingId points
        /// here.
        /// </summary>
        [InverseProperty("ItemMeasurement")]
        public virtual ICollection<ItemMeasurementSibling> ItemMeasurementSiblings { get; set; }

        [InverseProperty("UnitUsedMeasurementSubUnit")]
        public virtual ICollection<ItemMeasurementSibling> UnitUsedMeasurementSubUnits { get; set; }
        public virtual ICollection<StoreItemRecipe> StoreItemRecipes { get; set; }
    }
}
