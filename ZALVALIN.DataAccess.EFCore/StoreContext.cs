/*
 * Maps a store's database for Entity Framework Core through 98 DbSet properties. Each property
 * adds its entity type to the model and, by convention, names its table after the property unless
 * a configuration says otherwise. The options given to the constructor choose the provider and
 * connection. User, Store, POSModule, StoreModule, DefaultItemGroup, StoreModuleStation and Role
 * are also sets of CloudContext, while the item, pizza, dine-in, staff cash, inventory, printer,
 * deal, order and sync sets appear only here. OnModelCreating repeats CloudContext's two User
 * relationships, so User is mapped the same way in both contexts.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.EFCore
{
    /// <summary>
    /// A store's own database in the cloud: the tables UnitOfWorkStore hands out
    /// </summary>
    public class StoreContext : DbContext
    {
        /// <summary>
        /// Taking DbContextOptions&lt;StoreContext&gt; rather than untyped options lets dependency
        /// injection keep this context's provider and connection apart from CloudContext's.
        /// </summary>
        public StoreContext(DbContextOptions<StoreContext> options) : base(options)
        {
        }

        /// <summary>
        /// The sets are virtual so test doubles can override them. Renaming a property changes its
        /// conventional table name, and the schema then needs a new migration.
        /// </summary>
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<Store> Store { get; set; }
        public virtual DbSet<POSModule> POSModule { get; set; }
        public virtual DbSet<StoreModule> StoreModule { get; set; }
        /// <summary>
        /// StoreItemGroup and the sets after it, apart from the shared ones named earlier, have no
        /// counterpart in CloudContext, so they are reached only through this context.
        /// </summary>
        public virtual DbSet<StoreItemGroup> StoreItemGroup { get; set; }
        public virtual DbSet<StoreStaffClockInLog> StoreStaffClockInLog { get; set; }
        public virtual DbSet<DefaultItemGroup> DefaultItemGroup { get; set; }
        public virtual DbSet<ItemMeasurement> ItemMeasurement { get; set; }
        public virtual DbSet<ItemMeasurementType> ItemMeasurementType { get; set; }
        public virtual DbSet<ItemMeasurementTypeScale> ItemMeasurementTypeScale { get; set; }
        public virtual DbSet<ItemMeasurementTypeWeight> ItemMeasurementTypeWeight { get; set; }
        public virtual DbSet<ItemMeasurementTypeSize> ItemMeasurementTypeSize { get; set; }
        public virtual DbSet<ItemMeasurementSibling> ItemMeasurementSibling { get; set; }
        public virtual DbSet<ItemGroupType> ItemGroupType { get; set; }
        /// <summary>
        /// StoreItem is followed by the sets whose names start with StoreItem. Each is its own
        /// table, and how they join to StoreItem comes from conventions on the entity classes,
        /// since OnModelCreating configures only User.
        /// </summary>
        public virtual DbSet<StoreItem> StoreItem { get; set; }
        public virtual DbSet<StoreItemMeasurementTypeNumber> StoreItemMeasurementTypeNumber { get; set; }
        public virtual DbSet<StoreItemMeasurementTypeWeight> StoreItemMeasurementTypeWeight { get; set; }
        public virtual DbSet<StoreItemMeasurementTypeSize> StoreItemMeasurementTypeSize { get; set; }
        public virtual DbSet<StoreItemMeasurementTypeScale> StoreItemMeasurementTypeScale { get; set; }
        public virtual DbSet<StoreItemTax> StoreItemTax { get; set; }
        public virtual DbSet<StoreItemPrinter> StoreItemPrinter { get; set; }
        public virtual DbSet<StoreItemPriceDetail> StoreItemPriceDetail { get; set; }
        public virtual DbSet<StoreItemPriceSchedule> StoreItemPriceSchedule { get; set; }
        public virtual DbSet<StoreItemModifier> StoreItemModifier { get; set; }
        public virtual DbSet<StoreItemModifierChoice> StoreItemModifierChoice { get; set; }
        public virtual DbSet<StoreItemComboMapping> StoreItemComboMapping { get; set; }
        public virtual DbSet<StoreTax> StoreTax { get; set; }
        public virtual DbSet<StoreDiscount> StoreDiscount { get; set; }
        /// <summary>
        /// DineInTableDefaultFeature, DineInTableShape, DineInTableSide and DineInTableShapeSide
        /// lack the Store prefix the other dine-in sets carry, and their conventional table names
        /// follow the property names exactly as written.
        /// </summary>
        public virtual DbSet<DineInTableDefaultFeature> DineInTableDefaultFeature { get; set; }
        public virtual DbSet<StoreDineInTableFeature> StoreDineInTableFeature { get; set; }
        public virtual DbSet<StorePrinter> StorePrinter { get; set; }
        public virtual DbSet<StoreStaffAccess> StoreStaffAccess { get; set; }
        public virtual DbSet<StoreItemDefaultPizzaSize> StoreItemDefaultPizzaSize { get; set; }
        public virtual DbSet<StoreItemPizzaSize> StoreItemPizzaSize { get; set; }
        public virtual DbSet<StoreItemPizzaIngredientSize> StoreItemPizzaIngredientSize { get; set; }
        public virtual DbSet<StoreItemPizzaIngredientGroup> StoreItemPizzaIngredientGroup { get; set; }
        public virtual DbSet<StoreItemPizzaIngredientGroupOption> StoreItemPizzaIngredientGroupOption { get; set; }
        public virtual DbSet<StoreItemPizzaIngredientGroupOptionSize> StoreItemPizzaIngredientGroupOptionSize { get; set; }
        public virtual DbSet<StoreItemPizzaIngredientGroupOptionSizeUnitPrice> StoreItemPizzaIngredientGroupOptionSizeUnitPrice { get; set; }
        public virtual DbSet<StaffDesignation> StaffDesignation { get; set; }
        public virtual DbSet<StoreItemDefaultPizzaIngredient> StoreItemDefaultPizzaIngredient { get; set; }
        public virtual DbSet<StoreDineInTableGroup> StoreDineInTableGroup { get; set; }
        public virtual DbSet<StoreDineInTable> StoreDineInTable { get; set; }
        public virtual DbSet<StoreDineInTableFeatureMapping> StoreDineInTableFeatureMapping { get; set; }
        public virtual DbSet<StoreDineInTableSide> StoreDineInTableSide { get; set; }
        public virtual DbSet<DineInTableShape> DineInTableShape { get; set; }
        public virtual DbSet<DineInTableSide> DineInTableSide { get; set; }
        public virtual DbSet<DineInTableShapeSide> DineInTableShapeSide { get; set; }
        public virtual DbSet<StoreCashDrawer> StoreCashDrawer { get; set; }
        public virtual DbSet<StoreStaffBankLog> StoreStaffBankLog { get; set; }
        public virtual DbSet<StoreStaffCashInLog> StoreStaffCashInLog { get; set; }
        public virtual DbSet<RateType> RateType { get; set; }
        public virtual DbSet<StoreDiscountAccessLevel> StoreDiscountAccessLevel { get; set; }
        /// <summary>
        /// The StoreInventory sets, from vendors through purchase orders to received items and
        /// statuses, are declared together, but any links between them come only from their entity
        /// classes.
        /// </summary>
        public virtual DbSet<StoreInventoryVendor> StoreInventoryVendor { get; set; }
        public virtual DbSet<StoreInventoryGroup> StoreInventoryGroup { get; set; }
        public virtual DbSet<StoreInventoryItem> StoreInventoryItem { get; set; }
        public virtual DbSet<StoreInventoryLocation> StoreInventoryLocation { get; set; }
        public virtual DbSet<StoreInventoryMeasurement> StoreInventoryMeasurement { get; set; }
        public virtual DbSet<StoreInventoryPurchaseOrder> StoreInventoryPurchaseOrder { get; set; }
        public virtual DbSet<StoreInventoryPurchaseOrderItem> StoreInventoryPurchaseOrderItem { get; set; }
        public virtual DbSet<StoreInventoryPurchaseOrderItemReceived> StoreInventoryPurchaseOrderItemReceived { get; set; }
        public virtual DbSet<StoreInventoryPurchaseOrderStatus> StoreInventoryPurchaseOrderStatus { get; set; }
        public virtual DbSet<StoreItemRecipe> StoreItemRecipe { get; set; }
        public virtual DbSet<StoreModuleStation> StoreModuleStation { get; set; }
        public virtual DbSet<PrinterModel> PrinterModel { get; set; }
        public virtual DbSet<PrinterFeature> PrinterFeature { get; set; }
        public virtual DbSet<PrinterModelFeature> PrinterModelFeature { get; set; }
        public virtual DbSet<PrinterType> PrinterType { get; set; }
        public virtual DbSet<ItemVoidReason> ItemVoidReason { get; set; }
        /// <summary>
        /// The StoreDeal sets give rule types, rules, field types and fields each a table of their
        /// own.
        /// </summary>
        public virtual DbSet<StoreDeal> StoreDeal { get; set; }
        public virtual DbSet<StoreDealItemGroup> StoreDealItemGroup { get; set; }
        public virtual DbSet<StoreDealItemType> StoreDealItemType { get; set; }
        public virtual DbSet<StoreDealItemGroupRuleType> StoreDealItemGroupRuleType { get; set; }
        public virtual DbSet<StoreDealItemGroupRule> StoreDealItemGroupRule { get; set; }
        public virtual DbSet<StoreDealItemGroupRuleFieldType> StoreDealItemGroupRuleFieldType { get; set; }
        public virtual DbSet<StoreDealItemGroupRuleField> StoreDealItemGroupRuleField { get; set; }
        public virtual DbSet<StoreDealItem> StoreDealItem { get; set; }
        /// <summary>
        /// Order and the Order-prefixed sets after it are declared only here; CloudContext declares
        /// no order set.
        /// </summary>
        public virtual DbSet<Order> Order { get; set; }
        /// <summary>
        /// SyncLog here and SyncDetails and SyncRecordDetails at the end are apart in the list,
        /// which does no harm: declaration order has no effect on the model or on the table names.
        /// </summary>
        public virtual DbSet<SyncLog> SyncLog { get; set; }
        public virtual DbSet<CustomerInfo> CustomerInfo { get; set; }
        public virtual DbSet<CustomerDeliveryAddress> CustomerDeliveryAddress { get; set; }
        public virtual DbSet<OrderDeliveryInfo> OrderDeliveryInfo { get; set; }
        public virtual DbSet<OrderHistory> OrderHistory { get; set; }
        public virtual DbSet<OrderItem> OrderItem { get; set; }
        public virtual DbSet<OrderItemModifier> OrderItemModifier { get; set; }
        public virtual DbSet<OrderItemModifierChoice> OrderItemModifierChoice { get; set; }
        public virtual DbSet<OrderItemTax> OrderItemTax { get; set; }
        public virtual DbSet<OrderUpdateLog> OrderUpdateLog { get; set; }
        public virtual DbSet<OrderItemWasteReason> OrderItemWasteReason { get; set; }
        public virtual DbSet<OrderPayment> OrderPayment { get; set; }
        public virtual DbSet<OrderTax> OrderTax { get; set; }
        public virtual DbSet<OrderTransferLog> OrderTransferLog { get; set; }
        public virtual DbSet<OrderDiscount> OrderDiscount { get; set; }
        public virtual DbSet<OrderItemDiscount> OrderItemDiscount { get; set; }
        public virtual DbSet<OrderItemToppingsDetail> OrderItemToppingsDetail { get; set; }
        /// <summary>
        /// Role is also a CloudContext set, so each database keeps its own Role table; nothing in
        /// these contexts copies rows between them.
        /// </summary>
        public virtual DbSet<Role> Role { get; set; }
        public virtual DbSet<SyncDetails> SyncDetails { get; set; }
        public virtual DbSet<SyncRecordDetails> SyncRecordDetails { get; set; }

        /// <summary>
        /// Only the User relationships are configured here. Keys, columns and the other
        /// relationships come from EF Core conventions and from attributes or configuration on the
        /// entity types.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // UserStoreAccess has no DbSet in this context, but this navigation still brings it
            // into StoreContext's model, so migrations built from this context include its table.
            modelBuilder.Entity<User>().HasMany(x => x.UserStoreAccesses).WithOne(x => x.User);
            // If User.Stores or Store's User property is renamed, both this line and the matching
            // line in CloudContext need the same change.
            modelBuilder.Entity<User>().HasMany(x => x.Stores).WithOne(x => x.User);
        }
    }
}
