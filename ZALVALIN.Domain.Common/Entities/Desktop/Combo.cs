/*
 * Desktop combo line pointing at an Item through the composite pair itemId and itemSyncId. It
 * carries a quantity, measurement details, a unit price and an active flag.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    using System.ComponentModel.DataAnnotations.Schema;

    public class Combo : EntityBaseClient
    {
        public int itemId { get; set; }
        public string itemSyncId { get; set; }
        public int? quantity { get; set; }
        public string measurementType { get; set; }
        public string measurementId { get; set; }
        public decimal UnitPrice { get; set; }

        public bool isActive { get; set; }

        //navigation
        [ForeignKey("itemId,itemSyncId")]
        public virtual Item Item { get; set; }
    }
}
