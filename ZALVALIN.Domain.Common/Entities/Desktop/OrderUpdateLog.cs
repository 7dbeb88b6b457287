/*
 * Change record for an order, naming the item and optional order item touched, the kind of change,
 * the staff member who made it and an optional approving manager, plus a waste flag and waste
 * reason rows.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class OrderUpdateLog:EntityBase
    {
        public int OrderId { get; set; }
        
        [ForeignKey("OrderId")]
        public Order Order { get; set; }

        /// <summary>
        /// Nullable, so a change can be logged without pointing at a specific order item row; it
        /// has no navigation of its own.
        /// </summary>
        public int? orderItemId { get; set; }
        public int itemId { get; set; }
        public string? itemSyncId { get; set; }

        [ForeignKey("itemId,itemSyncId")]
        public Item Item { get; set; }

        public int itemType { get; set; }
        public int meaurementType { get; set; }
        public string SizeId { get; set; }
        public int modificationType { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool isActive { get; set; }
        public int StaffAccessId { get; set; }
        public string? StaffAccessSyncId { get; set; }

        [ForeignKey("StaffAccessId,StaffAccessSyncId")]
        public StaffAccess StaffAccess { get; set; }
        public int? ManagerStaffAccessId { get; set; }
        public string? ManagerStaffAccessSyncId { get; set; }

        [ForeignKey("ManagerStaffAccessId,ManagerStaffAccessSyncId")]
        public StaffAccess ManagerStaffAccess { get; set; }
        public bool hasWaste { get; set; }
        public ICollection<OrderItemWasteReason> OrderItemWasteReasons { get; set; }
    }
}
