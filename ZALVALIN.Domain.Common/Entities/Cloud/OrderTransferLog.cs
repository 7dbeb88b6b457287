/*
 * Logs a transfer of an order from one staff access record to another, with the reason, time and
 * updating user.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderTransferLog : EntityBase
    {
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        /// <summary>
        /// Two navigations point to StoreStaffAccess, so each ForeignKey attribute names which key
        /// feeds which side; without them EF Core could not tell the two relationships apart.
        /// </summary>
        public Int32 TransferById { get; set; }
        [ForeignKey("TransferById")]
        public StoreStaffAccess TransferByStaffAccess { get; set; }
        public Int32 TransferToId { get; set; }
        [ForeignKey("TransferToId")]
        public StoreStaffAccess TransferToStaffAccess { get; set; }
        public String TransferReason { get; set; }
        public DateTime TransferOn { get; set; }
        public Boolean IsActive { get; set; }
        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
