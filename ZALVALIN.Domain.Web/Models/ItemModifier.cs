/*
 * Models an item's modifiers. Each ItemModifier carries a choice type, minimum and maximum choice
 * counts, and an ordered list of priced choices. ItemModifierModel groups a set of modifiers under
 * one itemId. Display orders come both as a per-modifier int and as an ItemCollection list.
 */
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class ItemModifier
    {
        public int id { get; set; }
        public string ModifierId { get; set; }
        public int groupId { get; set; }
        public string group { get; set; }
        public string itemId { get; set; }
        public string item { get; set; }
        public string name { get; set; }
        public int choiceType { get; set; }
        /// <summary>
        /// Nothing here checks that minChoice is at most maxChoice or that either fits the number
        /// of choices.
        /// </summary>
        public int minChoice { get; set; }
        public int maxChoice { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public int displayOrder { get; set; }
        public bool isActive { get; set; }
        public List<ItemCollection> listDisplayOrders { get; set; }
        public List<ItemModifierChoice> listChoice { get; set; }
    }
    public class ItemModifierChoice
    {
        public int id { get; set; }
        /// <summary>
        /// Kept separately from id, and no code here sets or links the two.
        /// </summary>
        public int rowId { get; set; }
        public string name { get; set; }
        /// <summary>
        /// unitPrice is stored whether or not isChargeable is true; nothing here zeroes it.
        /// </summary>
        public bool isChargeable { get; set; }
        public decimal unitPrice { get; set; }
        public int displayOrder { get; set; }
        public bool isActive { get; set; }
    }

    /// <summary>
    /// Ties an item id to its modifier list without checking that each modifier's own itemId
    /// matches.
    /// </summary>
    public class ItemModifierModel
    {
        public string itemId { get; set; }
        public List<ItemModifier> listModifier { get; set; }
    }
}
