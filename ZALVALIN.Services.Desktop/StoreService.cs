/*
 * Serves store, station and staff-access data for the desktop app from two sources: HTTP calls to
 * a remote API for store lists, module activation and staff login, and the local database through
 * the unit of work and raw SQL. The access_token field is shared state across calls: methods that
 * receive a user or activation request overwrite it, and later calls on the same instance reuse
 * the last stored token, even when given no user. The passcode overloads of GetStoreAccess check
 * staff locally, and the one taking a station also records the login and commits it. UpdateOnSync
 * copies synced store values onto the locally held store.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Desktop.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class StoreService : IStoreService
    {
        private readonly IHttpClientService httpService;
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly ILocalDatabaseService localDbService;
        private readonly ISqlQueryService sqlQueryService;
        protected readonly Func<MapperType, IMapperService> dtoMapperResolver;
        /// <summary>
        /// Set to the staff authenticator mapper by each passcode lookup, so it holds whichever
        /// mapper was resolved last.
        /// </summary>
        protected IMapperService? mapperService;

        /// <summary>
        /// Starts empty, so a call made before any token is supplied sends an empty token.
        /// </summary>
        private string access_token = string.Empty;

        public StoreService(IHttpClientService httpService, IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService, ISqlQueryService sqlQueryService,
            Func<MapperType, IMapperService> dtoMapperResolver)
        {
            this.httpService = httpService;
            this.unitOfWork = unitOfWork;
            this.localDbService = localDbService;
            this.sqlQueryService = sqlQueryService;
            this.dtoMapperResolver = dtoMapperResolver;
        }

        public Task<RequestResponse<IEnumerable<StoreViewModel>>> GetStores(AuthenticateResponseViewModel? user)
        {

            // With a null user the token stored by an earlier call is sent instead.
            if (user != null) access_token = user.Token;

            var headers = new Dictionary<string, string>();
            httpService.SetCloudHeader(ref headers);

            return httpService.GetItemAsync<RequestResponse<IEnumerable<StoreViewModel>>>(null!, "User/GetStores", access_token, headers);
        }

        public Task<RequestResponse<IEnumerable<StoreModuleViewModel>>> GetStoreModules(AuthenticateResponseViewModel? user)
        {
            var value = new Dictionary<string, string>();

            if (user != null)
            {
                access_token = user.Token;

                // The store id goes into the query values only when a user is given; with none,
                // the values are empty and the client header gets an empty store id.
                value.Add("id", user.StoreId.ToString());
            }

            var headers = new Dictionary<string, string>();
            httpService.SetClientHeader(ref headers, user?.StoreId.ToString() ?? string.Empty);

            return httpService.GetItemAsync<RequestResponse<IEnumerable<StoreModuleViewModel>>>(value, "Store/GetStoreModules", access_token, headers);
        }
        public Task<RequestResponse<string>> ActivateStoreModule(ActivateStoreStationRequest module)
        {
            if (module != null)
            {
                // The token comes from the activation request itself, and the client header is
                // keyed by the store's sync id.
                access_token = module.Token;
            }

            var headers = new Dictionary<string, string>();
            httpService.SetClientHeader(ref headers, module.StoreSyncId);

            return httpService.PostItemAsync<RequestResponse<string>, ActivateStoreStationRequest>(module, headers, "Store/ActivateStoreStation", access_token);
        }
        public Task<RequestResponse<AuthenticateResponseViewModel?>> CheckIsModuleActivated(ActivateStoreStationRequest module, AuthenticateResponseViewModel? user)
        {
            if (user != null)
            {
                // Unlike ActivateStoreModule, the token here comes from the user, not from the
                // module request.
                access_token = user.Token;
            }

            var headers = new Dictionary<string, string>();
            httpService.SetClientHeader(ref headers, module.StoreSyncId);

            return httpService.PostItemAsync<RequestResponse<AuthenticateResponseViewModel?>, ActivateStoreStationRequest>(module, headers, "Store/CheckModuleStatus", access_token);
        }
        public Task<RequestResponse<AuthenticateStaffResponseViewModel?>> GetStoreAccess(AuthenticateStaffRequest staffLoginDetail)
        {
            // Sends an empty token and neither reads nor changes access_token.
            return httpService.PostItemAsync<RequestResponse<AuthenticateStaffResponseViewModel?>, AuthenticateStaffRequest>(staffLoginDetail, "Store/GetStoreAccess", "");
        }

        public Task<StoreAdditionalInfoViewModel?> GetStoreAdditionalInfo()
        {
            // A null specification applies no filter, so this reads the store row projected into
            // StoreAdditionalInfoViewModel.
            return unitOfWork.storeRepository.SingleOrDefault<StoreAdditionalInfoViewModel>(specification: null);
        }
        public Task<AuthenticateStaffResponseViewModel?> GetStoreAccess(string PassCode)
        {
            // Read-only lookup: the mapper projects the matching staff row straight into the view
            // model, and no login state changes, unlike the overload that takes a station.
            mapperService = dtoMapperResolver(MapperType.StaffAuthenticatorMapper);
            var specification = new StoreAccessByPassCodeSpecification(PassCode);
            return unitOfWork.staffAccessRepository.SingleOrDefault<AuthenticateStaffResponseViewModel>(mapperService.Map(), null, specification);
        }
        public async Task<AuthenticateStaffResponseViewModel?> GetStoreAccess(int stationId, string stationSyncId, string PassCode)
        {
            AuthenticateStaffResponseViewModel? response = null;

            var specification = new StoreAccessByPassCodeSpecification(PassCode);
            var staff = await unitOfWork.staffAccessRepository.SingleOrDefault(specification);

            // An unknown passcode or an inactive staff record returns null.
            if (staff != null && staff.IsActive)
            {
                //allow to access
                mapperService = dtoMapperResolver(MapperType.StaffAuthenticatorMapper);
                // The response is mapped before the login fields change, so any of those fields
                // the mapper copies carry their earlier values.
                response = mapperService.MapManual<AuthenticateStaffResponseViewModel, StaffAccess>(mapperService.Map(), staff);

                // Login details are written only on the first login; a staff member already logged
                // in keeps the original station and LogInOn time, and no save happens.
                if (!staff.IsLogin)
                {
                    staff.IsLogin = true;
                    staff.LogInOn = DateTime.Now;
                    staff.LogInStationId = stationId;
                    staff.LogInStationSyncId = stationSyncId;

                    unitOfWork.staffAccessRepository.Update(staff);
                    // Complete is called here, so the login is committed within this call, unlike
                    // UpdateOnSync.
                    await unitOfWork.Complete();
                }
            }

            return response;
        }
        public Task<Store?> GetActivatedStore()
        {
            // No filter: the first store row is taken as the activated store, and
            // GetActivatedStation does the same for stations.
            return unitOfWork.storeRepository.FirstOrDefault<Store>(specification: null);
        }
        public Task<Domain.Common.Entities.Desktop.Station?> GetActivatedStation()
        {
            return unitOfWork.stationRepository.FirstOrDefault<Domain.Common.Entities.Desktop.Station>(specification: null);
        }
        public Task<List<ItemVoidReason>?> GetVoidReason()
        {
            // The SQL text comes from the query service and runs directly on the local database
            // connection, outside the unit of work.
            return localDbService.database.QueryAsync<ItemVoidReason>(sqlQueryService.GetQuery(SqlQueryType.rptGetVoidReason));
        }

        public Task<Store?> GetBySyncId(string syncId)
        {
            return GetActivatedStore();
        }
        public async Task UpdateOnSync(Store item)
        {
            if (item != null)
            {
                // The stored row comes from GetBySyncId, which returns the activated store; a null
                // item or no stored store leaves everything unchanged.
                var existigItem = await GetBySyncId(item.SyncId);
                if (existigItem != null)
                {
                    // Every field is copied, including null or empty incoming values, and the
                    // change is only marked with Update; no Complete call is made here.
                    if (existigItem.name != item.name) existigItem.name = item.name;

                    if (existigItem.Address != item.Address) existigItem.Address = item.Address;
                    if (existigItem.City != item.City) existigItem.City = item.City;
                    if (existigItem.State != item.State) existigItem.State = item.State;
                    if (existigItem.PostalCode != item.PostalCode) existigItem.PostalCode = item.PostalCode;

                    if (existigItem.EmailAddress != item.EmailAddress) existigItem.EmailAddress = item.EmailAddress;
                    if (existigItem.Phone != item.Phone) existigItem.Phone = item.Phone;
                    if (existigItem.WebsiteAddress != item.WebsiteAddress) existigItem.WebsiteAddress = item.WebsiteAddress;
                    if (existigItem.openTime != item.openTime) existigItem.openTime = item.openTime;
                    if (existigItem.closeTime != item.closeTime) existigItem.closeTime = item.closeTime;
                    if (existigItem.Indrustry != item.Indrustry) existigItem.Indrustry = item.Indrustry;
                    if (existigItem.Category != item.Category) existigItem.Category = item.Category;
                    if (existigItem.Cuisine != item.Cuisine) existigItem.Cuisine = item.Cuisine;
                    if (existigItem.Style != item.Style) existigItem.Style = item.Style;

                    if (existigItem.about != item.about) existigItem.about = item.about;
                    if (existigItem.logo != item.logo) existigItem.logo = item.logo;

                    unitOfWork.storeRepository.Update(existigItem);
                }
            }
        }
    }
}
