/*
 * Defines a titled rule within a deal item group, tying it to an item type and a rule type. Rules
 * are ordered by displayOrder, and each rule carries its own field values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDealItemGroupRule : EntityBase
    {
        public string ruleTitle { get; set; }
        public int itemGroupId { get; set; }
        [ForeignKey("itemGroupId")]
        public StoreDealItemGroup StoreDealItemGroup { get; set; }
        public int itemTypeId { get; set; }
        [ForeignKey("itemTypeId")]
        public StoreDealItemType StoreDealItemType { get; set; }
        public int ruleTypeId { get; set; }
        [ForeignKey("ruleTypeId")]
        public StoreDealItemGroupRuleType StoreDealItemGroupRuleType { get; set; }
        public int displayOrder { get; set; }
        public bool? isActive { get; set; }
        public DateTime? createdOn { get; set; }
        public int? createdBy { get; set; }
        [ForeignKey("createdBy")]
        public virtual User User { get; set; }
        /// <summary>
        /// The StoreDealItemGroupRuleField rows whose ruleId points at this rule.
        /// </summary>
        public virtual ICollection<StoreDealItemGroupRuleField> StoreDealItemGroupRuleField { get; set; }
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
