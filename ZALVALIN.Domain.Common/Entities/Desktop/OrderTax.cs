/*
 * Tax line on an order, keeping the tax name and amount on the row itself next to a two-column
 * link to the StoreTax it came from.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class OrderTax : EntityBase
    {
        public int OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        public int TaxId { get; set; }
        public string? TaxSyncId { get; set; }
        [ForeignKey("TaxId,TaxSyncId")]
        public StoreTax StoreTax { get; set; }
        public string Name { get; set; }
        public decimal Amount { get; set; }
        public bool isActive { get; set; }
        public DateTime CreatedOn { get; set; } 
    }
}
