/*
 * One payment line: an identifier, the payment mode, the amount paid and a separate actual-sale
 * figure.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Models
{
    public class Payment
    {
        public int identifier { get; set; }
        public PaymentMode PaymentMode { get; set; }
        public decimal Amount { get; set; }
        public decimal ActualSale { get; set; }
    }
}
