/*
 * Discount with a local id and a sync id. Rate and Amount are both stored, RateTypeId is an
 * untyped int, and OrderItemId ties the discount to one order item.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class Discount
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int RateTypeId { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public int OrderItemId { get; set; }
        public bool IsSelected { get; set; }
    }
}
