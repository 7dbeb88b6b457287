/*
 * Order service for drive-through orders, built on the shared OrderService base and passing every
 * dependency through to it unchanged. Saving builds the order in the base, queues it in the order
 * repository, lets the base fill in the rest, assigns an order number and commits the unit of
 * work. Updating first refreshes the order's own details and touches items only when a non-empty
 * item list is given. Reading runs the general order SQL query against the local database as a
 * DriveThruOrder and then lets the base complete it.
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
    public class DriveThruOrderService : OrderService, IOrderService
    {
        public DriveThruOrderService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService,
            IMenuService menuService, ISettingsService settingsService, ISqlQueryService sqlQueryService,
            IOrderItemService orderItemService, IOrderItemTaxService orderItemTaxService, IOrderTaxService orderTaxService,
            IHelperService helperService, ISlipService slipService, IStoreService storeService,
            Func<PrinterModel, IPOSPrinter> printerServiceResolver, IClockInService clockInService,
            Func<MapperType, IMapperService> dtoMapperResolver) : base(unitOfWork, localDbService, menuService, settingsService, sqlQueryService, orderItemService, orderItemTaxService, orderTaxService, helperService, slipService, storeService, printerServiceResolver, clockInService, dtoMapperResolver)
        {
        }

        /// <summary>
        /// Returns the record from UpdateOrderUpdateDetails, and items are updated against that
        /// same record; a null or empty list changes only order-level details.
        /// </summary>
        public async Task<Order> UpdateOrder(IOrder order, List<OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId)
        {
            Order existingOrder = await UpdateOrderUpdateDetails(order);
            if (listOrderItem != null && listOrderItem.Count > 0)
            {
                await UpdateOrder(order, listOrderItem, approvedByStaffAccessId, approvedByStaffAccessSyncId, existingOrder);
            }
            return existingOrder;
        }

        /// <summary>
        /// Returns null when the base builds no order, and then nothing is added or committed. The
        /// number is fetched after the order is added and filled, and Complete runs last so the
        /// number is set before the commit.
        /// </summary>
        public async Task<Order> SaveOrder(IOrder order)
        {
            var newOrder = await AddOrderDetails(order);
            if (newOrder != null)
            {
                // Passed by ref, so the base may replace the newOrder instance before the number
                // is assigned to it.
                SaveOrder(order, ref newOrder);
                newOrder.OrderNo = await GetOrderNo();
                await unitOfWork.Complete();
                return newOrder;
            }
            return null;
        }
        /// <summary>
        /// Calls the base builder synchronously, then adds the entity to the order repository only
        /// when one was built.
        /// </summary>
        private async Task<Order> AddOrderDetails(IOrder order)
        {
            var newOrder = base.AddOrderDetails(order);
            if (newOrder != null)
            {
                await unitOfWork.orderRepository.Add(newOrder);
            }
            return newOrder;
        }
        /// <summary>
        /// Passes id as the query's only parameter and maps the row to DriveThruOrder; SQLite-net's
        /// FindWithQueryAsync yields null when no row matches.
        /// </summary>
        private async Task<DriveThruOrder> GetOrderDetails(int id)
        {
            var queryType = SqlQueryType.order;
            var query = sqlQueryService.GetQuery(queryType);
            return await localDbService.database.FindWithQueryAsync<DriveThruOrder>(query, id);
        }

        public async Task<IOrder> GetOrder(int id)
        {
            // The drive-through row is fetched first so the base GetOrder works on the specialised
            // type.
            IOrder order = await GetOrderDetails(id);
            order = await base.GetOrder(order);
            return order;
        }
    }
}
