/*
 * Names a group used to organise deal items within an optional store. It has an optional display
 * order, active flag and creator.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDealItemGroup : EntityBase
    {
        public int? storeId { get; set; }
        public string name { get; set; }
        public string? normalizedName { get; set; }
        public int? displayOrder { get; set; }
        public bool? isActive { get; set; }
        public DateTime? createdOn { get; set; }
        public int? createdBy { get; set; }
        [ForeignKey("createdBy")]
        public virtual User User { get; set; }
        public virtual Store Store { get; set; }
    }
}
