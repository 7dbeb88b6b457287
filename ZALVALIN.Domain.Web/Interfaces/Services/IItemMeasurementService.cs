/*
 * Declares item measurement handling: a list that takes no store id, a synchronous Insert and
 * Update that act on a StoreItem passed by ref, per-item fetch, delete, size and price lookups, a
 * synchronous comparison, and sync members driven by caller-supplied functions.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemMeasurementService
    {
        Task<List<ItemCollection>> GetAll();

        /// <summary>
        /// item is passed by ref, so an implementation can replace the caller's StoreItem variable.
        /// </summary>
        void Insert(ref StoreItem item, List<MeasurementTypeBaseViewModel> listMeasurement);

        Task<List<MeasurementTypeBaseViewModel>> Get(int storeId, int itemId);

        Task Delete(int storeId, int itemId);

        Task<List<ItemCollection>> GetSize(int storeId, int itemId);

        Task<decimal> GetAllDayPrice(int storeId, int itemId, int? sizeId);

        Task<StoreItem> GetBasicDetails(int storeId, int itemId);

        /// <summary>
        /// listExisting is typed as EntityBase, not as a specific row type; the out difference list
        /// must be assigned before IsEqual returns.
        /// </summary>
        bool IsEqual(int itemId, int createdBy, DateTime createdOn, List<MeasurementTypeBaseViewModel> listModel, List<EntityBase> listExisting, out List<Tuple<int, string, string, string>> difference);

        void Update(ref StoreItem item, int createdBy, DateTime createdOn, List<MeasurementTypeBaseViewModel> listModel);

        /// <summary>
        /// FinalizeSync and ResetSync take a function from ISyncEntity to ISyncEntity, so the
        /// caller decides how each entity is transformed.
        /// </summary>
        ValueTask FinalizeSync(Func<ISyncEntity, ISyncEntity> finalizeSync);

        Task<RequestResponse> ResetSync(Func<ISyncEntity, ISyncEntity> resetSync);

        Task<List<EntityBaseClient>> GetUpdates(int storeId);
    }
}
