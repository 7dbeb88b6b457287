/*
 * Entity Framework entity for one sync batch of a store. It records when the batch became
 * available, whether it was pushed, started, finished or force stopped, and which staff member,
 * station or user acted on it. Its per-field change rows are reached through the SyncRecordDetails
 * collection, and each of those rows points back here through its SyncId key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class SyncDetails : EntityBase
    {
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }

        /// <summary>
        /// NotMapped keeps this string out of the database, so it only holds a value while the
        /// object lives in memory and is never filled by a query.
        /// </summary>
        [NotMapped]
        public string syncId { get; set; }
        public DateTime SyncAvailableOn { get; set; }
        public bool? IsPushed { get; set; }
        public bool? IsSyncInProgress { get; set; }
        public DateTime? SyncStartedOn { get; set; }
        public bool? IsSynced { get; set; }
        public DateTime? SyncedWhen { get; set; }
        public int? SyncedByStaff { get; set; }
        /// <summary>
        /// Each ForeignKey attribute ties the navigation below it to the nullable key above it, so
        /// an empty key leaves that navigation unset.
        /// </summary>
        [ForeignKey("SyncedByStaff")]
        public virtual StoreStaffAccess StoreStaffAccess { get; set; }
        public int? SyncedFromStation { get; set; }
        [ForeignKey("SyncedFromStation")]
        public virtual StoreModuleStation StoreModuleStation { get; set; }
        public bool? IsForceStopped { get; set; }
        public DateTime? ForceStoppedWhen { get; set; }
        public int? ForceStoppedByUser { get; set; }
        [ForeignKey("ForceStoppedByUser")]
        public virtual User User { get; set; }
        public bool? IsActive { get; set; }

        public virtual ICollection<SyncRecordDetails> SyncRecordDetails { get; set; }
    }
}
