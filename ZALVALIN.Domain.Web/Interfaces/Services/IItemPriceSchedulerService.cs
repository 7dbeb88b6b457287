/*
 * Declares price schedule operations: paged listing, a Create view model, an Insert that takes a
 * whole list of PriceSchedule entries in one call, a single fetch, delete and status change.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemPriceSchedulerService
    {
        Task<PriceSchedulerViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<PriceSchedulerViewModel> Create(int storeId);

        /// <summary>
        /// Insert takes the model first, then storeId and userId.
        /// </summary>
        Task<RequestResponse> Insert(List<PriceSchedule> model, int storeId, int userId);

        Task<PriceSchedule> Get(int storeId, int id);

        Task<RequestResponse> Delete(int storeId, int id);

        Task<RequestResponse> UpdateStatus(int storeId, int id);
    }
}
