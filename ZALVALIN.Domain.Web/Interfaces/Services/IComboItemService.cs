/*
 * Declares combo item operations within a store: data for the create screen, inserting a combo for
 * a user, deleting one and fetching its details.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IComboItemService
    {
        Task<ComboCreateViewModel> GetCreate(int storeId);

        Task<RequestResponse> Insert(int storeId, int userId, ComboItemInsertModel Model);
        Task<RequestResponse> Delete(int storeId, int itemId);
        Task<ComboItemDetailsViewModel> Get(int storeId, int itemId);
    }
}
