/*
 * Contract for moving data between a desktop store station and the cloud. It covers pulling master
 * data and incremental cloud updates, downloading images, pushing settled orders, reporting
 * unsynced orders, and reading or updating station identity. The Apply methods write one entity
 * kind each. Many of them return the records they newly added, and later Apply calls take those
 * lists as parameters, so the order of calls follows the parameter types.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.ViewModels;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ISyncDataService
    {
        Task<RequestResponse<CloudData>> GetMasterData(string storeId, string token);
        Task<bool> SaveMasterData(string storeId, CloudData data, string imagesRoot);
        /// <summary>
        /// This overload returns a Task; the overload with a module id returns a ValueTask, which
        /// must be awaited only once.
        /// </summary>
        Task DownloadImages(string storeId, List<ImageDownload> imagePlayload, string downloadLocation);
        ValueTask DownloadImages(string storeId, string ModuelId, List<ImageDownload> imagePlayload, string downloadLocation);
        Task<RequestResponse> SyncCloudOnSettleOrder(SyncOrderRequest syncOrderRequest);
        Task<ModuleStation> UpdateStationIdentity(Models.ActivateStoreStationRequest station);
        Task<Order> GetOrder(int orderId);
        /// <summary>
        /// Takes both the local staff access id and its sync id.
        /// </summary>
        Task<bool> HasUnSyncedOrders(int staffAccessId, string staffAccessSyncId);
        Task<int> GetOrderNotSyncCount(int staffAccessId);
        /// <summary>
        /// Takes no staff id, unlike the overload above it.
        /// </summary>
        Task<int> GetOrderNotSyncCount();
        /// <summary>
        /// Takes the staff id as a string, while the count methods above take it as an int.
        /// </summary>
        Task<List<Models.OrderDetails>> GetMyOrders(string staffAccessId);
        Task<List<Models.OrderDetails>> GetAllOrders();
        Task RemoveSyncDetails();
        Task<bool> RemoveOrder(int orderId, string staffAccessId);
        Task<SyncDetails> GetSyncDetails();
        Task<SyncDismissDetails> GetSyncDismissDetails(int staffAccessId, string staffAccessSyncId);
        /// <summary>
        /// Returns a ValueTask, so await its result only once.
        /// </summary>
        ValueTask<SyncDetails> GetSyncDetailsFromCloud(string StoreSyncId, string Identity);
        Task<RequestResponse<CloudData>> GetCloudUpdates(string StoreSyncId, string Identity);
        Task<List<CloudUpdatesEntity>> GetCloudUpdatesEntities(string StoreSyncId, string SyncId);
        Task<RequestResponse> SetSyncInProgress(string StoreSyncId, string Identity, string staffAccessId);
        Task<RequestResponse> FinalizeSync(string StoreSyncId, string Identity, string staffAccessId);
        Task<Common.Entities.Desktop.Station> GetStationInfo(string syncId);
        Task<RequestResponse> UpdateStationInfo(Models.ActivateStoreStationRequest stationInfo);
        Task<RequestResponse> UpdateOnStationReset(Models.ActivateStoreStationRequest stationInfo);
        Task CommitCloudUpdates();

        #region Apply cloud updates
        /// <summary>
        /// Parameter types fix the order of calls: ApplyItemUpdates takes the List&lt;ItemGroup&gt;
        /// that ApplyItemGroupUpdates returns, and ApplyItemPriceUpdates takes the List&lt;Item&gt;
        /// from ApplyItemUpdates. Store updates arrive as a single record rather than a list.
        /// </summary>
        Task ApplyStoreUpdates(Store item);
        Task<List<StaffAccess>> ApplyStaffUpdates(List<StaffAccess> listRecord);
        /// <summary>
        /// listNewStaff has the type ApplyStaffUpdates returns, so staff are applied before cash
        /// drawers.
        /// </summary>
        Task ApplyStaffCashDrawerUpdates(List<CashDrawer> listRecord, List<StaffAccess> listNewStaff);
        Task<List<Discount>> ApplyDiscountUpdates(List<Discount> listRecord);
        Task<List<DiscountAccessLevel>> ApplyDiscountAccessLevelUpdates(List<DiscountAccessLevel> listRecord, List<Discount> listNewDiscount);
        Task<List<ItemGroup>> ApplyItemGroupUpdates(List<ItemGroup> listRecord);
        Task<List<DineInTableGroup>> ApplyDineInTableGroupUpdates(List<DineInTableGroup> listRecord);
        /// <summary>
        /// This overload takes and returns Feature records. The DineInTableFeature overload below
        /// needs both these new features and the new tables, so it runs after this call and after
        /// ApplyDineInTableUpdates.
        /// </summary>
        Task<List<Feature>> ApplyDineInTableFeatureUpdates(List<Feature> listRecord);
        Task<List<DineInTable>> ApplyDineInTableUpdates(List<DineInTable> listRecord, List<DineInTableGroup> listNewGroup);
        Task ApplyDineInTableFeatureUpdates(List<DineInTableFeature> listRecord, List<DineInTable> listNewTable, List<Feature> listNewFeature);
        Task ApplyDineInTableShapeSideUpdates(List<DineInTableShapeSide> listRecord, List<DineInTable> listNewTable);
        Task<List<StoreTax>> ApplyStoreTaxUpdates(List<StoreTax> listRecord);
        Task<List<Printer>> ApplyStorePrinterUpdates(List<Printer> listRecord);
        Task<List<Item>> ApplyItemUpdates(List<Item> listRecord, List<ItemGroup> listNewGroup);
        Task ApplyItemPriceUpdates(List<ItemPrice> listRecord, List<Item> listNewItem);
        Task ApplyNumbersItemUpdates(List<ItemMeasurementTypeNumber> listRecord, List<Item> listNewItem);
        Task ApplySizeItemUpdates(List<ItemMeasurementTypeSize> listRecord, List<Item> listNewItem);
        Task ApplyScaleItemUpdates(List<ItemMeasurementTypeScale> listRecord, List<Item> listNewItem);
        Task ApplyWeightItemUpdates(List<ItemMeasurementTypeWeight> listRecord, List<Item> listNewItem);
        Task ApplyItemPrinterUpdates(List<ItemPrinter> listRecord, List<Item> listNewItem, List<Printer> listNewPrinter);
        Task ApplyItemTaxUpdates(List<ItemTax> listRecord, List<Item> listNewItem, List<StoreTax> listNewTax);
        Task<List<ItemModifier>> ApplyItemModifiersUpdates(List<ItemModifier> listRecord, List<Item> listNewItem);
        Task ApplyItemModifierChoicesUpdates(List<ItemModifierChoice> listRecord, List<ItemModifier> listNewModifier);
        Task<List<PizzaSize>> ApplyPizzaSizesUpdates(List<PizzaSize> listRecord);
        Task<List<ToppingsSize>> ApplyToppingsSizeUpdates(List<ToppingsSize> listRecord, List<PizzaSize> listNewPizzaSize);
        Task<List<ToppingsGroup>> ApplyToppingsGroupUpdates(List<ToppingsGroup> listRecord);
        Task<List<Toppings>> ApplyToppingsUpdates(List<Toppings> listRecord, List<ToppingsGroup> listNewToppingsGroup);
        /// <summary>
        /// Needs three earlier results: new toppings, topping sizes and pizza sizes.
        /// ApplyToppingsUpdates, ApplyToppingsSizeUpdates and ApplyPizzaSizesUpdates therefore come
        /// first.
        /// </summary>
        Task<List<ToppingsDetail>> ApplyToppingsDetailUpdates(List<ToppingsDetail> listRecord, List<Toppings> listNewToppings, List<ToppingsSize> listNewToppingsSize, List<PizzaSize> listNewPizzaSize);
        Task<List<Pizza>> ApplyPizzasUpdates(List<Pizza> listRecord, List<Item> listNewItem, List<PizzaSize> listNewPizzaSize);
        /// <summary>
        /// Takes the list that ApplyToppingsDetailUpdates returns, which puts it late in the pizza
        /// chain.
        /// </summary>
        Task<List<PizzaToppings>> ApplyPizzaToppingsUpdates(List<PizzaToppings> listRecord, List<Item> listNewItem, List<ToppingsDetail> listNewToppingDetails);
        Task<List<Common.Entities.Desktop.Station>> ApplyStationUpdates(List<Common.Entities.Desktop.Station> listRecord);
        #endregion
    }
}
