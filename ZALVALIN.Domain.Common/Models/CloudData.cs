/*
 * Packs a store's setup into one object: the store record, stations, staff access, item groups and
 * items with their measurement types, taxes, discounts, printers, prices and price schedules,
 * modifiers, combos, cash drawers, dine-in tables with their shapes, sides and features, pizza and
 * topping data, and void reasons. No list is initialized, so a list that was never set stays null
 * rather than empty.
 */
using System.Collections.Generic;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Common.Models
{
    public class CloudData
    {
        /// <summary>
        /// The full Desktop namespace fixes which Store type is meant while both entity namespaces
        /// are imported.
        /// </summary>
        public ZALVALIN.Domain.Common.Entities.Desktop.Store StoreDetails { get; set; }
        public List<Station> Stations { get; set; }
        public List<StaffAccess> StaffAccess { get; set; }
        public List<ItemGroupType> ItemGroupsType { get; set; }
        public List<ItemGroup> ItemGroups { get; set; }
        public List<Item> Items { get; set; }
        public List<ItemMeasurementTypeNumber> ItemMeasurementTypeNumbers { get; set; }
        public List<ItemMeasurementTypeScale> ItemMeasurementTypeScales { get; set; }
        public List<ItemMeasurementTypeSize> ItemMeasurementTypeSizes { get; set; }
        public List<ItemMeasurementTypeWeight> ItemMeasurementTypeWeights { get; set; }
        public List<StoreTax> StoreTaxes { get; set; }
        public List<Discount> Discount { get; set; }
        public List<DiscountAccessLevel> DiscountAccessLevel { get; set; }
        public List<ItemTax> ItemTaxes { get; set; }
        public List<Printer> Printers { get; set; }
        public List<ItemPrinter> ItemPrinters { get; set; }
        public List<ItemPrice> ItemPrices { get; set; }
        public List<ItemPriceSchedule> ItemPriceSchedules { get; set; }
        public List<ItemModifier> ItemModifiers { get; set; }
        public List<ItemModifierChoice> ItemModifiersChoices { get; set; }
        public List<Combo> Combos { get; set; }
        /// <summary>
        /// Each entry carries an entity name, a URL and a file name.
        /// </summary>
        public List<ImageDownload> ImagesPlayLoad { get; set; }
        public List<CashDrawer> CashDrawers { get; set; }
        public List<DineInTableGroup> DineInTableGroups { get; set; }
        public List<Feature> DineInTableFeatures { get; set; }
        public List<Shape> DineInTableShapes { get; set; }
        public List<Side> DineInTableSides { get; set; }
        public List<ShapeSide> DineInTableShapeSideMapping { get; set; }
        public List<DineInTableFeature> DineInTableFeaturesMapping { get; set; }
        public List<DineInTableShapeSide> DineInTableTableShapeSideMapping { get; set; }
        public List<DineInTable> DineInTables { get; set; }
        public List<PizzaSize> PizzaSizes { get; set; }
        public List<ToppingsGroup> ToppingsGroup { get; set; }
        public List<ToppingsSize> ToppingsSize { get; set; }
        /// <summary>
        /// Named in full for the same reason as StoreDetails.
        /// </summary>
        public List<ZALVALIN.Domain.Common.Entities.Desktop.Toppings> Toppings { get; set; }
        public List<ToppingsDetail> ToppingsDetail { get; set; }
        public List<Pizza> Pizzas { get; set; }
        public List<PizzaToppings> PizzaToppings { get; set; }
        public List<ItemVoidReason>  ItemVoidReason { get; set; }
    }
}
