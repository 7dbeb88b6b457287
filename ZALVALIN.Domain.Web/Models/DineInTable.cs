/*
 * Describes a dine-in table: its group, shape, name, seat count, audit fields and display order.
 * It also holds per-side seat entries and a list of features shared through ItemCollection.
 */
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class DineInTable
    {
        public int id { get; set; }
        public string ItemId { get; set; }
        public string groupId { get; set; }
        public string groupName { get; set; }
        public string shapeId { get; set; }
        public string shapeName { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Nothing here keeps this total equal to the sum of the seats in listShapeSides.
        /// </summary>
        public int seats { get; set; }
        public string description { get; set; }
        public bool isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedByUserName { get; set; }
        public int displayOrder { get; set; }
        /// <summary>
        /// Both lists lack initializers and stay null until assigned.
        /// </summary>
        public List<DineInTableShapeSide> listShapeSides { get; set; }
        public List<ItemCollection> listFeatures { get; set; }
    }
    public class DineInTableShapeSide
    {
        public int id { get; set; }
        public string itemId { get; set; }
        public string name { get; set; }
        public int seats { get; set; }
        public bool isActive { get; set; }
    }

}
