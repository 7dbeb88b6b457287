/*
 * Places one item in a deal, under a specific item group and group rule, with a quantity and flags
 * for charging and price override. The creator user is linked through createdBy.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDealItem : EntityBase
    {
        public int itemId { get; set; }
        [ForeignKey("itemId")]
        public StoreItem StoreItem { get; set; }
        public int dealId { get; set; }
        [ForeignKey("dealId")]
        public StoreDeal StoreDeal { get; set; }
        public int dealItemGroupId { get; set; }
        [ForeignKey("dealItemGroupId")]
        public StoreDealItemGroup StoreDealItemGroup { get; set; }
        public int dealItemGroupRuleId { get; set; }
        [ForeignKey("dealItemGroupRuleId")]
        public StoreDealItemGroupRule StoreDealItemGroupRule { get; set; }
        public int? measurementTypeId { get; set; }
        public int quantity { get; set; }
        public bool isChargeable { get; set; }
        public bool isPriceOverride { get; set; }
        /// <summary>
        /// Stored as decimal(18,2), meaning 18 digits in total with two after the point; null when
        /// no price is set.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal? Price { get; set; }
        public bool isActive { get; set; }
        public DateTime createdOn { get; set; }
        public int createdBy { get; set; }
        [ForeignKey("createdBy")]
        public User User { get; set; }
    }
}
