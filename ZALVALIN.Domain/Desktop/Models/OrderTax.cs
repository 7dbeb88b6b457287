/*
 * A tax on an order: its id and sync id, name, rate with rate type and symbol, computed amount and
 * display position.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderTax
    {
        public int TaxId { get; set; }
        public string TaxSyncId { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
        public int RateTypeId { get; set; }
        public string Symbol { get; set; }
        public decimal Amount { get; set; }
        public int displayOrder { get; set; }
    }
}
