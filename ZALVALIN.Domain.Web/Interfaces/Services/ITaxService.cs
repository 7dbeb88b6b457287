/*
 * Declares store tax management: creating a named tax or a default one, lookup lists, view-model
 * reads, and insert, update, status and delete calls answered with RequestResponse. Editing uses
 * the cloud StoreTax, while the sync calls return the desktop StoreTax through the DesktopEntities
 * alias.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using DesktopEntities = ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ITaxService
    {
        Task<StoreTax> Add(string name, decimal rate, int rateType, int storeId, int userId);

        /// <summary>
        /// Unlike Add, AddDefault takes only the rate and no name or rate type.
        /// </summary>
        Task<StoreTax> AddDefault(decimal rate, int storeId, int userId);

        /// <summary>
        /// To get the taxes
        /// </summary>
        Task<List<ItemCollection>> GetTaxesColletion(int storeId);

        Task<TaxViewModel> GetAll(int storeId);

        Task<TaxViewModel> Get(int storeId, int id);

        Task<RequestResponse> Insert(int storeId, int userId, StoreTax Model);

        /// <summary>
        /// Update takes the tax id separately from the model.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, int id, StoreTax Model);

        Task<RequestResponse> UpdateStatus(int storeId, int id, int userId);

        Task<RequestResponse> Delete(int storeId, int id, int userId);

        /// <summary>
        /// To get list of Store Tax to sync
        /// </summary>
        /// <returns></returns>
        Task<List<DesktopEntities.StoreTax>> Sync(int storeId);

        ValueTask FinalizeSync(int storeId);

        Task<RequestResponse> ResetSync(int storeId);

        /// <summary>
        /// GetUpdates returns the same desktop type as Sync.
        /// </summary>
        Task<List<DesktopEntities.StoreTax>> GetUpdates(int storeId);
    }
}
