/*
 * Sets up a desktop station from cloud master data, pulls and applies later cloud updates, and
 * reports or clears the station's local order and sync state, all over HTTP under api/SyncData.
 * Each action hands its work to ISyncDataService; IAccountService is used only for the login
 * check. Results go into the inherited response field, either through PrepareResopnse or by direct
 * assignment from a service result. Every action returns 200 OK, so callers must read the status
 * flag to detect failure. Several actions read the inherited stationIdentity for store, station
 * and staff sync ids. SyncStation is the main chain: login check, fetch updates, mark in progress
 * at the cloud, download images, apply updates through ApplyUpdates in dependency order, then
 * finalize at the cloud.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Common.Models;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVALIN.Services.Common;

namespace ZALVALIN.Desktop.Api.Controllers
{
    /// <summary>
    /// Attribute routing places each action at api/SyncData/ plus its own route, and
    /// [ApiController] binds complex parameters such as the request models from the JSON body.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class SyncDataController : BaseController
    {
        /// <summary>
        /// Handles every cloud call and local data operation in this controller except the
        /// single-login check.
        /// </summary>
        private readonly ISyncDataService syncDataService;
        /// <summary>
        /// Used only by SyncStation, to make sure no other staff member is logged in before a sync
        /// starts.
        /// </summary>
        private readonly IAccountService accountService;

        /// <summary>
        /// The base class receives the helper, mapper, HTTP context and settings;
        /// hostingEnvironment is assigned to a member that is inherited rather than declared in
        /// this class.
        /// </summary>
        public SyncDataController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, ISyncDataService syncDataService, IWebHostEnvironment hostingEnvironment, IAccountService accountService)
                                    : base(helperService, mapper, context, appSettings)
        {
            this.syncDataService = syncDataService;
            this.hostingEnvironment = hostingEnvironment;
            this.accountService = accountService;
        }

        /// <summary>
        /// First-time setup takes StoreSyncId and Token from the posted authentication result,
        /// downloads the store's master data from the cloud, then writes it to the local database
        /// with images going to the folder from GetImagesUploadFolder.
        /// </summary>
        [HttpPost("SetupStation")]
        public async Task<IActionResult> SetupStation(AuthenticateResponseViewModel user)
        {
            //Store & Menu ==> Store Details
            var masterData = await syncDataService.GetMasterData(user.StoreSyncId, user.Token);
            // Both a true status and non-null data are required, so a successful cloud call that
            // returns no data is reported as a fetch failure.
            if (masterData.status && masterData.data != null)
            {
                // The local save runs only after a good fetch, and its boolean result alone
                // decides between the save-failure message and the success message.
                bool isMasterDataSavedAtClient = await syncDataService.SaveMasterData(user.StoreSyncId, masterData.data, GetImagesUploadFolder());
                if (!isMasterDataSavedAtClient)
                {
                    PrepareResopnse<CloudData>(null, false, $"Unable to save master data in local database for offline mode ,please try again");
                }
                else{
                    PrepareResopnse<bool>(true, true, "Server configured successfully");
                }
            }
            else
            {
                PrepareResopnse<CloudData>(null, false, $"Unable to fetch master data from cloud ,please try again");
            }
            return Ok(response);
        }

        [HttpPost("UpdateStationIdentity")]
        public async Task<IActionResult> UpdateStationIdentity(ActivateStoreStationRequest station)
        {
            // The activation request is passed through unchanged; a null result is the only
            // failure signal this action checks.
            var data=  await syncDataService.UpdateStationIdentity(station);
            if(data!=null)
            {
                PrepareResopnse<ModuleStation>(data, true, "Station Identity update successfully");
            }
            else
            {
                PrepareResopnse<ModuleStation>(null, false, "Unable to update Station Identity");
            }
            return Ok(response);
        }

        [HttpGet("GetOrderNotSyncCount")]
        public async Task<IActionResult> GetOrderNotSyncCount(int staffAccessId)
        {
            int data;
            // A staffAccessId of 0, which is also what model binding gives when the query
            // parameter is absent, selects the service overload that takes no staff filter.
            if (staffAccessId != 0)
            {
                data = await syncDataService.GetOrderNotSyncCount(staffAccessId);
            }
            else
            {
                data = await syncDataService.GetOrderNotSyncCount();
            }
            // Reported as success whenever the service call returns; exceptions are not caught in
            // this action.
            this.PrepareResopnse<int>(data, true, "Ordes not Syncyed yet count fetched successfully");
            return Ok(response);
        }

        [HttpGet("GetMyOrders")]
        public async Task<IActionResult> GetMyOrders(string staffAccessId)
        {
            // staffAccessId arrives here as a string, unlike the int used by the count endpoints,
            // and is passed on unchanged.
            var data = await syncDataService.GetMyOrders(staffAccessId);
            if (data != null)
            {
                this.PrepareResopnse<List<OrderDetails>>(data, true, "Staff(My Orders) Orders fetched successfully");
            }
            else
            {
                // On failure the payload is the bool false rather than a list, so clients must
                // check status before reading data as a list of orders.
                this.PrepareResopnse<bool>(false, false, "Unable to fetch Staff(My Orders) Orders");
            }
            return Ok(response);
        }

        [HttpGet("GetAllOrders")]
        public async Task<IActionResult> GetAllOrders()
        {

            // An empty list is non-null and counts as success; only a null result is reported as
            // failure.
            var data = await syncDataService.GetAllOrders();
            if (data != null)
            {
                this.PrepareResopnse<List<OrderDetails>>(data, true, "All Orders fetched successfully");
            }
            else
            {
                this.PrepareResopnse<bool>(false, false, "Unable to fetch All Orders");
            }
            return Ok(response);
        }

        [HttpPost("SyncCloudOnSettleOrder")]
        public async Task<IActionResult> SyncCloudOnSettleOrder(SyncOrderRequest syncOrderRequest)
        {
            // The service builds the whole response itself, so it replaces the inherited response
            // object as is.
            response = await syncDataService.SyncCloudOnSettleOrder(syncOrderRequest);
            return Ok(response);
        }

        [HttpGet("GetOrder")]
        public async Task<IActionResult> GetOrder(int orderId)
        {

            // orderId comes from the query string and is 0 when the parameter is absent.
            var data = await syncDataService.GetOrder(orderId);
            if (data != null)
            {
                this.PrepareResopnse<Order>(data, true, "Order Details fetched successfully");
            }
            else
            {
                this.PrepareResopnse<bool>(false, false, "Unable to fetch Order Details");
            }
            return Ok(response);
        }

        [HttpGet("HasUnSyncedOrders")]
        public async Task<IActionResult> HasUnSyncedOrders(int staffAccessId)
        {

            // Combines the caller's staffAccessId with this station's own StaffAccessSyncId from
            // the inherited stationIdentity.
            var data = await syncDataService.HasUnSyncedOrders(staffAccessId,stationIdentity.StaffAccessSyncId);
            this.PrepareResopnse<bool>(data, true, "Has Un Synced Orders Fetched Successfully");
            return Ok(response);
        }

        [HttpPost("RemoveOrder")]
        public async Task<IActionResult> RemoveOrder([FromBody] int orderId)
        {
            // [FromBody] int means the request body is a bare JSON number such as 42. The second
            // argument is always null here. The returned bool becomes the data while status is
            // always true, so a false result still arrives with status true.
            var data = await syncDataService.RemoveOrder(orderId, null);
            this.PrepareResopnse<bool>(data, true, "Order Removed");
            return Ok(response);
        }

        [HttpGet("GetSyncDetails")]
        public async Task<IActionResult> GetSyncDetails()
        {
            // On a null result the response carries status false together with the null data.
            var data = await syncDataService.GetSyncDetails();
            if (data != null)
            {
                this.PrepareResopnse<SyncDetails>(data, true, "Sync Details fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<SyncDetails>(data, false, "Unable to fetch Sync Details fetched");
            }
            return Ok(response);
        }

        [HttpGet("RemoveSyncDetails")]
        public async Task<IActionResult> RemoveSyncDetails()
        {
            // Status is true once the awaited removal completes; any exception from the service
            // propagates out of the action.
            await syncDataService.RemoveSyncDetails();
            this.PrepareResopnse<SyncDetails>(null, true, "Sync Details Removed Successfully");
            return Ok(response);
        }

        [HttpGet("GetSyncDismissDetails")]
        public async Task<IActionResult> GetSyncDismissDetails()
        {
            // Reading StaffAccessId.Value requires the station identity to hold a staff id; on a
            // null nullable int it throws InvalidOperationException.
            var data = await syncDataService.GetSyncDismissDetails(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            if (data != null)
            {
                this.PrepareResopnse<SyncDismissDetails>(data, true, "Sync Dismiss Details fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<SyncDismissDetails>(data, false, "Unable to fetch Sync Dismiss Details");
            }
            return Ok(response);
        }

        [HttpGet("GetSyncDetailsFromCloud")]
        public async Task<IActionResult> GetSyncDetailsFromCloud()
        {
            // Sync details are requested from the cloud, keyed by this station's StoreSyncId and
            // SyncId.
            var data = await syncDataService.GetSyncDetailsFromCloud(stationIdentity.StoreSyncId, stationIdentity.SyncId);
            if (data != null)
            {
                this.PrepareResopnse<SyncDetails>(data, true, "Sync Details from cloud fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<SyncDetails>(data, false, "Unable to fetch Sync Details from cloud");
            }
            return Ok(response);
        }

        [HttpGet("GetCloudUpdates")]
        public async Task<IActionResult> GetCloudUpdates()
        {
            // Returns the pending cloud update entities to the caller; unlike SyncStation, nothing
            // is applied locally here.
            var  cloudUpdatesEntity = await syncDataService.GetCloudUpdatesEntities(stationIdentity.StoreSyncId, stationIdentity.SyncId);
            if (cloudUpdatesEntity != null)
            {
                this.PrepareResopnse<List<CloudUpdatesEntity>>(cloudUpdatesEntity, true, "Cloud Updates fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<List<CloudUpdatesEntity>>(null, false, "Unable to fetch cloud updates ,please try again");
            }
            return Ok(response);
        }

        /// <summary>
        /// Each step runs only if the previous one reported success, and each stopping point has
        /// its own message, so the message shows which step ended the sync.
        /// </summary>
        [HttpPost("SyncStation")]
        public async Task<IActionResult> SyncStation()
        {
            // The check uses the current station's staff ids and also requires StaffAccessId to
            // have a value.
            var isYouOnlyLogin = await accountService.IsYouOnlyLogin(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            if (isYouOnlyLogin)
            {
                var cloudData = await syncDataService.GetCloudUpdates(stationIdentity.StoreSyncId, stationIdentity.SyncId);
                // Requires a non-null response, a true status and non-null data; cloudData.data is
                // the payload later given to ApplyUpdates.
                if (cloudData != null && cloudData.status && cloudData.data != null)
                {
                    // The cloud is told the sync is in progress before any local change is made,
                    // so local updates start only after the cloud accepts that state.
                    var resposeSetSyncInProggress = await syncDataService.SetSyncInProgress(stationIdentity.StoreSyncId, stationIdentity.SyncId, stationIdentity.StaffAccessSyncId);

                    if (resposeSetSyncInProggress != null && resposeSetSyncInProggress.status)
                    {
                        // Images are downloaded only when the payload lists some, and always
                        // before ApplyUpdates runs.
                        if (cloudData.data.ImagesPlayLoad.Count > 0)
                        {
                            await syncDataService.DownloadImages(stationIdentity.StoreSyncId, stationIdentity.SyncId, cloudData.data.ImagesPlayLoad, GetImagesUploadFolder());
                        }
                        var syncResponse = await ApplyUpdates(cloudData.data);

                        if (syncResponse != null && syncResponse.status)
                        {
                            // The cloud is finalized only after local updates succeed; if
                            // finalizing fails, the message says the station data was already
                            // updated, and no data is returned.
                            var resposeFinalizeSync = await syncDataService.FinalizeSync(stationIdentity.StoreSyncId, stationIdentity.SyncId, stationIdentity.StaffAccessSyncId);

                            if (resposeFinalizeSync != null && resposeFinalizeSync.status)
                            {
                                // Returns the store name and the server IP and UDID gathered by
                                // ApplyUpdates.
                                this.PrepareResopnse<StationSyncInfo>(syncResponse.data, true, "Station Synced Successfully");

                            }
                            else
                            {

                                this.PrepareResopnse<StationSyncInfo>(null, false, $"Unable to finalize sync on cloud but data is updated at station successfully");
                            }
                        }
                        else
                        {
                            this.PrepareResopnse<StationSyncInfo>(null, false, $"Unable to Sync Station.Because unable to Update Station data");
                        }
                    }
                    else
                    {
                        this.PrepareResopnse<StationSyncInfo>(null, false, $"Unable to Sync Station.Because unable to Set Sync Status to In-Progress at Cloud");
                    }
                }
                else
                {
                    this.PrepareResopnse<StationSyncInfo>(null, false, $"Unable to  Sync Station.Because unable to fetch Updated Screens Data from Cloud");
                }
            }
            else
            {
                this.PrepareResopnse<StationSyncInfo>(null, false, $"Other Staff beside you is logged in. Please get them logout");
            }
            return Ok(response);
        }

        /// <summary>
        /// Writes a CloudData payload into the local store section by section and collects the
        /// store name and server station address for the caller. Sections run in dependency order:
        /// Apply calls that return lists of new entities pass them to later calls for child
        /// records. For example, ApplyItemGroupUpdates feeds ApplyItemUpdates, whose list feeds
        /// prices, measurement types, printers, taxes, modifiers, pizzas and pizza toppings. Any
        /// section whose collection is null or empty is skipped, and its list stays null for the
        /// sections that depend on it.
        /// </summary>
        private async Task<RequestResponse<StationSyncInfo>> ApplyUpdates(CloudData cloudData)
        {
            RequestResponse<StationSyncInfo> respose = new RequestResponse<StationSyncInfo>();
            // SyncStation calls this only with non-null data; for null input the response is
            // returned as constructed, and status is never set to true.
            if (cloudData != null)
            {
                var responseData = new StationSyncInfo();

                {
                    #region Setting Store Information

                    // With no store details, storeName stays unset in the returned info.
                    if (cloudData.StoreDetails != null)
                    {
                        responseData.storeName = cloudData.StoreDetails.name;
                        await syncDataService.ApplyStoreUpdates(cloudData.StoreDetails);
                    }
                    #endregion

                    #region Setting Staff Access Information
                    List<StaffAccess> listNewStaff = null;

                    if (cloudData.StaffAccess != null && cloudData.StaffAccess.Count > 0)
                    {
                        listNewStaff = await syncDataService.ApplyStaffUpdates(cloudData.StaffAccess);
                    }

                    // Cash drawers receive the staff list from the step above, so this must follow
                    // staff; listNewStaff is null when the payload had no staff changes.
                    if (cloudData.CashDrawers != null && cloudData.CashDrawers.Count > 0)
                    {
                        await syncDataService.ApplyStaffCashDrawerUpdates(cloudData.CashDrawers, listNewStaff);
                    }
                    #endregion

                    #region Setting Store Taxes Information
                    List<StoreTax> listNewTax = null;
                    if (cloudData.StoreTaxes != null && cloudData.StoreTaxes.Count > 0)
                    {
                        listNewTax = await syncDataService.ApplyStoreTaxUpdates(cloudData.StoreTaxes);
                    }
                    #endregion

                    #region Setting Printers Information
                    List<Printer> listNewPrinter = null;
                    if (cloudData.Printers != null && cloudData.Printers.Count > 0)
                    {
                        listNewPrinter = await syncDataService.ApplyStorePrinterUpdates(cloudData.Printers);
                    }
                    #endregion

                    #region Setting Dine In Tables Information
                    List<DineInTableGroup> listNewTableGroup = null;

                    if (cloudData.DineInTableGroups != null && cloudData.DineInTableGroups.Count > 0)
                    {
                        listNewTableGroup = await syncDataService.ApplyDineInTableGroupUpdates(cloudData.DineInTableGroups);
                    }

                    List<ZALVALIN.Domain.Common.Entities.Desktop.Feature> listNewTableFeature = null;
                    if (cloudData.DineInTableFeatures != null && cloudData.DineInTableFeatures.Count > 0)
                    {
                        listNewTableFeature = await syncDataService.ApplyDineInTableFeatureUpdates(cloudData.DineInTableFeatures);
                    }

                    List<ZALVALIN.Domain.Common.Entities.Desktop.DineInTable> listNewTable = null;
                    if (cloudData.DineInTables != null && cloudData.DineInTables.Count > 0)
                    {
                        // Tables take the new groups, and the feature mapping below takes both new
                        // tables and new features, so groups and features must be applied first.
                        listNewTable = await syncDataService.ApplyDineInTableUpdates(cloudData.DineInTables, listNewTableGroup);
                    }

                    if (cloudData.DineInTableFeaturesMapping != null && cloudData.DineInTableFeaturesMapping.Count > 0)
                    {
                        // Same method name as the feature step above, called here with the mapping
                        // list plus the new tables and features.
                        await syncDataService.ApplyDineInTableFeatureUpdates(cloudData.DineInTableFeaturesMapping, listNewTable, listNewTableFeature);
                    }


                    if (cloudData.DineInTableTableShapeSideMapping != null && cloudData.DineInTableTableShapeSideMapping.Count > 0)
                    {
                        // Shape side mappings need only the new tables from the step above.
                        await syncDataService.ApplyDineInTableShapeSideUpdates(cloudData.DineInTableTableShapeSideMapping, listNewTable);
                    }


                    #endregion

                    #region Setting Catalog Items
                    List<ZALVALIN.Domain.Common.Entities.Desktop.ItemGroup> listNewGroup = null;
                    if (cloudData.ItemGroups != null && cloudData.ItemGroups.Count > 0)
                    {
                        listNewGroup = await syncDataService.ApplyItemGroupUpdates(cloudData.ItemGroups);
                    }

                    #region Setting Discount Information & Discount Acess Level Information
                    List<ZALVALIN.Domain.Common.Entities.Desktop.Discount> listNewDiscount = null;
                    if (cloudData.Discount != null && cloudData.Discount.Count > 0)
                    {
                        listNewDiscount = await syncDataService.ApplyDiscountUpdates(cloudData.Discount);
                    }
                    if (cloudData.DiscountAccessLevel != null && cloudData.DiscountAccessLevel.Count > 0)
                    {
                        // Access levels take the discounts returned just above.
                        await syncDataService.ApplyDiscountAccessLevelUpdates(cloudData.DiscountAccessLevel, listNewDiscount);

                    }
                    #endregion

                    #region  Setting Normal Items
                    List<ZALVALIN.Domain.Common.Entities.Desktop.Item> listNewItem = null;
                    if (cloudData.Items != null && cloudData.Items.Count > 0)
                    {
                        // Items take the new item groups, and every item sub-section below takes
                        // listNewItem.
                        listNewItem = await syncDataService.ApplyItemUpdates(cloudData.Items, listNewGroup);
                    }

                    if (cloudData.ItemPrices != null && cloudData.ItemPrices.Count > 0)
                    {
                        await syncDataService.ApplyItemPriceUpdates(cloudData.ItemPrices, listNewItem);
                    }

                    if (cloudData.ItemMeasurementTypeNumbers != null && cloudData.ItemMeasurementTypeNumbers.Count > 0)
                    {
                        await syncDataService.ApplyNumbersItemUpdates(cloudData.ItemMeasurementTypeNumbers, listNewItem);
                    }
                    if (cloudData.ItemMeasurementTypeSizes != null && cloudData.ItemMeasurementTypeSizes.Count > 0)
                    {
                        await syncDataService.ApplySizeItemUpdates(cloudData.ItemMeasurementTypeSizes, listNewItem);
                    }

                    if (cloudData.ItemMeasurementTypeScales != null && cloudData.ItemMeasurementTypeScales.Count > 0)
                    {
                        await syncDataService.ApplyScaleItemUpdates(cloudData.ItemMeasurementTypeScales, listNewItem);
                    }

                    if (cloudData.ItemMeasurementTypeWeights != null && cloudData.ItemMeasurementTypeWeights.Count > 0)
                    {
                        await syncDataService.ApplyWeightItemUpdates(cloudData.ItemMeasurementTypeWeights, listNewItem);
                    }

                    if (cloudData.ItemPrinters != null && cloudData.ItemPrinters.Count > 0)
                    {
                        // Printers and taxes were applied in earlier regions, so their new lists
                        // are ready for these item links.
                        await syncDataService.ApplyItemPrinterUpdates(cloudData.ItemPrinters, listNewItem, listNewPrinter);
                    }

                    if (cloudData.ItemTaxes != null && cloudData.ItemTaxes.Count > 0)
                    {
                        await syncDataService.ApplyItemTaxUpdates(cloudData.ItemTaxes, listNewItem, listNewTax);
                    }
                    List<ZALVALIN.Domain.Common.Entities.Desktop.ItemModifier> listNewModifier = null;
                    if (cloudData.ItemModifiers != null && cloudData.ItemModifiers.Count > 0)
                    {
                        listNewModifier = await syncDataService.ApplyItemModifiersUpdates(cloudData.ItemModifiers, listNewItem);
                    }
                    if (cloudData.ItemModifiersChoices != null && cloudData.ItemModifiersChoices.Count > 0)
                    {
                        // Choices attach to the modifiers returned just above.
                        await syncDataService.ApplyItemModifierChoicesUpdates(cloudData.ItemModifiersChoices, listNewModifier);
                    }

                    #endregion

                    #region  Setting Pizza Size Items

                    List<ZALVALIN.Domain.Common.Entities.Desktop.PizzaSize> listNewPizzaSize = null;
                    if (cloudData.PizzaSizes != null && cloudData.PizzaSizes.Count > 0)
                    {
                        listNewPizzaSize = await syncDataService.ApplyPizzaSizesUpdates(cloudData.PizzaSizes);
                    }

                    List<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsSize> listNewToppingsSize = null;
                    if (cloudData.ToppingsSize != null && cloudData.ToppingsSize.Count > 0)
                    {
                        // Toppings sizes take the pizza sizes returned just above.
                        listNewToppingsSize = await syncDataService.ApplyToppingsSizeUpdates(cloudData.ToppingsSize, listNewPizzaSize);
                    }
                    #endregion

                    #region  Setting Toppings Items

                    List<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsGroup> listNewToppingsGroup = null;
                    if (cloudData.ToppingsGroup != null && cloudData.ToppingsGroup.Count > 0)
                    {
                        listNewToppingsGroup = await syncDataService.ApplyToppingsGroupUpdates(cloudData.ToppingsGroup);
                    }

                    List<ZALVALIN.Domain.Common.Entities.Desktop.Toppings> listNewToppings = null;
                    if (cloudData.Toppings != null && cloudData.Toppings.Count > 0)
                    {
                        listNewToppings = await syncDataService.ApplyToppingsUpdates(cloudData.Toppings, listNewToppingsGroup);
                    }


                    List<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsDetail> listNewToppingsDetail = null;
                    if (cloudData.ToppingsDetail != null && cloudData.ToppingsDetail.Count > 0)
                    {
                        // Toppings details combine three earlier lists (toppings, toppings sizes
                        // and pizza sizes), so all three regions must run first.
                        listNewToppingsDetail = await syncDataService.ApplyToppingsDetailUpdates(cloudData.ToppingsDetail, listNewToppings, listNewToppingsSize, listNewPizzaSize);
                    }
                    #endregion

                    #region  Setting Pizza Items

                    List<ZALVALIN.Domain.Common.Entities.Desktop.Pizza> listNewPizzas = null;
                    if (cloudData.Pizzas != null && cloudData.Pizzas.Count > 0)
                    {
                        // Pizzas take both the new items and the new pizza sizes.
                        listNewPizzas = await syncDataService.ApplyPizzasUpdates(cloudData.Pizzas, listNewItem, listNewPizzaSize);
                    }
                    #endregion

                    #region  Setting Pizza Toppings Items

                    List<ZALVALIN.Domain.Common.Entities.Desktop.PizzaToppings> listNewPizzaToppings = null;
                    if (cloudData.PizzaToppings != null && cloudData.PizzaToppings.Count > 0)
                    {
                        // Pizza toppings take the new items and the toppings details from the
                        // toppings region.
                        listNewPizzaToppings = await syncDataService.ApplyPizzaToppingsUpdates(cloudData.PizzaToppings, listNewItem, listNewToppingsDetail);
                    }

                    #endregion

                    #region Setting Stations Information
                    List<ZALVALIN.Domain.Common.Entities.Desktop.Station> listNewStations = null;
                    if (cloudData.Stations != null && cloudData.Stations.Count > 0)
                    {
                        // Only the first station flagged isServer is used. Its IP and UDID are
                        // copied onto every station in the payload before saving, so stations A
                        // (server, IP x) and B are both saved with IP x. With no server station,
                        // stations are saved as received and no server fields are reported.
                        var serverStation = cloudData.Stations.Where(x => x.isServer).FirstOrDefault();
                        if (serverStation != null)
                        {
                            responseData.serverIP = serverStation.serverIP;
                            responseData.serverUDID = serverStation.ServerUDID;
                            cloudData.Stations.ForEach(x => { x.serverIP = serverStation.serverIP; x.ServerUDID = serverStation.ServerUDID; });
                        }
                        listNewStations = await syncDataService.ApplyStationUpdates(cloudData.Stations);
                    }
                    #endregion
                    #endregion

                    // Runs once, after every section; status becomes true only if no call above
                    // threw.
                    await syncDataService.CommitCloudUpdates();
                    respose.status = true;
                    respose.data = responseData;
                }

            }
            return respose;

        }


        [HttpPost("GetStationInfo")]
        public async Task<IActionResult> GetStationInfo([FromBody] string syncId)
        {
            // The request body is a JSON string literal holding the sync id, and status is true
            // for any returned value, including null.
            var data = await syncDataService.GetStationInfo(syncId);
            this.PrepareResopnse<Station>(data, true, "Station Info fetched successfully");
            return Ok(response);
        }

        [HttpPost("UpdateStationInfo")]
        public async Task<IActionResult> UpdateStationInfo(ActivateStoreStationRequest stationInfo)
        {
            // The service's own response object is returned unchanged, just as in
            // UpdateOnStationReset below.
            response = await syncDataService.UpdateStationInfo(stationInfo);
            return Ok(response);
        }


        [HttpPost("UpdateOnStationReset")]
        public async Task<IActionResult> UpdateOnStationReset(ActivateStoreStationRequest stationInfo)
        {
            response = await syncDataService.UpdateOnStationReset(stationInfo);
            return Ok(response);
        }

       }
}
