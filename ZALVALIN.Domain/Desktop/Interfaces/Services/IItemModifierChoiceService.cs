/*
 * Declares sync for modifier choices: lookup by sync id, id resolution against newly added
 * choices, and adding or updating ISyncEntity records alongside the list of new modifiers.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IItemModifierChoiceService
    {
        Task<ItemModifierChoice> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string syncId, List<ItemModifierChoice> listNew);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<ItemModifier> listNewModifier);
        Task UpdateOnSync(ISyncEntity item, List<ItemModifier> listNewModifier);
    }
}
