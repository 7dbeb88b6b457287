/*
 * Holds a drive-thru order, its items and the approving staff access id and sync id, matching the
 * arguments of IOrderService.UpdateOrder.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class UpdateDriveThruOrder
    {
        public DriveThruOrder order { get; set; }
        public List<OrderItem> listOrderItem { get; set; }
        public int approvedByStaffAccessId { get; set; }
        public string approvedByStaffAccessSyncId { get; set; }
    }
}
