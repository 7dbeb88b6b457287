/*
 * Turns the tax lines on an order model into OrderTax entities, and also reads and removes an
 * order's stored taxes. The new entities are either attached to a new order's collection or added
 * through the unit-of-work repository. GetOrderTaxEntities is the conversion step shared by the
 * insert and update paths, and it builds nothing unless the order has at least one item. Reads use
 * a raw SQL query over the local database, while writes go through repositories on the shared unit
 * of work.
 */
using AutoMapper;
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OrderTax = ZALVALIN.Domain.Common.Entities.Desktop.OrderTax;

namespace ZALVALIN.Services.Desktop
{
    public class OrderTaxService : IOrderTaxService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly ILocalDatabaseService localDbService;
        private readonly ISqlQueryService sqlQueryService;
        private readonly IHelperService helperService;
        private readonly IOrderItemService orderItemService;

        public OrderTaxService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService, ISqlQueryService sqlQueryService, IHelperService helperService, IOrderItemService orderItemService)
        {
            this.unitOfWork = unitOfWork;
            this.localDbService = localDbService;
            this.sqlQueryService = sqlQueryService;
            this.helperService = helperService;
            this.orderItemService = orderItemService;
        }

        /// <summary>
        /// Totals the Amount of every tax line, and a null or empty list gives 0. For example,
        /// amounts 1.25 and 2.10 sum to 3.35, which is then passed through the helper's two-decimal
        /// rounding before being returned.
        /// </summary>
        public decimal GetOrderTax(List<Domain.Desktop.Models.OrderTax> listTax)
        {
            decimal totalAmt = 0.00M;
            if (listTax != null && listTax.Count > 0)
            {
                totalAmt = listTax.Sum(x => x.Amount);
            }
            return helperService.RoundOffTwoDecimal(totalAmt);
        }

        /// <summary>
        /// Makes one new active entity per tax line on the order, each copying the order id and the
        /// line's name, tax ids and amount. All of them share one creation time taken once before
        /// the loop. listItem is only checked for being non-null and non-empty and its contents are
        /// never read, so an order with no items yields an empty list even if it carries taxes.
        /// </summary>
        public List<OrderTax> GetOrderTaxEntities(IOrder order, List<Domain.Desktop.Models.OrderItem> listItem)
        {
            List<OrderTax> listTaxEntities = new List<OrderTax>();
            if (listItem != null && listItem.Count > 0)
            {
                DateTime cTime = DateTime.Now;
                if (order.listTax != null && order.listTax.Count > 0)
                {
                    foreach (Domain.Desktop.Models.OrderTax modTax in order.listTax)
                    {
                        OrderTax orderTax = new OrderTax()
                        {
                            OrderId = order.id,
                            Name = modTax.Name,
                            TaxId = modTax.TaxId,
                            TaxSyncId = modTax.TaxSyncId,
                            Amount = modTax.Amount,
                            isActive = true,
                            CreatedOn = cTime
                        };
                        
                        listTaxEntities.Add(orderTax);
                    }
                }
            }
            return listTaxEntities;
        }

        /// <summary>
        /// Attaches the converted taxes to newOrder.OrderTaxes instead of writing them to a
        /// repository, so they are stored together with the new order. Nothing is added when order
        /// is null.
        /// </summary>
        public void InsertOrderTaxes(IOrder order,ref Domain.Common.Entities.Desktop.Order newOrder)
        {
            List<OrderTax> listOrderTax = null;
            if (order != null)
            {
                listOrderTax = GetOrderTaxEntities(order, order.listItem.ToList());
                if (listOrderTax != null && listOrderTax.Count > 0)
                {
                    foreach (OrderTax orderTax in listOrderTax)
                    {
                        newOrder.OrderTaxes.Add(orderTax);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the query text registered under SqlQueryType.GetOrderTax, with orderId as its
        /// single positional argument, and maps each row straight to the tax model.
        /// </summary>
        public async Task<List<Domain.Desktop.Models.OrderTax>> GetOrderTaxes(int orderId)
        {
            List<Domain.Desktop.Models.OrderTax> listOrderTab = new List<Domain.Desktop.Models.OrderTax>();
            listOrderTab = await localDbService.database.QueryAsync<Domain.Desktop.Models.OrderTax>(sqlQueryService.GetQuery(SqlQueryType.GetOrderTax), orderId);
            return listOrderTab;
        }

        /// <summary>
        /// Only adds rows, and only when the order has at least one item. Taxes already stored for
        /// the order stay in place unless they are removed separately, for example by
        /// DeleteOrderTax.
        /// </summary>
        public async Task UpdatedOrderUpdateTaxes(IOrder order)
        {
            List<OrderTax> listOrderTax = null;
            if (order != null && order.listItem != null && order.listItem.Count > 0)
            {
                listOrderTax = GetOrderTaxEntities(order, order.listItem.ToList());
                if (listOrderTax != null && listOrderTax.Count > 0)
                {
                    //Add the updated Order Taxes into database
                    await unitOfWork.orderTaxRepository.AddRange(listOrderTax);
                }
            }
        }        

        #region  Other Methods
        /// <summary>
        /// Ids of zero or below are ignored. Otherwise every tax entity whose OrderId matches is
        /// fetched and handed to RemoveRange in one call, and nothing is removed when none match.
        /// </summary>
        public async Task DeleteOrderTax(int orderId)
        {
            if (orderId > 0)
            {
                ISpecification<OrderTax> spec = new BaseSpecifcation<OrderTax>(x => x.OrderId == orderId);
                List<OrderTax> listTax = await unitOfWork.orderTaxRepository.Find(spec);
                if (listTax != null && listTax.Count > 0)
                {
                    //Delete the order taxes
                    unitOfWork.orderTaxRepository.RemoveRange(listTax);
                }
            }
        }
        #endregion
    }
}
