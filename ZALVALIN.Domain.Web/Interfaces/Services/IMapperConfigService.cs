/*
 * A factory of AutoMapper MapperConfiguration objects, with one parameterless method for each
 * mapping set. The sets cover items and measurement types, stores, taxes and discounts, printers,
 * pizzas and toppings, dine-in tables, inventory, deals, orders and sync. A caller gets a
 * configuration, builds a mapper from it with CreateMapper, and maps with that mapper. None of the
 * methods take arguments, so which method is called alone picks the mapping set. The interface
 * holds no state and sets no order between calls.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IMapperConfigService
    {
        /// <summary>
        /// The item and measurement-type group, in which several names appear twice: once plain and
        /// once with a Collection suffix.
        /// </summary>
        MapperConfiguration GetItemConfiguration();
        MapperConfiguration GetItemGroupCollectionConfiguration();
        MapperConfiguration GetItemMeasurementTypeConfiguration();
        MapperConfiguration GetItemMeasurementTypeScaleCollectionConfiguration();
        MapperConfiguration GetItemMeasurementTypeSizeCollectionConfiguration();
        MapperConfiguration GetItemMeasurementTypeWeightCollectionConfiguration();
        /// <summary>
        /// Store taxes and printers are each split across separate store-level and item-level
        /// methods, so a caller must choose the one that matches the source and target types it
        /// maps.
        /// </summary>
        MapperConfiguration GetStoreTaxesConfiguration();
        MapperConfiguration GetStorePrintersConfiguration();
        MapperConfiguration GetStoreItemPrintersConfiguration();
        MapperConfiguration GetStoreItemConfiguration();
        MapperConfiguration GetItemTaxesConfiguration();
        MapperConfiguration GetItemMeasurementTypeScaleConfiguration();
        MapperConfiguration GetItemMeasurementTypeSizeConfiguration();
        MapperConfiguration GetItemMeasurementTypeWeightConfiguration();
        MapperConfiguration GetItemMeasurementTypeNumberConfiguration();
        /// <summary>
        /// The store configurations for plans, admin basic and full views, and store details come
        /// as separate methods, one of them named for details that include tax and discount.
        /// </summary>
        MapperConfiguration GetStoresWithPlanConfiguration();
        MapperConfiguration GetAdminBasicStoreConfiguration();
        MapperConfiguration GetAdminStoreConfiguration();
        MapperConfiguration GetStoreDetailsIncludingTaxDiscount();
        MapperConfiguration GetStoreDetailsConfiguration();
        MapperConfiguration GetDefaultPizzasBySizeConfiguration();
        MapperConfiguration GetDefaultPizzaItemDetailsBySizeConfiguration();
        MapperConfiguration GetItemCollectionConfiguration();
        /// <summary>
        /// Six combo configurations, one for each of pizza, normal, scale, size, weight and number.
        /// Each is its own method, so a caller must pick the one that matches the combo item's
        /// kind.
        /// </summary>
        MapperConfiguration GetComboPizzaItemConfiguration();
        MapperConfiguration GetComboNormalItemConfiguration();
        MapperConfiguration GetComboScaleItemConfiguration();
        MapperConfiguration GetComboSizeItemConfiguration();
        MapperConfiguration GetComboWeightItemConfiguration();
        MapperConfiguration GetComboNumberItemConfiguration();
        /// <summary>
        /// Modifier configurations: a general one, one named by item, one for display order, and
        /// one for other modifiers.
        /// </summary>
        MapperConfiguration GetItemModifierConfiguration();
        MapperConfiguration GetModifiersByItemConfiguration();
        MapperConfiguration GetAllItemModifiersDisplayOrderConfiguration();
        MapperConfiguration GetItemOtherModifiersConfiguration();
        MapperConfiguration GetPizzaSizeConfiguration();

        /// <summary>
        /// The pizza size, pizza name and topping configurations, including the display-order
        /// variants, are kept as separate methods.
        /// </summary>
        MapperConfiguration GetPizzaSizeCollectionConfiguration();
        MapperConfiguration GetPizzaNameCollectionConfiguration();
        MapperConfiguration GetPizzaSizeIngredientConfiguration();
        MapperConfiguration GetPizzaSizeIngredientDisplayOrderByPizzaSizeConfiguration();

        MapperConfiguration GetPizzaIngredientGroupConfiguration();
        MapperConfiguration GetPizzaIngredientGroupOptionConfiguration();
        MapperConfiguration GetPizzaToppingsGroupCollectionConfiguration();
        MapperConfiguration GetPizzaIngredientGroupOptionGetConfiguration();

        MapperConfiguration GetStoreAdditionaInfoConfiguration();
        MapperConfiguration GetPizzaItemConfiguration();
        MapperConfiguration GetPizzaItemSizeConfiguration();
        MapperConfiguration GetPizzaItemBasicDetailsConfiguration();
        MapperConfiguration GetPizzaItemGetConfiguration();
        MapperConfiguration GetPriceScheduleConfiguration();

        /// <summary>
        /// Item size collections follow the same four measurement variants used for combos, with
        /// one more for pizza.
        /// </summary>
        MapperConfiguration GetItemSizeCollectionMTScaleConfiguration();
        MapperConfiguration GetItemSizeCollectionMTSizeConfiguration();
        MapperConfiguration GetItemSizeCollectionMTWeightConfiguration();
        MapperConfiguration GetItemSizeCollectionMTNumberConfiguration();
        MapperConfiguration GetItemSizeCollectionForPizzaConfiguration();
        MapperConfiguration GetItemTypeConfiguration();

        MapperConfiguration GetDineInTableGroupConfiguration();
        MapperConfiguration GetDineInTableGroupCollectionConfiguration();
        MapperConfiguration GetDineInTableFeatureConfiguration();
        MapperConfiguration GetDineInTableShapeCollectionConfiguration();
        MapperConfiguration GetDineInTableShapeSideCollectionConfiguration();
        /// <summary>
        /// Paired with GetDineInTableConfiguration on the next line. Neither takes an argument, so
        /// a caller picks between them by name alone.
        /// </summary>
        MapperConfiguration GetDineInTableConfigurationWithoutFeatureAndShapeSide();
        MapperConfiguration GetDineInTableConfiguration();
        MapperConfiguration GetDineInTableFeatureCollectionConfiguration();
        MapperConfiguration GetCashDrawerConfiguration();
        MapperConfiguration GetPizzaSizeDisplayOrderConfiguration();
        MapperConfiguration GetPizzaIngredientGroupDisplayOrderConfiguration();
        MapperConfiguration GetRateTypeConfiguration();
        MapperConfiguration GetStoreTaxConfiguration();
        MapperConfiguration GetClientStoreTaxConfiguration();
        MapperConfiguration GetClientStoreDiscountConfiguration();
        MapperConfiguration GetClientStoreDiscountStaffAccessConfiguration();
        MapperConfiguration GetStoreTaxDisplayOrderConfiguration();
        MapperConfiguration GetStoreDiscountConfiguration();
        MapperConfiguration GetStoreDiscountDisplayOrderConfiguration();


        /// <summary>
        /// The Client-prefixed methods stand beside store-side methods with similar names, such as
        /// taxes, discounts, dine-in tables and pizzas. A caller must ask for the Client variant
        /// explicitly.
        /// </summary>
        MapperConfiguration GetClientDineInTableGroupConfiguration();
        MapperConfiguration GetClientDineInTableFeatureConfiguration();
        MapperConfiguration GetClientDineInTableShapeConfiguration();
        MapperConfiguration GetClientDineInTableSideConfiguration();
        MapperConfiguration GetClientDineInTableShapeSideMappingConfiguration();
        MapperConfiguration GetClientDineInTableFeatureMappingConfiguration();
        MapperConfiguration GetClientDineInTableTableShapeSideMappingConfiguration();
        MapperConfiguration GetClientDineInTableConfiguration();

        MapperConfiguration GetClientPizzaSizeConfiguration();
        MapperConfiguration GetClientToppingsGroupConfiguration();
        MapperConfiguration GetClientToppingsSizeConfiguration();
        MapperConfiguration GetClientToppingsConfiguration();
        MapperConfiguration GetClientToppingsDetailConfiguration();
        MapperConfiguration GetClientPizzaConfiguration();
        MapperConfiguration GetClientPizzaToppingsConfiguration();


        /// <summary>
        /// Most inventory configurations come in pairs, a base name and a name with a Collection
        /// suffix. Recipes add a third, per item size.
        /// </summary>
        MapperConfiguration GetInventoryVendorConfiguration();
        MapperConfiguration GetInventoryVendorCollectionConfiguration();
        MapperConfiguration GetInventoryGroupConfiguration();
        MapperConfiguration GetInventoryGroupCollectionConfiguration();
        MapperConfiguration GetInventoryLocationConfiguration();
        MapperConfiguration GetInventoryLocationCollectionConfiguration();
        MapperConfiguration GetInventoryMeasurementConfiguration();
        MapperConfiguration GetInventoryMeasurementCollectionConfiguration();
        MapperConfiguration GetInventoryItemConfiguration();
        MapperConfiguration GetInventoryItemCollectionConfiguration();
        MapperConfiguration GetItemRecipeConfiguration();
        MapperConfiguration GetItemRecipeCollectionConfiguration();
        MapperConfiguration GetItemRecipeCollectionByItemSizeConfiguration();
        MapperConfiguration GetInventoryMeasurementTypeCollectionConfiguration();
        MapperConfiguration GetInventoryUnitUsedMeasurementCollectionConfiguration();
        MapperConfiguration GetInventoryPurchaseOrderConfiguration();
        MapperConfiguration GetInventoryPurchaseOrderDetailsConfiguration();
        MapperConfiguration GetInventoryPurchaseOrderCollectionConfiguration();

        MapperConfiguration GetPosModuleConfiguration();
        MapperConfiguration GetStoreModuleStationConfiguration();

        MapperConfiguration GetPrinterModelCollectionConfiguration();
        MapperConfiguration GetStoreModuleStationCollectionConfiguration();
        MapperConfiguration GetPrinterTypeCollectionConfiguration();
        /// <summary>
        /// StorePrinter has a separate ClientSync configuration on the next line, so sync code and
        /// form code can map the same entity through different configurations.
        /// </summary>
        MapperConfiguration GetStorePrinterConfiguration();
        MapperConfiguration GetStorePrinterClientSyncConfiguration();

        /// <summary>
        /// The deal configurations cover item groups and their rules, the lookup collections for
        /// group item types and rule types, and deals with their details.
        /// </summary>
        MapperConfiguration GetDealItemGroupConfiguration();
        MapperConfiguration GetDealGroupItemTypeCollectionConfiguration();
        MapperConfiguration GetDealItemGroupRuleTypeCollectionConfiguration();
        MapperConfiguration GetDealItemGroupCollectionConfiguration();
        MapperConfiguration GetDealItemGroupRuleConfiguration();
        MapperConfiguration GetDealItemGroupRuleCollectionConfiguration();
        MapperConfiguration GetDealConfiguration();
        MapperConfiguration GetDealDetailsConfiguration();



        /// <summary>
        /// The order, order detail and sync detail configurations end the list.
        /// </summary>
        MapperConfiguration GetOrderConfiguration();
        MapperConfiguration GetOrderDetailsConfiguration();
        MapperConfiguration GetSyncDetailsConfiguration();
    }
}
