/*
 * Holds the basic-details list for pizza items with paging, plus the lookup lists needed to pick a
 * group, taxes, printers and a display order.
 */
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaItemBasicDetailsViewModel
    {
        public List<PizzaItemBasicDetails> listItem { get; set; }
        public List<ItemCollection> listPizzaGroup { get; set; }
        public List<ItemCollection> storeTaxes { get; set; }
        public List<int> listDisplayOrder { get; set; }
        public List<ItemCollection> listPrinter { get; set; }
        public paging paging { get; set; }
    }

    public class PizzaItemBasicDetails
    {
        /// <summary>
        /// Each item carries both a string itemId and an int id.
        /// </summary>
        public string itemId { get; set; }
        public int id { get; set; }
        public int groupId { get; set; }
        public string name { get; set; }
        public bool isTaxable { get; set; }
        public bool isPacked { get; set; }
        /// <summary>
        /// Cooking and packing times are TimeSpan values, not plain minute counts.
        /// </summary>
        public TimeSpan cookingTime { get; set; }
        public TimeSpan packingTime { get; set; }
        public string itemCode { get; set; }
        public string recipe { get; set; }
        public string addInfo { get; set; }
        public string groupName { get; set; }
        public bool isDiscounted { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public decimal NetPrice { get; set; }
        public int storeId { get; set; }
        /// <summary>
        /// Per-item taxes and printers use the same ItemCollection shape as the store-wide
        /// storeTaxes and listPrinter lookups above.
        /// </summary>
        public List<ItemCollection> listTax { get; set; }
        public string imagePath { get; set; }
        public List<ItemCollection> listPrinter { get; set; }
    }
}
