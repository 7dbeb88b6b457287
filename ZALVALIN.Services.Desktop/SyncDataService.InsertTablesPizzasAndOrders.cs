/*
 * Stores incoming sync data for dining tables, taxes, discounts, pizzas, toppings and void reasons
 * in the local database, and reads back settled orders that have not yet been synced. Most insert
 * methods copy each row's local foreign key from a parent row whose SyncId matches the row's own
 * sync id. The parents come from lists that earlier inserts returned, so parents have to be
 * inserted before their children for the lookups to find an Id. Several inserts pass their list
 * through GenerateIdentityColumnValue first. The insert methods only call AddRange, while the two
 * removal methods commit through unitOfWok.Complete themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Desktop.Specification;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.POS.Printer;
using Newtonsoft.Json;
using ZALVALIN.Domain.Common.Interfaces.Services;
using Discount = ZALVALIN.Domain.Common.Entities.Desktop.Discount;

namespace ZALVALIN.Services.Desktop
{
    public partial class SyncDataService : ISyncDataService
    {
        /// <summary>
        /// For each mapping row, sets tableId and featureId to the Id of the table and the feature
        /// whose SyncId matches, then adds every row. When no parent matches, the row keeps the key
        /// it already had. A null or empty parent list skips that pass entirely. A null or empty
        /// itemList returns null and nothing reaches the repository. Unlike InsertDineInTables,
        /// these rows are added without GenerateIdentityColumnValue.
        /// </summary>
        private async Task<List<DineInTableFeature>> InsertDineInTableFeatureMapping(List<DineInTableFeature> itemList, List<DineInTable> listTable, List<Feature> listFeature)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listTable != null && listTable.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        // This is a linear search for every row, so the cost grows with rows times
                        // tables. If two tables share a SyncId, the first one wins. Example: a row
                        // whose tableSyncId equals the SyncId of a table with Id 12 gets tableId
                        // 12.
                        var table = listTable.Where(x => x.SyncId == itemList[ctr].tableSyncId).FirstOrDefault();
                        if (table != null)
                        {
                            itemList[ctr].tableId = table.Id;
                        }
                    }
                }

                if (listFeature != null && listFeature.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var feature = listFeature.Where(x => x.SyncId == itemList[ctr].featureSyncId).FirstOrDefault();
                        if (feature != null)
                        {
                            itemList[ctr].featureId = feature.Id;
                        }
                    }
                }

                // Rows whose keys could not be resolved are added as well; no row is filtered out.
                await unitOfWok.dineInTableFeatureMappingRepository.AddRange(itemList);

                // Returns the same list instance the caller passed in, with its key fields updated
                // in place.
                return itemList;
            }

            return null;
        }
        /// <summary>
        /// Works the same way as the feature mapping, but resolves tableId and shapeSideId. It also
        /// adds rows without generating identity values.
        /// </summary>
        private async Task<List<DineInTableShapeSide>> InsertDineInTableTableShapeSideMapping(List<DineInTableShapeSide> itemList, List<DineInTable> listTable, List<ShapeSide> listShapeSide)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listTable != null && listTable.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var table = listTable.Where(x => x.SyncId == itemList[ctr].tableSyncId).FirstOrDefault();
                        if (table != null)
                        {
                            itemList[ctr].tableId = table.Id;
                        }
                    }
                }

                if (listShapeSide != null && listShapeSide.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var shapeSide = listShapeSide.Where(x => x.SyncId == itemList[ctr].shapeSideSyncId).FirstOrDefault();
                        if (shapeSide != null)
                        {
                            itemList[ctr].shapeSideId = shapeSide.Id;
                        }
                    }
                }

                await unitOfWok.dineInTableTableShapeSideMappingRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }
        
        /// <summary>
        /// Resolves groupId from the matching group and generates identity values before adding the
        /// rows. The list this returns is the one the table-feature and table-shape-side mappings
        /// need, because they read table.Id from it.
        /// </summary>
        private async Task<List<DineInTable>> InsertDineInTables(List<DineInTable> itemList, List<DineInTableGroup> listGroup)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listGroup != null && listGroup.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var group = listGroup.Where(x => x.SyncId == itemList[ctr].groupSyncId).FirstOrDefault();
                        if (group != null)
                        {
                            itemList[ctr].groupId = group.Id;
                        }
                    }
                }

                // The returned list replaces itemList, so AddRange and the caller both work with
                // GenerateIdentityColumnValue's result rather than necessarily the list that was
                // passed in.
                itemList = GenerateIdentityColumnValue(itemList);

                await unitOfWok.dineInTableRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }

        /// <summary>
        /// Has no parent keys to resolve. It only generates identity values and adds the taxes,
        /// returning null for a null or empty list.
        /// </summary>
        private async Task<List<StoreTax>> InsertStoreTaxes(List<StoreTax> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);

                await unitOfWok.storeTaxRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }

        /// <summary>
        /// The discounts returned here are the parents InsertDiscountAccessLevel looks up, so this
        /// has to run first.
        /// </summary>
        private async Task<List<Discount>> InsertDiscount(List<Discount> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);

                await unitOfWok.discountRepository.AddRange(itemList);
                return itemList;
            }

            return null;
        }

        /// <summary>
        /// Copies DiscountId from the discount whose SyncId matches DiscountSyncId. The
        /// access-level rows are added without GenerateIdentityColumnValue.
        /// </summary>
        private async Task<List<DiscountAccessLevel>> InsertDiscountAccessLevel(List<DiscountAccessLevel> itemList, List<Discount> listDiscount)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listDiscount != null && listDiscount.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var discount = listDiscount.Where(x => x.SyncId == itemList[ctr].DiscountSyncId).FirstOrDefault();
                        if (discount != null)
                        {
                            itemList[ctr].DiscountId = discount.Id;
                        }
                    }
                }

                await unitOfWok.discountAccessLevelRepository.AddRange(itemList);
                return itemList;
            }

            return null;
        }

        #region Pizza
        /// <summary>
        /// The pizza sizes returned here feed the PizzaSizeId lookups in InsertToppingsSize,
        /// InsertToppingsDetail and InsertPizzas.
        /// </summary>
        private async Task<List<PizzaSize>> InsertPizzaSize(List<PizzaSize> itemList)
        {
            if(itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.pizzaSizeRepository.AddRange(itemList);

                return itemList;
            }

            return null;               
        }

        /// <summary>
        /// The groups returned here are what InsertToppings searches to set GroupId.
        /// </summary>
        private async Task<List<ToppingsGroup>> InsertToppingsGroup(List<ToppingsGroup> itemList)
        {
            if(itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.toppingsGroupRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }

        /// <summary>
        /// Resolves PizzaSizeId before generating identity values. The result is the list
        /// InsertToppingsDetail uses for ToppingsSizeId.
        /// </summary>
        private async Task<List<ToppingsSize>> InsertToppingsSize(List<ToppingsSize> itemList, List<PizzaSize> listPizzaSize)
        {
            if(itemList!= null && itemList.Count > 0)
            {
                if (listPizzaSize != null && listPizzaSize.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var pizzaSize = listPizzaSize.Where(x => x.SyncId == itemList[ctr].PizzaSizeSyncId).FirstOrDefault();
                        if (pizzaSize != null)
                        {
                            itemList[ctr].PizzaSizeId = pizzaSize.Id;
                        }
                    }
                }

                itemList = GenerateIdentityColumnValue(itemList);

                await unitOfWok.toppingsSizeRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }

        /// <summary>
        /// Sets GroupId from the matching toppings group. The returned list is then used by
        /// InsertToppingsDetail to resolve ToppingsId.
        /// </summary>
        private async Task<List<Toppings>> InsertToppings(List<Toppings> itemList, List<ToppingsGroup> listToppingsGroup)
        {
            if(itemList != null && itemList.Count > 0)
            {
                if (listToppingsGroup != null && listToppingsGroup.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var toppingsGroup = listToppingsGroup.Where(x => x.SyncId == itemList[ctr].GroupSyncId).FirstOrDefault();
                        if (toppingsGroup != null)
                        {
                            itemList[ctr].GroupId = toppingsGroup.Id;
                        }
                    }
                }

                itemList = GenerateIdentityColumnValue(itemList);

                await unitOfWok.toppingsRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }

        /// <summary>
        /// Runs three independent passes, for toppings, pizza size and toppings size, and each pass
        /// is skipped if its list is null or empty. A detail row can therefore come out with some
        /// keys resolved and others unchanged. The result feeds the ToppingsDetailId lookup in
        /// InsertPizzaToppings.
        /// </summary>
        private async Task<List<ToppingsDetail>> InsertToppingsDetail(List<ToppingsDetail> itemList, List<Toppings> listToppings, List<PizzaSize> listPizzaSize, List<ToppingsSize> listToppingsSize)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listToppings != null && listToppings.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var toppings = listToppings.Where(x => x.SyncId == itemList[ctr].ToppingsSyncId).FirstOrDefault();
                        if (toppings != null)
                        {
                            itemList[ctr].ToppingsId = toppings.Id;
                        }
                    }
                }

                if (listPizzaSize != null && listPizzaSize.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var pizzaSize = listPizzaSize.Where(x => x.SyncId == itemList[ctr].PizzaSizeSyncId).FirstOrDefault();
                        if (pizzaSize != null)
                        {
                            itemList[ctr].PizzaSizeId = pizzaSize.Id;
                        }
                    }
                }

                if (listToppingsSize != null && listToppingsSize.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var toppingsSize = listToppingsSize.Where(x => x.SyncId == itemList[ctr].ToppingsSizeSyncId).FirstOrDefault();
                        if (toppingsSize != null)
                        {
                            itemList[ctr].ToppingsSizeId = toppingsSize.Id;
                        }
                    }
                }

                // Identity values are generated only after all three key passes have finished, so
                // the lookups see the rows as they were passed in.
                itemList = GenerateIdentityColumnValue(itemList);

                await unitOfWok.toppingsDetailRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }
        /// <summary>
        /// Resolves itemId from the matching Item and PizzaSizeId from the matching pizza size. The
        /// pizzas are added without GenerateIdentityColumnValue.
        /// </summary>
        private async Task<List<Pizza>> InsertPizzas(List<Pizza> itemList, List<Item> listItem, List<PizzaSize> listPizzaSize)
        {
            if(itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                    }
                }
                if (listPizzaSize != null && listPizzaSize.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var pizzaSize = listPizzaSize.Where(x => x.SyncId == itemList[ctr].PizzaSizeSyncId).FirstOrDefault();
                        if (pizzaSize != null)
                        {
                            itemList[ctr].PizzaSizeId = pizzaSize.Id;
                        }
                    }
                }

                await unitOfWok.pizzaRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }

        /// <summary>
        /// Needs the list returned by InsertToppingsDetail to set ToppingsDetailId. Rows are added
        /// without GenerateIdentityColumnValue.
        /// </summary>
        private async Task<List<PizzaToppings>> InsertPizzaToppings(List<PizzaToppings> itemList, List<Item> listItem, List<ToppingsDetail> listToppingsDetail)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                    }
                }
                if (listToppingsDetail != null && listToppingsDetail.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var toppingsDetail = listToppingsDetail.Where(x => x.SyncId == itemList[ctr].ToppingsDetailSyncId).FirstOrDefault();
                        if (toppingsDetail != null)
                        {
                            itemList[ctr].ToppingsDetailId = toppingsDetail.Id;
                        }
                    }
                }

                await unitOfWok.pizzaToppingsRepository.AddRange(itemList);

                return itemList;
            }

            return null;
        }       
        #endregion
        /// <summary>
        /// Has no foreign keys. It generates identity values and adds the void reasons through
        /// itemVoidRepository.
        /// </summary>
        private async Task<List<ItemVoidReason>> InsertItemVoidReason(List<ItemVoidReason> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemVoidRepository.AddRange(itemList);
                return itemList;
            }

            return null;
        }

        #region Common Region
       
        /// <summary>
        /// Counts only active, settled orders with IsSynced false that also belong to the given
        /// staff access id. The filter runs as a specification through the repository's Count.
        /// </summary>
        public async Task<int> GetOrderNotSyncCount(int staffAccessId)
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.StaffAccessId == staffAccessId && x.IsActive == true && x.OrderStatus == (int)enumOrderStatus.Settled  && x.IsSynced == false);
            return await unitOfWok.orderRepository.Count(spec);
        }

        /// <summary>
        /// Applies the same filter as the staff-specific overload, but across all staff.
        /// </summary>
        public async Task<int> GetOrderNotSyncCount()
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.IsActive == true && x.OrderStatus == (int)enumOrderStatus.Settled && x.IsSynced == false);
            return await unitOfWok.orderRepository.Count(spec);
        }

        /// <summary>
        /// The stored query is called with positional arguments in this order: staff access id,
        /// settled status as an int, and false. They must line up with the placeholders in the
        /// MyOrdersNotSync query text. Here the staff id is a string, while the count overload
        /// takes an int.
        /// </summary>
        public async Task<List<OrderDetails>> GetMyOrders(string staffAccessId)
        {
            List<OrderDetails> listOrder = await localDbService.database.QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.MyOrdersNotSync), staffAccessId, (int)enumOrderStatus.Settled, false);
            return FormatOrderDetails(listOrder);
        }

        public async Task<List<OrderDetails>> GetAllOrders()
        {
            // Only the status and IsSynced arguments are passed. Their order has to match the
            // AllOrdersNotSync query.
            List<OrderDetails> listOrder = await localDbService.database.QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.AllOrdersNotSync), (int)enumOrderStatus.Settled, false);
            return FormatOrderDetails(listOrder);
        }

        /// <summary>
        /// Changes the rows in place and returns the same list; a null list comes back as null.
        /// Each call adds another "#", so "105" becomes "#105" after one call and "##105" after
        /// two.
        /// </summary>
        private List<OrderDetails> FormatOrderDetails(List<OrderDetails> listOrder)
        {
            if (listOrder != null && listOrder.Count > 0)
            {
                listOrder.ForEach(x =>
                {
                    x.OrderNo = "#" + x.OrderNo;
                    // Converts the numeric order type and status into display names through
                    // helperService, in two steps: value to enum, then enum to name.
                    x.OrderName = helperService.GetOrderTypeName(helperService.GetOrderType(x.OrderType));
                    x.Status = helperService.GetOrderStatusName(helperService.GetOrderStatus(x.OrderStatus));
                    x.FormattedOrderDate = helperService.FormattOrderDate(x.OrderDate);
                    // Every row returned is marked visible.
                    x.Show = true;
                });
            }

            return listOrder;
        }

        /// <summary>
        /// Loads every SyncDetails row by passing a null filter, removes each one and commits them
        /// all with a single Complete. When there are no rows, nothing is committed.
        /// </summary>
        public async Task RemoveSyncDetails()
        {
            List<SyncDetails> details = await unitOfWok.syncDetailsRepository.Find(null);
            if (details != null && details.Count > 0)
            {
                foreach (SyncDetails row in details)
                {
                    unitOfWok.syncDetailsRepository.Remove(row);
                }
                await unitOfWok.Complete();
            }
        }

        /// <summary>
        /// Looks the order up with OrderDetailSpecification, keyed on orderId and staffAccessId
        /// with null as the third argument. If found, it removes and commits the order and returns
        /// true. Returns false when no order matches.
        /// </summary>
        public async Task<bool> RemoveOrder(int orderId, string staffAccessId)
        {
            Order order = await unitOfWok.orderRepository.SingleOrDefault(new OrderDetailSpecification(orderId, staffAccessId, null));
            if (order != null)
            {
                unitOfWok.orderRepository.Remove(order);
                await unitOfWok.Complete();

                return true;
            }

            return false;
        }
        #endregion

       
        /// <summary>
        /// Returns the repository's task directly without awaiting it. The result is the first
        /// SyncDetails row, or the default value when the table is empty.
        /// </summary>
        public Task<SyncDetails> GetSyncDetails()
        {
            return unitOfWok.syncDetailsRepository.FirstOrDefault();
        }
    }
}
