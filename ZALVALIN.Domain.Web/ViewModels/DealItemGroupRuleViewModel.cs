/*
 * Carries the deal item group rules together with four option lists offered beside them: item
 * groups, group item types, rule types and pizza topping groups.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class DealItemGroupRuleViewModel
    {
        public List<ItemCollection>? listDealItemGroup { get; set; }
        public List<ItemCollection>? listDealGroupItemType { get; set; }
        public List<ItemCollection>? listDealGroupRuleType { get; set; }
        public List<ItemCollection>? listPizzaToppingGroup { get; set; }
        public List<DealItemGroupRule>? listItem { get; set; }
    }
}
