/*
 * Entity granting a user access to a store, with an active flag and a record of who created the
 * grant and when. Two keys here point at User, and the ForeignKey attributes bind each one to its
 * own navigation.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class UserStoreAccess : EntityBase
    {
        public int? userId { get; set; }
        [ForeignKey("userId")]
        public virtual User User { get; set; }
        public int? storeId { get; set; }
        [ForeignKey("storeId")]
        public virtual Store Store { get; set; }
        public bool? isActive { get; set; }
        public DateTime? createdOn { get; set; }
        public int? createdBy { get; set; }
        [ForeignKey("createdBy")]
        public virtual User createdByUser { get; set; }
    }
}
