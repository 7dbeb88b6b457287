/*
 * Declares purchase order receiving: a store-scoped list of ItemCollection entries, a single order
 * lookup, and an Insert that takes the order id as well as the InventoryPurchaseOrder model.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IInventoryReceivePurchaseOrderService
    {
        Task<List<ItemCollection>> GetAll(int storeId);
        Task<InventoryPurchaseOrder> Get(int storeId, int id);
        Task<RequestResponse> Insert(int storeId, int userId, int id, InventoryPurchaseOrder Model);
    }
}
