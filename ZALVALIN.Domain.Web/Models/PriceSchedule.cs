/*
 * Holds a scheduled price for one group item on one day and within a time window. It keeps the
 * item's regular itemUnitPrice next to the scheduled unitPrice, plus size, measurement and type
 * details with their display names. Audit fields record who created it and when.
 */
using System;

namespace ZALVALIN.Domain.Web.Models
{
    public class PriceSchedule
    {
        public int id { get; set; }
        public string itemId { get; set; }
        public int groupId { get; set; }
        public string groupName { get; set; }
        public string groupItemId { get; set; }
        public string groupItemName { get; set; }
        /// <summary>
        /// Nullable, so an item with no measurement can store null instead of a sentinel number.
        /// </summary>
        public int? measurementId { get; set; }
        public string itemMeasurementName { get; set; }
        public int itemTypeId { get; set; }
        public string groupItemType { get; set; }
        public decimal itemUnitPrice { get; set; }
        public int itemSizeId { get; set; }
        public string itemSizeName { get; set; }
        public int dayId { get; set; }
        public string dayName { get; set; }
        /// <summary>
        /// Both prices are stored, and no code here chooses which one applies at a given time.
        /// </summary>
        public decimal unitPrice { get; set; }
        /// <summary>
        /// Nothing here checks that startTime precedes endTime.
        /// </summary>
        public TimeSpan startTime { get; set; }
        public TimeSpan endTime { get; set; }
        public string priceNote { get; set; }
        public bool isActive { get; set; }
        public DateTime createdOn { get; set; }
        public string createdBy { get; set; }
    }
}
