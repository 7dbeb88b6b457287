/*
 * Declares create, read, update and delete for deal item groups in a store, using DealItemGroup
 * models rather than entities. It also declares a status change by id and a selection list as
 * ItemCollection.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IDealItemGroupService
    {
        Task<List<DealItemGroup>> GetAll(int storeId);
        Task<DealItemGroup> Get(int storeId, int id);
        Task<RequestResponse> Insert(DealItemGroup model, int storeId, int userId);
        /// <summary>
        /// Takes id before storeId, the reverse of Get and Delete; both are int, so swapped
        /// arguments still compile.
        /// </summary>
        Task<RequestResponse> Update(DealItemGroup model, int id, int storeId);
        Task<RequestResponse> UpdateStatus(int storeId, int id);
        Task<RequestResponse> Delete(int storeId, int id);
        Task<List<ItemCollection>> GetCollection(int storeId);
    }
}
