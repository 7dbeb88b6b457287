/*
 * Client for the Customer controller: it looks up a customer's basic info, delivery addresses,
 * history and top orders, updates basic info, and fetches the customer details for an order.
 * Lookups come in two forms: plain ones keyed by phone, customer id or order id, and ...Cloud ones
 * that send phone, storeId, and moduleId under the key "identity". Every method first reloads the
 * account service's current headers into headerList, so the login headers must be set there
 * beforehand. CustomerInfo and CustomerDeliveryAddress are aliased to the Desktop.Models types, so
 * those are the types these requests return and accept.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;
using CustomerDeliveryAddress = ZALVALIN.Domain.Desktop.Models.CustomerDeliveryAddress;

namespace ZALVALIN.Services.Station
{
    public class CustomerInfoService : BaseHttpService, ICustomerInfoService
    {
        /// <summary>
        /// Supplies the headers for each call; this service never builds its own.
        /// </summary>
        private readonly IAccountService accountService;

        public CustomerInfoService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appsettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appsettings, appSettingsOld, "Customer")
        {
            this.accountService = accountService;
        }

        public Task<RequestResponse<CustomerInfo>> GetBasicInfoCloud(string storeId, string moduleId, string phone)
        {
            // moduleId travels under the query key "identity", not under its own name. phone and
            // storeId take their keys from nameof, so renaming those parameters would rename the
            // query keys sent.
            var param = new Dictionary<string, string>
            {
                { nameof(phone), phone },
                { nameof(storeId), storeId },
                { "identity", moduleId }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<CustomerInfo>>(param, SetEndPoint("GetBasicInfoCloud"), headers: headerList);
        }

        public Task<RequestResponse<CustomerInfo>> GetBasicInfo(string phone)
        {
            var param = new Dictionary<string, string>
            {
                { nameof(phone), phone }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<CustomerInfo>>(param, SetEndPoint("GetBasicInfo"), headers: headerList);
        }

        public Task<RequestResponse<List<CustomerDeliveryAddress>>> GetDeliveryAddress(int customerId)
        {
            var param = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<CustomerDeliveryAddress>>>(param, SetEndPoint("GetDeliveryAddress"), headers: headerList);
        }

        public Task<RequestResponse<CustomerHistoricInfo>> GetHistoricInfo(int customerId)
        {
            var param = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<CustomerHistoricInfo>>(param, SetEndPoint("GetHistoricInfo"), headers: headerList);
        }

        public Task<RequestResponse<CustomerHistoricInfo>> GetHistoricInfoCloud(string storeId, string moduleId, string phone)
        {
            // Sends the same three query keys as GetBasicInfoCloud, but "phone" is written as a
            // literal here, so renaming the parameter would not change this key.
            var param = new Dictionary<string, string>
            {
                { "phone", phone },
                { nameof(storeId), storeId },
                { "identity", moduleId }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<CustomerHistoricInfo>>(param, SetEndPoint("GetHistoricInfoCloud"), headers: headerList);
        }

        public Task<RequestResponse<CustomerInfo>> UpdateBasicInfo(CustomerInfo basicInfo)
        {
            headerList = accountService.GetHeaders();
            // Posts the whole CustomerInfo object as the body and expects a CustomerInfo back in
            // the response.
            return httpService.PostItemAsync<RequestResponse<CustomerInfo>, CustomerInfo>(basicInfo, headerList, SetEndPoint("UpdateBasicInfo"));
        }

        public Task<RequestResponse<List<OrderDetails>>> GetTopOrders(int customerId)
        {
            // nameof(customerId) yields "customerId", the same key that GetDeliveryAddress and
            // GetHistoricInfo write as a literal.
            var param = new Dictionary<string, string>
            {
                { nameof(customerId), customerId.ToString() }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<OrderDetails>>>(param, SetEndPoint("GetTopOrders"), headers: headerList);
        }

        public Task<RequestResponse<List<OrderDetails>>> GetTopOrdersCloud(string storeId, string moduleId, string phone)
        {
            var param = new Dictionary<string, string>
            {
                { nameof(phone), phone },
                { nameof(storeId), storeId},
                { "identity", moduleId}
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<OrderDetails>>>(param, SetEndPoint("GetTopOrdersCloud"), headers: headerList);
        }

        public Task<RequestResponse<OrderDeliveryInfo>> GetOrderCustomerInfo(int orderId)
        {
            // Keyed by order id rather than customer id, and the result type is OrderDeliveryInfo.
            var param = new Dictionary<string, string>
            {
                { "orderId", orderId.ToString() }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<OrderDeliveryInfo>>(param, SetEndPoint("GetOrderCustomerInfo"), headers: headerList);
        }
    }
}
