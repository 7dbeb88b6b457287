/*
 * Creates, updates and loads dine-in orders by reusing the shared OrderService flow and adding the
 * table and guest fields taken from a DineInOrder. SaveOrder copies those fields onto the base
 * order, adds it to the repository, runs the base save, assigns an order number and commits.
 * UpdateOrder refreshes the header, table, guest and status fields before passing the same entity
 * to the item-level update, and GetOrder loads the row with the shared query and runs the base
 * fill-in.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Enums;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Printer;
using Order = ZALVALIN.Domain.Common.Entities.Desktop.Order;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
using OrderItemTax = ZALVALIN.Domain.Common.Entities.Desktop.OrderItemTax;
using OrderTax = ZALVALIN.Domain.Common.Entities.Desktop.OrderTax;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class DinInOrderService : OrderService, IOrderService
    {
        public DinInOrderService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService,
                                 IMenuService menuService, ISettingsService settingsService,
                                 ISqlQueryService sqlQueryService, IOrderItemService orderItemService,
                                 IOrderItemTaxService orderItemTaxService, IOrderTaxService orderTaxService,
                                 IHelperService helperService, ISlipService slipService,
                                 IStoreService storeService, Func<PrinterModel, IPOSPrinter> printerServiceResolver, IClockInService clockInService,
                                 Func<MapperType, IMapperService> dtoMapperResolver) 
                                 : base(unitOfWork, localDbService, menuService, settingsService, sqlQueryService, orderItemService,
                                        orderItemTaxService, orderTaxService, helperService, slipService, storeService, printerServiceResolver, clockInService, dtoMapperResolver)
        {
        }

        #region Save Order
        /// <summary>
        /// Same sequence as the delivery service: add order details, shared save on the same entity
        /// by reference, order number, then a single commit; null means the base built no order and
        /// nothing was committed.
        /// </summary>
        public async Task<Order> SaveOrder(IOrder order)
        {
            Order newOrder = await AddOrderDetails(order);

            if (newOrder != null)
            {
                SaveOrder(order, ref newOrder);
                newOrder.OrderNo = await GetOrderNo();
                await unitOfWork.Complete();
                return newOrder;
            }
            return null;
        }

        private async Task<Order> AddOrderDetails(IOrder order)
        {
            // The incoming order is cast to DineInOrder, so passing any other IOrder type throws
            // InvalidCastException.
            Order newOrder = base.AddOrderDetails(order);
            if(newOrder != null)
            {                
                // Guest count, table name, table id and table sync id are copied onto the entity
                // before it is added, so they are saved with the first commit.
                newOrder.Guests = ((DineInOrder)order).Guest;
                newOrder.TableNo = ((DineInOrder)order).TableName;
                newOrder.TableId = ((DineInOrder)order).TableId;
                newOrder.TableSyncId = ((DineInOrder)order).TableSyncId;
                await unitOfWork.orderRepository.Add(newOrder);
            }
            return newOrder;
        }
        #endregion

        #region Update Order
        private async Task<Order> UpdateOrderDetails(IOrder order)
        {
            Order existingOrder = await UpdateOrderUpdateDetails(order);
            if(existingOrder != null)
            {
                existingOrder.Guests = ((DineInOrder)order).Guest;
                existingOrder.TableNo = ((DineInOrder)order).TableName;
                existingOrder.TableId = ((DineInOrder)order).TableId;
                existingOrder.TableSyncId = ((DineInOrder)order).TableSyncId;
                // The status enum is stored as its int value on the entity.
                existingOrder.OrderStatus = (int)order.OrderStatus;
                // Update is called only when an existing order was found.
                unitOfWork.orderRepository.Update(existingOrder);
            }
            return existingOrder;
        }
        #endregion

        #region Get Order
        private async Task<DineInOrder> GetOrderDetails(int id)
        {
            return await localDbService.database.FindWithQueryAsync<DineInOrder>(sqlQueryService.GetQuery(SqlQueryType.GetOrderDetails), id);
        }

        /// <summary>
        /// Declared new, so calls through an OrderService-typed reference reach the base method;
        /// unlike the delivery version it adds no customer data after the base fill-in.
        /// </summary>
        public new async Task<IOrder> GetOrder(int id)
        {            
                IOrder order = await GetOrderDetails(id);
                order = await base.GetOrder(order);
                return order;
        }
        #endregion

        public async Task<Order> UpdateOrder(IOrder order, List<OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId)
        {
            Order existingOrder = await UpdateOrderDetails(order);
            // Unlike the delivery service, the item-level update always runs, even for a null or
            // empty item list, and receives existingOrder whatever UpdateOrderDetails returned.
            await UpdateOrder(order, listOrderItem, approvedByStaffAccessId, approvedByStaffAccessSyncId, existingOrder);
            return existingOrder;
        }
    }
}
