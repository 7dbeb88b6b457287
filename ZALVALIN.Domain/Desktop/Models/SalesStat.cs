/*
 * An amount totalled for one payment mode, given by id and name.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class SalesStat
    {
        public int PaymentModeId { get; set; }
        public string PaymentModeName { get; set; }
        public decimal Amount { get; set; }
    }
}
