/*
 * Records a staff bank entry for a staff access record at a store: a date-only InDate, optional in
 * and out times, an Amount held as decimal(18,2), the id held in providedBy and a nullable active
 * flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreStaffBankLog :EntityBase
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

      
        [Column(TypeName = "decimal(18,2)")]
        public decimal? Amount { get; set; }

        public int? providedBy { get; set; }
        
        public bool? isActive { get; set; }


    }
}
