/*
 * Holds an order id and an items string, which the slip service's printable and printed updates
 * take.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderPrintableItem
    {
        public int orderId { get; set; }
        public string listItem { get; set; }
    }
}
