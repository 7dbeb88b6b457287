/*
 * Gives one lazily created generic repository per desktop entity type, all built over the
 * inherited context and the AutoMapper instance passed to the constructor. Each public property
 * uses a null-coalescing assignment. The first read builds a GenericRepository for that entity and
 * caches it in a private backing field. Every later read on the same object returns that cached
 * repository. No repository exists until it is asked for, so code that touches only orders never
 * builds the pizza or table repositories. All repositories reached through one UnitOfWorkDesktop
 * share one context, while a second UnitOfWorkDesktop builds its own set.
 */
using AutoMapper;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.GenericRepository;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;

namespace ZALVALIN.DataAccess.SQLite.UnitOfWork
{
    /// <summary>
    /// Adds the desktop repositories on top of the shared unit-of-work base. The context used by
    /// every property below is not declared here, so it is a member inherited from the base class
    /// that the constructor hands the store context to.
    /// </summary>
    public class UnitOfWorkDesktop : ZALVALIN.Domain.Common.UnitOfWork, IUnitOfWorkDesktop
    {
        /// <summary>
        /// Kept only so that it can be passed into each repository as that repository is built. It
        /// is readonly, so all repositories built by this object receive the same mapper.
        /// </summary>
        private readonly IMapper mapper;

        /// <summary>
        /// The context goes to the base constructor and the mapper is stored here. Neither argument
        /// is checked for null, so a null mapper would be handed unchanged to every repository
        /// built later.
        /// </summary>
        public UnitOfWorkDesktop(StoreDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// Every backing field starts as null, the default for a reference field. Null means not
        /// built yet, not empty.
        /// </summary>
        private IGenericRepository<Store> _storeRepository;
        /// <summary>
        /// Trace of the pattern that every property repeats: on the first read _storeRepository is
        /// null, so ??= builds a GenericRepository&lt;Store&gt;, stores it and returns it. On the
        /// second read the field is no longer null, so the same instance comes back and nothing is
        /// constructed again.
        /// </summary>
        public IGenericRepository<Store> storeRepository => _storeRepository ??= new GenericRepository<Store>(context, mapper);

        /// <summary>
        /// Stations and the staff access entries below follow the same lazy pattern, each with its
        /// own backing field.
        /// </summary>
        private IGenericRepository<Station> _stationRepository;
        public IGenericRepository<Station> stationRepository => _stationRepository ??= new GenericRepository<Station>(context, mapper);

        private IGenericRepository<StaffAccess> _staffAccessRepository;
        public IGenericRepository<StaffAccess> staffAccessRepository => _staffAccessRepository ??= new GenericRepository<StaffAccess>(context, mapper);

        /// <summary>
        /// The item catalogue starts here. ItemGroupType, ItemGroup and Item each get a separate
        /// repository even though they are related entities.
        /// </summary>
        private IGenericRepository<ItemGroupType> _itemGroupTypeRepository;
        public IGenericRepository<ItemGroupType> itemGroupTypeRepository => _itemGroupTypeRepository ??= new GenericRepository<ItemGroupType>(context, mapper);

        private IGenericRepository<ItemGroup> _itemGroupRepository;
        public IGenericRepository<ItemGroup> itemGroupRepository => _itemGroupRepository ??= new GenericRepository<ItemGroup>(context, mapper);

        private IGenericRepository<Item> _itemRepository;
        public IGenericRepository<Item> itemRepository => _itemRepository ??= new GenericRepository<Item>(context, mapper);

        /// <summary>
        /// The four measurement-type repositories, for number, scale, size and weight, are
        /// independent of each other. Each one is built only when its own property is read.
        /// </summary>
        private IGenericRepository<ItemMeasurementTypeNumber> _itemMeasurementTypeNumberRepository;
        public IGenericRepository<ItemMeasurementTypeNumber> itemMeasurementTypeNumberRepository => _itemMeasurementTypeNumberRepository ??= new GenericRepository<ItemMeasurementTypeNumber>(context, mapper);

        private IGenericRepository<ItemMeasurementTypeScale> _itemMeasurementTypeScaleRepository;
        public IGenericRepository<ItemMeasurementTypeScale> itemMeasurementTypeScaleRepository => _itemMeasurementTypeScaleRepository ??= new GenericRepository<ItemMeasurementTypeScale>(context, mapper);

        private IGenericRepository<ItemMeasurementTypeSize> _itemMeasurementTypeSizeRepository;
        public IGenericRepository<ItemMeasurementTypeSize> itemMeasurementTypeSizeRepository => _itemMeasurementTypeSizeRepository ??= new GenericRepository<ItemMeasurementTypeSize>(context, mapper);

        private IGenericRepository<ItemMeasurementTypeWeight> _itemMeasurementTypeWeightRepository;
        public IGenericRepository<ItemMeasurementTypeWeight> itemMeasurementTypeWeightRepository => _itemMeasurementTypeWeightRepository ??= new GenericRepository<ItemMeasurementTypeWeight>(context, mapper);

        /// <summary>
        /// Per-item tax rows use their own repository, separate from the store-level StoreTax and
        /// the order-level OrderTax and OrderItemTax repositories further down.
        /// </summary>
        private IGenericRepository<ItemTax> _itemTaxRepository;
        public IGenericRepository<ItemTax> itemTaxRepository => _itemTaxRepository ??= new GenericRepository<ItemTax>(context, mapper);

        /// <summary>
        /// The Printer repository holds the printers themselves. ItemPrinter, just below, has its
        /// own repository.
        /// </summary>
        private IGenericRepository<Printer> _printerRepository;
        public IGenericRepository<Printer> printerRepository => _printerRepository ??= new GenericRepository<Printer>(context, mapper);

        private IGenericRepository<ItemPrinter> _itemPrinterRepository;
        public IGenericRepository<ItemPrinter> itemPrinterRepository => _itemPrinterRepository ??= new GenericRepository<ItemPrinter>(context, mapper);

        /// <summary>
        /// The property name uses the plural "Schedules", but the entity type is the singular
        /// ItemPriceSchedule.
        /// </summary>
        private IGenericRepository<ItemPrice> _itemPriceRepository;
        public IGenericRepository<ItemPrice> itemPriceRepository => _itemPriceRepository ??= new GenericRepository<ItemPrice>(context, mapper);

        private IGenericRepository<ItemPriceSchedule> _itemPriceSchedulesRepository;
        public IGenericRepository<ItemPriceSchedule> itemPriceSchedulesRepository => _itemPriceSchedulesRepository ??= new GenericRepository<ItemPriceSchedule>(context, mapper);

        /// <summary>
        /// Modifiers and their choices are separate entity types, each with its own repository. The
        /// order-side copies, OrderItemModifier and OrderItemModifierChoice, also get their own
        /// repositories further down.
        /// </summary>
        private IGenericRepository<ItemModifier> _itemModifierRepository;
        public IGenericRepository<ItemModifier> itemModifierRepository => _itemModifierRepository ??= new GenericRepository<ItemModifier>(context, mapper);

        private IGenericRepository<ItemModifierChoice> _itemModifierChoiceRepository;
        public IGenericRepository<ItemModifierChoice> itemModifierChoiceRepository => _itemModifierChoiceRepository ??= new GenericRepository<ItemModifierChoice>(context, mapper);

        private IGenericRepository<Combo> _comboRepository;
        public IGenericRepository<Combo> comboRepository => _comboRepository ??= new GenericRepository<Combo>(context, mapper);

        /// <summary>
        /// Cash drawer data and the three staff log types, clock-in, bank and cash-in, each get an
        /// independent repository over the shared context.
        /// </summary>
        private IGenericRepository<CashDrawer> _cashDrawerRepository;
        public IGenericRepository<CashDrawer> cashDrawerRepository => _cashDrawerRepository ??= new GenericRepository<CashDrawer>(context, mapper);

        private IGenericRepository<StaffClockInLog> _staffClockInLogRepository;
        public IGenericRepository<StaffClockInLog> staffClockInLogRepository => _staffClockInLogRepository ??= new GenericRepository<StaffClockInLog>(context, mapper);

        private IGenericRepository<StaffBankLog> _staffBankLogRepository;
        public IGenericRepository<StaffBankLog> staffBankLogRepository => _staffBankLogRepository ??= new GenericRepository<StaffBankLog>(context, mapper);

        private IGenericRepository<StaffCashInLog> _staffCashInLogRepository;
        public IGenericRepository<StaffCashInLog> staffCashInLogRepository => _staffCashInLogRepository ??= new GenericRepository<StaffCashInLog>(context, mapper);

        private IGenericRepository<DineInTableGroup> _dineInTableGroupRepository;
        public IGenericRepository<DineInTableGroup> dineInTableGroupRepository => _dineInTableGroupRepository ??= new GenericRepository<DineInTableGroup>(context, mapper);

        /// <summary>
        /// The property name says dineInTableFeature, but the entity type is the plain Feature. The
        /// mapping entity DineInTableFeature is served by dineInTableFeatureMappingRepository
        /// further down.
        /// </summary>
        private IGenericRepository<Feature> _dineInTableFeatureRepository;
        public IGenericRepository<Feature> dineInTableFeatureRepository => _dineInTableFeatureRepository ??= new GenericRepository<Feature>(context, mapper);

        /// <summary>
        /// Shape and Side are likewise bare type names behind properties with the dineInTable
        /// prefix.
        /// </summary>
        private IGenericRepository<Shape> _dineInTableShapeRepository;
        public IGenericRepository<Shape> dineInTableShapeRepository => _dineInTableShapeRepository ??= new GenericRepository<Shape>(context, mapper);
        
        private IGenericRepository<Side> _dineInTableSideRepository;
        public IGenericRepository<Side> dineInTableSideRepository => _dineInTableSideRepository ??= new GenericRepository<Side>(context, mapper);
        
        /// <summary>
        /// Two names here are easy to confuse. dineInTableShapeSideMappingRepository serves
        /// ShapeSide, and dineInTableTableShapeSideMappingRepository, with "Table" doubled, serves
        /// DineInTableShapeSide.
        /// </summary>
        private IGenericRepository<ShapeSide> _dineInTableShapeSideMappingRepository;
        public IGenericRepository<ShapeSide> dineInTableShapeSideMappingRepository => _dineInTableShapeSideMappingRepository ??= new GenericRepository<ShapeSide>(context, mapper);
        
        private IGenericRepository<DineInTableFeature> _dineInTableFeatureMappingRepository;
        public IGenericRepository<DineInTableFeature> dineInTableFeatureMappingRepository => _dineInTableFeatureMappingRepository ??= new GenericRepository<DineInTableFeature>(context, mapper);
        
        private IGenericRepository<DineInTableShapeSide> _dineInTableTableShapeSideMappingRepository;
        public IGenericRepository<DineInTableShapeSide> dineInTableTableShapeSideMappingRepository => _dineInTableTableShapeSideMappingRepository ??= new GenericRepository<DineInTableShapeSide>(context, mapper);
        
        /// <summary>
        /// The table entity itself comes after its lookup and mapping repositories in this file.
        /// This order has no effect, because each repository is built only when its property is
        /// read.
        /// </summary>
        private IGenericRepository<DineInTable> _dineInTableRepository;
        public IGenericRepository<DineInTable> dineInTableRepository => _dineInTableRepository ??= new GenericRepository<DineInTable>(context, mapper);

        /// <summary>
        /// Store-level taxes get their own repository, distinct from ItemTax above.
        /// </summary>
        private IGenericRepository<StoreTax> _storeTaxRepository;
        public IGenericRepository<StoreTax> storeTaxRepository => _storeTaxRepository ??= new GenericRepository<StoreTax>(context, mapper);

        /// <summary>
        /// Discounts and their access levels are separate repositories. The order-side discount
        /// rows use OrderDiscount and OrderItemDiscount near the end of the file.
        /// </summary>
        private IGenericRepository<Discount> _discountRepository;
        public IGenericRepository<Discount> discountRepository => _discountRepository ??= new GenericRepository<Discount>(context, mapper);

        private IGenericRepository<DiscountAccessLevel> _discountAccessLevelRepository;
        public IGenericRepository<DiscountAccessLevel> discountAccessLevelRepository => _discountAccessLevelRepository ??= new GenericRepository<DiscountAccessLevel>(context, mapper);

        /// <summary>
        /// The pizza group runs from here through PizzaToppings. Each type, including every
        /// toppings type, has its own backing field, so reading one property never builds another.
        /// </summary>
        private IGenericRepository<PizzaSize> _pizzaSizeRepository;
        public IGenericRepository<PizzaSize> pizzaSizeRepository => _pizzaSizeRepository ??= new GenericRepository<PizzaSize>(context, mapper);

        private IGenericRepository<ToppingsGroup> _toppingsGroupRepository;
        public IGenericRepository<ToppingsGroup> toppingsGroupRepository => _toppingsGroupRepository ??= new GenericRepository<ToppingsGroup>(context, mapper);

        private IGenericRepository<ToppingsSize> _toppingsSizeRepository;
        public IGenericRepository<ToppingsSize> toppingsSizeRepository => _toppingsSizeRepository ??= new GenericRepository<ToppingsSize>(context, mapper);

        private IGenericRepository<Toppings> _toppingsRepository;
        public IGenericRepository<Toppings> toppingsRepository => _toppingsRepository ??= new GenericRepository<Toppings>(context, mapper);

        private IGenericRepository<ToppingsDetail> _toppingsDetailRepository;
        public IGenericRepository<ToppingsDetail> toppingsDetailRepository => _toppingsDetailRepository ??= new GenericRepository<ToppingsDetail>(context, mapper);

        private IGenericRepository<Pizza> _pizzaRepository;
        public IGenericRepository<Pizza> pizzaRepository => _pizzaRepository ??= new GenericRepository<Pizza>(context, mapper);

        private IGenericRepository<PizzaToppings> _pizzaToppingsRepository;
        public IGenericRepository<PizzaToppings> pizzaToppingsRepository => _pizzaToppingsRepository ??= new GenericRepository<PizzaToppings>(context, mapper);

        /// <summary>
        /// The order group follows. Order, its taxes, its items, item modifiers, modifier choices
        /// and item taxes are each exposed as a separate repository over the same context.
        /// </summary>
        private IGenericRepository<Order> _orderRepository;
        public IGenericRepository<Order> orderRepository => _orderRepository ??= new GenericRepository<Order>(context, mapper);

        private IGenericRepository<OrderTax> _orderTaxRepository;
        public IGenericRepository<OrderTax> orderTaxRepository => _orderTaxRepository ??= new GenericRepository<OrderTax>(context, mapper);

        private IGenericRepository<OrderItem> _orderItemRepository;
        public IGenericRepository<OrderItem> orderItemRepository => _orderItemRepository ??= new GenericRepository<OrderItem>(context, mapper);

        private IGenericRepository<OrderItemModifier> _orderItemModifierRepository;
        public IGenericRepository<OrderItemModifier> orderItemModifierRepository => _orderItemModifierRepository ??= new GenericRepository<OrderItemModifier>(context, mapper);

        private IGenericRepository<OrderItemModifierChoice> _orderItemModifierChoiceRepository;
        public IGenericRepository<OrderItemModifierChoice> orderItemModifierChoiceRepository => _orderItemModifierChoiceRepository ??= new GenericRepository<OrderItemModifierChoice>(context, mapper);

        private IGenericRepository<OrderItemTax> _orderItemTaxRepository;
        public IGenericRepository<OrderItemTax> orderItemTaxRepository => _orderItemTaxRepository ??= new GenericRepository<OrderItemTax>(context, mapper);

        /// <summary>
        /// History, update logs and transfer logs for orders are three independent repositories.
        /// Nothing in this class links them.
        /// </summary>
        private IGenericRepository<OrderHistory> _orderHistoryRepository;
        public IGenericRepository<OrderHistory> orderHistoryRepository => _orderHistoryRepository ??= new GenericRepository<OrderHistory>(context, mapper);

        private IGenericRepository<OrderUpdateLog> _orderUpdateLogRepository;
        public IGenericRepository<OrderUpdateLog> orderUpdateLogRepository => _orderUpdateLogRepository ??= new GenericRepository<OrderUpdateLog>(context, mapper);

        private IGenericRepository<OrderTransferLog> _orderTransferLogRepository;
        public IGenericRepository<OrderTransferLog> orderTransferLogRepository => _orderTransferLogRepository ??= new GenericRepository<OrderTransferLog>(context, mapper);

        /// <summary>
        /// The property is named itemVoidRepository, but the entity type is ItemVoidReason.
        /// </summary>
        private IGenericRepository<ItemVoidReason> _itemVoidRepository;
        public IGenericRepository<ItemVoidReason> itemVoidRepository => _itemVoidRepository ??= new GenericRepository<ItemVoidReason>(context, mapper);

        /// <summary>
        /// Payments keep the same lazy pattern. Reading this property does not build any other
        /// order repository.
        /// </summary>
        private IGenericRepository<OrderPayment> _orderPaymentRepository;
        public IGenericRepository<OrderPayment> orderPaymentRepository => _orderPaymentRepository ??= new GenericRepository<OrderPayment>(context, mapper);

        /// <summary>
        /// Customer data and delivery data are split across three types: CustomerInfo,
        /// OrderDeliveryInfo and CustomerDeliveryAddress. Each has its own repository.
        /// </summary>
        private IGenericRepository<CustomerInfo> _customerInfoRepository;
        public IGenericRepository<CustomerInfo> customerInfoRepository => _customerInfoRepository ??= new GenericRepository<CustomerInfo>(context, mapper);

        private IGenericRepository<OrderDeliveryInfo> _orderDeliveryInfoRepository;
        public IGenericRepository<OrderDeliveryInfo> orderDeliveryInfoRepository => _orderDeliveryInfoRepository ??= new GenericRepository<OrderDeliveryInfo>(context, mapper);

        private IGenericRepository<CustomerDeliveryAddress> _customerDeliveryAddressRepository;
        public IGenericRepository<CustomerDeliveryAddress> customerDeliveryAddressRepository => _customerDeliveryAddressRepository ??= new GenericRepository<CustomerDeliveryAddress>(context, mapper);

        /// <summary>
        /// SyncLog is separate from SyncDetails and SyncDismissDetails at the end of the file. All
        /// three are independent repositories.
        /// </summary>
        private IGenericRepository<SyncLog> _syncLogRepository;
        public IGenericRepository<SyncLog> syncLogRepository => _syncLogRepository ??= new GenericRepository<SyncLog>(context, mapper);

        /// <summary>
        /// Order toppings details are kept apart from the catalogue-side ToppingsDetail repository
        /// above.
        /// </summary>
        private IGenericRepository<OrderToppingsDetail> _orderToppingsDetailRepository;
        public IGenericRepository<OrderToppingsDetail> orderToppingsDetailRepository => _orderToppingsDetailRepository ??= new GenericRepository<OrderToppingsDetail>(context, mapper);

        /// <summary>
        /// Store shift logs sit with the staff logs in meaning but use their own backing field
        /// here.
        /// </summary>
        private IGenericRepository<StoreShiftLog> _storeShiftLogRepository;
        public IGenericRepository<StoreShiftLog> storeShiftLogRepository => _storeShiftLogRepository ??= new GenericRepository<StoreShiftLog>(context, mapper);

        /// <summary>
        /// Order-level and item-level discount rows use two separate repositories, both built
        /// lazily over the shared context.
        /// </summary>
        private IGenericRepository<OrderDiscount> _orderDiscountRepository;
        public IGenericRepository<OrderDiscount> orderDiscountRepository => _orderDiscountRepository ??= new GenericRepository<OrderDiscount>(context, mapper);

        private IGenericRepository<OrderItemDiscount> _orderItemDiscountRepository;
        public IGenericRepository<OrderItemDiscount> orderItemDiscountRepository => _orderItemDiscountRepository ??= new GenericRepository<OrderItemDiscount>(context, mapper);

        /// <summary>
        /// The last two sync repositories follow the same pattern. Adding another entity means one
        /// more private field and one more ??= property in this same form.
        /// </summary>
        private IGenericRepository<SyncDetails> _syncDetailsRepository;
        public IGenericRepository<SyncDetails> syncDetailsRepository => _syncDetailsRepository ??= new GenericRepository<SyncDetails>(context, mapper);

        private IGenericRepository<SyncDismissDetails> _syncDismissDetailsRepository;
        public IGenericRepository<SyncDismissDetails> syncDismissDetailsRepository => _syncDismissDetailsRepository ??= new GenericRepository<SyncDismissDetails>(context, mapper);
    }
}
