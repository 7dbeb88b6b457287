/*
 * Log row recording an order moved from one staff member to another, with a reason and a time; two
 * StaffAccess navigations, each on its own id and sync id pair, keep the giver and the receiver
 * apart.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class OrderTransferLog:EntityBase
    {
        public int OrderId { get; set; }

        [ForeignKey("OrderId")]
        public Order Order { get; set; }

        public int TransferById { get; set; }
        public string? TransferBySyncId { get; set; }

        [ForeignKey("TransferById,TransferBySyncId")]
        public StaffAccess TransferByStaffAccess { get; set; }

        public int TransferToId { get; set; }

        public string? TransferToSyncId { get; set; }

        [ForeignKey("TransferToId,TransferToSyncId")]
        public StaffAccess TransferToStaffAccess { get; set; }
        public string TransferReason { get; set; }
        public DateTime TransferOn { get; set; }
        public bool IsActive { get; set; }
    }
}
