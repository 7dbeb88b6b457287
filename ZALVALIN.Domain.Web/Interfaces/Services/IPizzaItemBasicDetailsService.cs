/*
 * Create, read, update, status change and delete for pizza item basic details in a store. Create
 * and Edit return view models, and the write calls return a RequestResponse.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaItemBasicDetailsService
    {
        Task<PizzaItemBasicDetailsViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);
        Task<PizzaItemBasicDetails> Get(int storeId, int id);
        Task<PizzaItemBasicDetailsViewModel> Create(int storeId);
        Task<RequestResponse> Insert(int storeId, int userId, PizzaItemBasicDetails Model);
        Task<PizzaItemBasicDetailsViewModel> Edit(int storeId, int id);
        /// <summary>
        /// Update takes the id apart from the Model, so the target record is named by the argument.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, int id, PizzaItemBasicDetails Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        /// <summary>
        /// Unlike Insert, Update and UpdateStatus, Delete takes no userId.
        /// </summary>
        Task<RequestResponse> Delete(int storeId, int id);
    }
}
