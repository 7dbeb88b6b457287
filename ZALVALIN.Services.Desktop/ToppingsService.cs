/*
 * Adds synced toppings to the local store and applies later changes to them by sync id. Each
 * topping names its group by sync id. AddOnSync and UpdateOnSync turn that sync id into a local
 * GroupId through the group service's GetIdOnSync, which looks in the repository and then in the
 * list of groups new in this sync. New groups in that list should already carry their Ids.
 * AddOnSync returns the toppings with their own new Ids, ready to serve as the new-item list when
 * topping sync ids are resolved.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class ToppingsService : IToppingsService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IToppingsGroupService toppingsGroupService;

        public ToppingsService(IUnitOfWorkDesktop unitOfWork, IToppingsGroupService toppingsGroupService)
        {
            this.unitOfWork = unitOfWork;
            this.toppingsGroupService = toppingsGroupService;
        }

        #region Sync

        /// <summary>
        /// Returns the first topping that ToppingsSpecification matches for the sync id, or the
        /// repository's default when none matches.
        /// </summary>
        public Task<Toppings> GetBySyncId(string syncId)
        {
            ISpecification<Toppings> t = new ToppingsSpecification(syncId);
            return unitOfWork.toppingsRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Stored toppings take precedence over listNew; when neither holds the sync id the result
        /// is 0, and callers store that 0 as the key.
        /// </summary>
        public async Task<int> GetIdOnSync(string printerSyncId, List<Toppings> listNew)
        {
            Toppings item = await GetBySyncId(printerSyncId);
            int itemId = 0;
            if (item != null)
            {
                itemId = item.Id;
            }
            else
            {
                if (listNew != null && listNew.Count > 0)
                {
                    item = listNew.Where(x => x.SyncId == printerSyncId).FirstOrDefault();
                    if (item != null)
                    {
                        itemId = item.Id;
                    }
                }
            }
            return itemId;
        }

        /// <summary>
        /// Returns null for null or empty input; any element that is not a Toppings makes Cast
        /// throw.
        /// </summary>
        public async Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<ToppingsGroup> listNewToppingsGroup)
        {
            if (listItem != null && listItem.Count > 0)
            {
                List<Toppings> listRecord = listItem.Cast<Toppings>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // Ids continue from the stored maximum, counting from 0 for an empty table: a
                    // maximum of 20 gives a batch of two the ids 21 and 22. They are set before
                    // AddRange, so the returned list carries them.
                    int MaxId = await unitOfWork.toppingsRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;

                        // The group key is looked up for every record, even when GroupSyncId is
                        // blank, and ends up 0 when nothing matches.
                        listRecord[ctr].GroupId = await toppingsGroupService.GetIdOnSync(listRecord[ctr].GroupSyncId, listNewToppingsGroup);
                    }

                    await unitOfWork.toppingsRepository.AddRange(listRecord);

                    return listRecord.Cast<ISyncEntity>().ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// Only a topping already stored under the same SyncId is changed; otherwise the call does
        /// nothing. The cast throws if item is not a Toppings.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<ToppingsGroup> listNewToppingsGroup)
        {
            if (item != null)
            {
                Toppings record = (Toppings)(object)item;
                if (record != null)
                {
                    Toppings existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // GroupId is re-resolved only when the group sync id changed, so an
                        // unchanged group costs no lookup.
                        if (existigItem.GroupSyncId != record.GroupSyncId)
                        {
                            existigItem.GroupSyncId = record.GroupSyncId;
                            existigItem.GroupId = await toppingsGroupService.GetIdOnSync(record.GroupSyncId, listNewToppingsGroup);
                        }

                        if (existigItem.Name != record.Name)
                        {
                            existigItem.Name = record.Name;
                        }

                        if (existigItem.Description != record.Description)
                        {
                            existigItem.Description = record.Description;
                        }

                        if (existigItem.SizeTypeId != record.SizeTypeId)
                        {
                            existigItem.SizeTypeId = record.SizeTypeId;
                        }

                        if (existigItem.IsNoTopping != record.IsNoTopping)
                        {
                            existigItem.IsNoTopping = record.IsNoTopping;
                        }

                        if (existigItem.DisplayOrder != record.DisplayOrder)
                        {
                            existigItem.DisplayOrder = record.DisplayOrder;
                        }

                        #region Common

                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        // Runs for every stored match, even when all fields were equal.
                        unitOfWork.toppingsRepository.Update(existigItem);

                        #endregion
                    }
                }
            }
        }

        #endregion
    }
}
