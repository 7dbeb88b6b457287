/*
 * Handles staff sign-in and sign-out at a point-of-sale station, and keeps local staff and
 * cash-drawer rows in step with synced data. Cloud sign-in posts credentials through the HTTP
 * service. Station sign-in asks the store service to check a passcode, then stamps the result with
 * the activated store and station. Login-state changes go through the staff access repository and
 * are committed with unitOfWork.Complete, while the OnSync methods only stage adds, updates and
 * removals for the caller to commit. The list AddOnSync returns, with its newly assigned Ids, can
 * be passed as listNew so cash drawers resolve staff Ids for rows added in the same pass.
 */
using AutoMapper;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Services.Desktop
{
    public class AccountService : IAccountService
    {
        private readonly IHttpClientService httpService;
        private readonly IStoreService storeService;
        private readonly IClockInService clockInService;
        private readonly ISettingsService settingsService;
        private readonly IUnitOfWorkDesktop unitOfWork;
        /// <summary>
        /// Not readonly and not set by the constructor. It stays null until GetAllLoginStaff or one
        /// of the LogoutStaff overloads assigns it from dtoMapperResolver, and each of those
        /// reassigns it on every call.
        /// </summary>
        private IMapperService mapperService;
        /// <summary>
        /// Factory that returns the mapper service for a given MapperType; GetAllLoginStaff uses
        /// the StaffLoginDetailsMapper one to project staff rows into view models.
        /// </summary>
        private readonly Func<MapperType, IMapperService> dtoMapperResolver;
        public AccountService(IHttpClientService httpService, IStoreService storeService, IClockInService clockInService, ISettingsService settingsService, IUnitOfWorkDesktop unitOfWork, Func<MapperType, IMapperService> dtoMapperResolver)
        {
            this.httpService = httpService;
            this.storeService = storeService;
            this.clockInService = clockInService;
            this.settingsService = settingsService;
            this.unitOfWork = unitOfWork;
            this.dtoMapperResolver = dtoMapperResolver;
        }

        #region Cloud

        public async Task<RequestResponse<AuthenticateResponseViewModel>> AuthenticateCloudUser(string UserName, string Password)
        {

            // Credentials are forwarded unchanged, with no trimming or empty check, so blank
            // values are still posted.
            AuthenticateRequest request = new AuthenticateRequest();
            request.UserName = UserName;
            request.Password = Password;
            // The header dictionary starts empty and is filled in place by SetCloudHeader through
            // the ref parameter before the post.
            Dictionary<string, string> header = new Dictionary<string, string>();
            httpService.SetCloudHeader(ref header);
            // The response is returned as received, so success or failure has to be read from the
            // RequestResponse wrapper by the caller.
            RequestResponse<AuthenticateResponseViewModel> returnValue = await httpService.PostItemAsync<RequestResponse<AuthenticateResponseViewModel>, AuthenticateRequest>(request, header, "Account/Authenticate", "");
            return returnValue;
        }
        #endregion

        #region POS
        /// <summary>
        /// Delegates entirely to the store service overload that identifies the station by both its
        /// numeric id and its sync id as well as the passcode.
        /// </summary>
        public async Task<AuthenticateStaffResponseViewModel> AuthenticateStaff(int stationId, string stationSyncId, string passCode)
        {
            AuthenticateStaffResponseViewModel staff = await storeService.GetStoreAccess(stationId, stationSyncId, passCode);
            return staff;

        }
        public async Task<AuthenticateStaffResponseViewModel> AuthenticateStaff(string passCode)
        {
            var staff = await storeService.GetStoreAccess(passCode);
            return staff;

        }
        /// <summary>
        /// Authenticates by passcode alone. Store and station identifiers are copied onto the
        /// result only when the staff, the activated store and the activated station are all found;
        /// otherwise the staff result is returned as it came back, possibly null.
        /// </summary>
        public async Task<AuthenticateStaffResponseViewModel> GetStaffByPassCode(string passcode)
        {
            var CurrentStaff = await this.AuthenticateStaff(passcode);
            Store store = await storeService.GetActivatedStore();
            Station station = await storeService.GetActivatedStation();
            if (CurrentStaff != null && store != null && station != null)
            {
                CurrentStaff.StoreId = store.Id;
                CurrentStaff.StoreSyncId = store.SyncId;
                CurrentStaff.PosModuleId = station.PosModuleId;
                CurrentStaff.StationId = station.Id;
                CurrentStaff.StationSyncId = station.SyncId;
                // ProfilePic starts as a file name relative to the image folder and becomes a full
                // path. For example, "a.png" with image folder "img" becomes "img/a.png" (or with
                // the platform separator), and is then cleared to null if no file exists there.
                string imagesFolder = settingsService.GetImageFolder();
                CurrentStaff.ProfilePic = Path.Combine(imagesFolder, CurrentStaff.ProfilePic);
                if (!File.Exists(CurrentStaff.ProfilePic))
                {
                    CurrentStaff.ProfilePic = null;
                }
            }
            return CurrentStaff;

        }

        /// <summary>
        /// Clears every login field of a single staff row and commits immediately; returns false,
        /// saving nothing, when no row matches. StaffAccessId must be set, since reading Value on
        /// an empty nullable throws InvalidOperationException.
        /// </summary>
        public async Task<bool> Logout(StationAuthenticationRequest station)
        {

            var spec = new StaffAccessByIdSpecification(station.Id, station.StaffAccessId.Value);
            var staff = await unitOfWork.staffAccessRepository.SingleOrDefault(spec);

            if (staff != null)
            {
                staff.IsLogin = false;
                staff.LogInOn = null;
                staff.LogInStationSyncId = null;
                staff.LogInStationId = null;
                unitOfWork.staffAccessRepository.Update(staff);
                await unitOfWork.Complete();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike GetStaffByPassCode, the station id and sync id written onto the result come from
        /// the request, not from the activated station; only PosModuleId is taken from the
        /// activated station, and no profile picture path is built.
        /// </summary>
        public async Task<AuthenticateStaffResponseViewModel> LoginStaff(StationAuthenticationRequest station)
        {
            AuthenticateStaffResponseViewModel CurrentStaff = await this.AuthenticateStaff(station.Id, station.SyncId, station.PassCode);
            Store store = await storeService.GetActivatedStore();
            Station stationInfo = await storeService.GetActivatedStation();

            if (CurrentStaff != null && store != null && stationInfo != null)
            {
                CurrentStaff.StoreId = store.Id;
                CurrentStaff.StoreSyncId = store.SyncId;
                CurrentStaff.PosModuleId = stationInfo.PosModuleId;
                CurrentStaff.StationId = station.Id;
                CurrentStaff.StationSyncId = station.SyncId;


            }
            return CurrentStaff;

        }

        /// <summary>
        /// Returns the staff's access id when the passcode authenticates and LevelId is 2 or lower,
        /// and an empty string otherwise; a blank passcode skips the lookup. For example, LevelId 1
        /// returns the id and LevelId 3 returns "".
        /// </summary>
        public async Task<string> IsStaffManagerAbove(string stationId, string passcode)
        {
            string staffAccessId = string.Empty;
            if (!string.IsNullOrWhiteSpace(passcode))
            {
                // 0 is passed as the numeric station id, so the stationId string, used here as the
                // station sync id, is what identifies the station.
                var staff = await this.AuthenticateStaff(0, stationId, passcode);
                if (staff != null && staff.LevelId <= 2)
                {
                    staffAccessId = staff.accessId;
                }
            }
            return staffAccessId;
        }

        public async Task<StaffAccess> GetStaffDetails(int staffAccessId)
        {
            var spec = new BaseSpecifcation<StaffAccess>(x => x.Id == staffAccessId);
            return await unitOfWork.staffAccessRepository.SingleOrDefault(spec); ;
            }
        /// <summary>
        /// A null, empty or whitespace name selects the unfiltered LoginStaffSpecification, any
        /// other name the name-based one. The image folder reaches the mapper's projection as an
        /// anonymous parameter object with a member named imagesFolder.
        /// </summary>
        public async Task<List<StaffUserViewModel>> GetAllLoginStaff(string name)
        {
            string imagesFolder = settingsService.GetImageFolder();
            ISpecification<StaffAccess> spec;
            if(string.IsNullOrWhiteSpace(name))
            {
                spec = new LoginStaffSpecification();
            }
            else
            {
                spec = new LoginStaffSpecification(name);
            }

            mapperService = dtoMapperResolver(MapperType.StaffLoginDetailsMapper);
            var listItem = await unitOfWork.staffAccessRepository.Find<StaffUserViewModel>(mapperService.Map(), new { imagesFolder }, spec);
            return listItem;
        }

        public async Task<List<StaffAccess>> GetAllLoginBesideYou(int id, string syncId)
        {
            var spec = new LoginStaffSpecification(id, syncId, null);
            var listItem = await unitOfWork.staffAccessRepository.Find(spec);
            return listItem;

        }

        /// <summary>
        /// True when GetAllLoginBesideYou returns null or an empty list for this id and sync id,
        /// false as soon as it holds at least one row.
        /// </summary>
        public async Task<bool> IsYouOnlyLogin(int id, string syncId)
        {
            var listItem = await GetAllLoginBesideYou(id, syncId);
            if(listItem == null || listItem.Count <=0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Signs out every staff row matched by the id list in one commit; returns false when none
        /// match. Unlike Logout, LogInStationId is left unchanged.
        /// </summary>
        public async Task<bool> LogoutStaff(List<int> listStaff)
        {
            var spec = new LoginStaffSpecification(listStaff);
            mapperService = dtoMapperResolver(MapperType.StaffLoginDetailsMapper);

            var listStaffToUpdate = await unitOfWork.staffAccessRepository.Find(spec);
            if (listStaffToUpdate != null && listStaffToUpdate.Count > 0)
            {
                foreach (StaffAccess staff in listStaffToUpdate)
                {
                    staff.IsLogin = false;
                    staff.LogInStationSyncId = null;
                    staff.LogInOn = null;
                    unitOfWork.staffAccessRepository.Update(staff);
                }
                await unitOfWork.Complete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same reset as the list overload to the single row matched by this id, and
        /// likewise leaves LogInStationId as it is.
        /// </summary>
        public async Task<bool> LogoutStaff(int id)
        {
            var spec = new LoginStaffSpecification(id, null);
            mapperService = dtoMapperResolver(MapperType.StaffLoginDetailsMapper);

            var staff = await unitOfWork.staffAccessRepository.SingleOrDefault(spec);
            if (staff != null)
            {
                staff.IsLogin = false;
                staff.LogInStationSyncId = null;
                staff.LogInOn = null;
                unitOfWork.staffAccessRepository.Update(staff);
                await unitOfWork.Complete();
                return true;
            }
            return false;
        }

        public Task<List<StaffAccess>> GetAllStaff()
        {
            
            return unitOfWork.staffAccessRepository.Find(null);
        }

        /// <summary>
        /// Uses FirstOrDefault, so the first row with this sync id is returned, or null when none
        /// has it; every OnSync method locates existing staff rows through here.
        /// </summary>
        public Task<StaffAccess> GetBySyncId(string syncId)
        {
            var spec = new StaffAccessByIdSpecification(syncId);
            return unitOfWork.staffAccessRepository.FirstOrDefault(spec);
        }

        public Task<CashDrawer> GetCashDrawerBySyncId(string syncId)
        {
            var spec = new BaseSpecifcation<CashDrawer>(x => x.SyncId == syncId);
            return unitOfWork.cashDrawerRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// Copies the synced fields from item onto the stored row with the same sync id and marks
        /// it updated, but does not call Complete, so the change persists only when the caller
        /// commits. A null item or unknown sync id does nothing, and Id, SyncId and the login
        /// fields are not copied.
        /// </summary>
        public async Task UpdateOnSync(StaffAccess item)
        {
            if (item != null)
            {
                StaffAccess existigItem = await GetBySyncId(item.SyncId);
                if (existigItem != null)
                {
                    // Each field is compared before assignment, so only differing values are
                    // written to the tracked row.
                    if(existigItem.FirstName != item.FirstName)
                    {
                        existigItem.FirstName = item.FirstName;
                    }
                    if(existigItem.LastName != item.LastName)
                    {
                        existigItem.LastName = item.LastName;
                    }
                    if(existigItem.passCode != item.passCode)
                    {
                        existigItem.passCode = item.passCode;
                    }
                    if(existigItem.IsCashier != item.IsCashier)
                    {
                        existigItem.IsCashier = item.IsCashier;
                    }
                    if(existigItem.CanUseStaffBank != item.CanUseStaffBank)
                    {
                        existigItem.CanUseStaffBank = item.CanUseStaffBank;
                    }
                    if(existigItem.IsDriver != item.IsDriver)
                    {
                        existigItem.IsDriver = item.IsDriver;
                    }
                    if(existigItem.isHost != item.isHost)
                    {
                        existigItem.isHost = item.isHost;
                    }
                    if(existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }
                    if(existigItem.LevelId != item.LevelId)
                    {
                        existigItem.LevelId = item.LevelId;
                    }
                    if(existigItem.Level != item.Level)
                    {
                        existigItem.Level = item.Level;
                    }

                    if(existigItem.DesignationId != item.DesignationId)
                    {
                        existigItem.DesignationId = item.DesignationId;
                    }
                    if(existigItem.Designation != item.Designation)
                    {
                        existigItem.Designation = item.Designation;
                    }
                    if(existigItem.IsClockInRequired != item.IsClockInRequired)
                    {
                        existigItem.IsClockInRequired = item.IsClockInRequired;
                    }
                    if (existigItem.profilePic != item.profilePic)
                    {
                        existigItem.profilePic = item.profilePic;
                    }
                    unitOfWork.staffAccessRepository.Update(existigItem);
                }
                

            }
        }
        /// <summary>
        /// Stages removal of the stored row with the same sync id; null items and unknown sync ids
        /// are ignored, and nothing is committed here.
        /// </summary>
        public async Task RemoveOnSync(StaffAccess item)
        {
            if (item != null)
            {
                var existigItem = await GetBySyncId(item.SyncId);
                if (existigItem != null)
                {
                    unitOfWork.staffAccessRepository.Remove(existigItem);
                }
            }
        }

        /// <summary>
        /// Numbers new rows after the current highest Id: with a highest Id of 7 and three items
        /// they get 8, 9 and 10, and an empty table gives 0 through GetValueOrDefault, so Ids start
        /// at 1. Items are changed in place and staged with AddRange without committing, and the
        /// same list is returned; an empty list is returned untouched.
        /// </summary>
        public async Task<List<StaffAccess>> AddOnSync(List<StaffAccess> item)
        {
            if (item.Count > 0)
            {
                int MaxId = (await unitOfWork.staffAccessRepository.Max(x => x.Id, null)).GetValueOrDefault();
                item.ForEach(x =>
                {
                    MaxId = MaxId + 1;
                    x.Id = MaxId;
                });
                await unitOfWork.staffAccessRepository.AddRange(item);
            }
            return item;
        }

        /// <summary>
        /// Resolves a sync id to a local Id, first from stored rows and then from listNew, such as
        /// the list returned by AddOnSync whose Ids were assigned there. Returns 0 when neither has
        /// a match.
        /// </summary>
        public async Task<int> GetIdOnSync(string syncId, List<StaffAccess> listNew)
        {
            StaffAccess staffAccess = await GetBySyncId( syncId);

            int staffAccessId = 0;

            if (staffAccess != null)
            {
                staffAccessId = staffAccess.Id;
            }
            else
            {
                staffAccess = listNew.Where(x => x.SyncId == syncId).FirstOrDefault();
                if(staffAccess != null)
                {
                    staffAccessId = staffAccess.Id;
                }
               
            }

            return staffAccessId;
        }

        #region CashDrawer OnSync Section

        /// <summary>
        /// Numbers drawers from the current highest cash-drawer Id the same way AddOnSync does, and
        /// sets each AccessId by resolving AccessSyncId through GetIdOnSync, which yields 0 for
        /// unknown staff. Lookups run one at a time in list order, and the range is staged but not
        /// committed.
        /// </summary>
        public async Task AddCashDrawerOnSync(List<CashDrawer> listItem, List<StaffAccess> listNew)
        {
            if (listItem.Count > 0)
            {
                int MaxId = (await unitOfWork.cashDrawerRepository.Max(x => x.Id, null)).GetValueOrDefault();

                for (int ctr = 0; ctr < listItem.Count; ctr++)
                {
                    MaxId = MaxId + 1;
                    listItem[ctr].Id = MaxId;
                    listItem[ctr].AccessId =await GetIdOnSync(listItem[ctr].AccessSyncId, listNew);
                }

                await unitOfWork.cashDrawerRepository.AddRange(listItem);
            }
        }
        /// <summary>
        /// Updates the name, staff link and active flag of the stored drawer with the same sync id,
        /// staging the update without committing; null items and unknown sync ids do nothing.
        /// </summary>
        public async Task UpdateCashDrawerOnSync(CashDrawer item)
        {
            if (item != null)
            {
                CashDrawer existigItem = await GetCashDrawerBySyncId(item.SyncId);
                if (existigItem != null)
                {
                    if(existigItem.name != item.name)
                    {
                        existigItem.name = item.name;
                    }
                    // When AccessSyncId changes but no stored staff row has the new sync id,
                    // AccessSyncId is updated while AccessId keeps its old value. Unlike
                    // AddCashDrawerOnSync, no listNew is consulted here.
                    if(existigItem.AccessSyncId != item.AccessSyncId)
                    {
                        existigItem.AccessSyncId = item.AccessSyncId;
                        StaffAccess staffAccess = await GetBySyncId(item.AccessSyncId);
                        if (staffAccess != null)
                        {
                            existigItem.AccessId = staffAccess.Id;
                        }
                        
                    }
                    if(existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }
                   
                    unitOfWork.cashDrawerRepository.Update(existigItem);
                }


            }
        }
        #endregion
        #endregion
    }
}
