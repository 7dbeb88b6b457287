/*
 * Declares a unit-of-work contract that gathers the cloud repositories behind one object. It adds
 * repository getters to IUnitOfWork and requires disposal through IDisposable. Callers reach each
 * entity's repository through these read-only properties instead of building repositories
 * themselves.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Web.Interfaces;
using System;
using System.Data.Common;

namespace ZALVALIN.Domain.Web.Interfaces
{
    /// <summary>
    /// Implementers must supply every property below, the members of IUnitOfWork, and Dispose.
    /// </summary>
    public interface IUnitOfWorkCloud : IUnitOfWork, IDisposable
    {
        /// <summary>
        /// The first four repositories have their own interfaces. The rest use IGenericRepository,
        /// each over a single entity type.
        /// </summary>
        IUserRepository userRepository { get; }
        IStoreRepository storeRepository { get; }
        IPOSModuleRepository posModuleRepository { get; }
        IStoreModuleRepository storeModuleRepository { get; }
        IGenericRepository<UserRole> userRoleRepository { get; }
        IGenericRepository<Role> roleRepository { get; }
        IGenericRepository<SubscriptionPlan> subscriptionPlanRepository { get; }
        IGenericRepository<UserSubscription> userSubscriptionRepository { get; }
        IGenericRepository<UserStoreAccess> userStoreAccessRepository { get; }
        IGenericRepository<SettingType> settingTypeRepository { get; }
        IGenericRepository<SettingValue> settingValueRepository { get; }
        IGenericRepository<DefaultItemGroup> defaultItemGroupRepository { get; }
        IGenericRepository<Indrustry> indrustryRepository { get; }
        IGenericRepository<Category> categoryRepository { get; }
        IGenericRepository<Cuisine> cuisineRepository { get; }
        IGenericRepository<Style> styleRepository { get; }
        IGenericRepository<StaffAccessLevel> staffAccessLevelRepository { get; }
        IGenericRepository<StoreModuleStation> storeModuleStationRepository { get; }

    }
}
