/*
 * Stores a price for a store item that applies within a time window on a given day and measurement
 * type, together with a price note and creation audit fields. Unlike the other entities here, it
 * derives from EntityBase and defines no comparison or hashing logic of its own.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPriceSchedule : EntityBase
    {

        public int? itemId { get; set; }
        public int? measurementTypeId { get; set; }
        public int? dayId { get; set; }
        public TimeSpan? startTime { get; set; }
        public TimeSpan? endTime { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        public string? priceNote { get; set; }
        public bool? isActive { get; set; }
        public DateTime? createdOn { get; set; }
        public int? createdBy { get; set; }
        /// <summary>
        /// itemId and createdBy are the key columns behind these two navigations.
        /// </summary>
        [ForeignKey("itemId")]
        public virtual StoreItem? StoreItem { get; set; }
        [ForeignKey("createdBy")]
        public virtual User? User { get; set; }
    }
}
