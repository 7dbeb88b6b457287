/*
 * Handles take-away orders on top of the shared order service, adding walk-in status and customer
 * details. Saving builds the order and, for a non-walk-in order with a 10-character phone,
 * attaches customer and delivery info. It then queues the order in the repository, runs the base
 * save logic, assigns an order number and commits the unit of work. Loading reads the take-away
 * row by Id, lets the base class fill in the rest and then attaches the customer info.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Printer;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;

namespace ZALVALIN.Services.Desktop
{
    public class TakeAwayOrderService : OrderService, IOrderService
    {
        private readonly ICustomerInfoService customerService;

        public TakeAwayOrderService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService
            , IMenuService menuService, ISettingsService settingsService, ISqlQueryService sqlQueryService, IOrderItemService orderItemService
            , IOrderItemTaxService orderItemTaxService, IOrderTaxService orderTaxService, IHelperService helperService
            , ICustomerInfoService customerService, ISlipService slipService, IStoreService storeService
            , Func<PrinterModel, IPOSPrinter> printerServiceResolver, IClockInService clockInService
            , Func<MapperType, IMapperService> dtoMapperResolver) : base(unitOfWork, localDbService
                , menuService, settingsService, sqlQueryService, orderItemService, orderItemTaxService, orderTaxService
                , helperService, slipService, storeService, printerServiceResolver
                , clockInService, dtoMapperResolver)
        {
            this.customerService = customerService;
        }

        /// <summary>
        /// Hides the base method with new, so a call through an OrderService-typed reference runs
        /// the base version instead.
        /// </summary>
        public new async Task<Order> UpdateOrder(IOrder order, List<OrderItem> listOrderItem
            , int approvedByStaffAccessId, string approvedByStaffAccessSyncId)
        {
            // The order header is always updated first; the item update below runs only for a
            // non-empty item list and receives the already updated order.
            var existingOrder = await UpdateOrderUpdateDetails(order);
            if (listOrderItem != null && listOrderItem.Count > 0)
            {
                await base.UpdateOrder(order, listOrderItem, approvedByStaffAccessId, approvedByStaffAccessSyncId, existingOrder);
            }
            return existingOrder;
        }


        /// <summary>
        /// Returns the committed order, or null when no order could be built.
        /// </summary>
        public async Task<Order> SaveOrder(IOrder order)
        {
            var newOrder = await AddOrderDetails(order);
            if (newOrder != null)
            {
                // The base overload runs after AddOrderDetails has queued the order, and the order
                // number is set after it, so Complete commits everything in one go.
                SaveOrder(order, ref newOrder);
                newOrder.OrderNo = await GetOrderNo();
                await unitOfWork.Complete();
                return newOrder;
            }
            return null;
        }

        private async Task<Order> AddOrderDetails(IOrder order)
        {
            // The cast below requires the input to be a TakeAwayOrder and throws
            // InvalidCastException otherwise.
            var newOrder = base.AddOrderDetails(order);

            Domain.Desktop.Models.CustomerInfo localCustomerInfo = null;

            TakeAwayOrder takeAwayOrder = (TakeAwayOrder)order;
            newOrder.IsWalkIn = takeAwayOrder.IsWalkIn;
            // Walk-in orders skip the customer lookup and get no delivery or customer info.
            if (!newOrder.IsWalkIn)
            {
                // The phone must be non-blank and exactly 10 characters; a 9-character phone skips
                // the lookup.
                if (takeAwayOrder.CustomerInfo != null && !string.IsNullOrWhiteSpace(takeAwayOrder.CustomerInfo.Phone) && takeAwayOrder.CustomerInfo.Phone.Length == 10)
                {
                    localCustomerInfo = await customerService.GetBasicInfo(takeAwayOrder.CustomerInfo.Phone);
                }
                Domain.Common.Entities.Desktop.CustomerInfo customerBasicInfo = AddCustomerBasicInfo(order, ref newOrder, localCustomerInfo);
            }
            if (newOrder != null)
            {
                await unitOfWork.orderRepository.Add(newOrder);
            }
            return newOrder;
        }

        /// <summary>
        /// Attaches an OrderDeliveryInfo when the phone passes the same 10-character check. If the
        /// lookup found nothing, a new CustomerInfo record is built from the order; otherwise the
        /// order is linked to the found customer's Id and that customer's basic details are updated
        /// from the order.
        /// </summary>
        private Domain.Common.Entities.Desktop.CustomerInfo AddCustomerBasicInfo(IOrder order, ref Order newOrder, Domain.Desktop.Models.CustomerInfo localCustomerInfo)
        {
            Domain.Common.Entities.Desktop.CustomerInfo customerInfo = null;
            if (order != null)
            {
                TakeAwayOrder takeAwayOrder = (TakeAwayOrder)order;
                if (takeAwayOrder.CustomerInfo != null && !string.IsNullOrWhiteSpace(takeAwayOrder.CustomerInfo.Phone) && takeAwayOrder.CustomerInfo.Phone.Length == 10)
                {
                    newOrder.OrderDeliveryInfo = new Domain.Common.Entities.Desktop.OrderDeliveryInfo();
                    newOrder.OrderDeliveryInfo.OrderId = newOrder.Id;
                    if (localCustomerInfo == null)
                    {
                        newOrder.OrderDeliveryInfo.CustomerInfo = new Domain.Common.Entities.Desktop.CustomerInfo();
                        newOrder.OrderDeliveryInfo.CustomerInfo.firstName = takeAwayOrder.CustomerInfo.FirstName;
                        newOrder.OrderDeliveryInfo.CustomerInfo.lastName = takeAwayOrder.CustomerInfo.LastName;
                        newOrder.OrderDeliveryInfo.CustomerInfo.email = takeAwayOrder.CustomerInfo.Email;
                        newOrder.OrderDeliveryInfo.CustomerInfo.phone = takeAwayOrder.CustomerInfo.Phone;
                        newOrder.OrderDeliveryInfo.CustomerInfo.notes = takeAwayOrder.CustomerInfo.Notes;
                        newOrder.OrderDeliveryInfo.CustomerInfo.isActive = true;
                        // Stamped with local time via DateTime.Now.
                        newOrder.OrderDeliveryInfo.CustomerInfo.createdOn = DateTime.Now;
                    }
                    else
                    {
                        newOrder.OrderDeliveryInfo.CustomerId = localCustomerInfo.Id;
                        customerService.UpdateBasicInfo(takeAwayOrder.CustomerInfo);
                    }
                }
            }
            return customerInfo;
        }

        private async Task<TakeAwayOrder> GetOrderDetails(int id)
        {
            // FindWithQueryAsync returns the first row of the take-away details query for this
            // order Id, or null when none matches.
            return await localDbService.database.FindWithQueryAsync<TakeAwayOrder>(sqlQueryService.GetQuery(SqlQueryType.TakeAwayOrderDetails), id);
        }


        public async new Task<IOrder> GetOrder(int id)
        {
            IOrder order = await GetOrderDetails(id);
            order = await base.GetOrder(order);
            // Customer info is attached only when the result is still a TakeAwayOrder.
            if (order is TakeAwayOrder takeAwayOrder) takeAwayOrder.CustomerInfo = await GetCustomerInfo(id);
            return order;
        }

    }
}
