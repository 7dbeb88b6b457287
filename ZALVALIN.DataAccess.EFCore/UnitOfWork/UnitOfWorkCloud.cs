/*
 * Provides one cloud-side unit of work through which callers reach every cloud repository. The
 * constructor passes the CloudContext to the base unit of work and keeps the AutoMapper mapper.
 * Each repository property builds its repository on first read, using the inherited context and
 * that mapper, and caches it in a private field. All repositories taken from one instance
 * therefore share a single context, so changes made through several of them pass through that one
 * context. Four properties return dedicated repository types, and the rest return a
 * GenericRepository typed by entity.
 */
using AutoMapper;
using ZALVALIN.DataAccess.EFCore.Repositories;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.GenericRepository;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Web.Interfaces;
using Microsoft.EntityFrameworkCore.Storage;

namespace ZALVALIN.DataAccess.EFCore.UnitOfWork;

/// <summary>
/// The context used by every property below is not declared here and comes from the base unit of
/// work, which receives it in the constructor.
/// </summary>
public class UnitOfWorkCloud:Domain.Common.UnitOfWork,Domain.Web.Interfaces.IUnitOfWorkCloud
{
    
    /// <summary>
    /// This mapper is handed to every repository this class creates. It is set once in the
    /// constructor and never replaced.
    /// </summary>
    private readonly IMapper mapper;
    /// <summary>
    /// The context goes to the base before the mapper is stored, but repositories are only built
    /// later on property access, so both are in place by then.
    /// </summary>
    public UnitOfWorkCloud(CloudContext context,IMapper mapper):base(context)
    {
        this.mapper = mapper;
    }
    
    private IUserRepository? _userRepository;
    /// <summary>
    /// The ??= operator stores the new repository in the backing field and returns it. The first
    /// read creates it, and every later read returns that same instance tied to this unit of work's
    /// context.
    /// </summary>
    public IUserRepository userRepository=>_userRepository??=new UserRepository(context,mapper);
    private IStoreRepository? _storeRepository;
    public IStoreRepository storeRepository=>_storeRepository??=new StoreRepository(context,mapper);
    private IPOSModuleRepository? _posModuleRepository;
    public IPOSModuleRepository posModuleRepository=>_posModuleRepository??=new POSModuleRepository(context,mapper);
    private IStoreModuleRepository? _storeModuleRepository;
    public IStoreModuleRepository storeModuleRepository=>_storeModuleRepository??=new StoreModuleRepository(context,mapper);

    #region GenericRepository
    /// <summary>
    /// Every generic repository here follows the same lazy pattern. The property type is nullable,
    /// yet the getter always returns an instance, because ??= fills the field whenever it is null.
    /// </summary>
    private IGenericRepository<Domain.Common.Entities.Cloud.UserRole>? _userRoleRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.UserRole>? userRoleRepository=>_userRoleRepository??=new GenericRepository<Domain.Common.Entities.Cloud.UserRole>(context,mapper);

    
    private IGenericRepository<Domain.Common.Entities.Cloud.Role>? _roleRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.Role>? roleRepository=>_roleRepository??=new GenericRepository<Domain.Common.Entities.Cloud.Role>(context,mapper);

    
    private IGenericRepository<Domain.Common.Entities.Cloud.SubscriptionPlan>? _subscriptionPlanRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.SubscriptionPlan>? subscriptionPlanRepository=>_subscriptionPlanRepository??=new GenericRepository<Domain.Common.Entities.Cloud.SubscriptionPlan>(context,mapper);

    
    private IGenericRepository<Domain.Common.Entities.Cloud.UserSubscription>? _userSubscriptionRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.UserSubscription>? userSubscriptionRepository=>_userSubscriptionRepository??=new GenericRepository<Domain.Common.Entities.Cloud.UserSubscription>(context,mapper);

    private IGenericRepository<Domain.Common.Entities.Cloud.UserStoreAccess>? _userStoreAccessRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.UserStoreAccess>? userStoreAccessRepository=>_userStoreAccessRepository??=new GenericRepository<Domain.Common.Entities.Cloud.UserStoreAccess>(context,mapper);
    
    private IGenericRepository<Domain.Common.Entities.Cloud.SettingType>? _settingTypeRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.SettingType>? settingTypeRepository=>_settingTypeRepository??=new GenericRepository<Domain.Common.Entities.Cloud.SettingType>(context,mapper);

    
    private IGenericRepository<Domain.Common.Entities.Cloud.SettingValue>? _settingValueRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.SettingValue>? settingValueRepository=>_settingValueRepository??=new GenericRepository<Domain.Common.Entities.Cloud.SettingValue>(context,mapper);

    
    private IGenericRepository<Domain.Common.Entities.Cloud.DefaultItemGroup>? _defaultItemGroupRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.DefaultItemGroup>? defaultItemGroupRepository=>_defaultItemGroupRepository??=new GenericRepository<Domain.Common.Entities.Cloud.DefaultItemGroup>(context,mapper);

    
    private IGenericRepository<Indrustry>? _indrustryRepository;
    public IGenericRepository<Indrustry>? indrustryRepository=>_indrustryRepository??=new GenericRepository<Indrustry>(context,mapper);

    private IGenericRepository<Category>? _categoryRepository;
    public IGenericRepository<Category>? categoryRepository=>_categoryRepository??=new GenericRepository<Category>(context,mapper);

    private IGenericRepository<Cuisine>? _cuisineRepository;
    public IGenericRepository<Cuisine>? cuisineRepository=>_cuisineRepository??=new GenericRepository<Cuisine>(context,mapper);

    private IGenericRepository<Style>? _styleRepository;
    public IGenericRepository<Style>? styleRepository=>_styleRepository??=new GenericRepository<Style>(context,mapper);

    private IGenericRepository<Domain.Common.Entities.Cloud.StaffAccessLevel>? _staffAccessLevelRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.StaffAccessLevel>? staffAccessLevelRepository=>_staffAccessLevelRepository??=new GenericRepository<Domain.Common.Entities.Cloud.StaffAccessLevel>(context,mapper);
    #endregion

    /// <summary>
    /// This one sits outside the GenericRepository region but is built the same way, from the
    /// shared context and mapper, and is cached after its first read.
    /// </summary>
    private IGenericRepository<Domain.Common.Entities.Cloud.StoreModuleStation>? _storeModuleStationRepository;
    public IGenericRepository<Domain.Common.Entities.Cloud.StoreModuleStation>? storeModuleStationRepository=>_storeModuleStationRepository??=new GenericRepository<Domain.Common.Entities.Cloud.StoreModuleStation>(context,mapper);
}
