/*
 * Describes a dine-in table: its group, shape, seat count and screen order, plus the features and
 * per-side seats attached to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class DineInTable:EntitySyncBaseClient
{
    public string name { get; set; }

    public int groupId { get; set; }

    public string groupSyncId { get; set; }

    /// <summary>
    /// EF joins through groupId and groupSyncId together, so both must be set for the group to
    /// resolve.
    /// </summary>
    [ForeignKey("groupId,groupSyncId")]
    public DineInTableGroup DineInTableGroup { get; set; }

    public int shapeId { get; set; }

    public Shape Shape { get; set; }

    public int seats { get; set; }

    public string description { get; set; }

    public int displayOrder { get; set; }

    public virtual ICollection<DineInTableFeature> DineInTableFeatures { get; set; }

    public virtual ICollection<DineInTableShapeSide> DineInTableShapeSides { get; set; }
}
