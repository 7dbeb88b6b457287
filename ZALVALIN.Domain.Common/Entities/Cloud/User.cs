/*
 * Entity for an application user. It combines login fields (normalized name and email, password
 * hash, security and concurrency stamps, lockout end, lockout flag and failed-attempt count) with
 * profile data, one-time codes and setup flags. The constructor gives each of the four collections
 * an empty HashSet, so callers can add roles, store accesses, stores or subscriptions on a new
 * user without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using ZALVALIN.Domain.Common.Entities;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class User : EntityBase
    {
        public User()
        {
            UserRoles = new HashSet<UserRole>();
            UserStoreAccesses = new HashSet<UserStoreAccess>();
            Stores = new HashSet<Store>();
            UserSubscriptions = new HashSet<UserSubscription>();
        }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string NormalizedUserName { get; set; }
        public string NormalizedEmail { get; set; }
        public bool EmailConfirmed { get; set; }
        public string PasswordHash { get; set; }
        public string SecurityStamp { get; set; }
        public string ConcurrencyStamp { get; set; }
        public string PhoneNumber { get; set; }
        public bool PhoneNumberConfirmed { get; set; }
        public bool TwoFactorEnabled { get; set; }
        /// <summary>
        /// LockoutEnd is nullable; a null value stores no lockout end time.
        /// </summary>
        public DateTimeOffset? LockoutEnd { get; set; }
        public bool LockoutEnabled { get; set; }
        public int AccessFailedCount { get; set; }
        public String firstName { get; set; }
        public String lastName { get; set; }
        public Nullable<DateTime> CreatedOn { get; set; }
        public Nullable<Boolean> isPasswordResetRequested { get; set; }
        public String middleName { get; set; }
        public String additionalInfo { get; set; }
        public String mobileOTP { get; set; }
        public String emailOTP { get; set; }
        public Nullable<Boolean> isFirstStoreSetupDone { get; set; }
        public String proflePicture { get; set; }
        public Nullable<DateTime> lastUpdatedOn { get; set; }
        public Nullable<int> lastUpdatedBy { get; set; }
        

        /// <summary>
        /// This is a self-reference: the ForeignKey attribute makes lastUpdatedBy the key of this
        /// navigation. Because that key is nullable, a user with no recorded updater has no
        /// UpdatedByUser.
        /// </summary>
        [ForeignKey("lastUpdatedBy")]
        public User UpdatedByUser { get; set; }

        public virtual ICollection<UserRole> UserRoles { get; set; }
        public virtual ICollection<UserStoreAccess> UserStoreAccesses { get; set; }
        public virtual ICollection<UserSubscription> UserSubscriptions { get; set; }
        public virtual ICollection<Store> Stores { get; set; }
        
    }
}
