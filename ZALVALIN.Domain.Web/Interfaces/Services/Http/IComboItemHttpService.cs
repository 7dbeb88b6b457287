/*
 * Declares asynchronous combo-item calls, each scoped by a storeId string. Get returns a
 * ComboItemDetailsViewModel directly, not wrapped in RequestResponse like the other three members.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IComboItemHttpService
{
    Task<RequestResponse<ComboCreateViewModel>> GetCreate(string storeId);
    Task<RequestResponse<ComboItemRow>> Add(string storeId, string itemId);
    Task<RequestResponse> Insert(string storeId, ComboItemInsertModel Model);
    Task<ComboItemDetailsViewModel> Get(string storeId, string id);
}
