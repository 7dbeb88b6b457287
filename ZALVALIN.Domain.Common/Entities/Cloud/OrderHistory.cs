/*
 * One entry in an order's status history, holding the status number, the linked staff member and
 * the time it was created.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderHistory : EntityBase
    {
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        /// <summary>
        /// Unlike on Order, the staff key here is non-nullable, so every history row needs a staff
        /// access record.
        /// </summary>
        public Int32 StaffAccessId { get; set; }
        [ForeignKey("StaffAccessId")]
        public StoreStaffAccess StaffAccess { get; set; }

        public Int32 OrderStatus { get; set; }
        public DateTime CreatedOn { get; set; }
        public Boolean IsActive { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
