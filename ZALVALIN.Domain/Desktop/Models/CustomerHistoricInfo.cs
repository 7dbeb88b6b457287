/*
 * Summary of a customer's order history. The dates are strings, while counts and amounts are
 * numeric, and nothing here derives the average from the totals.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class CustomerHistoricInfo
    {
        public string LastOrderDate { get; set; }
        public string CustomerSinceDate { get; set; }
        public int TotalOrders { get; set; }
        public decimal TotalPurchases { get; set; }
        public decimal AverageOrderAmount { get; set; }
        public decimal LastOrderAmount { get; set; }
    }
}
