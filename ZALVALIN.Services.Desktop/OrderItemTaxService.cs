using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Services.Desktop
{
    /// <summary>
    /// Builds, filters and stores the per-item tax rows of an order. Rows added through the unit of
    /// work are not committed here; the caller commits.
    /// </summary>
    public class OrderItemTaxService : IOrderItemTaxService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly ILocalDatabaseService localDbService;
        private readonly ISqlQueryService sqlQueryService;
        private readonly IOrderItemService orderItemService;
        private readonly IHelperService helperService;

        public OrderItemTaxService(
            IUnitOfWorkDesktop unitOfWork,
            ILocalDatabaseService localDbService,
            ISqlQueryService sqlQueryService,
            IOrderItemService orderItemService,
            IHelperService helperService)
        {
            this.unitOfWork = unitOfWork;
            this.localDbService = localDbService;
            this.sqlQueryService = sqlQueryService;
            this.orderItemService = orderItemService;
            this.helperService = helperService;
        }

        public List<OrderItemTax> FilterItemTaxes(OrderItem item, List<OrderItemTax> listTax)
        {
            // Matches on the menu item Id, so every line of the same item on the order gets the
            // same tax rows.
            List<OrderItemTax> lstTax = listTax.Where(x => x.ItemId == item.Id).ToList();
            return lstTax;
        }

        /// <summary>
        /// Returns null when order is null or listItem is null or empty. Returns an empty list when
        /// no item carries taxes.
        /// </summary>
        public List<Domain.Common.Entities.Desktop.OrderItemTax> GetItemTaxEntities(IOrder order, List<OrderItem> listItem)
        {
            List<Domain.Common.Entities.Desktop.OrderItemTax> lstTax = null;
            if (order != null && listItem is not null && listItem.Count > 0)
            {
                // One timestamp is shared by every row built in this call.
                var createOn = DateTime.Now;
                var lstItem = listItem.Where(x => x.listTax is not null && x.listTax.Count > 0).ToList();
                lstTax = new List<Domain.Common.Entities.Desktop.OrderItemTax>();
                if (lstItem is not null && lstItem.Count > 0)
                {
                    foreach (OrderItem item in lstItem)
                    {
                        var lstTaxItems = item.listTax.Distinct().Select(x => new Domain.Common.Entities.Desktop.OrderItemTax
                        {
                            OrderId = order.id,
                            ItemId = item.Id,
                            ItemSyncId = item.SyncId,
                            TaxId = x.TaxId,
                            TaxSyncId = x.TaxSyncId,
                            Rate = x.Rate,
                            RateType = x.RateType,
                            CreatedOn = createOn,
                            isActive = true
                        }).ToList();
                        if (lstTaxItems is not null && lstTaxItems.Count > 0)
                        {
                            foreach (var tax in lstTaxItems)
                            {
                                // Rows are keyed by ItemId and TaxId across all items. Two lines
                                // of the same item with the same tax give one row, not two.
                                var isTaxExists = lstTax.Where(x => x.ItemId == tax.ItemId && x.TaxId == tax.TaxId).Any();
                                if (!isTaxExists)
                                {
                                    lstTax.Add(tax);
                                }
                            }
                        }
                    }
                }
            }
            return lstTax;
        }

        /// <summary>
        /// Only appends to newOrder.OrderItemTaxes. Saving happens with the order graph.
        /// </summary>
        public void InsertOrderItemTaxes(IOrder order, ref Domain.Common.Entities.Desktop.Order newOrder)
        {
            if (order is not null)
            {
                List<Domain.Common.Entities.Desktop.OrderItemTax> listTax = GetItemTaxEntities(order, order.listItem.ToList());
                if (listTax is not null && listTax.Count > 0)
                {
                    foreach (var tax in listTax)
                    {
                        newOrder.OrderItemTaxes.Add(tax);
                    }
                }
            }
        }

        public async Task<List<OrderItemTax>> GetOrderItemsTaxes(int orderId)
        {
            return await localDbService.database.QueryAsync<OrderItemTax>(sqlQueryService.GetQuery(SqlQueryType.GetItemTax), orderId);
        }

        /// <summary>
        /// Adds tax rows only for lines marked Inserted.
        /// </summary>
        public async Task UpdateOrderInsertNewItemsTaxes(IOrder order, List<OrderItem> listOrderItem)
        {
            if (order is not null)
            {
                List<OrderItem> listItem = orderItemService.UpdateOrderGetItemsByModificationType(listOrderItem, ModificationType.Inserted);
                List<Domain.Common.Entities.Desktop.OrderItemTax> listTax = GetItemTaxEntities(order, listItem);
                if (listTax is not null && listTax.Count > 0)
                {
                    foreach (var tax in listTax)
                    {
                        // Skips a row when the order already holds a saved line (OrderItemId > 0)
                        // for the same item Id. A new line of an item already on the order adds no
                        // tax row.
                        bool isTaxAlreadyExists = order.listItem.Where(x => x.Id == tax.ItemId && x.OrderItemId > 0).Any();
                        if (!isTaxAlreadyExists)
                        {
                            await unitOfWork.orderItemTaxRepository.Add(tax);
                        }
                    }
                }
            }
        }
    }
}
