/*
 * Groups the desktop data access behind one interface: it extends IUnitOfWork with one get-only
 * IGenericRepository<T> property per desktop entity. The entities cover stores, stations, staff,
 * menu items and their measurements, taxes, prices, modifiers and printers, pizzas and toppings,
 * dine-in tables, orders with their taxes, discounts, payments and logs, customers, and sync
 * records. Callers reach every repository through the same object. The interface declares no
 * methods of its own, so any other members come from IUnitOfWork.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Domain.Desktop.Interfaces
{
    /// <summary>
    /// Every implementation must supply all of the properties below as well as IUnitOfWork's
    /// members, so adding an entity here means adding a matching property to each implementing
    /// class.
    /// </summary>
    public interface IUnitOfWorkDesktop : IUnitOfWork
    {
        IGenericRepository<Store> storeRepository { get; }
        /// <summary>
        /// Station is written with its namespace path. Common resolves from the enclosing
        /// ZALVALIN.Domain namespace, so this names the Common.Entities.Desktop type explicitly.
        /// </summary>
        IGenericRepository<Common.Entities.Desktop.Station> stationRepository { get; }
        IGenericRepository<StaffAccess> staffAccessRepository { get; }
        IGenericRepository<ItemGroupType> itemGroupTypeRepository { get; }
        IGenericRepository<ItemGroup> itemGroupRepository { get; }
        IGenericRepository<Item> itemRepository { get; }
        IGenericRepository<ItemMeasurementTypeNumber> itemMeasurementTypeNumberRepository { get; }
        IGenericRepository<ItemMeasurementTypeScale> itemMeasurementTypeScaleRepository { get; }
        IGenericRepository<ItemMeasurementTypeSize> itemMeasurementTypeSizeRepository { get; }
        IGenericRepository<ItemMeasurementTypeWeight> itemMeasurementTypeWeightRepository { get; }
        IGenericRepository<ItemTax> itemTaxRepository { get; }
        IGenericRepository<Printer> printerRepository { get; }
        IGenericRepository<ItemPrinter> itemPrinterRepository { get; }
        IGenericRepository<ItemPrice> itemPriceRepository { get; }
        /// <summary>
        /// The name uses the plural Schedules while its neighbours are singular; callers must use
        /// this exact spelling.
        /// </summary>
        IGenericRepository<ItemPriceSchedule> itemPriceSchedulesRepository { get; }
        IGenericRepository<ItemModifier> itemModifierRepository { get; }
        IGenericRepository<ItemModifierChoice> itemModifierChoiceRepository { get; }
        IGenericRepository<Combo> comboRepository { get; }
        IGenericRepository<CashDrawer> cashDrawerRepository { get; }
        IGenericRepository<StaffClockInLog> staffClockInLogRepository { get; }
        IGenericRepository<StaffBankLog> staffBankLogRepository { get; }
        IGenericRepository<StaffCashInLog> staffCashInLogRepository { get; }
        IGenericRepository<DineInTableGroup> dineInTableGroupRepository { get; }
        /// <summary>
        /// In this group several property names do not match their entity types.
        /// dineInTableFeatureRepository is typed over Feature, while DineInTableFeature is served
        /// by dineInTableFeatureMappingRepository further down.
        /// </summary>
        IGenericRepository<Feature> dineInTableFeatureRepository { get; }
        IGenericRepository<Shape> dineInTableShapeRepository { get; }
        IGenericRepository<Side> dineInTableSideRepository { get; }
        /// <summary>
        /// Named as a dine-in table shape-side mapping, but typed over ShapeSide. The
        /// DineInTableShapeSide entity has its own property two lines below.
        /// </summary>
        IGenericRepository<ShapeSide> dineInTableShapeSideMappingRepository { get; }
        IGenericRepository<DineInTableFeature> dineInTableFeatureMappingRepository { get; }
        /// <summary>
        /// The name repeats Table. This is the property typed over DineInTableShapeSide, so do not
        /// confuse it with dineInTableShapeSideMappingRepository above.
        /// </summary>
        IGenericRepository<DineInTableShapeSide> dineInTableTableShapeSideMappingRepository { get; }
        IGenericRepository<DineInTable> dineInTableRepository { get; }
        IGenericRepository<StoreTax> storeTaxRepository { get; }
        IGenericRepository<Discount> discountRepository { get; }
        IGenericRepository<DiscountAccessLevel> discountAccessLevelRepository { get; }
        IGenericRepository<PizzaSize> pizzaSizeRepository { get; }
        IGenericRepository<ToppingsGroup> toppingsGroupRepository { get; }
        IGenericRepository<ToppingsSize> toppingsSizeRepository { get; }
        IGenericRepository<Toppings> toppingsRepository { get; }
        IGenericRepository<ToppingsDetail> toppingsDetailRepository { get; }
        IGenericRepository<Pizza> pizzaRepository { get; }
        IGenericRepository<PizzaToppings> pizzaToppingsRepository { get; }
        IGenericRepository<Order> orderRepository { get; }
        IGenericRepository<OrderTax> orderTaxRepository { get; }
        IGenericRepository<OrderItem> orderItemRepository { get; }
        IGenericRepository<OrderItemModifier> orderItemModifierRepository { get; }
        IGenericRepository<OrderItemModifierChoice> orderItemModifierChoiceRepository { get; }
        IGenericRepository<OrderItemTax> orderItemTaxRepository { get; }
        IGenericRepository<OrderHistory> orderHistoryRepository { get; }
        IGenericRepository<OrderUpdateLog> orderUpdateLogRepository { get; }
        IGenericRepository<OrderTransferLog> orderTransferLogRepository { get; }
        /// <summary>
        /// Typed over ItemVoidReason even though the property name drops Reason.
        /// </summary>
        IGenericRepository<ItemVoidReason> itemVoidRepository { get; }
        IGenericRepository<OrderPayment> orderPaymentRepository { get; }
        IGenericRepository<CustomerInfo> customerInfoRepository { get; }
        IGenericRepository<OrderDeliveryInfo> orderDeliveryInfoRepository { get; }
        IGenericRepository<CustomerDeliveryAddress> customerDeliveryAddressRepository { get; }
        /// <summary>
        /// Sync records use three separate repositories: SyncLog here, and SyncDismissDetails and
        /// SyncDetails at the end of the list.
        /// </summary>
        IGenericRepository<SyncLog> syncLogRepository { get; }
        IGenericRepository<OrderToppingsDetail> orderToppingsDetailRepository { get; }
        IGenericRepository<StoreShiftLog> storeShiftLogRepository { get; }
        IGenericRepository<OrderDiscount> orderDiscountRepository { get; }
        IGenericRepository<OrderItemDiscount> orderItemDiscountRepository { get; }
        IGenericRepository<SyncDismissDetails> syncDismissDetailsRepository { get; }
        IGenericRepository<SyncDetails> syncDetailsRepository { get; }
    }
}
