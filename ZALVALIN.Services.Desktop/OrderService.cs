/*
 * Handles desktop point-of-sale orders from first save to settlement. It turns an order model into
 * a new Order entity with its items, taxes, discount and history, and reloads a stored order with
 * its items, sizes, modifiers, toppings, discounts and taxes. On edit it merges duplicate new
 * lines and logs each item change; on settlement it records payments; it also takes and releases
 * per-staff, per-station order locks. Most steps only stage changes on the shared unit of work,
 * and UpdateOrder, SettleOrder, UpdateOrderNo and the DTO-based lock methods call Complete to save
 * them. The slip builders assemble PrinterContent lists from slipService pieces and also overwrite
 * the order model's OrderDate, and sometimes its OrderNo.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.POS.Printer;
using Microsoft.AspNetCore.Http;
using System.Collections.ObjectModel;
using static System.Net.Mime.MediaTypeNames;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
using Discount = ZALVALIN.Domain.Desktop.Models.Discount;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;
using CustomerDeliveryAddress = ZALVALIN.Domain.Desktop.Models.CustomerDeliveryAddress;
using OrderTax = ZALVALIN.Domain.Desktop.Models.OrderTax;
using OrderItemTax = ZALVALIN.Domain.Desktop.Models.OrderItemTax;

namespace ZALVALIN.Services.Desktop;

public abstract class OrderService
{
    /// <summary>
    /// Holds the repositories. Several methods here only stage adds, updates and removals on it and
    /// rely on a later Complete call to save them.
    /// </summary>
    protected readonly IUnitOfWorkDesktop unitOfWork;
    protected readonly IMenuService menuService;
    /// <summary>
    /// Gives direct SQLite query access, used by GetCustomerInfo and GetCustomerDeliveryAddress
    /// outside the repositories.
    /// </summary>
    protected readonly ILocalDatabaseService localDbService;
    protected readonly ISettingsService settingsService;
    protected readonly ISqlQueryService sqlQueryService;
    protected readonly IOrderItemService orderItemService;
    protected readonly IOrderItemTaxService orderItemTaxService;
    protected readonly IOrderTaxService orderTaxService;
    protected readonly IHelperService helperService;
    protected readonly ISlipService slipService;
    protected readonly IClockInService clockInService;
    protected readonly IStoreService storeService;
    protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
    /// <summary>
    /// Returns the mapper for a MapperType. Each method that maps query results calls it first and
    /// stores the result in mapperService.
    /// </summary>
    protected readonly Func<MapperType, IMapperService> dtoMapperResolver;
    /// <summary>
    /// Shared, reassigned state: the method that ran last decides which mapper it holds. It must be
    /// set immediately before use and not relied on across calls, or across concurrent calls on one
    /// instance.
    /// </summary>
    protected IMapperService mapperService;
    protected string query = string.Empty;
    /// <summary>
    /// Only stores the injected services. None is checked for null, so a missing dependency shows
    /// up as a NullReferenceException when a method first uses it.
    /// </summary>
    public OrderService(
        IUnitOfWorkDesktop unitOfWork,
        ILocalDatabaseService localDbService,
        IMenuService menuService,
        ISettingsService settingsService,
        ISqlQueryService sqlQueryService,
        IOrderItemService orderItemService,
        IOrderItemTaxService orderItemTaxService,
        IOrderTaxService orderTaxService,
        IHelperService helperService,
        ISlipService slipService,
        IStoreService storeService,
        Func<PrinterModel, IPOSPrinter> printerServiceResolver,
        IClockInService clockInService,
        Func<MapperType, IMapperService> dtoMapperResolver)
    {
        this.unitOfWork = unitOfWork;
        this.localDbService = localDbService;
        this.menuService = menuService;
        this.settingsService = settingsService;
        this.sqlQueryService = sqlQueryService;
        this.orderItemService = orderItemService;
        this.orderItemTaxService = orderItemTaxService;
        this.orderTaxService = orderTaxService;
        this.helperService = helperService;
        this.slipService = slipService;
        this.storeService = storeService;
        this.printerServiceResolver = printerServiceResolver;
        this.clockInService = clockInService;
        this.dtoMapperResolver = dtoMapperResolver;
    }
    /// <summary>
    /// Builds a new Order entity from the incoming model for a first insert; the entity is neither
    /// added nor saved here. A null model yields an Order with only default values. Total is copied
    /// from Amount without being recalculated.
    /// </summary>
    protected Order AddOrderDetails(IOrder order)
    {

        Order newOrder = new Order();
        if (order != null)
        {
            newOrder.OrderType = (int)order.OrderType;
            newOrder.OrderStatus = (int)enumOrderStatus.New;
            // Both timestamps use local time from DateTime.Now, as do the other CreatedOn values
            // in this class.
            newOrder.CreatedOn = DateTime.Now;
            newOrder.IsActive = true;
            newOrder.OrderDate = DateTime.Now;
            newOrder.SubTotal = order.SubTotal;
            newOrder.StaffAccessId = order.StaffAccessId;
            newOrder.StaffAccessSyncId = order.StaffAccessSyncId;
            // GetOrderTax reduces the model's tax list to one amount. listTax must not be null,
            // because ToList is called on it.
            newOrder.Tax = orderTaxService.GetOrderTax(order.listTax.ToList());
            newOrder.Total = order.Amount;
            // This is the status the entity leaves with; it replaces the New value set above.
            newOrder.OrderStatus = (int)enumOrderStatus.Opened;
        }
        return newOrder;
    }
    /// <summary>
    /// Sums the Amount of every payment whose mode is Cash; a null payment list gives 0. With
    /// GetNonCashPaymentRecieved it splits the payments: cash 20 and card 15 give 20 here and 15
    /// there.
    /// </summary>
    public decimal GetCashPaymentRecieved(IOrder order)
    {
        decimal payment = 0.00m;
        if (order.listPayment != null)
        {
            foreach (Payment item in order.listPayment)
            {
                if (item.PaymentMode == PaymentMode.Cash)
                {
                    payment += item.Amount;
                }
            }
        }
        return payment;
    }
    /// <summary>
    /// Sums every payment not in Cash mode, the complement of GetCashPaymentRecieved over the same
    /// list. Returns 0 for a null list.
    /// </summary>
    public decimal GetNonCashPaymentRecieved(IOrder order)
    {
        decimal payment = 0.00m;
        if (order.listPayment != null)
        {
            foreach (Payment item in order.listPayment)
            {
                if (item.PaymentMode != PaymentMode.Cash)
                {
                    payment += item.Amount;
                }
            }
        }
        return payment;
    }
    /// <summary>
    /// Derives the order number from the database Id, so the order must already be saved and have
    /// its Id. Saves straight away. With Id 25, OrderNo becomes "1025".
    /// </summary>
    protected async Task<Order> UpdateOrderNo(Order order)
    {
        order.OrderNo = GetOrderNumber(order.Id);

        unitOfWork.orderRepository.Update(order);
        await unitOfWork.Complete();

        return order;
    }
    /// <summary>
    /// Adds 1000 to the Id and returns it as text, e.g. 7 gives "1007". This numbering is separate
    /// from GetOrderNo, which continues from a stored OrderNo.
    /// </summary>
    public string GetOrderNumber(int id)
    {
        return Convert.ToString(id + 1000);
    }

    /// <summary>
    /// Fills the display-only fields through helperService. OrderDate must already be set, because
    /// both the elapsed time and the formatted date are derived from it.
    /// </summary>
    protected void FormatOrderBasicDetails(ref IOrder order)
    {
        order.OrderNo = order.OrderNo;
        order.OrderName = helperService.GetOrderTypeName(order.OrderType);
        order.Status = helperService.GetOrderStatusName(order.OrderStatus);
        order.ElapsedTime = helperService.GetElapsedTime(order.OrderDate);
        order.FormattedOrderDate = helperService.FormattOrderDate(order.OrderDate);
    }

    /// <summary>
    /// Loads the order-level discount as a Discount model. When the order has none, it returns a
    /// Discount with Amount 0 instead of null, so GetOrder can use it without a null check. The
    /// display name is built only for a stored discount.
    /// </summary>
    private async Task<Discount> GetOrderDiscount(int orderId)
    {
        mapperService = dtoMapperResolver(MapperType.OrderDiscountMapper);
        var spec = new OrderDiscountSpecification(orderId);

        var dis = await unitOfWork.orderDiscountRepository.SingleOrDefault<Discount>(mapperService.Map(), null, spec);

        if (dis == null)
            dis = new Discount() { Amount = 0.00m };
        else
        {
            dis.DisplayName = helperService.GetDiscountDisplayName(dis.Amount, dis.RateTypeId, dis.Rate, false);
        }


        return dis;

    }
    /// <summary>
    /// Returns the OrderDiscount entity itself rather than a mapped model, so RemoveOrderDiscount
    /// can hand it to the repository's Remove.
    /// </summary>
    private async Task<Domain.Common.Entities.Desktop.OrderDiscount> GetOrderDiscountEntity(int orderId)
    {
        mapperService = dtoMapperResolver(MapperType.OrderDiscountMapper);
        var spec = new OrderDiscountSpecification(orderId);

        return await unitOfWork.orderDiscountRepository.SingleOrDefault(spec);


    }
    /// <summary>
    /// Stages the removal only when a discount row exists; saving is left to the caller's Complete.
    /// </summary>
    private async Task RemoveOrderDiscount(int orderId)
    {
        Domain.Common.Entities.Desktop.OrderDiscount discount = await GetOrderDiscountEntity(orderId);
        if (discount != null)
        {
            unitOfWork.orderDiscountRepository.Remove(discount);
        }
    }

    /// <summary>
    /// Stages a new discount row for an already stored order, recording the staff member who
    /// applied it. Used on update, whereas the IOrder overload attaches the row to a new order's
    /// collection.
    /// </summary>
    private async Task AddOrderDiscount(int orderId, int staffId, string staffSyncId, Discount discount)
    {
        Domain.Common.Entities.Desktop.OrderDiscount newDiscount = new Domain.Common.Entities.Desktop.OrderDiscount();
        newDiscount.OrderId = orderId;
        newDiscount.Rate = discount.Rate;
        newDiscount.RateTypeId = discount.RateTypeId;
        newDiscount.Amount = discount.Amount;
        newDiscount.DiscountId = discount.Id;
        newDiscount.DiscountSyncId = discount.SyncId;
        newDiscount.AccessId = staffId;
        newDiscount.AccessSyncId = staffSyncId;
        newDiscount.CreatedOn = DateTime.Now;
        newDiscount.isActive = true;

        await unitOfWork.orderDiscountRepository.Add(newDiscount);
    }
    /// <summary>
    /// Reads the current lock fields of one order through the lock-details mapper without changing
    /// anything.
    /// </summary>
    public async Task<OrderLockDetails> GetOrderLockDetails(OrderLockDto lockDetails)
    {
        mapperService = dtoMapperResolver(MapperType.OrderLockDetailsMapper);
        var spec = new OrderLockDetailSpecification(lockDetails.OrderId);

        return await unitOfWork.orderRepository.SingleOrDefault<OrderLockDetails>(mapperService.Map(), spec);
    }

    /// <summary>
    /// Takes or refreshes a lock and saves it. The returned details are mapped before the entity
    /// changes, so they show the previous lock holder, not the new lock.
    /// </summary>
    public async Task<OrderLockDetails> LockOrder(OrderLockDto lockDetails)
    {
        var spec = new OrderLockDetailSpecification(lockDetails.OrderId);

        Domain.Common.Entities.Desktop.Order order = await unitOfWork.orderRepository.SingleOrDefault(spec);

        mapperService = dtoMapperResolver(MapperType.OrderLockDetailsMapper);
        OrderLockDetails data = mapperService.MapManual<OrderLockDetails, Domain.Common.Entities.Desktop.Order>(mapperService.Map(), order);

        // The lock is taken when the order is unlocked. It is also taken when the same staff
        // member on the same station already holds it and the request is not a ManagerAccess lock;
        // the two same-holder clauses differ only in the stored lock type, so any stored type
        // passes. Example: staff 3 on station 2 holding a ManagerAccess lock may switch to a
        // normal lock, but a ManagerAccess request over any existing lock is refused.
        if (order != null &&
            (!order.IsLocked ||
            (lockDetails.LockedByStaffId == order.LockedByStaffId && lockDetails.LockedOnStationId == order.LockedOnStationId && order.LockTypeId.Value == (int)LockType.ManagerAccess && lockDetails.LockTypeId != (int)LockType.ManagerAccess) ||
            (lockDetails.LockedByStaffId == order.LockedByStaffId && lockDetails.LockedOnStationId == order.LockedOnStationId && order.LockTypeId.Value != (int)LockType.ManagerAccess && lockDetails.LockTypeId != (int)LockType.ManagerAccess)))
        {
            order.IsLocked = true;
            order.LockedByStaffId = lockDetails.LockedByStaffId;
            // Both sync ids are looked up by Id in the staff and station tables. If no row
            // matches, the sync id is stored as null.
            order.LockedByStaffSyncId = (await unitOfWork.staffAccessRepository.FirstOrDefault(new BaseSpecifcation<Domain.Common.Entities.Desktop.StaffAccess>(x => x.Id == lockDetails.LockedByStaffId)))?.SyncId;
            order.LockedOnStationId = lockDetails.LockedOnStationId;
            order.LockedOnStationSyncId = (await unitOfWork.stationRepository.FirstOrDefault(new BaseSpecifcation<Domain.Common.Entities.Desktop.Station>(x => x.Id == lockDetails.LockedOnStationId)))?.SyncId;
            order.LockTypeId = lockDetails.LockTypeId;
            order.LockedOn = DateTime.Now;

            unitOfWork.orderRepository.Update(order);
            await unitOfWork.Complete();
        }

        return data;
    }
    /// <summary>
    /// Releases the lock only when the same staff member on the same station holds it; other locks
    /// are left untouched. The result is true in both branches, so it does not tell the caller
    /// whether anything was released.
    /// </summary>
    public async Task<bool> UnLockOrder(OrderLockDto lockDetails)
    {
        mapperService = dtoMapperResolver(MapperType.OrderLockDetailsMapper);
        var spec = new OrderLockDetailSpecification(lockDetails.OrderId);

        Domain.Common.Entities.Desktop.Order order = await unitOfWork.orderRepository.SingleOrDefault(spec);

        if (order != null && order.IsLocked && order.LockedByStaffId == lockDetails.LockedByStaffId && order.LockedOnStationId == lockDetails.LockedOnStationId)
        {
            order.IsLocked = false;

            order.LockedByStaffId = null;
            order.LockedByStaffSyncId = null;

            order.LockedOnStationId = null;
            order.LockedOnStationSyncId = null;

            order.LockTypeId = null;

            order.LockedOn = null;

            unitOfWork.orderRepository.Update(order);
            await unitOfWork.Complete();

            return true;

        }
        return true;
    }
    /// <summary>
    /// Releases every lock held by one staff member on one station. The specification selects
    /// candidate orders, and the loop rechecks the holder in memory before clearing each. One
    /// Complete saves all changes and is skipped when no order matches; the result is true either
    /// way.
    /// </summary>
    public async Task<bool> UnLockAllOrder(OrderLockDto lockDetails)
    {
        mapperService = dtoMapperResolver(MapperType.OrderLockDetailsMapper);
        var spec = new OrderLockDetailSpecification(lockDetails.LockedByStaffId, lockDetails.LockedOnStationId);

        List<Domain.Common.Entities.Desktop.Order> listOrder = await unitOfWork.orderRepository.Find(spec);

        if (listOrder != null && listOrder.Count > 0)
        {
            foreach (Domain.Common.Entities.Desktop.Order order in listOrder)
            {
                if (order != null && order.IsLocked && order.LockedByStaffId == lockDetails.LockedByStaffId && order.LockedOnStationId == lockDetails.LockedOnStationId)
                {
                    order.IsLocked = false;

                    order.LockedByStaffId = null;
                    order.LockedByStaffSyncId = null;

                    order.LockedOnStationId = null;
                    order.LockedOnStationSyncId = null;

                    order.LockTypeId = null;

                    order.LockedOn = null;


                    unitOfWork.orderRepository.Update(order);
                    
                }

            }
            await unitOfWork.Complete();
        }
        return true;
    }

    /// <summary>
    /// Clears all lock fields on an entity in memory without saving. UpdateOrder and
    /// UpdateOrderSettleOrder call it so that editing or settling an order also drops its lock, and
    /// the change is saved with their Complete.
    /// </summary>
    public void UnLockOrder(ref Domain.Common.Entities.Desktop.Order order)
    {
        order.IsLocked = false;

        order.LockedByStaffId = null;
        order.LockedByStaffSyncId = null;

        order.LockedOnStationId = null;
        order.LockedOnStationSyncId = null;

        order.LockTypeId = null;

        order.LockedOn = null;
    }

    /// <summary>
    /// Fills an order model with its stored details: display fields, order discount, order taxes
    /// and items. Discounts, modifiers, toppings and taxes for all items are loaded once per order
    /// and then matched to each item in memory; only the size lookup runs per item. A null model,
    /// or one whose id is 0 or less, is returned unchanged.
    /// </summary>
    protected async Task<IOrder> GetOrder(IOrder order)
    {

        if (order != null && order.id > 0)
        {
            FormatOrderBasicDetails(ref order);

            order.discount = await GetOrderDiscount(order.id);
            order.discountOld = new Discount();
            order.discountOld = order.discount;

            order.listTax = new ObservableCollection<OrderTax>(await orderTaxService.GetOrderTaxes(order.id));

            List<OrderItem> listItem = await orderItemService.GetOrderItems(order.id);

            var imagesFolder = settingsService.GetImageFolder();
            // Stored photo names become paths under the configured image folder; null or empty
            // names are left as they are.
            listItem.ForEach(x => x.photo = string.IsNullOrEmpty(x.photo) ? x.photo : Path.Combine(imagesFolder, x.photo));

            List<Discount> listItemsDiscount = await orderItemService.GetOrderItemsDiscount(order.id);
            List<OrderModifier> listOrderModifier = await orderItemService.GetOrderModifiers(order.id);
            List<MenuItemPizzaTopping> listOrderPizzaTopping = await orderItemService.GetOrderPizzaToppings(order.id);
            List<OrderItemTax> listAllItemsTax = await orderItemTaxService.GetOrderItemsTaxes(order.id);

            for (int ctr = 0; ctr < listItem.Count; ctr++)
            {
                var item = listItem[ctr];
                // Sized items take their size name, measurement and unit from the size lookup. If
                // the lookup returns null, the stored values are kept.
                if (item.SizeId > 0)
                {
                    var itemSize = await orderItemService.GetItemSize(item.Id, item.itemType, item.meaurementType, item.SizeId, item.Unit);

                    if (itemSize != null)
                    {
                        // For CategorySizePrice items a null size name becomes an empty string;
                        // other item types take the name as returned, null included.
                        if (item.itemType == (int)enumItemType.CategorySizePrice)
                        {
                            item.SizeName = !string.IsNullOrEmpty(itemSize.Name) ? itemSize.Name : "";
                        }
                        else
                        {
                            item.SizeName = itemSize.Name;
                        }
                        item.measurementId = itemSize.measurementId;
                        item.Unit = itemSize.Unit;
                    }
                }

                item.discount = orderItemService.FilterItemDiscount(listItemsDiscount, item.OrderItemId);
                item.discountOld = new Discount();
                item.discountOld = item.discount;

                item.listModifier = new ObservableCollection<MenuItemModifierGroup>(orderItemService.FilterOrderItemModifiers(item, listOrderModifier));
                item.listPizzaTopping = new ObservableCollection<MenuItemPizzaToppingGroup>(orderItemService.FilterOrderItemToppings(item, listOrderPizzaTopping));
                // The displayed unit price includes the modifiers' unit price, as computed by
                // orderItemService from the item's modifier groups.
                item.UnitPriceInclusiveModifierUnitPrice = item.UnitPrice + orderItemService.CalculateModifierUnitPrice(item);
                item.listTax = orderItemTaxService.FilterItemTaxes(item, listAllItemsTax);
                // Line price is the unit price with modifiers, times quantity, minus the item
                // discount. Unit price 10, modifiers 1.5, quantity 2 and discount 3 give 11.5 × 2
                // − 3 = 20.
                item.Price = (item.UnitPriceInclusiveModifierUnitPrice * item.Quantity) - item.discount.Amount;

                listItem[ctr] = item;
            }

            order.listItem = new ObservableCollection<OrderItem>(listItem);
        }

        return order;
    }
    /// <summary>
    /// Stages everything that belongs to a new order on the entity passed by ref: discount,
    /// station, items, item taxes, order taxes and an Opened history entry. Each helper receives
    /// newOrder by ref, and nothing here calls Complete, so the caller must save.
    /// </summary>
    protected void SaveOrder(IOrder order, ref Order newOrder)
    {
        if (order.discount != null)
        {
            // The amount is copied for any non-null discount. A discount row is attached only when
            // the discount has a positive Id and a non-blank SyncId.
            newOrder.Discount = order.discount.Amount;
            AddOrderDiscount(order, ref newOrder);
        }

        newOrder.StationId = order.StationId;
        newOrder.StationSyncId = order.StationSyncId;

        orderItemService.InsertOrderItems(order, ref newOrder);

        orderItemTaxService.InsertOrderItemTaxes(order, ref newOrder);

        orderTaxService.InsertOrderTaxes(order, ref newOrder);


        // InsertOrderHistory adds nothing unless order.id, the status and StaffAccessId are
        // positive and the staff sync id is non-blank. A model whose id is still 0 therefore gets
        // no history row here.
        InsertOrderHistory(order.id, (int)enumOrderStatus.Opened, order.StaffAccessId, order.StaffAccessSyncId, ref newOrder);
    }
    /// <summary>
    /// Puts the discount record into the new order's OrderDiscounts collection instead of adding it
    /// through the repository.
    /// </summary>
    private void AddOrderDiscount(IOrder order, ref Order newOrder)
    {
        if (order != null && order.discount != null && order.discount.Id > 0 && !string.IsNullOrWhiteSpace(order.discount.SyncId))
        {
            OrderDiscount orderDiscount = new OrderDiscount()
            {
                DiscountId = order.discount.Id,
                DiscountSyncId = order.discount.SyncId,
                AccessId = order.StaffAccessId,
                AccessSyncId = order.StaffAccessSyncId,
                RateTypeId = order.discount.RateTypeId,
                Rate = order.discount.Rate,
                Amount = order.discount.Amount,
                isActive=true,
                CreatedOn=DateTime.Now
            };

            newOrder.OrderDiscounts.Add(orderDiscount);
        }
    }

    /// <summary>
    /// Computes the next order number as one more than the OrderNo of the order the specification
    /// returns, starting at 1001 when there is none. The plain specification is used while the
    /// store is open, and when it is closed without close details. When the store is closed and
    /// close details exist, the specification gets the shift date plus the close time. A found
    /// OrderNo of "1057" gives "1058"; a blank OrderNo keeps "1001".
    /// </summary>
    protected async Task<string> GetOrderNo()
    {
        int maxOrderId = 1001;
        bool isOpen = await clockInService.CheckIsStoreOpen();

        if (isOpen)
        {
            OrderNoSpecification spec = new OrderNoSpecification();
            Order maxOrder = await unitOfWork.orderRepository.FirstOrDefault(spec);

            if (maxOrder != null)
            {
                if (!string.IsNullOrWhiteSpace(maxOrder.OrderNo))
                {
                    // Convert.ToInt32 throws a FormatException if the stored OrderNo is not
                    // numeric after trimming; the same holds in both branches below.
                    maxOrderId = Convert.ToInt32(maxOrder.OrderNo.Trim()) + 1;
                }
            }
        }
        else
        {
            var storeCloseDetails = await clockInService.GetStoreCloseDetails();

            if (storeCloseDetails != null)
            {
                // CloseTime is read with .Value, so the close details must carry a close time.
                OrderNoSpecification spec = new OrderNoSpecification(storeCloseDetails.ShiftDate.Add(storeCloseDetails.CloseTime.Value));
                Order maxOrder = await unitOfWork.orderRepository.FirstOrDefault(spec);

                if (maxOrder != null)
                {
                    if (!string.IsNullOrWhiteSpace(maxOrder.OrderNo))
                    {
                        maxOrderId = Convert.ToInt32(maxOrder.OrderNo.Trim()) + 1;
                    }
                }

            }
            else
            {
                OrderNoSpecification spec = new OrderNoSpecification();
                Order maxOrder = await unitOfWork.orderRepository.FirstOrDefault(spec);

                if (maxOrder != null)
                {
                    if (!string.IsNullOrWhiteSpace(maxOrder.OrderNo))
                    {
                        maxOrderId = Convert.ToInt32(maxOrder.OrderNo.Trim()) + 1;
                    }
                }
            }
        }

        return Convert.ToString(maxOrderId);
    }

    /// <summary>
    /// Appends a status history entry to the given entity's OrderHistory collection. If the order
    /// id, status or staff id is not positive, or the staff sync id is blank, nothing is added and
    /// no error is raised.
    /// </summary>
    private void InsertOrderHistory(int orderId, int statusId, int staffAccessId, string staffAccessSyncId, ref Order newOrder)
    {
        if (orderId > 0 && statusId > 0 && staffAccessId > 0 && !string.IsNullOrWhiteSpace(staffAccessSyncId))
        {
            OrderHistory? newOrderHistory = new OrderHistory();
            newOrderHistory.OrderId = orderId;
            newOrderHistory.OrderStatus = statusId;
            newOrderHistory.StaffAccessId = staffAccessId;
            newOrderHistory.StaffAccessSyncId = staffAccessSyncId;
            newOrderHistory.CreatedOn = DateTime.Now;
            newOrderHistory.IsActive = true;

            if (newOrderHistory != null)
            {
                newOrder.OrderHistory.Add(newOrderHistory);
            }
        }
    }
    /// <summary>
    /// Applies an edited order to its stored entity in a fixed sequence and saves once at the end.
    /// It releases the lock and folds duplicate new lines into existing ones, then inserts,
    /// updates, re-quantifies and deletes items, logging the rows each step changed. Finally it
    /// rewrites the order taxes and adds a history entry. UpdateOrderUpdateDetails returns such an
    /// entity with its totals already set.
    /// </summary>
    protected async Task UpdateOrder(IOrder order, List<OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId, Domain.Common.Entities.Desktop.Order existingOrder)
    {
        if (order != null)
        {
            UnLockOrder(ref existingOrder);

            // Merging must come before the insert step, so that a new line equal to an existing
            // one becomes a quantity change on that line instead of a separate row.
            listOrderItem = GetUniqueOrderItems(order, listOrderItem);

            List<Domain.Common.Entities.Desktop.OrderItem> listItemUpdated = await orderItemService.UpdateOrderInsertNewItems(order, listOrderItem);
            await UpdateOrderAddLog(order.id, order.StaffAccessId, order.StaffAccessSyncId, null, null, listItemUpdated, ModificationType.Inserted);
            // Taxes for new items are built from the same merged list as the inserted items.
            await orderItemTaxService.UpdateOrderInsertNewItemsTaxes(order, listOrderItem);

            listItemUpdated = await orderItemService.UpdateOrderUpdateExistingItems(order);
            await UpdateOrderAddLog(order.id, order.StaffAccessId, order.StaffAccessSyncId, null, null, listItemUpdated, ModificationType.Updated);

            listItemUpdated = await orderItemService.UpdateOrderUpdateQuantityExistingItems(order, listOrderItem);
            // Quantity changes and deletions are logged with the approving manager and any waste
            // entries; inserts and plain updates are logged without them.
            await UpdateOrderAddLog(order.id, order.StaffAccessId, order.StaffAccessSyncId, approvedByStaffAccessId, approvedByStaffAccessSyncId, listItemUpdated, ModificationType.QuantityModified, order.listWasteItem);

            listItemUpdated = await orderItemService.UpdateOrderDeleteExistingItems(order, listOrderItem);
            await UpdateOrderAddLog(order.id, order.StaffAccessId, order.StaffAccessSyncId, approvedByStaffAccessId, approvedByStaffAccessSyncId, listItemUpdated, ModificationType.Deleted, order.listWasteItem);

            // Order-level taxes are deleted first and then written again from the order, so the
            // stored rows follow the current tax list.
            await orderTaxService.DeleteOrderTax(order.id);
            await orderTaxService.UpdatedOrderUpdateTaxes(order);

            InsertOrderHistory(order.id, (int)order.OrderStatus, order.StaffAccessId, order.StaffAccessSyncId, ref existingOrder);

            // This single Complete saves all the staged item, log, tax, lock and history changes.
            await ((IUnitOfWork)unitOfWork).Complete();
        }
    }
    /// <summary>
    /// Copies totals, status and discount from the model onto the stored order entity and returns
    /// it. Returns null when the id is not positive or no order matches. It stages the discount
    /// replacement but calls neither Update nor Complete; a later Complete on the same unit of work
    /// saves the changes.
    /// </summary>
    protected async Task<Domain.Common.Entities.Desktop.Order> UpdateOrderUpdateDetails(IOrder order)
    {
        Domain.Common.Entities.Desktop.Order existingOrder = null;
        if (order != null && order.id > 0)
        {
            ISpecification<Domain.Common.Entities.Desktop.Order> spec = new BaseSpecifcation<Domain.Common.Entities.Desktop.Order>(x => x.Id == order.id);
            existingOrder = await unitOfWork.orderRepository.FirstOrDefault(spec);

            if (existingOrder != null)
            {
                existingOrder.SubTotal = order.SubTotal;
                existingOrder.Tax = orderTaxService.GetOrderTax(order.listTax.ToList());
                existingOrder.Total = order.Amount;
                existingOrder.OrderStatus = (int)order.OrderStatus;
				
                // Only a Closed status stamps SettledOn; other statuses leave the stored value.
                if (order.OrderStatus == enumOrderStatus.Closed)
                {
                    existingOrder.SettledOn = DateTime.Now;
                }

                await UpdateOrderDiscount(order, existingOrder);
            }
        }
        return existingOrder;
    }
    /// <summary>
    /// Replaces the stored discount. Any existing discount row is first staged for removal, and a
    /// new row is staged only for a discount with a positive Id and non-blank SyncId. The order's
    /// Discount amount follows the model even without a row: Id 0 with Amount 5 stores 5 and no
    /// row. A null discount resets it to 0.
    /// </summary>
    private async Task UpdateOrderDiscount(IOrder order, Domain.Common.Entities.Desktop.Order existingOrder)
    {
        await RemoveOrderDiscount(order.id);

        if (order.discount != null)
        {
            existingOrder.Discount = order.discount.Amount;

            if (order.discount.Id > 0 && !string.IsNullOrWhiteSpace(order.discount.SyncId))
            {
                await AddOrderDiscount(order.id, order.StaffAccessId, order.StaffAccessSyncId, order.discount);
            }
        }
        else
        {
            existingOrder.Discount = 0.00m;
        }
    }

    /// <summary>
    /// Stages one update-log row per changed item, without waste details; the Inserted and Updated
    /// calls, which pass null managers, resolve to this overload. Nothing is logged for an order id
    /// of 0 or less, or for a null or empty list.
    /// </summary>
    private async Task UpdateOrderAddLog(int orderId, int staffAccessId, string staffAccessSyncId, int? managerStaffAccessId, string? managerStaffAccessSyncId, List<Domain.Common.Entities.Desktop.OrderItem> listItem, ModificationType modificationType)
    {
        if (orderId > 0 && listItem != null && listItem.Count > 0)
        {
            foreach (Domain.Common.Entities.Desktop.OrderItem item in listItem)
            {
                Domain.Common.Entities.Desktop.OrderUpdateLog log = new Domain.Common.Entities.Desktop.OrderUpdateLog();
                log.OrderId = orderId;
                log.orderItemId = item.Id;
                log.itemId = item.itemId;
                log.itemSyncId = item.itemSyncId;
                log.itemType = item.itemType;
                log.meaurementType = item.meaurementType;
                log.SizeId = item.SizeSyncId;
                log.modificationType = (int)modificationType;
                log.CreatedOn = DateTime.Now;
                log.isActive = true;
                log.StaffAccessId = staffAccessId;
                log.StaffAccessSyncId = staffAccessSyncId;
                log.ManagerStaffAccessId = managerStaffAccessId;
                log.ManagerStaffAccessSyncId = managerStaffAccessSyncId;

                await unitOfWork.orderUpdateLogRepository.Add(log);
            }
        }
    }

    /// <summary>
    /// Writes the same log rows as the other overload, plus waste details for deleted and
    /// quantity-changed items. An empty OrderItemWasteReasons set is created whenever the waste
    /// list has entries. hasWaste is set only when an entry matches this item's Id.
    /// </summary>
    private async Task UpdateOrderAddLog(int orderId, int staffAccessId, string staffAccessSyncId, int managerStaffAccessId, string? managerStaffAccessSyncId, List<Domain.Common.Entities.Desktop.OrderItem> listItem, ModificationType modificationType, List<WasteItem>? listWasteItem)
    {
        if (orderId > 0 && listItem != null && listItem.Count > 0)
        {
            foreach (Domain.Common.Entities.Desktop.OrderItem item in listItem)
            {
                Domain.Common.Entities.Desktop.OrderUpdateLog log = new Domain.Common.Entities.Desktop.OrderUpdateLog();
                log.OrderId = orderId;
                log.orderItemId = item.Id;
                log.itemId = item.itemId;
                log.itemSyncId = item.itemSyncId;
                log.itemType = item.itemType;
                log.meaurementType = item.meaurementType;
                log.SizeId = item.SizeSyncId;
                log.modificationType = (int)modificationType;
                log.CreatedOn = DateTime.Now;
                log.isActive = true;
                log.StaffAccessId = staffAccessId;
                log.StaffAccessSyncId = staffAccessSyncId;
                log.ManagerStaffAccessId = managerStaffAccessId;
                log.ManagerStaffAccessSyncId = managerStaffAccessSyncId;



                if (listWasteItem != null && listWasteItem.Count > 0)
                {
                    log.OrderItemWasteReasons = new HashSet<OrderItemWasteReason>();

                    // A deleted item takes only the first matching waste entry and records a
                    // current quantity of 0.
                    if (modificationType == ModificationType.Deleted)
                    {
                        WasteItem itemDeleted = listWasteItem.Where(x => x.OrderItemId == item.Id).FirstOrDefault();

                        if (itemDeleted != null)
                        {
                            OrderItemWasteReason waste = new OrderItemWasteReason();

                            waste.WastedQunatity = itemDeleted.Quantity;
                            waste.CurrentQuantity = 0;
                            waste.OldQuantity = item.QuantityOld;

                            waste.ItemVoidReasonId = itemDeleted.ReasonId;
                            waste.ItemVoidReasonSyncId = itemDeleted.ReasonSyncId;
                            waste.VoidReasonComments = itemDeleted.Comments;
                            waste.IsWaste = itemDeleted.isWaste;

                            waste.CreateOn = System.DateTime.Now;
                            waste.OrderUpdateLogId = log.Id;

                            log.hasWaste = true;

                            log.OrderItemWasteReasons.Add(waste);
                        }
                    }
                    else if (modificationType == ModificationType.QuantityModified)
                    {
                        // A quantity change attaches every matching waste entry, each with the
                        // item's new and old quantities. Quantity 5 cut to 3 with one entry of 2
                        // records wasted 2, current 3, old 5.
                        List<WasteItem> listItemDeleted = listWasteItem.Where(x => x.OrderItemId == item.Id).ToList();

                        if (listItemDeleted != null && listItemDeleted.Count > 0)
                        {
                            log.hasWaste = true;
                            foreach (WasteItem itemDeleted in listItemDeleted)
                            {
                                OrderItemWasteReason waste = new OrderItemWasteReason();

                                waste.WastedQunatity = itemDeleted.Quantity;

                                waste.CurrentQuantity = item.Quantity;
                                waste.OldQuantity = item.QuantityOld;

                                waste.ItemVoidReasonId = itemDeleted.ReasonId;
                                waste.ItemVoidReasonSyncId = itemDeleted.ReasonSyncId;
                                waste.VoidReasonComments = itemDeleted.Comments;
                                waste.IsWaste = itemDeleted.isWaste;

                                waste.CreateOn = System.DateTime.Now;
                                waste.OrderUpdateLogId = log.Id;

                                log.OrderItemWasteReasons.Add(waste);
                            }
                        }
                    }
                }



                await unitOfWork.orderUpdateLogRepository.Add(log);
            }
        }
    }
    /// <summary>
    /// Merges newly added lines of an existing order into matching lines already on it. Returns the
    /// lines left with a positive quantity, in their original order. Only Inserted,
    /// non-customizable lines on an order with a positive id are merged. A match adds the new
    /// line's quantity and order discount to the existing line, marks it QuantityModified and
    /// zeroes the new line; an existing line of 2 plus an identical new line of 1 leaves one line
    /// of 3.
    /// </summary>
    protected List<OrderItem> GetUniqueOrderItems(IOrder Order, List<OrderItem> listOrderItem)
    {
        List<OrderItem> UniqueOrderItem = new List<OrderItem>();

        foreach (OrderItem CurrentItem in listOrderItem)
        {

            List<OrderItem> Items = null;

            if (Order != null && Order.id > 0 && CurrentItem.modificationType == ModificationType.Inserted && !CurrentItem.isCustomizable)
            {
                // Candidates are other lines with a positive quantity that are neither Inserted
                // nor Deleted. They must share item Id, SyncId, measurement, unit price, and
                // trimmed seats and comments, with null or blank counted as empty. Discounts must
                // be equivalent: both null, both empty (Id 0 and blank SyncId), or both set with
                // equal Id and SyncId.
                Items = listOrderItem.Where(x => x.identifier != CurrentItem.identifier && x.Quantity > 0 &&
                                                      x.Id == CurrentItem.Id && x.SyncId == CurrentItem.SyncId &&
                                                      x.measurementId == CurrentItem.measurementId &&
                                                      (string.IsNullOrWhiteSpace(x.Seats) ? string.Empty : x.Seats).Trim().Equals((string.IsNullOrWhiteSpace(CurrentItem.Seats) ? string.Empty : CurrentItem.Seats).Trim()) &&
                                                      (string.IsNullOrWhiteSpace(x.Comments) ? string.Empty : x.Comments).Trim().Equals((string.IsNullOrWhiteSpace(CurrentItem.Comments) ? string.Empty : CurrentItem.Comments).Trim()) &&
                                                      x.modificationType != ModificationType.Deleted && x.modificationType != ModificationType.Inserted &&
                                                      ((x.discount == null && CurrentItem.discount == null) || (x.discount != null && CurrentItem.discount != null && x.discount.Id == 0 && string.IsNullOrWhiteSpace(x.discount.SyncId) && CurrentItem.discount.Id == 0 && string.IsNullOrWhiteSpace(CurrentItem.discount.SyncId)) || (x.discount != null && CurrentItem.discount != null && x.discount.Id != 0 && !string.IsNullOrWhiteSpace(x.discount.SyncId) && CurrentItem.discount.Id != 0 && !string.IsNullOrWhiteSpace(CurrentItem.discount.SyncId) && x. discount.Id == CurrentItem.discount.Id && x.discount.SyncId == CurrentItem.discount.SyncId)) &&
                                                      x.UnitPrice == CurrentItem.UnitPrice).ToList();
            }


            OrderItem existingItem = null;
            bool isItemFound = false;
            if (Items != null && Items.Count > 0)
            {
                foreach (OrderItem item in Items)
                {
                    if (item != null)
                    {
                        existingItem = item;
                        // Each candidate starts unmatched. existingItem keeps pointing at the last
                        // candidate tried, which is why it is cleared below when none matched.
                        isItemFound = false;

                        // A candidate without modifiers matches a current line whose modifier list
                        // is null.
                        if ((item.listModifier == null || item.listModifier.Count == 0) && CurrentItem.listModifier == null)
                        {
                            isItemFound = true;
                        }

                        if (!isItemFound)
                        {
                            // Otherwise both lists must exist with the same count, and every
                            // modifier Id must join, so two empty lists match. Each modifier group
                            // must then have non-null choice lists of equal size whose choice Ids
                            // all join. Single below requires each modifier Id to appear once in
                            // the current line.
                            if (item.listModifier != null && CurrentItem.listModifier != null && item.listModifier.Count == CurrentItem.listModifier.Count)
                            {
                                isItemFound = true;
                            }
                            else
                            {
                                isItemFound = false;
                            }

                            if (isItemFound)
                            {
                                var ModifierMatch = item.listModifier.Join(CurrentItem.listModifier,
                                                                                       existingModifier => existingModifier.Id,
                                                                                       currentModifier => currentModifier.Id,
                                                                                       (existingModifier, currentModifier) => existingModifier.Id);


                                int modifierCount = ModifierMatch.Count();

                                if (modifierCount == CurrentItem.listModifier.Count && modifierCount == item.listModifier.Count)
                                {
                                    isItemFound = true;
                                }
                                else
                                {
                                    isItemFound = false;
                                }
                            }


                            if (isItemFound)
                            {
                                foreach (MenuItemModifierGroup modifier in item.listModifier)
                                {
                                    var Modifier = CurrentItem.listModifier.Where(x => x.Id == modifier.Id).Single();


                                    if (modifier.listChoice != null && Modifier.listChoice != null)
                                    {
                                        if (modifier.listChoice.Count == Modifier.listChoice.Count)
                                        {
                                            var ChoiceMatch = modifier.listChoice.Join(Modifier.listChoice,
                                                                                       existingChoice => existingChoice.Id,
                                                                                       currentChoice => currentChoice.Id,
                                                                                       (existingModifier, currentModifier) => existingModifier.Id);

                                            int variationCount = ChoiceMatch.Count();

                                            if (variationCount == modifier.listChoice.Count && variationCount == Modifier.listChoice.Count)
                                            {
                                                isItemFound = true;
                                            }
                                            else
                                            {
                                                isItemFound = false;
                                            }

                                        }
                                        else
                                        {
                                            isItemFound = false;
                                        }
                                    }
                                    else
                                    {
                                        isItemFound = false;
                                    }

                                    if (!isItemFound)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if (isItemFound)
                        {
                            break;
                        }
                    }
                }
            }
            if (!isItemFound)
            {
                existingItem = null;
            }

            if (existingItem != null)
            {

                if (!(existingItem.modificationType == ModificationType.Deleted))
                {
                    int currentItemQty = CurrentItem.Quantity;
                    decimal orderDiscount = CurrentItem.orderDiscount;

                    // These lookups rely on identifier being unique within listOrderItem;
                    // SingleOrDefault throws when two lines share one.
                    listOrderItem.Where(x => x.identifier == existingItem.identifier).SingleOrDefault().Quantity += currentItemQty;
                    listOrderItem.Where(x => x.identifier == existingItem.identifier).SingleOrDefault().orderDiscount += orderDiscount;
                    listOrderItem.Where(x => x.identifier == existingItem.identifier).SingleOrDefault().modificationType = ModificationType.QuantityModified;

                    // Zeroing the new line is what drops it from the result. An existing line
                    // later in the list is still added, carrying the combined quantity.
                    listOrderItem.Where(x => x.identifier == CurrentItem.identifier).SingleOrDefault().Quantity = 0;
                }
            }

            // Lines whose quantity is zero for any reason are left out.
            if (CurrentItem.Quantity > 0)
            {
                UniqueOrderItem.Add(CurrentItem);
            }
        }
        return UniqueOrderItem;
    }
    /// <summary>
    /// Stamps settlement details on the stored order, releases its lock, copies gratuity when
    /// present and stages the update without saving. Returns null when the id is not positive or no
    /// order matches.
    /// </summary>
    protected async Task<Domain.Common.Entities.Desktop.Order> UpdateOrderSettleOrder(IOrder order)
    {
        Domain.Common.Entities.Desktop.Order existingOrder = null;
        if (order != null && order.id > 0)
        {
            ISpecification<Domain.Common.Entities.Desktop.Order> spec = new BaseSpecifcation<Domain.Common.Entities.Desktop.Order>(x => x.Id == order.id);
            existingOrder = await unitOfWork.orderRepository.FirstOrDefault(spec);

            if (existingOrder != null)
            {
                existingOrder.OrderStatus = (int)enumOrderStatus.Settled;
                existingOrder.TotalRecieved = order.TotalRecieved;
                existingOrder.SettledOn = DateTime.Now;
                existingOrder.RoundOff = order.RoundOff;
                existingOrder.SettledBy = order.SettledById;
                existingOrder.SettledBySync = order.SettledBySyncId;
                existingOrder.BalanceReturn = order.BalanceReturn;

                UnLockOrder(ref existingOrder);

                if (order.Gratuity != null)
                {
                    existingOrder.Gratuity = order.Gratuity.Amount;
                    existingOrder.GratuityRate = order.Gratuity.Rate;
                    existingOrder.GratuityRateType = order.Gratuity.RateType;
                }

                unitOfWork.orderRepository.Update(existingOrder);
            }
        }
        return existingOrder;

    }

    /// <summary>
    /// Settles an order with one save. It updates the entity, adds a Settled history entry, stages
    /// one payment row per payment, then calls Complete once. The history entry follows
    /// InsertOrderHistory's own conditions, and payments are skipped when the list is null or
    /// empty.
    /// </summary>
    public async Task SettleOrder(IOrder order)
    {
        Domain.Common.Entities.Desktop.Order existingOrder = await UpdateOrderSettleOrder(order);
        InsertOrderHistory(order.id, (int)enumOrderStatus.Settled, order.StaffAccessId, order.StaffAccessSyncId, ref existingOrder);

        if (order.listPayment != null && order.listPayment.Count > 0)
        {
            await RecievePayment(order.id, order.listPayment.ToList(), order.BalanceReturn);
        }
        await ((IUnitOfWork)unitOfWork).Complete();
    }

    /// <summary>
    /// Stages one OrderPayment per payment with its mode, amount and ActualSale. The change given
    /// back is stored on the order as BalanceReturn by UpdateOrderSettleOrder, not per payment.
    /// </summary>
    private async Task RecievePayment(int orderId, List<Payment> listPayment, decimal returnBalance)
    {
        if (orderId > 0 && listPayment != null && listPayment.Count > 0)
        {
            foreach (Payment payment in listPayment)
            {
                decimal paymentRecieved = payment.Amount;

                OrderPayment item = new OrderPayment();
                item.OrderId = orderId;
                item.paymentMode = (int)payment.PaymentMode;
                item.Amount = paymentRecieved;
                item.ActualSale = payment.ActualSale;
                item.IsActive = true;
                await unitOfWork.orderPaymentRepository.Add(item);
            }
        }
    }
    /// <summary>
    /// Runs the customer-info query from sqlQueryService with the order id as its only parameter.
    /// Returns the first row, or null when the query finds none.
    /// </summary>
    public async Task<CustomerInfo> GetCustomerInfo(int orderId)
    {
        return await localDbService.database.FindWithQueryAsync<CustomerInfo>(sqlQueryService.GetQuery(SqlQueryType.GetCustomerInfo), orderId);
    }
    /// <summary>
    /// Same pattern, for the delivery address tied to the order.
    /// </summary>
    public async Task<CustomerDeliveryAddress> GetCustomerDeliveryAddress(int orderId)
    {
        return await localDbService.database.FindWithQueryAsync<CustomerDeliveryAddress>(sqlQueryService.GetQuery(SqlQueryType.GetCustomerOrderDeliveryAddress), orderId);
    }
    /// <summary>
    /// Builds three printer entries: a non-printing Normal command, the title in double height
    /// followed by a line feed, and a non-printing command that cancels double height and width so
    /// later lines print at normal size.
    /// </summary>
    private List<PrinterContent> AddRensendHeader(string Title)
    {
        List<PrinterContent> listPrinterContent = new List<PrinterContent>();

        listPrinterContent.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = false, isLineFeed = false });
        listPrinterContent.Add(new PrinterContent { content = Title, commandType = PrintCommandType.DoubleHeight, isPrint = true, isLineFeed = true });
        listPrinterContent.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.CancelDoubleHeightWidth, isPrint = false, isLineFeed = false });

        return listPrinterContent;
    }
    /// <summary>
    /// Builds the kitchen slip for one printer; only items slipService routes to that printer are
    /// printed. Returns an empty list when no item is routed there or no store is activated.
    /// Content runs: header, order info, items with a RE SENT banner for resends, footer, paper
    /// cut. The order model is changed along the way.
    /// </summary>
    public async Task<List<PrinterContent>> GetKitchenSlip(IOrder order, Domain.Common.Entities.Desktop.Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter, SlipType slipType)
    {

        List<OrderItem> listPrinterItem = slipService.GetPrinterItem(Printer, listItemPrinter, order.listItem.ToList());
        List<PrinterContent> listSlipContent = new List<PrinterContent>();

        if (listPrinterItem != null && listPrinterItem.Count > 0)
        {
            // ??= keeps an existing OrderNo and leaves it null when dbOrder is null. Void slips
            // always take the stored number and date, so they need a non-null dbOrder.
            order.OrderNo ??= dbOrder?.OrderNo;
            if (slipType == SlipType.Void)
            {
                order.OrderNo = dbOrder.OrderNo;
                order.OrderDate = dbOrder.OrderDate.ToString();
            }

            Domain.Common.Entities.Desktop.Store store = await storeService.GetActivatedStore();

            if (store != null)
            {
                listSlipContent = slipService.GetSlipHeader(store.name, store.Address, store.State, store.City, store.PostalCode, store.Phone);

                string staff = string.Empty;

                // The staff name is first and last name joined by a space; it stays empty when no
                // staff row has that Id.
                ISpecification<Domain.Common.Entities.Desktop.StaffAccess> spec = new BaseSpecifcation<Domain.Common.Entities.Desktop.StaffAccess>(x => x.Id == Convert.ToInt32(order.StaffAccessId));

                Domain.Common.Entities.Desktop.StaffAccess staffAccess = await unitOfWork.staffAccessRepository.FirstOrDefault(spec);
                if (staffAccess != null)
                {
                    staff = staffAccess.FirstName + " " + staffAccess.LastName;
                }

                // Void slips print the stored order date and resends print the current time, both
                // as month/day/four-digit year with an unpadded 12-hour time and AM/PM designator.
                // Other slip types keep OrderDate as the caller set it.
                if (slipType == SlipType.Void)
                {
                    order.OrderDate = dbOrder.OrderDate.ToString("MM/dd/yyyy h:mmtt");
                }
                else if (slipType == SlipType.ReSend)
                {
                    order.OrderDate = DateTime.Now.ToString("MM/dd/yyyy h:mmtt");
                }

                listSlipContent.AddRange(slipService.GetOrderBasicInfo(order, staff, false));

                if (slipType == SlipType.ReSend)
                {
                    listSlipContent.AddRange(AddRensendHeader("RE SENT"));

                    listSlipContent.AddRange(slipService.GetKitchenItemOnResend(listPrinterItem));
                }
                else
                {
                    listSlipContent.AddRange(slipService.GetKitchenItem(listPrinterItem));
                }


                listSlipContent.AddRange(slipService.GetSlipFooter(store.WebsiteAddress, "Thanks & Visit Again"));
                listSlipContent.AddRange(slipService.AutoCutPaper());
            }
        }

        return listSlipContent;
    }

    /// <summary>
    /// Builds a slip announcing a voided order, with no item lines, and passes true to
    /// GetOrderBasicInfo where the other slips pass false. OrderDate is always overwritten with the
    /// current time, and the staff name comes from the model. Without an activated store the list
    /// is empty, but the date has still been changed.
    /// </summary>
    public async Task<List<PrinterContent>> GetVoidOrderKitchenSlip(IOrder order)
    {
        List<PrinterContent> listSlipContent = new List<PrinterContent>();

        if (order != null)
        {
            order.OrderNo = order.OrderNo;

            if (!string.IsNullOrWhiteSpace(order.OrderDate))
            {
                order.OrderDate = order.OrderDate.ToString();
            }
            order.OrderDate = DateTime.Now.ToString("MM/dd/yyyy h:mmtt");

            Domain.Common.Entities.Desktop.Store store = await storeService.GetActivatedStore();

            if (store != null)
            {
                listSlipContent = slipService.GetSlipHeader(store.name, store.Address, store.State, store.City, store.PostalCode, store.Phone);

                string staff = string.Empty;

                if (!string.IsNullOrWhiteSpace(order.StaffName))
                {
                    staff = order.StaffName;
                }


                listSlipContent.AddRange(slipService.GetOrderBasicInfo(order, staff, true));
                order.OrderDate = order.OrderDate;

                listSlipContent.AddRange(slipService.GetSlipFooter(store.WebsiteAddress, "Thanks & Visit Again"));
                listSlipContent.AddRange(slipService.AutoCutPaper());
            }
        }

        return listSlipContent;
    }

    /// <summary>
    /// Builds a kitchen slip with only the lines changed in this edit: items flagged IsModified
    /// that are inserted, quantity-modified or deleted and routed to this printer. Returns an empty
    /// list when none remain or no store is activated. Sets OrderDate to the current time only once
    /// there is something to print.
    /// </summary>
    public async Task<List<PrinterContent>> GetKitchenSlipOnOrderUpdate(IOrder order, Domain.Common.Entities.Desktop.Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter)
    {
        List<OrderItem> listItem = order.listItem.Where(x => (x.modificationType == ModificationType.Inserted || x.modificationType == ModificationType.QuantityModified || x.modificationType == ModificationType.Deleted) && x.IsModified).ToList();

        List<OrderItem> listPrinterItem = slipService.GetPrinterItem(Printer, listItemPrinter, listItem);

        List<PrinterContent> listSlipContent = new List<PrinterContent>();

        if (listPrinterItem != null && listPrinterItem.Count > 0)
        {
            order.OrderNo = order.OrderNo;

            order.OrderDate = DateTime.Now.ToString("MM/dd/yyyy h:mmtt");

            Domain.Common.Entities.Desktop.Store store = await storeService.GetActivatedStore();

            if (store != null)
            {
                listSlipContent = slipService.GetSlipHeader(store.name, store.Address, store.State, store.City, store.PostalCode, store.Phone);

                listSlipContent.AddRange(slipService.GetOrderBasicInfo(order, order.StaffName, false));

                listSlipContent.AddRange(slipService.GetKitchenItem(listPrinterItem));

                listSlipContent.AddRange(slipService.GetSlipFooter(store.WebsiteAddress, "Thanks & Visit Again"));
                listSlipContent.AddRange(slipService.AutoCutPaper());
            }
        }

        return listSlipContent;
    }

    /// <summary>
    /// Builds the customer receipt: header, order info, non-deleted items, subtotal, discount,
    /// taxes sorted by name, total, footer, a cash-drawer open command and a paper cut. Amounts are
    /// rounded to two decimals by helperService before being turned into text. Without an activated
    /// store the list is empty and the order is left unchanged.
    /// </summary>
    public async Task<List<PrinterContent>> GetCustomerSlip(IOrder order)
    {
        List<PrinterContent> listSlipContent = new List<PrinterContent>();

        Domain.Common.Entities.Desktop.Store store = await storeService.GetActivatedStore();

        if (store != null)
        {
            listSlipContent = slipService.GetSlipHeader(store.name, store.Address, store.State, store.City, store.PostalCode, store.Phone);

            order.OrderDate = DateTime.Now.ToString("MM/dd/yyyy h:mmtt");

            listSlipContent.AddRange(slipService.GetOrderBasicInfo(order, order.StaffName, false));

            List<OrderItem> listItem = order.listItem.Where(x => x.modificationType != ModificationType.Deleted).ToList();

            listSlipContent.AddRange(slipService.GetCustomerSlipItem(listItem));

            listSlipContent.AddRange(slipService.GetOrderSubTotal(helperService.RoundOffTwoDecimal(order.SubTotal).ToString()));

            // Only a discount with a positive Id and non-blank SyncId is printed with its amount.
            // Otherwise a 0.00 discount line with an empty title is printed, even when the model
            // carries a discount amount.
            if (order.discount != null && order.discount.Id > 0 && !string.IsNullOrWhiteSpace(order.discount.SyncId))
            {
                string discountTitle = string.Empty;

                // Percent discounts get an @ prefix and % suffix, fixed ones a dollar sign: Rate
                // 10 gives "@10%" or "$10".
                if (order.discount.RateTypeId == (int)enumRateType.PERCENT) discountTitle = $"@{order.discount.Rate}%"; else discountTitle = $"${order.discount.Rate}";
                listSlipContent.AddRange(slipService.GetOrderDiscount(helperService.RoundOffTwoDecimal(order.discount.Amount).ToString(), discountTitle));
            }
            else
            {
                listSlipContent.AddRange(slipService.GetOrderDiscount("0.00", string.Empty));
            }

            listSlipContent.AddRange(slipService.GetOrderTaxes(order.listTax.OrderBy(x => x.Name).ToList()));
            listSlipContent.AddRange(slipService.GetOrderTotal(helperService.RoundOffTwoDecimal(order.Amount).ToString()));

            listSlipContent.AddRange(slipService.GetSlipFooter(store.WebsiteAddress, "Thanks & Visit Again"));
            listSlipContent.AddRange(slipService.OpenCashDrawer());
            listSlipContent.AddRange(slipService.AutoCutPaper());
        }

        return listSlipContent;
    }
}
