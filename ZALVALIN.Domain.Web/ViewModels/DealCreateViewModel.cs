/*
 * Carries the deal group and deal item group option lists used when a deal is built.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class DealCreateViewModel
    {
        public List<ItemCollection>? listDealGroup { get; set; }
        public List<ItemCollection>? listDealItemGroup { get; set; }
    }
}
