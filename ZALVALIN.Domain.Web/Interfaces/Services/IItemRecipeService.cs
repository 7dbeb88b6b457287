/*
 * Declares recipe operations where each item has a list of ItemRecipe entries: Get returns a list,
 * and Insert and Update each take a whole list in one call.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemRecipeService
    {
        Task<ItemRecipeViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<List<ItemRecipe>> Get(int storeId, int id);

        Task<ItemRecipeViewModel> Create(int storeId);

        /// <summary>
        /// Insert takes itemId as its own parameter, and Delete is keyed by itemId as well.
        /// </summary>
        Task<RequestResponse> Insert(int storeId, int userId, int itemId, List<ItemRecipe> Model);

        Task<ItemRecipeViewModel> Edit(int storeId, int id);

        Task<RequestResponse> Update(int storeId, int userId, int id, List<ItemRecipe> Model);

        Task<RequestResponse> UpdateStatus(int storeId, int id);

        Task<RequestResponse> Delete(int storeId, int itemId);
    }
}
