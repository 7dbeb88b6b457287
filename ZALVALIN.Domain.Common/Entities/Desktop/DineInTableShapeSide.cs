/*
 * Records how many seats a dine-in table has on one side of its shape, referencing the table and
 * the side by id and sync id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class DineInTableShapeSide:EntitySyncBaseClient
{
    /// <summary>
    /// Excluded from mapping, so the overridden sync id gets no column here.
    /// </summary>
    [NotMapped]
    public  override string SyncId { get;  set; }

    public int tableId { get; set; }
    public string tableSyncId { get; set; }

    [ForeignKey("tableId,tableSyncId")]
    public DineInTable DineInTable { get; set; }
    public int shapeSideId { get; set; }
    public string shapeSideSyncId { get; set; }

    [ForeignKey("shapeSideId,shapeSideSyncId")]
    public  ShapeSide ShapeSide { get; set; }
    public int seats { get; set; }
}
