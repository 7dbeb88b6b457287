/*
 * Holds scheduled price entries with paging and lookup lists for item groups, group items, item
 * sizes, days and display orders.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PriceSchedulerViewModel
    {
        public List<PriceSchedule> listItem { get; set; }
        public List<ItemCollection> listItemGroup { get; set; }
        public List<ItemCollection> listGroupItem { get; set; }
        public List<ItemCollection> listItemSize { get; set; }
        public List<ItemCollection> listItemDay { get; set; }
        public List<int> listDisplayOrder { get; set; }
        public paging paging { get; set; }
    }
}
