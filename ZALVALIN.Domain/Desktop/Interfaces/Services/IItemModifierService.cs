/*
 * Declares reads of an item's modifiers, either raw or grouped as MenuItemModifierGroup values,
 * plus sync methods. GetIdOnSync resolves a sync id against the list of newly added modifiers, and
 * AddOnSync takes the newly added items.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IItemModifierService
    {
        Task<List<Modifier>> GetItemModifiers(int itemId);
        Task<List<MenuItemModifierGroup>> GetItemModifiersFormatted(int itemId);
        Task<ItemModifier> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string syncId, List<ItemModifier> listNew);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem);
        /// <summary>
        /// The parameter is named listNewGroup but holds Item values, matching AddOnSync's list of
        /// new items.
        /// </summary>
        Task UpdateOnSync(ISyncEntity item, List<Item> listNewGroup);
    }
}
