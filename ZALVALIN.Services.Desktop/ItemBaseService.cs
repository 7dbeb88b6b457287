/*
 * Reads and syncs menu item records in the local unit of work, keyed by each record's sync id.
 * Lookups go through a sync-id specification on the item repository. GetIdOnSync falls back to a
 * list of items added in the same sync pass, so items added earlier in that sync still resolve.
 * AddOnSync gives incoming items new local ids and resolves their group ids through the menu group
 * service, and UpdateOnSync copies changed fields onto the stored item. Both write to the
 * repository, and neither calls Complete on the unit of work.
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
    public class ItemBaseService : IItemBaseService
    {
        protected readonly IUnitOfWorkDesktop unitOfWork;
        protected readonly IMenuGroupService menuGroupService;

        public ItemBaseService(IUnitOfWorkDesktop unitOfWork, IMenuGroupService menuGroupService)
        {
            this.unitOfWork = unitOfWork;
            this.menuGroupService = menuGroupService;
        }

        public Task<Item> GetBySyncId(string syncId)
        {
            var specs = new MenuItemSpecification(syncId);

            return unitOfWork.itemRepository.FirstOrDefault(specs);

        }
        /// <summary>
        /// Returns 0 when the sync id is found neither in the repository nor in listNew, so 0 means
        /// no match. The repository is checked first, so a stored item wins over a listNew entry
        /// with the same sync id; among duplicates in listNew the first one is used.
        /// </summary>
        public async Task<int> GetIdOnSync(string itemSyncId, List<Item> listNew)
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
        /// Returns null for a null or empty list, and every element must be an Item or Cast throws
        /// InvalidCastException. Ids continue from the largest stored item id: with a max of 41 and
        /// three records they get 42, 43 and 44. With no stored items the max is null,
        /// GetValueOrDefault makes it 0, and numbering starts at 1.
        /// </summary>
        public async Task<List<Domain.Common.Entities.ISyncEntity>> AddOnSync(List<Domain.Common.Entities.ISyncEntity> listItem, List<ItemGroup> listNewGroup)
        {
            if (listItem != null && listItem.Count > 0)
            {
                var listRecord = listItem.Cast<Item>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    var MaxId = (await unitOfWork.itemRepository.Max(x => x.Id)).GetValueOrDefault();

                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId += 1;
                        listRecord[ctr].Id = MaxId;
                        // The menu group service also receives the groups from listNewGroup, so
                        // items can link to groups created in the same sync; ids are set in memory
                        // here, before AddRange, so the records carry them when added.
                        listRecord[ctr].groupId = await menuGroupService.GetIdOnSync(listRecord[ctr].groupSyncId, listNewGroup);
                    }
                    await unitOfWork.itemRepository.AddRange(listRecord);
                }
                // Returns the same record objects, now holding their new ids and group ids, typed
                // back as sync entities.
                return listRecord.Cast<Domain.Common.Entities.ISyncEntity>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Does nothing when item is null or when no stored item has the incoming sync id, and a
        /// non-Item argument makes the cast throw. Only differing fields are assigned, and Update
        /// is called whenever a stored item is found, even if nothing changed.
        /// </summary>
        public async Task UpdateOnSync(Domain.Common.Entities.ISyncEntity item, List<ItemGroup> listNewGroup)
        {
            if (item != null)
            {
                var record = (Item)item;
                if (record != null)
                {
                    Item existigItem = await GetBySyncId(record.SyncId);

                    if (existigItem != null)
                    {
                        // The group id is re-resolved only when the group sync id differs, so an
                        // unchanged group keeps its stored local id.
                        if (existigItem.groupSyncId != record.groupSyncId)
                        {
                            existigItem.groupId = await menuGroupService.GetIdOnSync(record.groupSyncId, listNewGroup);
                            existigItem.groupSyncId = record.groupSyncId;
                        }
                        if (existigItem.name != record.name)
                        {
                            existigItem.name = record.name;
                        }
                        if (existigItem.isTaxable != record.isTaxable)
                        {
                            existigItem.isTaxable = record.isTaxable;
                        }
                        if (existigItem.displayOrder != record.displayOrder)
                        {
                            existigItem.displayOrder = record.displayOrder;
                        }
                        if (existigItem.typeName != record.typeName)
                        {
                            existigItem.typeName = record.typeName;
                        }
                        if (existigItem.isPacked != record.isPacked)
                        {
                            existigItem.isPacked = record.isPacked;
                        }
                        if (existigItem.measurementTypeName != record.measurementTypeName)
                        {
                            existigItem.measurementTypeName = record.measurementTypeName;
                        }
                        if (existigItem.cookingTime != record.cookingTime)
                        {
                            existigItem.cookingTime = record.cookingTime;
                        }
                        if (existigItem.packingServingTime != record.packingServingTime)
                        {
                            existigItem.packingServingTime = record.packingServingTime;
                        }
                        if (existigItem.recipeIngrediants != record.recipeIngrediants)
                        {
                            existigItem.recipeIngrediants = record.recipeIngrediants;
                        }
                        if (existigItem.additionalInfo != record.additionalInfo)
                        {
                            existigItem.additionalInfo = record.additionalInfo;
                        }
                        if (existigItem.additionalInfo != record.additionalInfo)
                        {
                            existigItem.additionalInfo = record.additionalInfo;
                        }
                        if (existigItem.itemCode != record.itemCode)
                        {
                            existigItem.itemCode = record.itemCode;
                        }
                        if (existigItem.isDiscounted != record.isDiscounted)
                        {
                            existigItem.isDiscounted = record.isDiscounted;
                        }
                        if (existigItem.ImagePath != record.ImagePath)
                        {
                            existigItem.ImagePath = record.ImagePath;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }
                        unitOfWork.itemRepository.Update(existigItem);
                    }
                }
            }
        }
    }

}
