/*
 * Declares the Entity Framework Core context for the cloud database. Each of the 18 DbSet
 * properties adds an entity type to the model and gives code a set to query and save through, and
 * the options passed to the constructor pick the provider and connection. OnModelCreating sets up
 * only the two User relationships, and everything else comes from EF Core conventions and whatever
 * configuration the entity types carry.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.EFCore
{
    /// <summary>
    /// The cloud's main database: users, stores, modules and the settings shared by all stores
    /// </summary>
    public class CloudContext : DbContext
    {
        public CloudContext(DbContextOptions<CloudContext> options) : base(options)
        {
        }

        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<Store> Store { get; set; }
        public virtual DbSet<POSModule> POSModule { get; set; }
        public virtual DbSet<StoreModule> StoreModule { get; set; }
        public virtual DbSet<UserRole> UserRole { get; set; }
        public virtual DbSet<Role> Role { get; set; }
        public virtual DbSet<SubscriptionPlan> SubscriptionPlan { get; set; }
        public virtual DbSet<UserSubscription> UserSubscription { get; set; }
        public virtual DbSet<UserStoreAccess> UserStoreAccess { get; set; }
        public virtual DbSet<SettingType> SettingType { get; set; }
        public virtual DbSet<SettingValue> SettingValue { get; set; }
        public virtual DbSet<DefaultItemGroup> DefaultItemGroup { get; set; }
        public virtual DbSet<Indrustry> Indrustry { get; set; }
        public virtual DbSet<Category> Category { get; set; }
        public virtual DbSet<Cuisine> Cuisine { get; set; }
        public virtual DbSet<Style> Style { get; set; }
        public virtual DbSet<StaffAccessLevel> StaffAccessLevel { get; set; }
        public virtual DbSet<StoreModuleStation> StoreModuleStation { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Naming both ends tells EF Core that User.UserStoreAccesses and the access's User
            // property are one one-to-many relationship, not two separate ones.
            modelBuilder.Entity<User>().HasMany(x => x.UserStoreAccesses).WithOne(x => x.User);
            modelBuilder.Entity<User>().HasMany(x => x.Stores).WithOne(x => x.User);
        }
    }
}
