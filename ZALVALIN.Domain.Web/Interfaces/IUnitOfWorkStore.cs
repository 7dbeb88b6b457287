/*
 * Declares the store-side unit of work. On top of whatever IUnitOfWork declares, it exposes one
 * get-only repository property per entity. The entities cover measurements, users and staff, store
 * items and pizza options, dine-in tables, cash drawers, inventory and purchase orders, printers,
 * deals, orders and payments, roles and sync records. Callers reach every one of these entities
 * through the same instance, so work spread over several repositories goes through one shared
 * object. Most properties are typed as IGenericRepository<T> over their entity; a handful use
 * their own repository interfaces.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Domain.Web.Interfaces
{
    /// <summary>
    /// Inherits IUnitOfWork, so anything that accepts the base interface also accepts this one. No
    /// property here has a setter, so the implementing class alone decides which repository object
    /// each property returns.
    /// </summary>
    public interface IUnitOfWorkStore : IUnitOfWork
    {
        /// <summary>
        /// Measurement repositories: a base measurement, its type, the scale, weight and size
        /// variants of that type, and siblings, each in a separate generic repository.
        /// </summary>
        IGenericRepository<DefaultItemGroup> defaultItemGroupRepository { get; }
        IGenericRepository<ItemMeasurement> itemMeasurementRepository { get; }
        IGenericRepository<ItemMeasurementType> itemMeasurementTypeRepository { get; }
        IGenericRepository<ItemMeasurementTypeScale> itemMeasurementTypeScaleRepository { get; }
        IGenericRepository<ItemMeasurementTypeWeight> itemMeasurementTypeWeightRepository { get; }
        IGenericRepository<ItemMeasurementTypeSize> itemMeasurementTypeSizeRepository { get; }
        IGenericRepository<ItemMeasurementSibling> itemMeasurementSiblingRepository { get; }
        /// <summary>
        /// From here through the store item group property, each repository has its own interface
        /// instead of IGenericRepository&lt;T&gt;. The operations a caller can use on these come
        /// from those interfaces, not from the generic one.
        /// </summary>
        IUserRepository userRepository { get; }
        IStoreRepository storeRepository { get; }
        IPOSModuleRepository posModuleRepository { get; }
        IStoreModuleRepository storeModuleRepository { get; }
        IStaffRepository staffRepository { get; }
        IStaffClockInLogRepository staffClockInLogRepository { get; }
        IStoreItemGroupRepository storeItemGroupRepository { get; }
        /// <summary>
        /// ItemGroupType is written with its full namespace, ZALVALIN.Domain.Common.Entities, so it
        /// resolves there regardless of the Cloud namespace import above.
        /// </summary>
        IGenericRepository<ZALVALIN.Domain.Common.Entities.ItemGroupType> itemGroupTypeRepository { get; }
        IGenericRepository<StoreItem> storeItemRepository { get; }
        /// <summary>
        /// Store item measurement repositories come in number, weight, size and scale forms, one
        /// entity each, alongside the item-level tax, printer, price, modifier and combo mappings
        /// that follow.
        /// </summary>
        IGenericRepository<StoreItemMeasurementTypeNumber> storeItemMeasurementTypeNumberRepository { get; }
        IGenericRepository<StoreItemMeasurementTypeWeight> storeItemMeasurementTypeWeightRepository { get; }
        IGenericRepository<StoreItemMeasurementTypeSize> storeItemMeasurementTypeSizeRepository { get; }
        IGenericRepository<StoreItemMeasurementTypeScale> storeItemMeasurementTypeScaleRepository { get; }
        IGenericRepository<StoreItemTax> storeItemTaxRepository { get; }
        IGenericRepository<StoreItemPrinter> storeItemPrinterRepository { get; }
        IGenericRepository<StoreItemPriceDetail> storeItemPriceDetailRepository { get; }
        IGenericRepository<StoreItemPriceSchedule> storeItemPriceScheduleRepository { get; }
        IGenericRepository<StoreItemModifier> storeItemModifierRepository { get; }
        IGenericRepository<StoreItemModifierChoice> storeItemModifierChoiceRepository { get; }
        IGenericRepository<StoreItemComboMapping> storeItemComboMappingRepository { get; }
        IGenericRepository<StoreTax> storeTaxRepository { get; }
        IGenericRepository<StoreDiscount> storeDiscountRepository { get; }
        IGenericRepository<DineInTableDefaultFeature> dineInTableDefaultFeatureRepository { get; }

        IGenericRepository<StoreDineInTableFeature> storeDineInTableFeatureRepository { get; }

        IGenericRepository<StorePrinter> storePrinterRepository { get; }

        IGenericRepository<StoreStaffAccess> storeStaffAccessRepository { get; }

        /// <summary>
        /// Pizza repositories run from default sizes and item sizes down to ingredient groups,
        /// their options, option sizes and unit prices per option size, each kept as its own
        /// entity.
        /// </summary>
        IGenericRepository<StoreItemDefaultPizzaSize> storeItemDefaultPizzaSizeRepository { get; }

        IGenericRepository<StoreItemPizzaSize> storeItemPizzaSizeRepository { get; }

        IGenericRepository<StoreItemPizzaIngredientSize> storeItemPizzaIngredientSizeRepository { get; }

        IGenericRepository<StoreItemPizzaIngredientGroup> storeItemPizzaIngredientGroupRepository { get; }

        IGenericRepository<StoreItemPizzaIngredientGroupOption> storeItemPizzaIngredientGroupOptionRepository { get; }

        IGenericRepository<StoreItemPizzaIngredientGroupOptionSize> storeItemPizzaIngredientGroupOptionSizeRepository { get; }
        IGenericRepository<StoreItemPizzaIngredientGroupOptionSizeUnitPrice> storeItemPizzaIngredientGroupOptionSizeUnitPriceRepository { get; }

        IGenericRepository<StaffDesignation> staffDesignationRepository { get; }

        IGenericRepository<StoreItemDefaultPizzaIngredient> storeItemDefaultPizzaIngredientRepository { get; }
        /// <summary>
        /// Dine-in table repositories: groups, tables, feature mappings and sides per store, plus
        /// shapes, sides and shape-to-side links without the store prefix.
        /// </summary>
        IGenericRepository<StoreDineInTableGroup> storeDineInTableGroupRepository { get; }
        IGenericRepository<StoreDineInTable> storeDineInTableRepository { get; }
        IGenericRepository<StoreDineInTableFeatureMapping> storeDineInTableFeatureMappingRepository { get; }
        IGenericRepository<StoreDineInTableSide> storeDineInTableSideRepository { get; }
        IGenericRepository<DineInTableShape> dineInTableShapeRepository { get; }
        IGenericRepository<DineInTableSide> dineInTableSideRepository { get; }
        IGenericRepository<DineInTableShapeSide> dineInTableShapeSideRepository { get; }
        /// <summary>
        /// Cash drawer entities plus the staff bank and cash-in logs, kept as separate
        /// repositories.
        /// </summary>
        IGenericRepository<StoreCashDrawer> storeCashDrawerRepository { get; }
        IGenericRepository<StoreStaffBankLog> storeStaffBankLogRepository { get; }
        IGenericRepository<StoreStaffCashInLog> storeStaffCashInLogRepository { get; }
        IGenericRepository<RateType> rateTypeRepository { get; }
        IGenericRepository<StoreDiscountAccessLevel> storeDiscountAccessLevelRepository { get; }

        /// <summary>
        /// Inventory repositories: vendors, groups, items, locations, measurements, purchase orders
        /// with their items, received records and statuses, then recipes and module stations.
        /// </summary>
        IGenericRepository<StoreInventoryVendor> storeInventoryVendorRepository { get; }
        IGenericRepository<StoreInventoryGroup> storeInventoryGroupRepository { get; }
        IGenericRepository<StoreInventoryItem> storeInventoryItemRepository { get; }
        IGenericRepository<StoreInventoryLocation> storeInventoryLocationRepository { get; }
        IGenericRepository<StoreInventoryMeasurement> storeInventoryMeasurementRepository { get; }
        IGenericRepository<StoreInventoryPurchaseOrder> storeInventoryPurchaseOrderRepository { get; }
        IGenericRepository<StoreInventoryPurchaseOrderItem> storeInventoryPurchaseOrderItemRepository { get; }
        IGenericRepository<StoreInventoryPurchaseOrderItemReceived> storeInventoryPurchaseOrderItemReceivedRepository { get; }
        IGenericRepository<StoreInventoryPurchaseOrderStatus> storeInventoryPurchaseOrderStatusRepository { get; }
        IGenericRepository<StoreItemRecipe> storeItemRecipeRepository { get; }
        IGenericRepository<StoreModuleStation> storeModuleStationRepository { get; }


        /// <summary>
        /// Printer catalogue repositories for models, features, the model-to-feature links and
        /// types.
        /// </summary>
        IGenericRepository<PrinterModel> printerModelRepository { get; }
        IGenericRepository<PrinterFeature> printerFeatureRepository { get; }
        IGenericRepository<PrinterModelFeature> printerModelFeatureRepository { get; }
        IGenericRepository<PrinterType> printerTypeRepository { get; }
        /// <summary>
        /// The property name reads store item void reason but the entity type is ItemVoidReason;
        /// callers look up that entity through this property.
        /// </summary>
        IGenericRepository<ItemVoidReason> storeItemVoidReasonRepository { get; }

        /// <summary>
        /// Deal repositories covering deals, their item groups, item types, group rules, rule
        /// types, rule fields, rule field types and deal items.
        /// </summary>
        IGenericRepository<StoreDeal> storeDealRepository { get; }
        IGenericRepository<StoreDealItemGroup> storeDealItemGroupRepository { get; }
        IGenericRepository<StoreDealItemType> storeDealItemTypeRepository { get; }
        IGenericRepository<StoreDealItemGroupRuleType> storeDealItemGroupRuleTypeRepository { get; }
        IGenericRepository<StoreDealItemGroupRule> storeDealItemGroupRuleRepository { get; }
        IGenericRepository<StoreDealItemGroupRuleFieldType> storeDealItemGroupRuleFieldTypeRepository { get; }
        IGenericRepository<StoreDealItemGroupRuleField> storeDealItemGroupRuleFieldRepository { get; }
        IGenericRepository<StoreDealItem> storeDealItemRepository { get; }

        /// <summary>
        /// These order-side property names carry a store prefix while their entity types (Order,
        /// OrderItem, OrderPayment and so on) do not; find them by the entity type.
        /// </summary>
        IGenericRepository<Order> storeOrderRepository { get; }
        IGenericRepository<SyncLog> storeSyncLogRepository { get; }
        IGenericRepository<CustomerInfo> storeCustomerInfoRepository { get; }
        IGenericRepository<CustomerDeliveryAddress> storeCustomerDeliveryAddressRepository { get; }
        IGenericRepository<OrderDeliveryInfo> storeOrderDeliveryInfoRepository { get; }
        IGenericRepository<OrderHistory> storeOrderHistoryRepository { get; }
        IGenericRepository<OrderItem> storeOrderItemRepository { get; }
        IGenericRepository<OrderItemModifier> storeOrderItemModifierRepository { get; }
        IGenericRepository<OrderItemModifierChoice> storeOrderItemModifierChoiceRepository { get; }
        IGenericRepository<OrderItemTax> storeOrderItemTaxRepository { get; }
        IGenericRepository<OrderUpdateLog> storeOrderUpdateLogRepository { get; }
        IGenericRepository<OrderItemWasteReason> storeOrderItemWasteReasonRepository { get; }

        IGenericRepository<OrderPayment> storeOrderPaymentRepository { get; }
        IGenericRepository<OrderTax> storeOrderTaxRepository { get; }
        IGenericRepository<OrderTransferLog> storeOrderTransferLogRepository { get; }
        IGenericRepository<OrderItemToppingsDetail> storeOrderItemToppingsDetailRepository { get; }
        /// <summary>
        /// Role and two sync detail repositories, separate from the sync log repository listed with
        /// the orders.
        /// </summary>
        IGenericRepository<Role> roleRepository { get; }
        IGenericRepository<SyncDetails> syncDetailsRepository { get; }
        IGenericRepository<SyncRecordDetails> syncRecordDetailsRepository { get; }
    }
}
