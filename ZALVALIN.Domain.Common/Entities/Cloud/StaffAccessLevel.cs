/*
 * A named staff access level with its items, the StoreDiscountAccessLevel rows linked to it, the
 * staff access records assigned to it, and an optional creating user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StaffAccessLevel : EntityBase
    {
        public string name { get; set; }
        public String normalizedName { get; set; }
        public Boolean? isActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? displayOrder { get; set; }
        /// <summary>
        /// CreatedBy is nullable, so the User link may be empty.
        /// </summary>
        public Int32? CreatedBy { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
        public virtual ICollection<StaffAccessLevelItem> StaffAccessLevelItems { get; set; }
        public virtual ICollection<StoreDiscountAccessLevel> StoreDiscountAccessLevels { get; set; }
        public virtual ICollection<StoreStaffAccess> StoreStaffAccesses { get; set; }
    }
}
