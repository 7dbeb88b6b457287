using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Web.Models;
using System;
using DomainEntities = ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    /// <summary>
    /// AddUserStoreAccess has two overloads: an async one taking a store id and a synchronous one
    /// taking the Store object. GetStoreDatabaseName's userId defaults to null, so it can be called
    /// with the store id alone.
    /// </summary>
    public interface IUserService
    {
        /// <summary>
        /// To get store databasename
        /// </summary>
        Task<DataBaseDetails> GetStoreDatabaseName(int storeId, int? userId=null);

        /// <summary>
        /// To get store db details
        /// </summary>
        Task<DataBaseDetails> GetStoreDatabaseDetails(int storeId);

        /// <summary>
        /// To establish the connection
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        String SetConnectionString(String databaseName);

        /// <summary>
        /// To create default store on signup
        /// </summary>
        Task<DomainEntities.Store> CreateStoreOnRegistartion(String storeName, User user);

        /// <summary>
        /// To createthe store database for this store
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="storeId"></param>
        /// <returns>1-success -1-- error</returns>
        Task<int> CreateStoreDatabase(int userId, int storeId);

        Task<User> GetByUserName(String userName);

        Task<User> GetByEmail(String email);

        /// <summary>
        /// To get all Users
        /// </summary>
        Task<IEnumerable<User>> GetAll();

        /// <summary>
        /// To get ToUsers
        /// </summary>
        Task<IEnumerable<User>> GetTopUsers();

        /// <summary>
        /// To get the stations
        /// </summary>
        Task<List<ModuleStation>> GetStations(int userId, int storeId);

        /// <summary>
        /// To get all stores
        /// </summary>
        Task<IEnumerable<StoreViewModel>> GetStores(int userId);

        /// <summary>
        /// Returns a List of quick-info view models, while GetStores returns an enumerable of
        /// StoreViewModel.
        /// </summary>
        Task<List<StoreQuickInfoViewModel>> GetStoresWithPlan(int userId);

        Task<int> GetStoreUserId(int storeId);

        /// <summary>
        /// To create a new user
        /// </summary>
        Task<User> Add(RegistartionRequest model);

        /// <summary>
        /// To create a new user
        /// Add Default Store
        /// </summary>
        /// <param name="model"></param>
        /// <param name="emailService"></param>
        Task<RequestResponse> Register(RegistartionRequest model, IMailService emailService, Func<TemplateType, ITemplateService> templateServiceResolver);

        /// <summary>
        /// The ids come as an array and the roles as a list. The signature promises no matching
        /// order between them.
        /// </summary>
        Task<List<Role>> GetRoleById(int[] RoleIds);

        /// <summary>
        /// The result is a non-nullable int, so an unknown role name cannot be reported as null.
        /// </summary>
        Task<int> GetRoleIdByName(String Role);


        /// <summary>
        /// Takes the User object rather than its id and returns the UserRole synchronously, with no
        /// store involved.
        /// </summary>
        UserRole AddUserRole(User user, int roleId);


        /// <summary>
        /// To add new User Store Access
        /// </summary>
        Task AddUserStoreAccess(int storeId, int userId,int createdByUserId);


        /// <summary>
        /// To add new User Store Access
        /// </summary>
        void AddUserStoreAccess(Store store, int userId, int createdByUserId);

        Task<User> GetById(int userId);

        /// <summary>
        /// To Check Whether First Store Setup Done
        /// </summary>
        Task<bool> IsFirstStoreSetupDone(int userId);

        /// <summary>
        /// To get the store details where user quick setup
        /// </summary>
        Task<StoreViewModel> GetStoreDetailsQuickSetup(int userId);
    }
}
