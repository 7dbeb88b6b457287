/*
 * Holds one value for a group rule. Its meaning comes from the linked field type, and it can
 * optionally point at a topping group. It carries a display order, active flag and creator.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDealItemGroupRuleField : EntityBase
    {
        public int storeId { get; set; }
        [ForeignKey("storeId")]
        public Store Store { get; set; }
        public int ruleId { get; set; }
        [ForeignKey("ruleId")]
        public StoreDealItemGroupRule StoreDealItemGroupRule { get; set; }
        public int FieldId { get; set; }
        [ForeignKey("FieldId")]
        public StoreDealItemGroupRuleFieldType StoreDealItemGroupRuleFieldType { get; set; }
        /// <summary>
        /// Nullable, so a field value need not reference a StoreItemPizzaIngredientGroup.
        /// </summary>
        public int? ToppingGroupId { get; set; }
        [ForeignKey("ToppingGroupId")]
        public StoreItemPizzaIngredientGroup StoreItemPizzaIngredientGroup { get; set; }
        public string FieldValue { get; set; }
        public int displayOrder { get; set; }
        public bool isActive { get; set; }
        public System.DateTime createdOn { get; set; }
        public int createdBy { get; set; }
        [ForeignKey("createdBy")]
        public User User { get; set; }
    }
}
