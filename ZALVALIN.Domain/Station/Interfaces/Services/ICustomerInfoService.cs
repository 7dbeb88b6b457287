/*
 * Contract for customer data. It reads basic info, delivery addresses, historic info and top
 * orders, mostly in two forms: locally by customer id or phone, and from the cloud by store id,
 * module id and phone. It also updates basic info and reads one order's delivery info.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;
using CustomerDeliveryAddress = ZALVALIN.Domain.Desktop.Models.CustomerDeliveryAddress;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface ICustomerInfoService
    {
        Task<RequestResponse<CustomerInfo>> GetBasicInfoCloud(string storeId, string moduleId, string phone);
        Task<RequestResponse<CustomerInfo>> GetBasicInfo(string phone);
        Task<RequestResponse<List<CustomerDeliveryAddress>>> GetDeliveryAddress(int customerId);
        Task<RequestResponse<CustomerHistoricInfo>> GetHistoricInfo(int customerId);
        Task<RequestResponse<CustomerHistoricInfo>> GetHistoricInfoCloud(string storeId, string moduleId, string phone);
        Task<RequestResponse<CustomerInfo>> UpdateBasicInfo(CustomerInfo basicInfo);
        Task<RequestResponse<List<OrderDetails>>> GetTopOrders(int customerId);
        Task<RequestResponse<List<OrderDetails>>> GetTopOrdersCloud(string storeId, string moduleId, string phone);
        Task<RequestResponse<OrderDeliveryInfo>> GetOrderCustomerInfo(int orderId);
    }
}
