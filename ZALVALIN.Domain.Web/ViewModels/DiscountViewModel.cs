/*
 * Carries one page of discounts together with the rate type, access level and display order
 * choices offered beside them.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class DiscountViewModel
    {
        public List<Discount>? listItem { get; set; }
        public List<ItemCollection>? listRateType { get; set; }
        public List<ItemCollection>? listAccessLevel { get; set; }
        public List<int>? listDisplayOrder { get; set; }
        public paging paging { get; set; }
    }
}
