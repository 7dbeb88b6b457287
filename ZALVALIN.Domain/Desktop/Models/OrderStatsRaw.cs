/*
 * An ungrouped total for one pair of numeric order type and order status.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderStatsRaw
    {
        public int OrderType { get; set; }
        public int OrderStatus { get; set; }
        public int Total { get; set; }
    }
}
