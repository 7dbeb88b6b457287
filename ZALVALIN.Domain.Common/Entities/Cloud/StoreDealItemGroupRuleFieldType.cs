/*
 * Lookup of rule field kinds; each field type belongs to one rule type through ruleTypeId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDealItemGroupRuleFieldType : EntityBase
    {
        public string name { get; set; }
        public string normalizedName { get; set; }
        public bool isActive { get; set; }
        public int ruleTypeId { get; set; }
        [ForeignKey("ruleTypeId")]
        public StoreDealItemGroupRuleType StoreDealItemGroupRuleType { get; set; }
    }
}
