/*
 * Access level attached to a discount, which it points to through DiscountId and DiscountSyncId
 * together.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class DiscountAccessLevel:EntitySyncBaseClient
{
    public int DiscountId { get; set; }

   /// <summary>
   /// Marked NotMapped, so this SyncId gets no column of its own.
   /// </summary>
   [NotMapped]
    public string SyncId { get; set; }
   public string DiscountSyncId { get; set; }

    [ForeignKey("DiscountId,DiscountSyncId")]
    public virtual Discount StoreDiscount { get; set; }
    
    public int LevelId { get; set; }
    public string Level { get; set; }
}
