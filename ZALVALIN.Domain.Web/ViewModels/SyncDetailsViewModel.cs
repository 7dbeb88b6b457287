/*
 * Records the state of one sync: when it became available, when it started, finished or was
 * force-stopped, and by whom.
 */
using System;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class SyncDetailsViewModel
    {
        public string syncId { get; set; }
        public DateTime SyncAvailableOn { get; set; }
        /// <summary>
        /// The flags are nullable bools, so each can be true, false or unset. Only SyncAvailableOn
        /// is a non-nullable DateTime.
        /// </summary>
        public bool? IsPushed { get; set; }
        public bool? IsSyncInProgress { get; set; }
        public DateTime? SyncStartedOn { get; set; }
        public bool? IsSynced { get; set; }
        public DateTime? SyncedWhen { get; set; }
        public string? SyncedByStaff { get; set; }
        public string SyncedFromStation { get; set; }
        public bool? IsForceStopped { get; set; }
        public DateTime? ForceStoppedWhen { get; set; }
        public string? ForceStoppedByUser { get; set; }
        public bool? IsActive { get; set; }
    }
}
