/*
 * Describes one inventory item of a store: its group, storage location, vendor and unit of
 * measurement. Each is a nullable id paired with a navigation property through ForeignKey.
 * reOrderLevel and replenishLevel are whole numbers kept on the item. Purchase order lines and
 * recipe entries refer back to the item through the two collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreInventoryItem : EntityBase
{
    public int? storeId { get; set; }
    public string? name { get; set; }
    public string? normalizedName { get; set; }
    public int? groupId { get; set; }
    public int? locationId { get; set; }
    public int? vendorId { get; set; }
    public int? measurementId { get; set; }
    public int? reOrderLevel { get; set; }
    public int? replenishLevel { get; set; }
    public string? addInfo { get; set; }
    public int? displayOrder { get; set; }
    public bool? isActive { get; set; }
    public DateTime? createdOn { get; set; }
    public int? createdBy { get; set; }

    //Include
    [ForeignKey(nameof(groupId))]
    public virtual StoreInventoryGroup? StoreInventoryGroup { get; set; }
    [ForeignKey(nameof(createdBy))]
    public virtual User? User { get; set; }

    //Select
    public virtual ICollection<StoreInventoryPurchaseOrderItem>? StoreInventoryPurchaseOrderItems { get; set; }
    [ForeignKey(nameof(locationId))]
    public virtual StoreInventoryLocation? StoreInventoryLocation { get; set; }
    public virtual Store? Store { get; set; }
    [ForeignKey(nameof(vendorId))]
    public virtual StoreInventoryVendor? StoreInventoryVendor { get; set; }
    /// <summary>
    /// measurementId points at a store-level StoreInventoryMeasurement, not directly at an
    /// ItemMeasurement.
    /// </summary>
    [ForeignKey(nameof(measurementId))]
    public virtual StoreInventoryMeasurement? StoreInventoryMeasurement { get; set; }
    public virtual ICollection<StoreItemRecipe>? StoreItemRecipes { get; set; }
}
