/*
 * Links a dine-in table to a feature, each referenced by a numeric id plus a sync id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class DineInTableFeature : EntitySyncBaseClient
{
     /// <summary>
     /// Not mapped to a column and null by default, so these rows carry no sync id of their own.
     /// </summary>
     [NotMapped]      
     public override string SyncId { get ; set; } = null;
    public int tableId { get; set; }
    public string tableSyncId { get; set; }

    [ForeignKey("tableId,tableSyncId")]
    public DineInTable DineInTable { get; set; }

    public int featureId { get; set; }

    public string featureSyncId { get; set; }

    [ForeignKey("featureId,featureSyncId")]
    public Feature Feature { get; set; }
}
