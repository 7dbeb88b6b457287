/*
 * Log row for each sync of an order, with its date and a flag for manual runs.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class SyncLog:EntityBase
    {
        public int OrderId { get; set; }

        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        public DateTime SyncDate { get; set; }
        public bool IsManualSync { get; set; }
        public bool IsActive { get; set; }
    }
}
