/*
 * Records how much of one inventory item a store item uses, in a given measurement unit and
 * optionally for a specific item size, together with creation audit fields. It derives from
 * EntityBase and defines no comparison logic.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemRecipe : EntityBase
    {
        public int? itemId { get; set; }
        public int? inventoryItemId { get; set; }
        /// <summary>
        /// Amount of the inventory item used, in the unit named by usedUnitMeasurementId, stored
        /// with two decimal places.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal? inventoryUnitUsed { get; set; }
        public int? usedUnitMeasurementId { get; set; }
        public bool? isActive { get; set; }
        public DateTime? createdOn { get; set; }
        public int? createdBy { get; set; }
        public int? storeId { get; set; }
        /// <summary>
        /// No navigation is declared for itemSizeId, so only the column itself is mapped.
        /// </summary>
        public int? itemSizeId { get; set; }
        [ForeignKey("usedUnitMeasurementId")]
        public virtual ItemMeasurement? ItemMeasurement { get; set; }
        [ForeignKey("inventoryItemId")]
        public virtual StoreInventoryItem? StoreInventoryItem { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem? StoreItem { get; set; }
        [ForeignKey("createdBy")]
        public virtual User? User { get; set; }
        public virtual Store? Store { get; set; }


    }
}
