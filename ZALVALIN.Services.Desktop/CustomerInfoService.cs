/*
 * Serves desktop customer data from two sources. The local methods run named SQL queries on the
 * SQLite database, and the Cloud methods call the HTTP API with store and identity headers. The
 * Cloud methods map cloud entities into the same desktop models the local ones return, so callers
 * get one shape from either source. The two update methods load a record through a unit-of-work
 * repository, copy the editable fields onto it and call Complete to save. They do this only when a
 * matching record exists.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Services.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;
using CustomerDeliveryAddress = ZALVALIN.Domain.Desktop.Models.CustomerDeliveryAddress;
using Order = ZALVALIN.Domain.Common.Entities.Cloud.Order;
using OrderDeliveryInfo = ZALVALIN.Domain.Common.Entities.Desktop.OrderDeliveryInfo;

namespace ZALVALIN.Services.Desktop
{
    public class CustomerInfoService : ICustomerInfoService
    {
        private readonly ILocalDatabaseService localDbService;
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly ISqlQueryService sqlQueryService;
        private readonly IHttpClientService httpService;
        private readonly IHelperService helperService;
        public CustomerInfoService(IHttpClientService httpService,
            IUnitOfWorkDesktop unitOfWork,
            ILocalDatabaseService localDbService,
            ISqlQueryService sqlQueryService,
            IHelperService helperService)
        {
            this.httpService = httpService;
            this.unitOfWork = unitOfWork;
            this.localDbService = localDbService;
            this.sqlQueryService = sqlQueryService;
            this.helperService = helperService;
        }

        /// <summary>
        /// FindWithQueryAsync yields the first matching row, or null when no customer has this
        /// phone. The phone binds to the query's single positional parameter.
        /// </summary>
        public async Task<CustomerInfo> GetBasicInfo(string phone)
        {
            return await localDbService.database.FindWithQueryAsync<CustomerInfo>
                (sqlQueryService.GetQuery(SqlQueryType.CUSTOMER_INFO_BY_PHONE), phone);
        }

        public async Task<CustomerInfo> GetBasicInfoCloud(string storeId, string identity, string phone)
        {
            // Filled only if the cloud call returns a customer. Otherwise it is discarded and null
            // is returned.
            var data = new CustomerInfo();

            var queryStrings = new Dictionary<string, string>()
            {
                { "id", storeId },
                {"phone", phone }
            };

            var headers = new Dictionary<string, string>();
            // Passed by ref so the client-module header entries for this store and identity end up
            // in the dictionary sent with the request.
            httpService.SetClientModuleHeader(ref headers, storeId, identity);

            var item = await httpService.GetItemAsync<Domain.Common.Entities.Cloud.CustomerInfo>(queryStrings, $"Customer/Get", null, headers);

            if (item != null)
            {
                data.cloudId = item.Id;
                data.Phone = item.phone;
                data.FirstName = item.firstName;
                data.LastName = item.lastName;
                data.Email = item.email;
                data.Notes = item.notes;
                // Always created, so a found customer with no addresses carries an empty list
                // rather than null.
                data.listDeliveryAddress = new();
                if (item.CustomerDeliveryAddress != null && item.CustomerDeliveryAddress.Count > 0)
                {
                    item.CustomerDeliveryAddress.ToList().ForEach(x =>
                    {
                        data.listDeliveryAddress.Add(new CustomerDeliveryAddress
                        {
                            cloudId = x.Id,
                            Address = x.address,
                            CustomerId = x.CustomerId.Value,
                            Longitude = x.longitude,
                            Latitude = x.latitude,
                            Remarks = x.remarks,
                            Charges = x.deliveryCharges.ToString(),
                            DriverCompensation = x.driverCompensation.ToString()
                        });
                    });
                }
            }
            // Null means the cloud has no such customer, which callers can tell apart from a
            // customer with empty fields.
            return item != null ? data : null;
        }

        public async Task<List<CustomerDeliveryAddress>> GetDeliveryAddress(int customerId)
        {
            return await localDbService.database.QueryAsync<CustomerDeliveryAddress>
                 (sqlQueryService.GetQuery(SqlQueryType.CUSTOMER_DELIVERY_ADDRESS), customerId);
        }

        /// <summary>
        /// Finds a past order's delivery info by address and phone, then copies its linked address.
        /// Returns null when there is no such order or the order has no linked address.
        /// </summary>
        public async Task<CustomerDeliveryAddress> GetDeliveryAddress(string phone,string address)
        {
            ISpecification<OrderDeliveryInfo> spec = new OrderCustomerInfoSpecification(address, phone);
            OrderDeliveryInfo orderDeliveryAddress = await this.unitOfWork.orderDeliveryInfoRepository.FirstOrDefault(spec);
            CustomerDeliveryAddress deliveryAddress = null;
            if(orderDeliveryAddress != null && orderDeliveryAddress.CustomerDeliveryAddress != null)
            {
                deliveryAddress = new CustomerDeliveryAddress();
                deliveryAddress.Address = orderDeliveryAddress.CustomerDeliveryAddress.address;
                deliveryAddress.Id = orderDeliveryAddress.CustomerDeliveryAddress.Id;
                deliveryAddress.Latitude = orderDeliveryAddress.CustomerDeliveryAddress.latitude;
                deliveryAddress.Longitude = orderDeliveryAddress.CustomerDeliveryAddress.longitude;
                deliveryAddress.DriverCompensation = orderDeliveryAddress.CustomerDeliveryAddress.driverCompensation.ToString();
                deliveryAddress.Charges = orderDeliveryAddress.CustomerDeliveryAddress.deliveryCharges.ToString();
            }
            return deliveryAddress;
        }

        public async Task<CustomerHistoricInfo> GetHistoricInfo(int customerId)
        {
            // SQLite binds arguments by position. The (customerId, Settled) pair is therefore
            // given twice, once for each place the query uses it.
            return await localDbService.database.FindWithQueryAsync<CustomerHistoricInfo>
                 (sqlQueryService.GetQuery(SqlQueryType.CUSTOMER_HISTORIC_INFO), customerId, (int)Domain.Common.Models.enumOrderStatus.Settled,
                 customerId, (int)Domain.Common.Models.enumOrderStatus.Settled);
        }

        public async Task<CustomerHistoricInfo> GetHistoricInfoCloud(string storeId, string identity, string phone)
        {
            var queryStrings = new Dictionary<string, string>()
            {
                { "id", storeId },
                {"phone", phone }
            };

            var headers = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref headers, storeId, identity);

            var item = await httpService.GetItemAsync<Domain.Common.Entities.Cloud.CustomerInfo>(queryStrings, $"Customer/GetHistoricInfo", null, headers);

            var historicInfo = new CustomerHistoricInfo();
            // Null-safe at every step. Null orders drop out because null never equals Settled.
            // Ascending date order makes First the earliest order and Last the latest.
            var listOrder = item?.OrderDeliveryInfo?.Select(x => x.Order).Where(x => x?.OrderStatus == (int)Domain.Common.Models.enumOrderStatus.Settled).OrderBy(x => x.OrderDate).ToList();
            // With no settled orders this returns an empty CustomerHistoricInfo, not null, unlike
            // GetBasicInfoCloud.
            if (listOrder != null && listOrder.Count > 0)
            {
                // Example: settled orders totalling 10, 20 and 30 in date order give TotalOrders
                // 3, TotalPurchases 60, AverageOrderAmount 20 and LastOrderAmount 30.
                historicInfo.LastOrderDate = listOrder.Last().OrderDate.ToString("yyyy-MM-dd HH:mm:ss");
                historicInfo.CustomerSinceDate = listOrder.First().OrderDate.ToString("yyyy-MM-dd HH:mm:ss");
                historicInfo.TotalOrders = listOrder.Count;
                historicInfo.TotalPurchases = listOrder.Sum(x => x.Total);
                historicInfo.AverageOrderAmount = listOrder.Average(x => x.Total);
                historicInfo.LastOrderAmount = listOrder.Last().Total;
            }
            return historicInfo;
        }

        public async Task UpdateBasicInfo(CustomerInfo basicInfo)
        {
           // Matches the stored customer by phone. The phone is the key here, so it is never
           // changed, and a phone with no stored record saves nothing.
           ISpecification<Domain.Common.Entities.Desktop.CustomerInfo> spec = 
                new BaseSpecifcation<Domain.Common.Entities.Desktop.CustomerInfo>(x => x.phone == basicInfo.Phone);
            var info = await this.unitOfWork.customerInfoRepository.FirstOrDefault(spec);
            // A missing record is ignored without error, and Complete is not called.
            if (info != null)
            {
                info.firstName = basicInfo.FirstName;
                info.lastName = basicInfo.LastName;
                info.email = basicInfo.Email;
                info.notes = basicInfo.Notes;
                this.unitOfWork.customerInfoRepository.Update(info);
                await this.unitOfWork.Complete();
            }
        }

        public async Task UpdateCustomerDeliveryAddress(CustomerDeliveryAddress address)
        {
            ISpecification<Domain.Common.Entities.Desktop.CustomerDeliveryAddress> spec =
                 new BaseSpecifcation<Domain.Common.Entities.Desktop.CustomerDeliveryAddress>(x => x.Id == address.Id);
            var info = await this.unitOfWork.customerDeliveryAddressRepository.FirstOrDefault(spec);
            if (info != null)
            {
                // Convert.ToDecimal turns a null string into 0 and throws FormatException on text
                // that is not numeric in the current culture. The record is left unsaved if either
                // conversion throws.
                info.deliveryCharges = Convert.ToDecimal(address.Charges);
                info.driverCompensation = Convert.ToDecimal(address.DriverCompensation);
                info.remarks = address.Remarks;
                this.unitOfWork.customerDeliveryAddressRepository.Update(info);
                await this.unitOfWork.Complete();
            }
        }

        public async Task<List<OrderDetails>> GetTopOrders(int customerId)
        {
            // Passes Settled so the query considers only settled orders. Ranking and limit come
            // from the query itself.
            return await localDbService.database.QueryAsync<OrderDetails>
                 (sqlQueryService.GetQuery(SqlQueryType.CUSTOMER_TOP_ORDERS), customerId,(int)Domain.Common.Models.enumOrderStatus.Settled);
        }

        public async Task<List<OrderDetails>> GetTopOrdersCloud(string storeId, string identity, string phone)
        {
            // Returned even when the call yields nothing, so callers get an empty list rather than
            // null.
            var data = new List<OrderDetails>();

            var queryStrings = new Dictionary<string, string>()
            {
                { "id", storeId },
                {"phone", phone }
            };

            var headers = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref headers, storeId, identity);

            var orders = await httpService.GetItemAsync<List<Order>>(queryStrings, $"Customer/GetTopOrders", null, headers);

            if(orders != null && orders.Count > 0)
            {
                orders.ForEach(x =>
                {
                    data.Add(new OrderDetails
                    {
                        OrderStatus = x.OrderStatus,
                        OrderType = x.OrderType,
                        OrderDate = x.OrderDate.ToString(),
                        Total = x.Total,
                        OrderNo = x.TicketNo,
                        Origin = helperService.GetOrderOrigin(x.IsOnline),
                        StaffName = x.StaffAccess != null? $"{x.StaffAccess.FirstName} {x.StaffAccess.LastName}" : string.Empty
                    });
                });
            }

            return data;
        }

        public async Task<OrderDeliveryInfo> GetOrderCustomerInfo(int orderId)
        {
            // The specification selects delivery info by order id. FirstOrDefault returns null
            // when the order has none.
            ISpecification<OrderDeliveryInfo> spec = new OrderCustomerInfoSpecification(orderId);
            return await this.unitOfWork.orderDeliveryInfoRepository.FirstOrDefault(spec);
        }
    }
}
