/*
 * Names a store's group of inventory items, with display order, active flag and creation data.
 * createdBy links to the creating user, and the group's items are reached through
 * StoreInventoryItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreInventoryGroup : EntityBase
{
    public int? storeId { get; set; }
    public string? name { get; set; }
    public string? normalizedName { get; set; }
    public int? displayOrder { get; set; }
    public bool? isActive { get; set; }
    public DateTime? createdOn { get; set; }
    public int? createdBy { get; set; }

    //Include
    [ForeignKey(nameof(createdBy))]
    public virtual User? User { get; set; }

    //Select
    public virtual ICollection<StoreInventoryItem>? StoreInventoryItems { get; set; }
    public virtual Store? Store { get; set; }
}
