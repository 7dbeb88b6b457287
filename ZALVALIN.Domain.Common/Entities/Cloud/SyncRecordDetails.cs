/*
 * Entity for one changed column of one record on a named screen. It holds the old and new value as
 * strings, who changed it and when, and a required SyncId that binds it to its SyncDetails batch.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class SyncRecordDetails : EntityBase
    {
        public string ScreenName { get; set; }
        public int RecordId { get; set; }
        public bool IsNew { get; set; }
        public string ColumnName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public DateTime UpdatedOn { get; set; }
        public bool? IsSynced { get; set; }
        public int? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public virtual User User { get; set; }
        public int SyncId { get; set; }
        [ForeignKey("SyncId")]
        public virtual SyncDetails SyncDetails { get; set; }
        public bool? IsActive { get; set; }
    }
}
