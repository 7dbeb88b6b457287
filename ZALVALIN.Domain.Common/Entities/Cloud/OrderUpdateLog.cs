/*
 * Logs a change to an order line, holding the order, item, type, measurement, size, modification
 * type, the staff member, an optional manager, and any waste reasons recorded for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderUpdateLog : EntityBase
    {
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        /// <summary>
        /// orderItemId is nullable and has no navigation, so the log keeps it only as a plain
        /// value.
        /// </summary>
        public int? orderItemId { get; set; }
        public Int32 itemId { get; set; }
        [ForeignKey("itemId")]
        public StoreItem Item { get; set; }
        public Int32 itemType { get; set; }
        public Int32 meaurementType { get; set; }
        public Int32 SizeId { get; set; }
        public Int32 modificationType { get; set; }

        public DateTime CreatedOn { get; set; }
        public Boolean isActive { get; set; }
        public Int32 StaffAccessId { get; set; }
        [ForeignKey("StaffAccessId")]
        public StoreStaffAccess StaffAccess { get; set; }

        /// <summary>
        /// A second, nullable link to StoreStaffAccess, so a change needs no manager; the
        /// ForeignKey attributes keep it separate from StaffAccess.
        /// </summary>
        public int? ManagerStaffAccessId { get; set; }
        [ForeignKey("ManagerStaffAccessId")]
        public StoreStaffAccess ManagerStaffAccess { get; set; }
        public bool hasWaste { get; set; }
        public ICollection<OrderItemWasteReason> OrderItemWasteReasons { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
