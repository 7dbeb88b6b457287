/*
 * Names two order status values: Inqueue as 2 and Settled as 9.
 */
namespace ZALVALIN.Domain.Desktop.Enums
{
    public enum OrderStatus
    {
        Inqueue = 2,
        Settled = 9
    }
}
