/*
 * Applies incoming sync records that link menu items to printers. AddOnSync numbers new links from
 * the current maximum Id and resolves both the item Id and the printer Id from their SyncIds, also
 * checking the lists of items and printers added in the same sync. UpdateOnSync finds the stored
 * link by SyncId and copies across changed fields.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class ItemPrinterService : IItemPrinterService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IItemBaseService itemBaseService;
        private readonly IPrinterService printerService;

        public ItemPrinterService(IUnitOfWorkDesktop unitOfWork,
            IItemBaseService itemBaseService,
            IPrinterService printerService)
        {
            this.unitOfWork = unitOfWork;
            this.itemBaseService = itemBaseService;
            this.printerService = printerService;
        }

        #region Data Sync

        public Task<ItemPrinter> GetBySyncId(string syncId)
        {
            var specPublished = new ItemPrinterSpecification(syncId);
            return this.unitOfWork.itemPrinterRepository.FirstOrDefault(specPublished);
        }

        /// <summary>
        /// Does nothing for a null or empty list. Every element must be an ItemPrinter, or Cast
        /// throws when ToList enumerates it.
        /// </summary>
        public async Task AddOnSync(List<ISyncEntity>? listItem, List<Item>? listNewItem, List<Printer>? listNewPrinter)
        {
            if (listItem != null && listItem.Count > 0)
            {
                List<ItemPrinter> listRecord = listItem.Cast<ItemPrinter>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // With a current maximum of 4, two new links get Ids 5 and 6, and an empty
                    // table starts at 1. Nothing is returned, so callers do not get the assigned
                    // Ids back.
                    int MaxId = await this.unitOfWork.itemPrinterRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ++ctr)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await this.itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                        listRecord[ctr].printerId = await this.printerService.GetIdOnSync(listRecord[ctr].printerSyncId, listNewPrinter);
                    }
                    await this.unitOfWork.itemPrinterRepository.AddRange(listRecord);
                }
            }
        }

        /// <summary>
        /// A record whose SyncId has no stored match is left alone, and nothing is inserted here.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Item>? listItem)
        {
            if (item != null)
            {
                ItemPrinter? record = (ItemPrinter)item;
                if (record != null)
                {
                    ItemPrinter? existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // An Id is resolved again only when its SyncId changed, so an unchanged
                        // link keeps its Ids. The printer lookup is passed null instead of a list
                        // of newly added printers.
                        if (existigItem.itemSyncId != record.itemSyncId)
                        {
                            existigItem.itemSyncId = record.itemSyncId;
                            existigItem.itemId = await this.itemBaseService.GetIdOnSync(record.itemSyncId, listItem);
                        }
                        if (existigItem.printerSyncId != record.printerSyncId)
                        {
                            existigItem.printerSyncId = record.printerSyncId;
                            existigItem.printerId = await this.printerService.GetIdOnSync(record.printerSyncId, null);
                        }
                        if (existigItem.printerName != record.printerName)
                        {
                            existigItem.printerName = record.printerName;
                        }

                        if (existigItem.iPAddress != record.iPAddress)
                        {
                            existigItem.iPAddress = record.iPAddress;
                        }

                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        // Update is called whenever a stored match exists, even when no field
                        // differed.
                        this.unitOfWork.itemPrinterRepository.Update(existigItem);
                    }
                }
            }
        }

        #endregion Data Sync

    }
}
