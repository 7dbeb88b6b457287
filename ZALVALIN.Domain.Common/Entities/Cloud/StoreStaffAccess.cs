/*
 * Represents a staff member's access record for a store: names, pass code, access level and
 * designation ids, role flags, clock-in settings, a profile picture value and the cash drawers
 * linked to it. Several NotMapped members (temp id, item id, access level name, designation text)
 * carry values that are never stored as columns. JsonIgnore and IgnoreDataMember keep storeId,
 * ClockDate and the navigations out of serialized output. Equals compares the two names, the pass
 * code, the two ids and the five role flags. The hash XORs those same ten values, and the out
 * overload lists each one that differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud {
    public class StoreStaffAccess : EntityBaseCloud<StoreStaffAccess> {
        #region Props
        /// <summary>
        /// NotMapped, so the value lives only on the in-memory object and is lost after a save and
        /// reload.
        /// </summary>
        [NotMapped]
        public int tempId { get; set; }

        [NotMapped]
        public string itemId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string passCode { get; set; }

        /// <summary>
        /// System.Text.Json reads and writes this under the key "accessLevel", while the column and
        /// foreign key keep the name accessLevelId.
        /// </summary>
        [JsonPropertyName("accessLevel")]
        public int? accessLevelId { get; set; }
        /// <summary>
        /// NotMapped text alongside accessLevelId. Nothing in this class fills it from
        /// StaffAccessLevel.
        /// </summary>
        [NotMapped]
        public string accessLevelName { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("accessLevelId")]
        public virtual StaffAccessLevel StaffAccessLevel { get; set; }
        public int? designationId { get; set; }

        [NotMapped]
        public string designation { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("designationId")]
        public virtual StaffDesignation StaffDesignation { get; set; }

        /// <summary>
        /// The Date column type stores only the day part. The value is also left out of JSON and
        /// data-contract output.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        [Column(TypeName = "Date")]
        public DateTime? ClockDate { get; set; }
        /// <summary>
        /// The clock times and ClockDate are outside Equals and the hash, so clocking in or out
        /// does not make the record differ.
        /// </summary>
        public TimeSpan? InTime { get; set; }
        public TimeSpan? OutTime { get; set; }
        public bool? IsCashier { get; set; }
        public bool? CanUseStaffBank { get; set; }
        public bool? IsDriver { get; set; }
        public bool? isHost { get; set; }
        public bool? IsClockInRequired { get; set; }

        public string profilePic { get; set; }
        #endregion

        #region association
        [JsonIgnore]
        [IgnoreDataMember]
        public int? storeId { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Store Store { get; set; }
        /// <summary>
        /// Starts as an empty set, so a new instance can have drawers added without a null check.
        /// </summary>
        public virtual ICollection<StoreCashDrawer> StoreCashDrawers { get; set; } = new HashSet<StoreCashDrawer>();
        #endregion

        #region Interface Implementation

        public override bool Equals(StoreStaffAccess other) {
            // With a null other, every comparison is against null. A record whose ten compared
            // fields are all null therefore counts as equal to null. The out overload checks for
            // null first, so it reports removal in that case.
            if (this.FirstName == other?.FirstName
                && this.LastName == other?.LastName
                && this.designationId == other?.designationId
                && this.accessLevelId == other?.accessLevelId
                && this.passCode == other?.passCode
                && this.IsCashier == other?.IsCashier
                && this.CanUseStaffBank == other?.CanUseStaffBank
                && this.IsDriver == other?.IsDriver
                && this.isHost == other?.isHost
                && this.IsClockInRequired == other?.IsClockInRequired
                ) {
                return true;
            }
            return false;
        }

        public override bool Equals(StoreStaffAccess other, out List<Tuple<string, string, string>> differece) {
            differece = null;
            // Handles the removed-record case before calling Equals, so Equals is never reached
            // with a null other.
            if (other == null) {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
                return false;
            }
            else if (!Equals(other)) {
                differece = new List<Tuple<string, string, string>>();
                if (this.FirstName != other?.FirstName) {
                    differece.Add(new Tuple<string, string, string>("FirstName", this.FirstName, other?.FirstName));
                }
                if (this.LastName != other?.LastName) {
                    differece.Add(new Tuple<string, string, string>("LastName", this.LastName, other?.LastName));
                }
                if (this.passCode != other?.passCode) {
                    differece.Add(new Tuple<string, string, string>("passCode", this.passCode, other?.passCode));
                }
                if (this.designationId != other?.designationId) {
                    // A null id prints as an empty string, e.g. designationId null against 4 gives
                    // ("designationId", "", "4").
                    differece.Add(new Tuple<string, string, string>("designationId", this.designationId.ToString(), other?.designationId.ToString()));
                }
                if (this.accessLevelId != other?.accessLevelId) {
                    differece.Add(new Tuple<string, string, string>("accessLevelId", this.accessLevelId.ToString(), other?.accessLevelId.ToString()));
                }
                if (this.IsCashier != other?.IsCashier) {
                    differece.Add(new Tuple<string, string, string>("IsCashier", this.IsCashier.ToString(), other?.IsCashier.ToString()));
                }
                if (this.CanUseStaffBank != other?.CanUseStaffBank) {
                    differece.Add(new Tuple<string, string, string>("CanUseStaffBank", this.CanUseStaffBank.ToString(), other?.CanUseStaffBank.ToString()));
                }
                if (this.IsDriver != other?.IsDriver) {
                    differece.Add(new Tuple<string, string, string>("IsDriver", this.IsDriver.ToString(), other?.IsDriver.ToString()));
                }
                if (this.isHost != other?.isHost) {
                    differece.Add(new Tuple<string, string, string>("isHost", this.isHost.ToString(), other?.isHost.ToString()));
                }
                if (this.IsClockInRequired != other?.IsClockInRequired) {
                    differece.Add(new Tuple<string, string, string>("IsClockInRequired", this.IsClockInRequired.ToString(), other?.IsClockInRequired.ToString()));
                }
                return false;
            }
            return true;

        }

        public override int GetHashCode() {
            // A nullable flag hashes to 0 when null and to 0 when false, so those two states hash
            // alike even though Equals tells them apart. A true flag adds 1.
            return (FirstName?.GetHashCode() ?? 0)
                 ^ (LastName?.GetHashCode() ?? 0)
                 ^ designationId.GetHashCode()
                 ^ accessLevelId.GetHashCode()
                 ^ IsCashier.GetHashCode()
                 ^ CanUseStaffBank.GetHashCode()
                 ^ isHost.GetHashCode()
                 ^ IsDriver.GetHashCode()
                 ^ IsClockInRequired.GetHashCode()
                 ^ (passCode?.GetHashCode() ?? 0);
        }

        #endregion

    }

}
