/*
 * Order reporting for a store: one order looked up by number and date, saving data sent by a
 * client with a bool outcome, and a paged list or single lookup that takes an isOnline flag.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IOrderReportService
    {
        Task<Order> GetOrder(int storeId, string orderNo, DateTime orderDate);
        Task<bool> SaveOrder(int storeId, ClientData data);
        /// <summary>
        /// pageSize is nullable, so a caller can leave it out instead of passing a number.
        /// </summary>
        Task<AllOrderViewModel> GetAll(int storeId, bool isOnline, string searchText, int pageNo, int? pageSize);
        Task<OrderViewModel> Get(int storeId, int id, bool isOnline);
    }
}
