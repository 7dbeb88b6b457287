/*
 * Brings synced topping-detail records into the local store and keeps the ones already stored in
 * step with them. Each incoming record names its pizza size, topping and topping size by sync id.
 * AddOnSync and UpdateOnSync turn those sync ids into local ids through the injected services'
 * GetIdOnSync, which checks the repository first and then the lists of items new in this sync.
 * Those lists should already carry their Ids, as the other services' AddOnSync set them, so those
 * calls come first. AddOnSync numbers new records on from the stored maximum, while UpdateOnSync
 * only changes a record that GetBySyncId finds.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class ToppingsDetailService : IToppingsDetailService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IToppingsService toppingsService;
        private readonly IToppingsSizeService toppingsSizeService;
        private readonly IPizzaSizeService pizzaSizeService;

        public ToppingsDetailService(IUnitOfWorkDesktop unitOfWork, IToppingsService toppingsService, IToppingsSizeService toppingsSizeService, IPizzaSizeService pizzaSizeService)
        {
            this.unitOfWork = unitOfWork;
            this.toppingsService = toppingsService;
            this.toppingsSizeService = toppingsSizeService;
            this.pizzaSizeService = pizzaSizeService;
        }

        #region Sync

        /// <summary>
        /// Returns the first stored detail that PizzaToppingsDetailSpecification matches for the
        /// sync id, or the repository's default when none matches; callers null-check the result.
        /// </summary>
        public Task<ToppingsDetail> GetBySyncId(string syncId)
        {
            ISpecification<ToppingsDetail> t = new PizzaToppingsDetailSpecification(syncId);
            return unitOfWork.toppingsDetailRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Resolves a sync id to a local Id: a stored record wins, then the first match in listNew,
        /// and 0 means neither had it. Example: nothing stored and listNew holding an item with
        /// that SyncId and Id 12 gives 12.
        /// </summary>
        public async Task<int> GetIdOnSync(string printerSyncId, List<ToppingsDetail> listNew)
        {
            ToppingsDetail item = await GetBySyncId(printerSyncId);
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
        /// Returns null for a null or empty batch; otherwise every element must be a
        /// ToppingsDetail, since Cast throws on any other type.
        /// </summary>
        public async Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<Toppings> listNewToppings, List<ToppingsSize> listNewToppingsSize, List<PizzaSize> listNewPizzaSize)
        {
            if (listItem != null && listItem.Count > 0)
            {
                List<ToppingsDetail> listRecord = listItem.Cast<ToppingsDetail>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // Ids continue from the largest stored Id, or from 0 when the table is empty:
                    // with a maximum of 7, three records get 8, 9 and 10. The ids are set before
                    // AddRange, so the returned list carries them.
                    int MaxId = await unitOfWork.toppingsDetailRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;

                        // A sync id found neither stored nor in the matching new list leaves the
                        // key as 0.
                        listRecord[ctr].PizzaSizeId = await pizzaSizeService.GetIdOnSync(listRecord[ctr].PizzaSizeSyncId, listNewPizzaSize);
                        listRecord[ctr].ToppingsId = await toppingsService.GetIdOnSync(listRecord[ctr].ToppingsSyncId, listNewToppings);
                        // The topping size is optional here: a blank sync id skips the lookup and
                        // leaves ToppingsSizeId as it came in.
                        if (!string.IsNullOrWhiteSpace(listRecord[ctr].ToppingsSizeSyncId))
                        {
                            listRecord[ctr].ToppingsSizeId = await toppingsSizeService.GetIdOnSync(listRecord[ctr].ToppingsSizeSyncId, listNewToppingsSize);
                        }
                    }

                    await unitOfWork.toppingsDetailRepository.AddRange(listRecord);

                    return listRecord.Cast<ISyncEntity>().ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// Applies an incoming record to the stored one with the same SyncId; if none is stored,
        /// nothing is added or changed. The cast throws when item is not a ToppingsDetail.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Toppings> listNewToppings, List<ToppingsSize> listNewToppingsSize, List<PizzaSize> listNewPizzaSize)
        {
            if (item != null)
            {
                ToppingsDetail record = (ToppingsDetail)(object)item;
                if (record != null)
                {
                    ToppingsDetail existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // Each key is resolved again only when its sync id differs, so an
                        // unchanged reference costs no lookup.
                        if (existigItem.PizzaSizeSyncId != record.PizzaSizeSyncId)
                        {
                            existigItem.PizzaSizeSyncId = record.PizzaSizeSyncId;
                            existigItem.PizzaSizeId = await pizzaSizeService.GetIdOnSync(record.PizzaSizeSyncId, listNewPizzaSize);
                        }

                        // Unlike in AddOnSync, a differing topping-size sync id is stored and
                        // resolved here even when blank.
                        if (existigItem.ToppingsSizeSyncId != record.ToppingsSizeSyncId)
                        {
                            existigItem.ToppingsSizeSyncId = record.ToppingsSizeSyncId;
                            existigItem.ToppingsSizeId = await toppingsSizeService.GetIdOnSync(record.ToppingsSizeSyncId, listNewToppingsSize);
                        }

                        // A blank incoming topping sync id keeps the stored topping rather than
                        // clearing it.
                        if (!string.IsNullOrWhiteSpace(record.ToppingsSyncId))
                        {
                            if (existigItem.ToppingsSyncId != record.ToppingsSyncId)
                            {
                                existigItem.ToppingsSyncId = record.ToppingsSyncId;
                                existigItem.ToppingsId = await toppingsService.GetIdOnSync(record.ToppingsSyncId, listNewToppings);
                            }
                        }

                        if (existigItem.CrustAreaId != record.CrustAreaId)
                        {
                            existigItem.CrustAreaId = record.CrustAreaId;
                        }

                        if (existigItem.UnitPrice != record.UnitPrice)
                        {
                            existigItem.UnitPrice = record.UnitPrice;
                        }
                        #region Common

                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        // Update is called whenever a stored match exists, even if no field
                        // differed.
                        unitOfWork.toppingsDetailRepository.Update(existigItem);

                        #endregion
                    }
                }
            }
        }

        #endregion
    }
}
