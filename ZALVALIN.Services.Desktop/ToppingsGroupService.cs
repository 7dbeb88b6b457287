/*
 * Adds synced topping groups to the local store and applies later changes to them by sync id.
 * GetIdOnSync resolves a group's sync id to a local Id, checking the repository before the list of
 * groups new in this sync. Groups hold no references of their own, so AddOnSync only numbers and
 * adds them, and UpdateOnSync copies plain fields.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class ToppingsGroupService : IToppingsGroupService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;

        public ToppingsGroupService(IUnitOfWorkDesktop unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region Sync

        public Task<ToppingsGroup> GetBySyncId(string syncId)
        {
            ISpecification<ToppingsGroup> t = new PizzaToppingsGroupSpecification(syncId);
            return unitOfWork.toppingsGroupRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// A stored group takes precedence over a new one; 0 is returned when the sync id is in
        /// neither place.
        /// </summary>
        public async Task<int> GetIdOnSync(string printerSyncId, List<ToppingsGroup> listNew)
        {
            ToppingsGroup item = await GetBySyncId(printerSyncId);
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
        /// Hands back the same list it was given. Null or empty input is returned without touching
        /// the repository; otherwise ids run on from the stored maximum, counting from 0 for an
        /// empty table, so a maximum of 4 gives two groups 5 and 6.
        /// </summary>
        public async Task<List<ToppingsGroup>> AddOnSync(List<ToppingsGroup> listRecord)
        {
            if (listRecord != null && listRecord.Count > 0)
            {
                int MaxId = await unitOfWork.toppingsGroupRepository.Max(x => x.Id) ?? 0;
                for (int ctr = 0; ctr < listRecord.Count; ctr++)
                {
                    MaxId++;
                    listRecord[ctr].Id = MaxId;
                }

                await unitOfWork.toppingsGroupRepository.AddRange(listRecord);
            }

            return listRecord;
        }

        /// <summary>
        /// Copies name, description, background, display order and active flag onto the stored
        /// group with the same SyncId; a group not yet stored is ignored, not added.
        /// </summary>
        public async Task UpdateOnSync(ToppingsGroup record)
        {
            if (record != null)
            {
                ToppingsGroup existigItem = await GetBySyncId(record.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.Name != record.Name)
                    {
                        existigItem.Name = record.Name;
                    }

                    if (existigItem.Description != record.Description)
                    {
                        existigItem.Description = record.Description;
                    }

                    if (existigItem.Background != record.Background)
                    {
                        existigItem.Background = record.Background;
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

                    // Called for every stored match, whether or not a field changed.
                    unitOfWork.toppingsGroupRepository.Update(existigItem);

                    #endregion
                }
            }
        }
        #endregion
    }
}
