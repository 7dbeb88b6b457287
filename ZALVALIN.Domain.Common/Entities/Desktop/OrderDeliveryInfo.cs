/*
 * Links an order to a customer and a delivery address; every key here is a nullable int, so any of
 * the three links may be absent.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderDeliveryInfo : EntityBase
{
    public int? OrderId { get; set; }
    [ForeignKey("OrderId")]
    public Order Order { get; set; }
    public int? CustomerId { get; set; }
    [ForeignKey("CustomerId")]
    public CustomerInfo CustomerInfo { get; set; }
    public int? DeliveryAddressId { get; set; }
    [ForeignKey("DeliveryAddressId")]
    public CustomerDeliveryAddress CustomerDeliveryAddress { get; set; }
}
