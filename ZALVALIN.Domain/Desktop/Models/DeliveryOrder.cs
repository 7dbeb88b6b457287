/*
 * Adds the customer and the chosen delivery address to a BaseOrder.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class DeliveryOrder : BaseOrder
    {
        public CustomerInfo CustomerInfo { get; set; }
        public CustomerDeliveryAddress CustomerDeliveryAddress { get; set; }
    }
}
