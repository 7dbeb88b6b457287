/*
 * Cloud-side entity base that adds audit columns, sync-state flags and an equality contract. The
 * constructor starts each instance as active, not synced, never synced and not updated, with
 * CreatedOn stamped. Subclasses must supply Equals, a difference-reporting Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Common.Entities
{
    public abstract class EntityBaseCloud<T> : EntityBase, IEquatable<T>, ISyncEntity
    {
        public EntityBaseCloud()
        {
            IsOnceSynced = false;
            IsUpdated = false;
            IsSynced = false;
            IsActive = true;
            // DateTime.Now is local machine time, so CreatedOn depends on the server's time zone.
            CreatedOn = DateTime.Now;
        }
        public virtual DateTime? CreatedOn { get; set; }
        public virtual int? CreatedBy { get; set; }
        /// <summary>
        /// Both User navigations are excluded from JSON and data-contract output, so serialized
        /// records carry only the CreatedBy and UpdatedBy ids.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
        public int? UpdatedBy { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("UpdatedBy")]
        public virtual User UpdatedByUser { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public bool IsActive { get; set; }
        public bool? IsOnceSynced { get; set; }
        public bool? IsUpdated { get; set; }
        public bool? IsSynced { get; set; }
        public abstract bool Equals(T other);
        /// <summary>
        /// Implementers fill differece with three-string tuples; GetRecordRemoved returns one of
        /// the same shape, ("Record", "Removed", "Removed").
        /// </summary>
        public abstract bool Equals(T other, out List<Tuple<string, string, string>> differece);
        public override abstract int GetHashCode();
        public Tuple<string, string, string> GetRecordRemoved()
        {
            return new Tuple<string, string, string>("Record", "Removed", "Removed");
        }
    }
}
