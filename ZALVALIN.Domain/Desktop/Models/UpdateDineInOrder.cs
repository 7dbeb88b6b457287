/*
 * Holds a dine-in order, its items and the approving staff access ids, matching the arguments of
 * IOrderService.UpdateOrder.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class UpdateDineInOrder
    {
        public DineInOrder order { get; set; }
        public List<OrderItem> listOrderItem { get; set; }
        public int approvedByStaffAccessId { get; set; }
        public string approvedByStaffAccessSyncId { get; set; }
    }
}
