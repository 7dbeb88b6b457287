/*
 * Declares asynchronous recipe calls scoped by storeId. GetAll pages by search text, page number
 * and a nullable page size.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IItemRecipeHttpService
{
    Task<RequestResponse<ItemRecipeViewModel>> GetAll(string storeId, string searchText, int pageNo, int? pageSize);
    /// <summary>
    /// Get, Insert and Update each work with a list of ItemRecipe, not a single entry.
    /// </summary>
    Task<RequestResponse<List<ItemRecipe>>> Get(string storeId, string id);
    Task<RequestResponse<ItemRecipeViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(string storeId, List<ItemRecipe> Model);
    Task<RequestResponse<ItemRecipeViewModel>> Edit(string storeId, string id);
    Task<RequestResponse> Update(string storeId, List<ItemRecipe> Model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
