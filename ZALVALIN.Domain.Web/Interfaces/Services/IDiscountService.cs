/*
 * Declares the discount contract: store-scoped asynchronous listing, fetch, create, edit, insert,
 * update, status and delete calls, plus sync members that return entity lists from the Desktop
 * namespace. Mutations take both a store id and a user id and report through RequestResponse,
 * while AddDiscount and AddDefaultDiscount return the cloud StoreDiscount entity instead. IsEqual
 * and the synchronous Update work on access level data given as ItemCollection lists, next to
 * existing StoreDiscountAccessLevel rows.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IDiscountService
    {
        Task<StoreDiscount> AddDiscount(string name, decimal rate, int rateType, int discountType, int storeId, int userId);

        Task<StoreDiscount> AddDefaultDiscount(decimal rate, int storeId, int userId);

        /// <summary>
        /// pageSize is nullable, so callers may omit it; how a null is handled is left to the
        /// implementation.
        /// </summary>
        Task<DiscountViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<Discount> Get(int storeId, int id);

        Task<DiscountViewModel> Create(int storeId);

        Task<RequestResponse> Insert(int storeId, int userId, Discount Model);

        Task<DiscountViewModel> Edit(int storeId, int id);

        Task<RequestResponse> Update(int storeId, int userId, int id, Discount Model);

        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);

        Task<RequestResponse> Delete(int storeId, int userId, int id);

        Task<List<Common.Entities.Desktop.Discount>> SyncStoreDiscount(int storeId);

        Task<List<Common.Entities.Desktop.DiscountAccessLevel>> SyncDiscountAccessLevel(int storeId);

        /// <summary>
        /// IsEqual is synchronous and gives its result twice: as the bool return and through the
        /// out list of four-value tuples, which the implementation must assign before returning.
        /// </summary>
        bool IsEqual(int discountId, int createdBy, DateTime createdOn, List<ItemCollection> listModel, List<StoreDiscountAccessLevel> listExisting, out List<Tuple<int, string, string, string>> difference);

        /// <summary>
        /// item is passed by ref, so an implementation can replace the caller's StoreDiscount
        /// variable rather than only change its fields.
        /// </summary>
        void Update(ref StoreDiscount item, int createdBy, DateTime createdOn, List<ItemCollection> listModel);

        /// <summary>
        /// FinalizeSync returns a ValueTask, which must be awaited at most once.
        /// </summary>
        ValueTask FinalizeSync();

        Task<RequestResponse> ResetSync();

        Task<List<Common.Entities.Desktop.Discount>> GetUpdates(int storeId);

        Task<List<Common.Entities.Desktop.DiscountAccessLevel>> GetUpdatesDiscountAccessLevel(int storeId);
    }
}
