/*
 * Adds the order number, type name and date, all as strings, to OrderLockDetails.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class LockedOrderFullDetails : OrderLockDetails
    {
        public string OrderNo { get; set; }
        public string OrderTypeName { get; set; }
        public string OrderDate { get; set; }
    }
}
