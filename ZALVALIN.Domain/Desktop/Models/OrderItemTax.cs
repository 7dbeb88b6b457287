/*
 * Per-item tax row holding the tax's local and sync ids, its name, rate type, rate, symbol and
 * display order.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderItemTax
    {
        public int ItemId { get; set; }
        public int TaxId { get; set; }
        public string TaxSyncId { get; set; }
        public string TaxName { get; set; }
        public int RateType { get; set; }
        public decimal Rate { get; set; }
        public string Symbol { get; set; }
        public int displayOrder { get; set; }
    }
}
