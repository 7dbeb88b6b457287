/*
 * Reads and syncs item modifier choice records in the local unit of work, matched by sync id.
 * GetIdOnSync resolves a sync id to a local id, first from the repository and then from choices
 * added earlier in the same sync. AddOnSync numbers incoming choices after the largest stored id
 * and links each one to its modifier through the modifier service. UpdateOnSync copies differing
 * fields onto the stored choice. Changes are only queued in the repository, and neither method
 * calls Complete.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class ItemModifierChoiceService : IItemModifierChoiceService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IItemModifierService modifierService;

        public ItemModifierChoiceService(IUnitOfWorkDesktop unitOfWork, IItemModifierService modifierService)
        {
            this.unitOfWork = unitOfWork;
            this.modifierService = modifierService;
        }

        public Task<ItemModifierChoice> GetBySyncId(string syncId)
        {
            var specs = new ItemModifierChoiceSpecification(syncId);

            return unitOfWork.itemModifierChoiceRepository.FirstOrDefault(specs);

        }
        /// <summary>
        /// Yields 0 when no choice with the sync id is stored or present in listNew; a stored match
        /// takes precedence over listNew, and among duplicates in listNew the first one wins.
        /// </summary>
        public async Task<int> GetIdOnSync(string itemSyncId, List<ItemModifierChoice> listNew)
        {
            var item = await GetBySyncId(itemSyncId);
            var itemId = 0;
            if (item != null)
            {
                itemId = item.Id;
            }
            else
            {
                item = listNew.Where(x => x.SyncId == itemSyncId).FirstOrDefault();
                if (item != null)
                {
                    itemId = item.Id;
                }
            }
            return itemId;
        }
        /// <summary>
        /// Returns null for a null or empty list, and every element must be an ItemModifierChoice
        /// or Cast throws. With a stored max id of 7 and two new choices, they get 8 and 9; with no
        /// stored choices the max is null, becomes 0, and numbering starts at 1.
        /// </summary>
        public async Task<List<Domain.Common.Entities.ISyncEntity>> AddOnSync(List<Domain.Common.Entities.ISyncEntity> listItem, List<ItemModifier> listNewModifier)
        {
            if (listItem != null && listItem.Count > 0)
            {
                var listRecord = listItem.Cast<ItemModifierChoice>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    var MaxId = (await unitOfWork.itemModifierChoiceRepository.Max(x => x.Id)).GetValueOrDefault();

                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId += 1;
                        listRecord[ctr].Id = MaxId;
                        // The modifier service also receives the modifiers added in this sync, so
                        // choices can link to parents created in the same pass.
                        listRecord[ctr].modifierId = await modifierService.GetIdOnSync(listRecord[ctr].modifierSyncId, listNewModifier);
                    }
                    await unitOfWork.itemModifierChoiceRepository.AddRange(listRecord);
                }
                return listRecord.Cast<Domain.Common.Entities.ISyncEntity>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Does nothing when item is null or no stored choice has the sync id. Unlike the item
        /// update, the modifier id is re-resolved on every update, whether or not the modifier sync
        /// id changed, and modifierSyncId itself is not copied.
        /// </summary>
        public async Task UpdateOnSync(Domain.Common.Entities.ISyncEntity item, List<ItemModifier> listNewModifier)
        {
            if (item != null)
            {
                var record = (ItemModifierChoice)item;
                if (record != null)
                {
                    ItemModifierChoice existigItem = await GetBySyncId(record.SyncId);

                    if (existigItem != null)
                    {
                        existigItem.modifierId = await modifierService.GetIdOnSync(record.modifierSyncId, listNewModifier);
                        if (existigItem.name != record.name)
                        {
                            existigItem.name = record.name;
                        }
                        if (existigItem.isChargeable != record.isChargeable)
                        {
                            existigItem.isChargeable = record.isChargeable;
                        }
                        if (existigItem.price != record.price)
                        {
                            existigItem.price = record.price;
                        }
                        if (existigItem.displayOrder != record.displayOrder)
                        {
                            existigItem.displayOrder = record.displayOrder;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }
                        // Runs for every stored choice that is found, because modifierId is
                        // assigned unconditionally above.
                        unitOfWork.itemModifierChoiceRepository.Update(existigItem);
                    }
                }
            }
        }
    }

}
