/*
 * Builds the SQL text for each query kind the desktop order screens ask for. GetQuery maps a
 * SqlQueryType to one private builder. That builder clears the shared StringBuilder, appends fixed
 * fragments and returns the finished string. Every query uses positional ? markers and inserts no
 * values itself, so the caller must bind values in the order the markers appear. All builders
 * reuse the one buffer, so each call replaces the text left by the previous call. A type the
 * switch does not list yields null.
 */
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using System.Text;

namespace ZALVALIN.Services.Desktop
{
    public class SqlQueryService : ISqlQueryService
    {
        /// <summary>
        /// One buffer shared by every builder in this instance. Each builder clears it before
        /// appending, so no text carries over between queries. Two calls running at the same time
        /// on one instance would write into the same buffer.
        /// </summary>
        StringBuilder query = null;
        public SqlQueryService()
        {
            // Created once here rather than per call. The builders never reassign it; they only
            // Clear and Append.
            query = new StringBuilder();
        }
        /// <summary>
        /// Dispatches on queryType and returns the builder's string directly. Any enum value
        /// without a case falls to default and returns null, so callers must check for null before
        /// executing. The returned string comes from ToString, so a later call that clears the
        /// buffer does not alter a string already handed out.
        /// </summary>
        public string GetQuery(SqlQueryType queryType)
        {
            switch (queryType)
            {
                case SqlQueryType.AllOrdersDetailForAllOrdersView:
                    {
                        return GetAllOrdersDetailForAllOrdersView();
                    }
                case SqlQueryType.AllOrders:
                    {
                        return GetAllOrders();
                    }
                case SqlQueryType.MyOrders:
                    {
                        return GetMyOrders();
                    }
                case SqlQueryType.OrderDetails:
                    {
                        return GetOrderDetails();
                    }
                case SqlQueryType.OrderTaxes:
                    {
                        return GetOrderTaxes();
                    }
                case SqlQueryType.OrderItems:
                    {
                        return GetOrderItems();
                    }
                case SqlQueryType.OrderItemTaxes:
                    {
                        return GetOrderItemTaxes();
                    }
                case SqlQueryType.OrderItemsModifiers:
                    {
                        return GetOrderItemsModifiers();
                    }
                case SqlQueryType.ItemVoidReasons:
                    {
                        return GetItemVoidReasons();
                    }
                case SqlQueryType.CustomerBasicInfo:
                    {
                        return GetCustomerBasicInfo();
                    }
                case SqlQueryType.CustomerBasicInfoByPhone:
                    {
                        return GetCustomerBasicInfoByPhone();
                    }
                case SqlQueryType.OrderDeliveryAddress:
                    {
                        return GetOrderDeliveryAddress();
                    }
                case SqlQueryType.CustomerDeliveryAddress:
                    {
                        return GetCustomerDeliveryAddress();
                    }
                case SqlQueryType.CustomerLastDeliveryAddress:
                    {
                        return GetCustomerLastDeliveryAddress();
                    }
                case SqlQueryType.CustomerHistoricData:
                    {
                        return GetCustomerHistoricData();
                    }
                case SqlQueryType.CustomerTopOrders:
                    {
                        return GetCustomerTopOrders();
                    }
                case SqlQueryType.PizzaToppings:
                    {
                        return GetPizzaToppings();
                    }
                case SqlQueryType.CustomizablePizzaToppings:
                    {
                        return GetCustomizablePizzaToppings();
                    }
                case SqlQueryType.OrderPizzaToppings:
                    {
                        return GetOrderPizzaToppings();
                    }
                case SqlQueryType.DefaultPrinter:
                    {
                        return GetDefaultPrinter();
                    }
                case SqlQueryType.AllOrdersNotSync:
                    {
                        return GetAllOrdersNotSync();
                    }
                case SqlQueryType.MyOrdersNotSync:
                    {
                        return GetMyOrdersNotSync();
                    }
                case SqlQueryType.AllOrdersNotPrint:
                    {
                        return GetAllOrdersNotPrint();
                    }
                case SqlQueryType.MyOrdersNotPrint:
                    {
                        return GetMyOrdersNotPrint();
                    }
                case SqlQueryType.MyOrdersStat:
                    {
                        return GetMyOrdersStat();
                    }
                case SqlQueryType.AllOrdersStat:
                    {
                        return GetAllOrdersStat();
                    }
                // Reached for any SqlQueryType value not listed above, including values added to
                // the enum later without a matching case here.
                default:return null;
            }
        }
        /// <summary>
        /// Counts one staff member's orders per type and status. Bind five values in order: the
        /// staff id, again for SettledBy, the staff sync id, again for SettledBySync, then the
        /// earliest OrderDate. The OR pairs count an order that the staff member either took or
        /// settled. For example, an order taken by staff 3 but settled by staff 7 is counted for
        /// both.
        /// </summary>
        private string GetMyOrdersStat()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" OrderType,OrderStatus,COUNT(id) AS [Total]");
            query.Append(" FROM");
            query.Append(" [Order]");
            query.Append(" WHERE");
            // The bracketed pairs are ANDed, so an order must match on both the local id and the
            // sync id to be counted.
            query.Append(" (StaffAccessId=? OR SettledBy=?) AND (StaffAccessSyncId=? OR SettledBySync=?)");
            query.Append(" AND OrderDate>=?");
            // Grouping on both columns gives one row per (OrderStatus, OrderType) pair that has at
            // least one order; pairs with no orders are absent rather than returned with a zero
            // Total.
            query.Append(" GROUP BY");
            query.Append(" OrderStatus, OrderType");
            query.Append(" ORDER BY");
            query.Append(" OrderType,OrderStatus");
            return query.ToString();
        }
        /// <summary>
        /// Same counts as GetMyOrdersStat for every staff member, so only one value is bound: the
        /// earliest OrderDate to include.
        /// </summary>
        private string GetAllOrdersStat()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" OrderType,OrderStatus,COUNT(id) AS [Total]");
            query.Append(" FROM");
            query.Append(" [Order]");
            query.Append(" WHERE");
            query.Append(" OrderDate>=?");
            query.Append(" GROUP BY");
            query.Append(" OrderStatus, OrderType");
            query.Append(" ORDER BY");
            query.Append(" OrderType,OrderStatus");
            return query.ToString();
        }
        /// <summary>
        /// Lists active orders still waiting to print, newest first. Bind two values in order: the
        /// status bound (only statuses strictly below it match) and the IsPrinted flag to match.
        /// Orders whose printing was cancelled or that are not printable are always excluded here,
        /// whatever is bound.
        /// </summary>
        private string GetAllOrdersNotPrint()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone");
            query.Append(" FROM [Order] AS O");
            // INNER JOIN on StaffAccesses drops any order whose StaffAccessId has no staff row, so
            // such orders never appear in these lists.
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            // The two LEFT OUTER JOINs keep orders with no delivery info. For those, the C columns
            // are NULL, so CustomerName and CustomerPhone come back NULL. An order with several
            // OrderDeliveryInfo rows appears once per row.
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.OrderStatus<? AND O.IsActive=1 AND O.IsPrinted=? AND O.IsPrintCancelled=0 AND O.IsPrintable=1");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Same list as GetAllOrdersNotPrint limited to one staff member. Bind three values in
        /// order: StaffAccessId, the status bound and the IsPrinted flag.
        /// </summary>
        private string GetMyOrdersNotPrint()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.StaffAccessId=? AND O.OrderStatus<? AND O.IsActive=1 AND O.IsPrinted=?  AND O.IsPrintCancelled=0 AND O.IsPrintable=1");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Lists active orders by sync state, newest first. Bind two values: an exact OrderStatus,
        /// since this filter uses = rather than &lt;, then the IsSynced flag to match.
        /// </summary>
        private string GetAllOrdersNotSync()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.OrderStatus=? AND O.IsActive=1 AND O.IsSynced=?");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Per-staff form of GetAllOrdersNotSync. Bind StaffAccessId, then the exact OrderStatus,
        /// then the IsSynced flag.
        /// </summary>
        private string GetMyOrdersNotSync()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.StaffAccessId=? AND O.OrderStatus=? AND O.IsActive=1 AND O.IsSynced=?");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Returns the toppings stored on every item of one order; the single ? is the order id,
        /// matched through OrderItem. Topping, group and size columns come from the catalogue
        /// tables. UnitPrice, IsSelected and IsDefault come from OrderToppingsDetail, so they
        /// reflect what was saved with the order rather than current catalogue values.
        /// </summary>
        private string GetOrderPizzaToppings()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.ItemId AS ItemId,O.ItemSyncId AS ItemSyncId,O.OrderItemId,TD.PizzaSizeId,TD.PizzaSizeSyncId,");
            query.Append(" TG.Id AS GroupId,TG.SyncId AS GroupSyncId,TG.Name As GroupName,");
            query.Append(" TG.IsMultiSelect,TG.IsRequired,TG.Background,");
            query.Append(" T.Id AS Id,T.SyncId,T.Name,T.Description,");
            query.Append(" T.SizeTypeId AS SizeTypeId,");
            query.Append(" TS.Id AS SizeId,TS.SyncId AS SizeSyncId,TS.Name AS SizeName,");
            query.Append(" TD.CrustAreaId,O.UnitPrice,");
            query.Append(" TD.Id AS DetailId,TD.SyncId AS DetailSyncId,O.IsSelected AS IsSelected,O.IsDefault");
            query.Append(" FROM ToppingsGroup AS TG");
            query.Append(" INNER JOIN");
            query.Append(" Toppings AS T ON TG.Id=T.GroupId");
            query.Append(" INNER JOIN");
            query.Append(" ToppingsDetail AS TD ON T.Id=TD.ToppingsId");
            query.Append(" INNER JOIN");
            query.Append(" OrderToppingsDetail AS O ON TD.Id=O.ToppingDetailId");
            query.Append(" INNER JOIN");
            query.Append(" OrderItem AS OI ON OI.Id=O.OrderItemId");
            // LEFT OUTER JOIN keeps toppings that have no size row. For those rows SizeId,
            // SizeSyncId and SizeName are NULL. A size row only matches when it belongs to the
            // same pizza size as the detail.
            query.Append(" LEFT OUTER JOIN");
            query.Append(" ToppingsSize AS TS ON TS.Id=TD.ToppingsSizeId");
            query.Append(" AND TD.PizzaSizeId=TS.PizzaSizeId");
            query.Append(" WHERE OI.OrderId=?");
            query.Append(" ORDER BY TG.displayOrder,T.displayOrder,TS.displayOrder");
            return query.ToString();
        }
        /// <summary>
        /// Returns an item's default toppings for one pizza size. Bind the item id, then the pizza
        /// size id. IsDefault and IsSelected are the constant 1 because every row comes from the
        /// item's PizzaToppings list. Rows are dropped if the link, detail, topping or group is
        /// inactive.
        /// </summary>
        private string GetPizzaToppings()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" TG.Id AS GroupId,TG.SyncId AS GroupSyncId,TG.Name As GroupName,TD.PizzaSizeId,TD.PizzaSizeSyncId,");
            query.Append(" TG.IsMultiSelect,TG.IsRequired,TG.Background,");
            query.Append(" T.Id AS Id,T.SyncId,T.Name,T.Description,");
            query.Append(" T.SizeTypeId AS SizeTypeId,");
            query.Append(" TS.Id AS SizeId,TS.SyncId AS SizeSyncId,TS.Name AS SizeName,");
            query.Append(" TD.CrustAreaId,TD.UnitPrice,");
            // DetailId comes from the PizzaToppings link rather than from ToppingsDetail, and the
            // two values match because of the join just below.
            query.Append(" PT.ToppingsDetailId AS DetailId,PT.ToppingsDetailSyncId AS DetailSyncId, 1 AS IsDefault,1 AS IsSelected");
            query.Append(" FROM PizzaToppings AS PT");
            query.Append(" INNER JOIN");
            query.Append(" ToppingsDetail AS TD ON PT.ToppingsDetailId=TD.Id");
            query.Append(" INNER JOIN");
            query.Append(" Toppings AS T ON T.Id=TD.ToppingsId");
            query.Append(" INNER JOIN");
            query.Append(" ToppingsGroup AS TG ON TG.Id=T.GroupId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" ToppingsSize AS TS ON TS.Id=TD.ToppingsSizeId");
            query.Append(" AND TD.PizzaSizeId=TS.PizzaSizeId");
            query.Append(" WHERE PT.ItemId=? AND TD.PizzaSizeId=?");
            query.Append(" AND PT.IsActive=1 AND TD.IsActive=1 AND T.IsActive=1 AND TG.IsActive=1");
            query.Append(" ORDER BY TG.displayOrder,T.displayOrder,TS.displayOrder");
            return query.ToString();
        }
        /// <summary>
        /// Returns every active topping offered for a pizza size on an item, and flags which of
        /// them are that item's defaults. Subquery T lists all offered details. Subquery DT lists
        /// the item's default details. They are matched on DetailId. Bind four values in order:
        /// pizza size id, item id, pizza size id again, item id again. For example, if size 2
        /// offers details 10, 11 and 12 and the item's defaults are 10 and 12, three rows come back
        /// with IsDefault and IsSelected 1, 0 and 1.
        /// </summary>
        private string GetCustomizablePizzaToppings()
        {
            query.Clear();
            query.Append(" SELECT");
            // Both flags use the same test, a missing match in DT, so they always start equal;
            // only the caller can later make them differ.
            query.Append(" T.*,CASE  WHEN DT.DetailId IS NULL THEN 0 ELSE 1 END AS IsDefault,CASE  WHEN DT.DetailId IS NULL THEN 0 ELSE 1 END AS IsSelected");
            query.Append(" FROM");
            query.Append(" (");
            query.Append(" SELECT");
            query.Append(" TG.Id AS GroupId,TG.SyncId AS GroupSyncId,TG.Name As GroupName,TD.PizzaSizeId,TD.PizzaSizeSyncId,");
            query.Append(" TG.IsMultiSelect,TG.IsRequired,TG.Background,");
            query.Append(" T.Id AS Id,T.SyncId,T.Name,T.Description,");
            query.Append(" T.SizeTypeId AS SizeTypeId,");
            query.Append(" TS.Id AS SizeId,TS.SyncId AS SizeSyncId,TS.Name AS SizeName,");
            query.Append(" TD.CrustAreaId,TD.UnitPrice,");
            query.Append(" TD.Id AS DetailId,TD.SyncId AS DetailSyncId,");
            // Display orders are exported from the subquery under distinct names so the outer
            // ORDER BY can sort by group, then topping, then size without ambiguity.
            query.Append(" TG.displayOrder AS groupDisplayOrder,T.displayOrder,TS.DisplayOrder As ToppingSizeDisplayOrder");
            query.Append(" FROM");
            query.Append(" ToppingsDetail AS TD");
            query.Append(" INNER JOIN");
            query.Append(" Toppings AS T ON T.Id=TD.ToppingsId");
            query.Append(" INNER JOIN");
            query.Append(" ToppingsGroup AS TG ON TG.Id=T.GroupId");
            query.Append(" INNER JOIN");
            // Joining Pizza on the size and filtering by P.itemId limits the offered toppings to
            // sizes that this item actually has. An item with no active Pizza row for that size
            // returns no rows.
            query.Append(" Pizza AS P ON P.PizzaSizeId=TD.PizzaSizeId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" ToppingsSize AS TS ON TS.Id=TD.ToppingsSizeId AND TD.PizzaSizeId=TS.PizzaSizeId");
            query.Append(" WHERE TD.PizzaSizeId=? AND P.itemId=?");
            query.Append(" AND P.IsActive=1 AND TD.IsActive=1 AND T.IsActive=1 AND TG.IsActive=1");
            query.Append(" ) AS T");
            // LEFT OUTER JOIN keeps non-default toppings; their DT columns are NULL, which the
            // CASE expressions above turn into 0.
            query.Append(" LEFT OUTER JOIN");
            query.Append(" (");
            query.Append(" SELECT");
            query.Append(" TG.Id AS GroupId,TG.SyncId AS GroupSyncId,TD.PizzaSizeId,TD.PizzaSizeSyncId,");
            query.Append(" T.Id AS Id,T.SyncId,");
            query.Append(" T.SizeTypeId AS SizeTypeId,");
            query.Append(" TD.CrustAreaId,TD.UnitPrice,");
            query.Append(" PT.ToppingsDetailId AS DetailId,PT.ToppingsDetailSyncId AS DetailSyncId");
            query.Append(" FROM PizzaToppings AS PT");
            query.Append(" INNER JOIN");
            query.Append(" ToppingsDetail AS TD ON PT.ToppingsDetailId=TD.Id");
            query.Append(" INNER JOIN");
            query.Append(" Toppings AS T ON T.Id=TD.ToppingsId");
            query.Append(" INNER JOIN");
            query.Append(" ToppingsGroup AS TG ON TG.Id=T.GroupId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" ToppingsSize AS TS ON TS.Id=TD.ToppingsSizeId AND TD.PizzaSizeId=TS.PizzaSizeId");
            query.Append(" WHERE TD.PizzaSizeId=? AND PT.ItemId=?");
            query.Append(" AND PT.IsActive=1 AND TD.IsActive=1 AND T.IsActive=1 AND TG.IsActive=1");
            query.Append(" ) AS DT");
            query.Append(" ON T.DetailId=DT.DetailId");
            query.Append(" ORDER BY T.groupDisplayOrder,T.displayOrder,T.ToppingSizeDisplayOrder");
            return query.ToString();
        }
        /// <summary>
        /// Returns up to five of a customer's orders in one status. Bind the customer id, then the
        /// exact OrderStatus. Rows are ordered by descending Id, so the highest five ids win rather
        /// than the latest OrderDate. Only orders linked through OrderDeliveryInfo are found,
        /// because that join is INNER.
        /// </summary>
        private string GetCustomerTopOrders()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id,O.OrderType,O.OrderNo,O.OrderDate,O.OrderStatus,");
            query.Append(" O.Guests AS Guest,O.TableId,O.TableNo As TableName,O.SubTotal,");
            query.Append(" O.Tax,O.Total,O.IsWalkIn,");
            query.Append(" S.FirstName||' '||S.LastName AS StaffName");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S ON S.Id=O.StaffAccessId");
            query.Append(" INNER JOIN");
            query.Append(" OrderDeliveryInfo AS DI ON O.Id=DI.OrderId");
            query.Append(" WHERE DI.CustomerId=? AND O.OrderStatus=?");
            query.Append(" ORDER BY O.Id DESC");
            query.Append(" LIMIT 5");
            return query.ToString();
        }
        /// <summary>
        /// Returns one summary row for a customer's orders in one status. Bind customer id, status,
        /// customer id, status. Subquery O takes the Total of the highest-Id order. Subquery H
        /// aggregates all of them. Both are tagged SNO '1' so the inner join pairs them into one
        /// row. For example, orders with totals 10, 20 and 30, the last having the highest Id, give
        /// TotalOrders 3, TotalPurchases 60, AverageOrderAmount 20 and LastOrderAmount 30.
        /// </summary>
        private string GetCustomerHistoricData()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" H.LastOrderDate,H.CustomerSinceDate,H.TotalOrders,");
            query.Append(" H.TotalPurchases,H.AverageOrderAmount,O.LastOrderAmount");
            query.Append(" FROM");
            query.Append(" (");
            query.Append(" SELECT");
            query.Append(" '1' AS SNO, O.TOTAL AS LastOrderAmount");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" WHERE DI.CustomerId=? AND O.OrderStatus=?");
            // LIMIT 1 after ORDER BY O.Id DESC keeps only the highest-Id order, so this subquery
            // yields zero rows when the customer has no matching order.
            query.Append(" ORDER BY O.Id DESC  LIMIT 1");
            query.Append(" ) AS O");
            query.Append(" INNER JOIN");
            query.Append(" (");
            // An aggregate with no GROUP BY always yields exactly one row, even when no order
            // matches. In that case the empty O subquery makes the join return no row at all.
            query.Append(" SELECT");
            query.Append(" '1' AS SNO,DATETIME(MAX(O.OrderDate)) AS LastOrderDate,DATETIME(MIN(O.OrderDate)) AS CustomerSinceDate,COUNT(O.ID) AS TotalOrders,");
            query.Append(" SUM(O.Total) AS TotalPurchases,AVG(O.Total) AS AverageOrderAmount");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" WHERE DI.CustomerId=? AND O.OrderStatus=?");
            query.Append(" ) AS H");
            query.Append(" ON O.SNO=H.SNO");
            return query.ToString();
        }
        /// <summary>
        /// Looks up the customer attached to one order through OrderDeliveryInfo; the single ? is
        /// the order id. Orders with no delivery info return no row. An order with several
        /// delivery-info rows returns one row per link.
        /// </summary>
        private string GetCustomerBasicInfo()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" C.Id,C.firstName,C.lastName,C.email,C.Phone,C.Notes,C.CreatedOn,C.IsActive");
            query.Append(" FROM OrderDeliveryInfo AS OI");
            query.Append(" INNER JOIN");
            query.Append(" CustomerInfo AS C ON OI.CustomerId=C.Id");
            query.Append(" WHERE OI.OrderId=?");
            return query.ToString();
        }
        /// <summary>
        /// Matches Phone exactly against the bound value, so any formatting difference in the
        /// stored number prevents a match. Several customers sharing a phone all come back.
        /// </summary>
        private string GetCustomerBasicInfoByPhone()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" Id,firstName,lastName,email,Phone,Notes,CreatedOn,IsActive");
            query.Append(" FROM CustomerInfo");
            query.Append(" WHERE Phone=?");
            return query.ToString();
        }
        /// <summary>
        /// Returns the delivery address for one order; the single ? is the order id. When the order
        /// has several OrderDeliveryInfo rows, MAX picks the highest DeliveryAddressId. When it has
        /// none, the subquery is NULL and the comparison matches nothing, giving an empty result.
        /// </summary>
        private string GetOrderDeliveryAddress()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" Id,Longitude,Latitude,Address,Remarks,DeliveryCharges AS Charges,DriverCompensation,");
            query.Append(" CustomerId,CreatedOn,IsActive");
            query.Append(" FROM CustomerDeliveryAddress");
            query.Append(" WHERE Id=(SELECT MAX(DeliveryAddressId) FROM OrderDeliveryInfo WHERE OrderId=?)");
            return query.ToString();
        }
        /// <summary>
        /// Returns every address a customer has used on an order; the single ? is the customer id.
        /// DISTINCT collapses the repeats that occur when several orders used the same address.
        /// Ordering by A.Id DESC puts the most recently created address first.
        /// </summary>
        private string GetCustomerDeliveryAddress()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" DISTINCT A.Id,A.Longitude,A.Latitude,A.Address,A.Remarks,");
            query.Append(" A.DeliveryCharges AS Charges,A.DriverCompensation,");
            query.Append(" O.CustomerId,A.CreatedOn,A.IsActive");
            query.Append(" FROM CustomerDeliveryAddress AS A");
            query.Append(" INNER JOIN");
            query.Append(" OrderDeliveryInfo AS O");
            query.Append(" ON A.Id=O.DeliveryAddressId");
            query.Append(" WHERE O.CustomerId=?");
            query.Append(" ORDER BY A.Id DESC");
            return query.ToString();
        }
        /// <summary>
        /// Same as GetCustomerDeliveryAddress, with LIMIT 1 so only the highest-Id address used by
        /// the customer is returned.
        /// </summary>
        private string GetCustomerLastDeliveryAddress()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" DISTINCT A.Id,A.Longitude,A.Latitude,A.Address,A.Remarks,");
            query.Append(" A.DeliveryCharges AS Charges,A.DriverCompensation,");
            query.Append(" O.CustomerId,A.CreatedOn,A.IsActive");
            query.Append(" FROM CustomerDeliveryAddress AS A");
            query.Append(" INNER JOIN");
            query.Append(" OrderDeliveryInfo AS O");
            query.Append(" ON A.Id=O.DeliveryAddressId");
            query.Append(" WHERE O.CustomerId=?");
            query.Append(" ORDER BY A.Id DESC LIMIT 1");
            return query.ToString();
        }
        /// <summary>
        /// Loads one order by Id for the all-orders view, including print and staff sync columns.
        /// Total is returned under the name Amount. The INNER JOIN means an order whose staff row
        /// is missing yields no result.
        /// </summary>
        private string GetAllOrdersDetailForAllOrdersView()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id,O.OrderType,O.OrderNo,O.OrderDate,O.OrderStatus,");
            query.Append(" O.Guests AS Guest,O.TableId,O.TableSyncId,O.TableNo As TableName,O.SubTotal,");
            query.Append(" O.Tax,O.Total AS Amount,O.IsWalkIn,");
            query.Append(" S.FirstName||' '||S.LastName AS StaffName,O.IsPrinted,O.IsPrintable,O.StaffAccessId,O.StaffAccessSyncId");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S ON S.Id=O.StaffAccessId");
            query.Append(" WHERE O.Id=?");
            return query.ToString();
        }
        /// <summary>
        /// Lists one staff member's active orders, newest first, with lock details. Bind
        /// StaffAccessId, then the status bound; only statuses strictly below it match.
        /// </summary>
        private string GetMyOrders()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.StaffAccessSyncId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone,O.IsLocked,");
            // The three correlated subqueries resolve who locked the order and on which station.
            // IFNULL turns a missing lock into an empty string, so IsServer is '' rather than 0
            // when no station is recorded. LIMIT 1 keeps each subquery to a single value.
            query.Append(" IFNULL((SELECT  FirstName||' '||LastName FROM StaffAccesses WHERE ID=O.LockedByStaffId LIMIT 1),'') AS LockedByStaff,");
            query.Append(" IFNULL((SELECT IsServer FROM Stations WHERE ID=O.LockedOnStationId LIMIT 1),'') AS IsServer,");
            query.Append(" IFNULL((SELECT Name FROM Stations WHERE ID=O.LockedOnStationId LIMIT 1),'') AS LockedOnStation");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.StaffAccessId=? AND O.OrderStatus<? AND O.IsActive=1");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Same shape as GetMyOrders, except that the filter is OrderNo instead of staff. Bind
        /// OrderNo, then the status bound. Several active orders sharing an OrderNo all come back,
        /// newest first.
        /// </summary>
        private string GetOrderDetails()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone,O.IsLocked,");
            query.Append(" IFNULL((SELECT  FirstName||' '||LastName FROM StaffAccesses WHERE ID=O.LockedByStaffId LIMIT 1),'') AS LockedByStaff,");
            query.Append(" IFNULL((SELECT IsServer FROM Stations WHERE ID=O.LockedOnStationId LIMIT 1),'') AS IsServer,");
            query.Append(" IFNULL((SELECT Name FROM Stations WHERE ID=O.LockedOnStationId LIMIT 1),'') AS LockedOnStation");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.OrderNo=? AND O.OrderStatus<? AND O.IsActive=1");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Lists every active order below the bound status with lock details, newest first. Only
        /// one value is bound: the status bound.
        /// </summary>
        private string GetAllOrders()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" O.Id AS id,O.OrderType,'' AS OrderName,");
            query.Append(" O.OrderStatus,O.Guests,O.TableNo,'' AS Status,O.OrderNo,O.OrderDate,");
            query.Append(" O.SubTotal,O.Tax,O.Total,O.IsSynced,O.SyncDate,O.StaffAccessId,O.StaffAccessSyncId,O.IsWalkIn,");
            query.Append(" (S.FirstName||' '||S.LastName) AS StaffName,");
            query.Append(" (C.FirstName||' '||C.LastName) AS CustomerName,C.Phone CustomerPhone,O.IsLocked,");
            query.Append(" IFNULL((SELECT  FirstName||' '||LastName FROM StaffAccesses WHERE ID=O.LockedByStaffId LIMIT 1),'') AS LockedByStaff,");
            query.Append(" IFNULL((SELECT IsServer FROM Stations WHERE ID=O.LockedOnStationId LIMIT 1),'') AS IsServer,");
            query.Append(" IFNULL((SELECT Name FROM Stations WHERE ID=O.LockedOnStationId LIMIT 1),'') AS LockedOnStation");
            query.Append(" FROM [Order] AS O");
            query.Append(" INNER JOIN");
            query.Append(" StaffAccesses AS S");
            query.Append(" ON O.StaffAccessId=S.Id");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" OrderDeliveryInfo AS DI");
            query.Append(" ON O.Id=DI.OrderId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" CustomerInfo AS C");
            query.Append(" ON C.Id=DI.CustomerId");
            query.Append(" WHERE O.OrderStatus<? AND O.IsActive=1");
            query.Append(" ORDER BY O.OrderDate DESC");
            return query.ToString();
        }
        /// <summary>
        /// Returns the active tax lines of one order with rate and symbol from StoreTax, sorted by
        /// tax name. A tax line whose taxId has no StoreTax row is dropped by the INNER JOIN.
        /// </summary>
        private string GetOrderTaxes()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" OT.Name,OT.Amount,ST.Rate,ST.Symbol,OT.taxId,OT.taxSyncId");
            query.Append(" FROM OrderTax AS OT");
            query.Append(" INNER JOIN");
            query.Append(" StoreTax AS ST");
            query.Append(" ON ST.Id=OT.taxId");
            query.Append(" WHERE OT.OrderId=? AND OT.isActive=1");
            query.Append(" Order By OT.Name");
            return query.ToString();
        }
        /// <summary>
        /// Lists the active items on one order; the single ? is the order id. The item, group and
        /// optional pizza row are joined in. The result has no ORDER BY, so row order is not fixed.
        /// The identifier column still numbers the rows by AddedOn.
        /// </summary>
        private string GetOrderItems()
        {
            query.Clear();
            query.Append(" SELECT");
            // ROW_NUMBER over AddedOn DESC gives 1 to the most recently added item. For example,
            // items added at 10:00, 10:05 and 10:10 get identifiers 3, 2 and 1.
            query.Append(" ROW_NUMBER() OVER (Order By OI.AddedOn DESC) AS [identifier],I.Id,I.SyncId,I.Name,");
            query.Append(" I.ImagePath As Photo,I.Name,I.ImagePath As Photo,");
            query.Append(" G.Name AS [Group],");
            query.Append(" OI.ItemType,OI.meaurementType,OI.SizeId,OI.SizeSyncId,OI.Unit,");
            query.Append(" OI.Quantity,OI.UnitPrice,OI.Price,OI.Comments,OI.Seats,");
            // QuantityOldFix repeats the current Quantity, alongside the stored QuantityOld value.
            query.Append(" OI.Id AS OrderItemId,OI.QuantityOld,OI.Quantity AS QuantityOldFix,OI.ModificationType,OI.AddedOn,I.isDiscounted,");
            // Items with no Pizza row for their size get NULL from the LEFT OUTER JOIN. The CASE
            // turns that into 0 so IsCustomizable is never NULL.
            query.Append(" CASE  WHEN P.IsCustomizable IS NULL THEN 0 ELSE P.IsCustomizable END AS IsCustomizable");
            query.Append(" FROM OrderItem AS OI");
            query.Append(" INNER JOIN Item AS I");
            query.Append(" ON OI.itemId=I.Id");
            query.Append(" INNER JOIN ItemGroups AS G");
            query.Append(" ON G.Id=I.groupId");
            query.Append(" LEFT OUTER JOIN Pizza AS P");
            query.Append(" ON OI.ItemId=P.ItemId AND I.Id=P.ItemId AND OI.SizeId=P.PizzaSizeId");
            query.Append(" WHERE OI.OrderId=? AND OI.isActive=1");
            return query.ToString();
        }
        /// <summary>
        /// Returns the active per-item tax rows of one order, with the name and symbol from
        /// ItemTax; the single ? is the order id. The join matches on both ItemId and TaxId, so a
        /// tax no longer configured for that item drops out of the result.
        /// </summary>
        private string GetOrderItemTaxes()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" OT.itemId,OT.TaxId,OT.TaxSyncId,OT.RateType,OT.Rate,");
            query.Append(" IT.TaxName,IT.Symbol");
            query.Append(" FROM OrderItemTax AS OT");
            query.Append(" INNER JOIN");
            query.Append(" ItemTax AS IT");
            query.Append(" ON OT.ItemId=IT.ItemId AND OT.TaxId=IT.TaxId");
            query.Append(" WHERE OT.OrderId=? AND OT.IsActive=1");
            return query.ToString();
        }
        /// <summary>
        /// Returns the modifier choices saved on one order's items; the single ? is the order id.
        /// Catalogue modifiers and choices supply names and ids. The OrderItemModifier and
        /// OrderItemModifierChoice rows tie them to a specific order item. Rows are kept only when
        /// the order item, modifier row and choice row are all active.
        /// </summary>
        private string GetOrderItemsModifiers()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" I.Name AS ItemName,");
            query.Append(" OI.ItemId,OI.ItemSyncId,OI.ItemType,OI.meaurementType,OI.SizeId,OI.SizeSyncId,");
            query.Append(" M.Id AS ModifierId,M.SyncId AS ModifierSyncId,M.Name AS ModifierName,");
            query.Append(" OM.TypeId,OM.Required,OM.MaxCan,OM.OrderItemId,");
            query.Append(" C.Id AS ChoiceId,C.SyncId AS ChoiceSyncId,C.Name AS ChoiceName,");
            query.Append(" OC.IsChargeable,OC.UnitPrice");
            query.Append(" FROM");
            query.Append(" Item AS I");
            query.Append(" INNER JOIN");
            query.Append(" ItemModifier AS M");
            query.Append(" ON I.Id=M.ItemId");
            query.Append(" INNER JOIN");
            query.Append(" ItemModifierChoice AS C");
            query.Append(" ON M.Id=C.modifierId");
            query.Append(" INNER JOIN");
            query.Append(" OrderItem AS OI");
            query.Append(" ON OI.ItemId=M.ItemId");
            query.Append(" INNER JOIN");
            // Matching on both OrderItemId and modifierId ties each saved modifier to the exact
            // order line and catalogue modifier.
            query.Append(" OrderItemModifier AS OM");
            query.Append(" ON OI.Id=OM.OrderItemId");
            query.Append(" AND M.Id=OM.modifierId");
            query.Append(" INNER JOIN");
            query.Append(" OrderItemModifierChoice AS OC");
            query.Append(" ON C.Id=OC.modifierChoiceId");
            query.Append(" AND OC.modifierId=OC.modifierId");
            query.Append(" AND OM.ID=OC.OrderItemModifierId");
            query.Append(" WHERE OI.OrderId=? AND OI.IsActive=1 AND OM.IsActive=1 AND OC.IsActive=1");
            // Sorting by item name, then size, then modifier and choice display order puts all
            // choices for one order line together in catalogue order.
            query.Append(" ORDER BY I.Name,OI.SizeId,M.displayOrder,C.displayOrder ASC");
            return query.ToString();
        }
        /// <summary>
        /// Returns every active void reason in display order. No parameters are bound.
        /// </summary>
        private string GetItemVoidReasons()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" * ");
            query.Append(" FROM ItemVoidReason");
            query.Append(" WHERE IsActive=1");
            query.Append(" ORDER BY displayOrder");
            return query.ToString();
        }
        /// <summary>
        /// Returns at most one printer flagged as default. No parameters are bound. With several
        /// defaults, which row comes back is not fixed by an ORDER BY. With none, the result is
        /// empty.
        /// </summary>
        private string GetDefaultPrinter()
        {
            query.Clear();
            query.Append(" SELECT");
            query.Append(" * ");
            query.Append(" FROM Printer WHERE isDefault=1");       
            query.Append(" Limit 1");
            return query.ToString();
        }       
    }
}
