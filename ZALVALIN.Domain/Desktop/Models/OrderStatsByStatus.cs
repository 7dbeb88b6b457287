/*
 * One status of an order type, with its id, display name and order count.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderStatsByStatus
    {
        public int StatusId { get; set; }
        public string OrderStatus { get; set; }
        public int OrderCount { get; set; }
    }
}
