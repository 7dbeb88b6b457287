/*
 * Declares customer lookups keyed by store and phone number: basic info, delivery info, every
 * delivery address and top orders.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ICustomerService
    {
        Task<CustomerInfo> GetCustomerBasicDetail(int storeId, string phone); 
        Task<OrderDeliveryInfo> GetCustomerInfo(int storeId, string phone);
        Task<List<OrderDeliveryInfo>> GetAllDeliveryAddress(int storeId, string phone);
        Task<List<Order>> GetTopOrders(int storeId, string phone);
    }
}
