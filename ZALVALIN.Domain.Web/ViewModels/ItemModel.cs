/*
 * Describes one menu item: its group, type, tax and packing flags, unit price, cooking and packing
 * durations, code, recipe text, image, ordering and audit fields.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using System.ComponentModel.DataAnnotations;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemModel
    {
        public string? ItemId { get; set; }
        /// <summary>
        /// id is a nullable Int32 and ItemId is a separate string, so either one can be present
        /// without the other.
        /// </summary>
        public Int32? id { get; set; }
        public Int32 groupId { get; set; }
        public string? name { get; set; }
        public Int32 itemType { get; set; }
        public bool isTaxable { get; set; }
        public bool isPacked { get; set; }
        public Int32? musermentType { get; set; }
        public decimal unitPrice { get; set; }
        /// <summary>
        /// cookingTime and packingTime are TimeSpan values; for example, 00:15:00 means fifteen
        /// minutes.
        /// </summary>
        public TimeSpan cookingTime { get; set; }
        public TimeSpan packingTime { get; set; }
        public string? itemCode { get; set; }
        public string? recipe { get; set; }
        public string? addInfo { get; set; }
        public string? groupName { get; set; }
        public bool isDiscounted { get; set; }
        public bool isActive { get; set; }
        public Int32 displayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? CreatedBy { get; set; }
        public string? imagePath { get; set; }
        public int quatity { get; set; }
        public int measurementId { get; set; }
    }
}
