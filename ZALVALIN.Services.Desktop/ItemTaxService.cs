/*
 * Applies incoming sync records that attach taxes to menu items. AddOnSync gives new records Ids
 * above the current maximum and resolves item and tax Ids from their SyncIds, checking the lists
 * of items and taxes added in the same sync as well as the store. UpdateOnSync finds the stored
 * record by SyncId and copies changed fields, including the rate and rate type.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class ItemTaxService : IItemTaxService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IItemBaseService itemBaseService;
        private readonly ITaxService taxService;

        public ItemTaxService(IUnitOfWorkDesktop unitOfWork,
            IItemBaseService itemBaseService,
            ITaxService taxService)
        {
            this.unitOfWork = unitOfWork;
            this.itemBaseService = itemBaseService;
            this.taxService = taxService;
        }

        #region Data Sync

        public Task<ItemTax> GetBySyncId(string syncId)
        {
            var specPublished = new MenuItemTaxSpecification(syncId);
            return this.unitOfWork.itemTaxRepository.FirstOrDefault(specPublished);
        }

        /// <summary>
        /// Nothing happens for a null or empty list. An element that is not an ItemTax makes Cast
        /// throw when ToList enumerates it.
        /// </summary>
        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem, List<StoreTax> listNewTax)
        {
            if (listItem != null && listItem.Count > 0)
            {
                List<ItemTax> listRecord = listItem.Cast<ItemTax>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // Numbering continues from the current maximum, or from 0 for an empty table;
                    // with a maximum of 7, three records get 8, 9 and 10. Items and taxes added in
                    // this sync must already carry their Ids in listNewItem and listNewTax, or the
                    // lookups cannot find them there.
                    int MaxId = await this.unitOfWork.itemTaxRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ++ctr)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await this.itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                        listRecord[ctr].taxId = await this.taxService.GetIdOnSync(listRecord[ctr].taxSyncId, listNewTax);
                    }
                    await this.unitOfWork.itemTaxRepository.AddRange(listRecord);
                }
            }
        }

        /// <summary>
        /// A record whose SyncId is not stored is skipped, not inserted.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item != null)
            {
                ItemTax? record = (ItemTax)item;
                if (record != null)
                {
                    ItemTax? existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // Item and tax Ids are looked up again only when their SyncId changed. The
                        // tax lookup receives null in place of a list of newly added taxes.
                        if (existigItem.itemSyncId != record.itemSyncId)
                        {
                            existigItem.itemSyncId = record.itemSyncId;
                            existigItem.itemId = await this.itemBaseService.GetIdOnSync(record.itemSyncId, listItem);
                        }
                        if (existigItem.taxSyncId != record.taxSyncId)
                        {
                            existigItem.taxSyncId = record.taxSyncId;
                            existigItem.taxId = await this.taxService.GetIdOnSync(record.taxSyncId, null);
                        }
                        if (existigItem.taxName != record.taxName)
                        {
                            existigItem.taxName = record.taxName;
                        }
                        if (existigItem.taxRateType != record.taxRateType)
                        {
                            existigItem.taxRateType = record.taxRateType;
                        }
                        if (existigItem.taxRateTypeId != record.taxRateTypeId)
                        {
                            existigItem.taxRateTypeId = record.taxRateTypeId;
                        }
                        if (existigItem.Symbol != record.Symbol)
                        {
                            existigItem.Symbol = record.Symbol;
                        }
                        if (existigItem.rate != record.rate)
                        {
                            existigItem.rate = record.rate;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        // Update is called for every stored match, even when no field differed.
                        this.unitOfWork.itemTaxRepository.Update(existigItem);
                    }
                }
            }
        }

        #endregion Data Sync

    }
}
