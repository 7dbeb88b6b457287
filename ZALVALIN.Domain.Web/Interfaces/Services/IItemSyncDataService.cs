/*
 * Asynchronous getters that each return a list of desktop entity types, so a caller can gather a
 * store's item data one table at a time. Thirteen of them take a storeId. The interface sets no
 * order between the calls, and each call returns its own task.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemSyncDataService
    {
        /// <summary>
        /// Takes no storeId, unlike most getters below, so nothing in this signature narrows the
        /// result to one store; GetItemVoidReason is the same.
        /// </summary>
        Task<List<ItemGroupType>> GetItemGroupsType();
        Task<List<ItemGroup>> GetItemGroups(int storeId);
        /// <summary>
        /// Item is written with its full namespace, so the name cannot resolve to some other Item
        /// type brought in by the using directives.
        /// </summary>
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.Item>> GetItems(int storeId);
        Task<List<ItemMeasurementTypeNumber>> GetItemMeasurementTypeNumbers(int storeId);
        Task<List<ItemMeasurementTypeWeight>> GetItemMeasurementTypeWeights(int storeId);
        Task<List<ItemMeasurementTypeSize>> GetItemMeasurementTypeSizes(int storeId);
        Task<List<ItemMeasurementTypeScale>> GetItemMeasurementTypeScales(int storeId);
        Task<List<ItemTax>> GetItemTaxes(int storeId);
        Task<List<ItemPrinter>> GetItemPrinters(int storeId);
        Task<List<ItemPrice>> GetItemPrices(int storeId);
        Task<List<ItemPriceSchedule>> GetItemScheduledPrices(int storeId);
        Task<List<ItemModifier>> GetItemModifiers(int storeId);
        Task<List<ItemModifierChoice>> GetItemModifiersChoices(int storeId);
        Task<List<Combo>> GetCombos(int storeId);
        Task<List<ItemVoidReason>> GetItemVoidReason();
    }
}
