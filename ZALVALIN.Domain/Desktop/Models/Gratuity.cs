/*
 * Holds a rate type, a rate and an amount; none of them is derived here.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class Gratuity
    {
        public int RateType { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
    }
}
