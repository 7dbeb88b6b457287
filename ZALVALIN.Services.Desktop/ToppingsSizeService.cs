/*
 * Adds synced topping sizes to the local store and applies later changes to them by sync id. Each
 * size refers to a pizza size by sync id, which is turned into a local PizzaSizeId through the
 * pizza-size service's GetIdOnSync. That lookup checks the repository and then the list of pizza
 * sizes new in this sync. AddOnSync numbers new sizes from the stored maximum before adding them,
 * and the list it returns carries those ids for later lookups through GetIdOnSync.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class ToppingsSizeService : IToppingsSizeService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IPizzaSizeService pizzaSizeService;

        public ToppingsSizeService(IUnitOfWorkDesktop unitOfWork, IPizzaSizeService pizzaSizeService)
        {
            this.unitOfWork = unitOfWork;
            this.pizzaSizeService = pizzaSizeService;
        }

        #region Sync

        public Task<ToppingsSize> GetBySyncId(string syncId)
        {
            ISpecification<ToppingsSize> t = new PizzaToppingsSizeSpecification(syncId);
            return unitOfWork.toppingsSizeRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Gives the stored size's Id first, then that of the first match in listNew, and 0 if
        /// neither has the sync id. Example: nothing stored and listNew holding a match with Id 5
        /// gives 5.
        /// </summary>
        public async Task<int> GetIdOnSync(string printerSyncId, List<ToppingsSize> listNew)
        {
            ToppingsSize item = await GetBySyncId(printerSyncId);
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
        /// Null or empty input returns null; the elements must all be ToppingsSize or Cast throws.
        /// </summary>
        public async Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<PizzaSize> listNewPizzaSize)
        {
            if (listItem != null && listItem.Count > 0)
            {
                List<ToppingsSize> listRecord = listItem.Cast<ToppingsSize>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // A maximum of 9 gives a batch of three the ids 10, 11 and 12; an empty table
                    // counts from 0, so the first id is 1.
                    int MaxId = await unitOfWork.toppingsSizeRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;

                        // An unknown pizza-size sync id leaves PizzaSizeId as 0.
                        listRecord[ctr].PizzaSizeId = await pizzaSizeService.GetIdOnSync(listRecord[ctr].PizzaSizeSyncId, listNewPizzaSize);
                    }

                    await unitOfWork.toppingsSizeRepository.AddRange(listRecord);

                    return listRecord.Cast<ISyncEntity>().ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// Changes only a size already stored under the same SyncId; an unknown one is skipped
        /// rather than inserted. The hard cast throws for any other entity type.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<PizzaSize> listPizzaSize)
        {
            if (item != null)
            {
                ToppingsSize record = (ToppingsSize)(object)item;
                if (record != null)
                {
                    ToppingsSize existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // The pizza size is looked up again only when its sync id changed.
                        if (existigItem.PizzaSizeSyncId != record.PizzaSizeSyncId)
                        {
                            existigItem.PizzaSizeSyncId = record.PizzaSizeSyncId;
                            existigItem.PizzaSizeId = await pizzaSizeService.GetIdOnSync(record.PizzaSizeSyncId, listPizzaSize);
                        }

                        if (existigItem.Name != record.Name)
                        {
                            existigItem.Name = record.Name;
                        }

                        if (existigItem.Description != record.Description)
                        {
                            existigItem.Description = record.Description;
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

                        // Reached for every stored match, changed or not.
                        unitOfWork.toppingsSizeRepository.Update(existigItem);

                        #endregion
                    }
                }
            }
        }

        #endregion
    }
}
