/*
 * Scheduled unit price for an item, optionally narrowed by size, measurement type, day and a
 * start-to-end time of day, with a price note and an active flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemPriceSchedule : EntityBaseClient
{
    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    [ForeignKey("itemId,itemSyncId")]
    public virtual Item Item { get; set; }
    public int? SizeId { get; set; }
    public string measurementTypeSyncId { get; set; }
    public int? dayId { get; set; }
    public TimeSpan? startTime { get; set; }
    public TimeSpan? endTime { get; set; }
    public decimal? unitPrice { get; set; }
    public string priceNote { get; set; }

    public bool IsActive { get; set; }

}
