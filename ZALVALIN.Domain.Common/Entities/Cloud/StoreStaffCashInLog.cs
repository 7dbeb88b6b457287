/*
 * Logs a cash-in entry for one staff access record at a store. It is tied to a cash drawer through
 * cashDrawerId and holds a date-only InDate, optional in and out times, a decimal(18,2) amount and
 * a nullable active flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreStaffCashInLog : EntityBase
    {
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }

        public int? StaffAccessId { get; set; }
        [ForeignKey("StaffAccessId")]
        public virtual StoreStaffAccess StoreStaffAccess { get; set; }

        [Column(TypeName = "Date")]
        public DateTime InDate { get; set; }
        public TimeSpan? InTime { get; set; }
        public TimeSpan? OutTime { get; set; }

        public int? cashDrawerId { get; set; }             
        [ForeignKey("cashDrawerId")]
        public virtual StoreCashDrawer StoreCashDrawer { get; set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal? Amount { get; set; }
        public bool? isActive { get; set; }


    }
}
