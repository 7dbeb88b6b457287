/*
 * Declares purchase order operations: a paged list with an optional pageSize, Create and Edit view
 * models, and Insert and Update that take vendorId separately from the order model. Status change
 * and delete are keyed by store and order id only.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IInventoryPurchaseOrderService
    {
        Task<InventoryPurchaseOrderViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<InventoryPurchaseOrder> Get(int storeId, int id);

        Task<InventoryPurchaseOrderViewModel> Create(int storeId);

        Task<RequestResponse> Insert(int storeId, int userId, int vendorId, InventoryPurchaseOrder Model);

        Task<InventoryPurchaseOrderViewModel> Edit(int storeId, int id);

        /// <summary>
        /// In Update, id comes before vendorId, while Insert has only vendorId after userId; all
        /// are ints, so the order must be kept by hand.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, int id, int vendorId, InventoryPurchaseOrder Model);

        Task<RequestResponse> UpdateStatus(int storeId, int id);

        Task<RequestResponse> Delete(int storeId, int id);
    }
}
