/*
 * A quantity of one order item with a reason given by id and sync id, a waste flag and free-text
 * comments.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class WasteItem
    {
        public int OrderItemId { get; set; }
        public int Quantity { get; set; }
        public int ReasonId { get; set; }
        public string ReasonSyncId { get; set; }
        public bool isWaste { get; set; }
        public string Comments { get; set; }
    }
}
