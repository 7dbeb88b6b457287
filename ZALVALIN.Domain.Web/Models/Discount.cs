/*
 * Defines a discount with a code, a level, a time window, a rate and a rate type, plus the access
 * levels it applies to.
 */
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class Discount
    {
        public string ItemId { get; set; }
        public int discountLevel { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string code { get; set; }
        public int discountTypeId { get; set; }
        /// <summary>
        /// Both are TimeSpan values, and nothing here checks that start comes before end.
        /// </summary>
        public TimeSpan startTime { get; set; }
        public TimeSpan endTime { get; set; }
        /// <summary>
        /// Whether rate is a percentage or a fixed sum is carried by rateType and rateTypeId, not
        /// decided here.
        /// </summary>
        public decimal rate { get; set; }
        public string rateType { get; set; }
        public int rateTypeId { get; set; }
        public bool isActive { get; set; }
        public DateTime createdOn { get; set; }
        public string createdBy { get; set; }
        public int displayOrder { get; set; }
        public List<ItemCollection> listAccessLevel { get; set; }
    }
}
