/*
 * Declares customer lookups and updates. Local forms are keyed by customer id or phone, and basic
 * info, history and top orders also have cloud forms keyed by store id, identity and phone. The
 * aliases bind CustomerInfo and CustomerDeliveryAddress to the Desktop.Models types, so these
 * signatures use the models rather than the entities of the same name.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;
using CustomerDeliveryAddress = ZALVALIN.Domain.Desktop.Models.CustomerDeliveryAddress;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ICustomerInfoService
    {
        Task<CustomerInfo> GetBasicInfo(string phone);
        Task<CustomerInfo> GetBasicInfoCloud(string storeId, string identity, string phone);

        Task<List<CustomerDeliveryAddress>> GetDeliveryAddress(int customerId);
        /// <summary>
        /// This overload returns one address matched by phone and address text, rather than a list
        /// for a customer id.
        /// </summary>
        Task<CustomerDeliveryAddress> GetDeliveryAddress(string phone, string address);

        Task<CustomerHistoricInfo> GetHistoricInfo(int customerId);
        Task<CustomerHistoricInfo> GetHistoricInfoCloud(string storeId, string identity, string phone);

        Task UpdateBasicInfo(CustomerInfo basicInfo);
        Task UpdateCustomerDeliveryAddress(CustomerDeliveryAddress address);
        Task<List<OrderDetails>> GetTopOrders(int customerId);
        Task<List<OrderDetails>> GetTopOrdersCloud(string storeId, string identity, string phone);


        //local
        Task<OrderDeliveryInfo> GetOrderCustomerInfo(int orderId);
    }
}
