/*
 * Syncs printers into the local store and carries printer changes over to the item-printer rows,
 * which keep copies of a printer's name, address, id, sync id and active flag. New printers get
 * ids continuing from the table maximum. Updates match a stored printer by sync id, copy changed
 * fields, push the merged values to the linked item-printer rows and then update the printer
 * itself. GetIdOnSync lets other services resolve a printer sync id from stored rows or from a
 * batch just added.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class PrinterService : IPrinterService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        public PrinterService(IUnitOfWorkDesktop unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Printer> GetBySyncId(string syncId)
        {
            var spec = new PrinterSpecification(syncId);
            return await unitOfWork.printerRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// Stored printers take precedence over listNew, and 0 comes back when neither holds the
        /// sync id.
        /// </summary>
        public async Task<int> GetIdOnSync(string printerSyncId, List<Printer> listNew)
        {

            Printer printer = await GetBySyncId(printerSyncId);
            int printerId = 0;

            if (printer != null) //Exisiting Entity
            {
                printerId = printer.Id;
            }
            else //Take from new entity list
            {
                if (listNew != null && listNew.Count > 0)
                {
                    printer = listNew.Where(x => x.SyncId == printerSyncId).FirstOrDefault();
                    if (printer != null)
                    {
                        printerId = printer.Id;
                    }
                }
            }

            return printerId;
        }
        /// <summary>
        /// With a stored maximum id of 2, three new printers get 3, 4 and 5. A null or empty list
        /// is returned unchanged and nothing is written.
        /// </summary>
        public async Task<List<Printer>> AddOnSync(List<Printer> listRecord)
        {
            if (listRecord != null && listRecord.Count > 0)
            {
                var MaxId = await unitOfWork.printerRepository.Max(x => x.Id) ?? 0;
                for (int ctr = 0; ctr < listRecord.Count; ctr++)
                {
                    ++MaxId;
                    listRecord[ctr].Id = MaxId;
                }

                await unitOfWork.printerRepository.AddRange(listRecord);
            }
            return listRecord;
        }

        /// <summary>
        /// Finds item-printer rows through an ItemPrinterSpecification built from the printer's id
        /// and sync id. It then overwrites each row's copied printer fields and updates it, with
        /// one Update call per row. A null record or no matching rows leaves everything untouched.
        /// </summary>
        public async Task UpdateItemsPrinterOnSync(Printer record)
        {
            if (record != null)
            {
                ISpecification<ItemPrinter> spec = new ItemPrinterSpecification(record.Id, record.SyncId);
                List<ItemPrinter> listItem = await unitOfWork.itemPrinterRepository.Find(spec);
                if (listItem != null && listItem.Count > 0)
                {
                    //The update the printer name and printer address inside the item printer table
                    foreach (var existigItem in listItem)
                    {
                        existigItem.printerName = record.name;
                        existigItem.iPAddress = record.iPAddress;
                        existigItem.printerId = record.Id;
                        existigItem.printerSyncId = record.SyncId;
                        existigItem.IsActive = record.IsActive;
                        unitOfWork.itemPrinterRepository.Update(existigItem);
                    }
                }
            }
        }

        /// <summary>
        /// A record whose sync id has no stored printer is ignored. Name, type, default flag,
        /// address and active flag are copied only where they differ.
        /// </summary>
        public async Task UpdateOnSync(Printer record)
        {
            if (record != null)
            {
                //Update the existing printer
                Printer existigItem = await GetBySyncId(record.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.name != record.name)
                    {
                        existigItem.name = record.name;
                    }
                    if (existigItem.typeId != record.typeId)
                    {
                        existigItem.typeId = record.typeId;
                    }
                    if (existigItem.isDefault != record.isDefault)
                    {
                        existigItem.isDefault = record.isDefault;
                    }
                    if (existigItem.iPAddress != record.iPAddress)
                    {
                        existigItem.iPAddress = record.iPAddress;
                    }
                    
                    if (existigItem.IsActive != record.IsActive)
                    {
                        existigItem.IsActive = record.IsActive;
                    }

                    // Passes the merged stored printer rather than the incoming record, so
                    // item-printer rows receive the local id and the values just copied above.
                    await UpdateItemsPrinterOnSync(existigItem);

                    //Update the data
                    unitOfWork.printerRepository.Update(existigItem);
                }
            }
        }
    }
}
