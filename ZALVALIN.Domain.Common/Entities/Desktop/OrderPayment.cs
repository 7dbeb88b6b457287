/*
 * One payment against an order, with a payment mode, amount, actual sale value and active flag,
 * linked to the order by OrderId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderPayment : EntityBase
{
    public int OrderId { get; set; }
    [ForeignKey("OrderId")]
    public  Order Order { get; set; }
    public int paymentMode { get; set; }
    public decimal Amount { get; set; }
    public decimal ActualSale { get; set; }
    public bool IsActive { get; set; }
    
}
