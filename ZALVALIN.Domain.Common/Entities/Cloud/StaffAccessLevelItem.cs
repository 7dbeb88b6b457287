/*
 * A named item under a staff access level, with a description, a display order and an optional
 * creating user.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StaffAccessLevelItem : EntityBase
    {
        public Int32? LevelId { get; set; }
        public string name { get; set; }
        public String normalizedName { get; set; }
        public string description { get; set; }
        public Boolean? isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public Int32? CreatedBy { get; set; }

        public virtual StaffAccessLevel StaffAccessLevel { get; set; }
        /// <summary>
        /// This attribute applies only to the User property below it and binds it to CreatedBy; the
        /// StaffAccessLevel navigation above has no attribute.
        /// </summary>
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
        public int? displayOrder { get; set; }
    }
}
