/*
 * Plain data classes describe a deal's rules. A DealItemGroupRule ties an item group, an item type
 * and a rule type, each kept as an id plus display text, to one DealItemGroupRuleType. That rule
 * type has three slots: a pizza rule, a non-pizza rule and a buy/get-off rule. The buy/get-off
 * rule nests another pair of slots, a free quantity and an amount off. No logic here picks the
 * slot to fill from ruleTypeId or typeId.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class DealItemGroupRule
    {
        public string itemId { get; set; }
        public string itemGroupId { get; set; }
        public string itemGroup { get; set; }
        public int itemTypeId { get; set; }
        public string itemType { get; set; }
        public int ruleTypeId { get; set; }
        public string ruleType { get; set; }
        public string ruleTitle { get; set; }
        /// <summary>
        /// Nested rule objects, with no initializer, so this is null until it is assigned.
        /// </summary>
        public DealItemGroupRuleType rule { get; set; }
        public string ruleDetails { get; set; }
        public bool isActive { get; set; }
    }

    public class DealItemGroupRuleType
    {
        public DealPizzaRule pizza { get; set; }
        public DealNonPizzaRule nonPizza { get; set; }
        public DealBuyGetOffRule buyGetOff { get; set; }
    }

    public class DealPizzaRule
    {
        public int pizzasInDeal { get; set; }
        public string pizzasInDealTitle { get; set; }
        public int freeToppings { get; set; }
        public string freeToppingsTitle { get; set; }
        /// <summary>
        /// Has no initializer, so it is null rather than empty until set.
        /// </summary>
        public List<string> freeToppingsGroup { get; set; }
        public string freeToppingsGroupTitle { get; set; }
    }

    public class DealNonPizzaRule
    {
        public int itemsInDeal { get; set; }
        public string itemsInDealTitle { get; set; }
    }

    public class DealBuyGetOffRule
    {
        public int quantityBuy { get; set; }
        public int typeId { get; set; }
        public string type { get; set; }
        public DealBuyGetOffRuleType rule { get; set; }
    }

    public class DealBuyGetOffRuleType
    {
        public DealFreeQuantityRule quantityOff { get; set; }
        public DealAmountOffRule amountOff { get; set; }
    }

    public class DealFreeQuantityRule
    {
        public int freeQuantity { get; set; }
        public string freeQuantityTitle { get; set; }
    }

    public class DealAmountOffRule
    {
        /// <summary>
        /// The meaning of amount depends on rateTypeId and rate, which no code here interprets.
        /// </summary>
        public decimal amount { get; set; }
        public int rateTypeId { get; set; }
        public string rate { get; set; }
    }
}
