/*
 * Models for table setup. Features come with display orders. Dine-in tables come with paging and
 * with lookup lists for table groups, shapes and features as ItemCollection entries, plus display
 * orders as ints.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class TableFeatureViewModel
    {
        public List<TableFeature> listItems { get; set; }
        public List<int> listDisplayOrder { get; set; }
    }

    public class DineInTableViewModel
    {
        public List<DineInTable> listItems { get; set; }
        public List<ItemCollection> listTableGroups { get; set; }
        public List<int> listDisplayOrder { get; set; }
        public List<ItemCollection> listShapes { get; set; }
        public List<ItemCollection> listFeatures { get; set; }
        public paging paging { get; set; }
    }
}
