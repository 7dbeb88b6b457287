/*
 * Pairs an order id with the inherited store and station authentication fields.
 */
namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class SyncOrderRequest : AuthenticateResponseViewModel
    {
        public int orderId { get; set; }
    }
}
