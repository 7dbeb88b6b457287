/*
 * Exposes the store's desktop data as EF Core sets over one SQLite file, StoreDb.db. The data
 * covers store setup, staff access and logs, cash drawers, menu items with prices, taxes,
 * modifiers and pizza toppings, dine-in tables, orders with their payments and logs, customers and
 * sync records. OnConfiguring points each instance at that file by finding the
 * ZALVALIN.Desktop.Api folder in the base directory. OnModelCreating applies two specific
 * configurations plus the generic EntityConfiguration to a subset of the entity types.
 * StoreDbContextFactory resolves the same path for design-time tools.
 */
using System;
using ZALVALIN.DataAccess.SQLite.Entities.Configuration;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.SQLite
{
    public class StoreDbContext : DbContext
    {
        /// <summary>
        /// By EF Core convention each table is named after its DbSet property unless a
        /// configuration sets another name, so renaming a property such as Item or StoreTax can
        /// change the table it reads.
        /// </summary>
        public virtual DbSet<Store> Stores { get; set; }
        public virtual DbSet<StaffAccess> StaffAccesses { get; set; }
        public virtual DbSet<StaffClockInLog> StaffClockInLogs { get; set; }
        public virtual DbSet<CashDrawer> CashDrawers { get; set; }
        public virtual DbSet<StaffBankLog> StaffBankLogs { get; set; }
        public virtual DbSet<StaffCashInLog> StaffCashInLogs { get; set; }
        public virtual DbSet<ItemGroupType> ItemGroupTypes { get; set; }
        public virtual DbSet<ItemGroup> ItemGroups { get; set; }
        /// <summary>
        /// Station is also mapped by StationDbContext, but that context opens a separate
        /// StationDb.db file, so the two Station tables are not shared.
        /// </summary>
        public virtual DbSet<Station> Stations { get; set; }
        /// <summary>
        /// Most sets from here on take the singular type name as their property name, so by
        /// convention their tables are singular too unless a configuration says otherwise.
        /// </summary>
        public virtual DbSet<Item> Item { get; set; }
        public virtual DbSet<ItemMeasurementTypeNumber> ItemMeasurementTypeNumber { get; set; }
        public virtual DbSet<ItemMeasurementTypeScale> ItemMeasurementTypeScale { get; set; }
        public virtual DbSet<ItemMeasurementTypeSize> ItemMeasurementTypeSize { get; set; }
        public virtual DbSet<ItemMeasurementTypeWeight> ItemMeasurementTypeWeight { get; set; }
        public virtual DbSet<StoreTax> StoreTax { get; set; }
        public virtual DbSet<Discount> Discount { get; set; }
        public virtual DbSet<DiscountAccessLevel> DiscountAccessLevel { get; set; }
        public virtual DbSet<ItemTax> ItemTax { get; set; }
        public virtual DbSet<Printer> Printer { get; set; }
        public virtual DbSet<ItemPrinter> ItemPrinter { get; set; }
        public virtual DbSet<ItemPrice> ItemPrice { get; set; }
        public virtual DbSet<ItemPriceSchedule> ItemPriceSchedule { get; set; }
        public virtual DbSet<ItemModifier> ItemModifier { get; set; }
        public virtual DbSet<ItemModifierChoice> ItemModifierChoice { get; set; }
        public virtual DbSet<Combo> Combo { get; set; }
        public virtual DbSet<DineInTableGroup> DineInTableGroup { get; set; }
        public virtual DbSet<Feature> Feature { get; set; }
        public virtual DbSet<Shape> Shape { get; set; }
        public virtual DbSet<Side> Side { get; set; }
        public virtual DbSet<ShapeSide> ShapeSide { get; set; }
        public virtual DbSet<DineInTableFeature> DineInTableFeature { get; set; }
        public virtual DbSet<DineInTableShapeSide> DineInTableShapeSide { get; set; }
        public virtual DbSet<DineInTable> DineInTable { get; set; }
        public virtual DbSet<PizzaSize> PizzaSize { get; set; }
        public virtual DbSet<ToppingsGroup> ToppingsGroup { get; set; }
        public virtual DbSet<ToppingsSize> ToppingsSize { get; set; }
        public virtual DbSet<Toppings> Toppings { get; set; }
        public virtual DbSet<ToppingsDetail> ToppingsDetail { get; set; }
        public virtual DbSet<Pizza> Pizza { get; set; }
        public virtual DbSet<PizzaToppings> PizzaToppings { get; set; }
        /// <summary>
        /// Of the sets from here down, only ItemVoidReason and OrderDeliveryInfo get a
        /// configuration in OnModelCreating; the rest are mapped by conventions and whatever the
        /// entity types declare.
        /// </summary>
        public virtual DbSet<Order> Order { get; set; }
        public virtual DbSet<OrderItem> OrderItem { get; set; }
        public virtual DbSet<OrderItemModifier> OrderItemModifier { get; set; }
        public virtual DbSet<OrderItemModifierChoice> OrderItemModifierChoice { get; set; }
        public virtual DbSet<OrderItemTax> OrderItemTax { get; set; }
        public virtual DbSet<OrderTax> OrderTax { get; set; }
        public virtual DbSet<OrderPayment> OrderPayment { get; set; }
        public virtual DbSet<OrderItemWasteReason> OrderItemWasteReason { get; set; }
        public virtual DbSet<OrderHistory> OrderHistory { get; set; }
        public virtual DbSet<OrderTransferLog> OrderTransferLog { get; set; }
        public virtual DbSet<OrderUpdateLog> OrderUpdateLog { get; set; }
        public virtual DbSet<ItemVoidReason> ItemVoidReason { get; set; }
        public virtual DbSet<CustomerInfo> CustomerInfo { get; set; }
        public virtual DbSet<CustomerDeliveryAddress> CustomerDeliveryAddress { get; set; }
        public virtual DbSet<OrderDeliveryInfo> OrderDeliveryInfo { get; set; }
        public virtual DbSet<SyncLog> SyncLog { get; set; }
        public virtual DbSet<OrderToppingsDetail> OrderToppingsDetail { get; set; }
        public virtual DbSet<StoreShiftLog> StoreShiftLog { get; set; }
        public virtual DbSet<OrderDiscount> OrderDiscount { get; set; }
        public virtual DbSet<OrderItemDiscount> OrderItemDiscount { get; set; }
        public virtual DbSet<SyncDetails> SyncDetails { get; set; }
        public virtual DbSet<SyncDismissDetails> SyncDismissDetails { get; set; }

        /// <summary>
        /// When the instance is first used, EF Core calls OnConfiguring with a builder holding
        /// these options, and its UseSqlite call sets the data source on that builder.
        /// </summary>
        public StoreDbContext(DbContextOptions options) : base(options)
        {

        }

        /// <summary>
        /// Resolves the database path from the base directory for each instance;
        /// EnableSensitiveDataLogging(false) keeps parameter values out of logs and exception
        /// messages.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var getPath = AppDomain.CurrentDomain.BaseDirectory;

            // Cuts at the first occurrence of the folder name and then re-adds it in Path.Combine:
            // D:\src\ZALVALIN.Desktop.Api\bin\Debug\net8.0\ becomes D:\src\, giving
            // D:\src\ZALVALIN.Desktop.Api\Assets\data\database\StoreDb.db. Without the name, as in
            // E:\deploy\, the folder is appended as a subfolder, giving
            // E:\deploy\ZALVALIN.Desktop.Api\Assets\data\database\StoreDb.db.
            if (getPath.Contains("ZALVALIN.Desktop.Api"))
            {
                //get the position of the project folder name
                int lastIndex = getPath.IndexOf("ZALVALIN.Desktop.Api");

                //cut the path off before the project folder
                getPath = getPath.Substring(0, lastIndex);
            }

            optionsBuilder.UseSqlite($"Data Source={Path.Combine(getPath, "ZALVALIN.Desktop.Api", "Assets", "data", "database", "StoreDb.db")}").EnableSensitiveDataLogging(false);

            base.OnConfiguring(optionsBuilder);
        }

        /// <summary>
        /// StaffClockInLog, StaffBankLog, StaffCashInLog, ItemGroupType, DiscountAccessLevel,
        /// Shape, Side, DineInTableFeature and DineInTableShapeSide have sets above but no
        /// configuration here.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The two specific configurations run before the generic ones; Store also gets
            // EntityConfiguration<Store> later, and since both work on the same entity builder,
            // the later call's setting holds wherever both set the same aspect.
            modelBuilder.ApplyConfiguration(new StoreConfiguration());
            modelBuilder.ApplyConfiguration(new OrderDeliveryInfoConfiguration());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<CashDrawer>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Combo>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<DineInTable>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<DineInTableGroup>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Discount>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Feature>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Item>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemGroup>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemMeasurementTypeNumber>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemMeasurementTypeScale>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemMeasurementTypeSize>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemMeasurementTypeWeight>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemModifier>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemModifierChoice>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemPrice>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemPriceSchedule>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemPrinter>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemTax>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<PizzaSize>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Printer>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ShapeSide>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Station>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Store>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<StoreTax>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<StaffAccess>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Toppings>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ToppingsDetail>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ToppingsGroup>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ToppingsSize>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Pizza>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<PizzaToppings>());
            modelBuilder.ApplyConfiguration(new EntityConfiguration<ItemVoidReason>());

            base.OnModelCreating(modelBuilder);
        }

    }
}
