/*
 * Declares store-scoped CRUD for inventory groups; every member takes a storeId, Insert also takes
 * a userId, and GetCollection returns ItemCollection entries rather than the group model.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IInventoryGroupService
    {
        Task<List<InventoryGroup>> GetAll(int storeId);

        Task<InventoryGroup> Get(int storeId, int id);

        Task<RequestResponse> Insert(InventoryGroup model, int storeId, int userId);

        /// <summary>
        /// Update, UpdateStatus and Delete take no userId, unlike Insert.
        /// </summary>
        Task<RequestResponse> Update(InventoryGroup model, int id, int storeId);

        Task<RequestResponse> UpdateStatus(int storeId, int id);

        Task<RequestResponse> Delete(int storeId, int id);

        Task<List<ItemCollection>> GetCollection(int storeId);
    }
}
