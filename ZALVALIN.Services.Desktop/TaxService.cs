/*
 * Keeps local store taxes in step with synced data and pushes tax changes onto the item taxes that
 * copy them. Taxes are found by SyncId, and new ones get Ids above the current maximum. An update
 * copies changed fields onto the stored tax, then rewrites every matching item tax from it before
 * queuing the tax update. Changes are only queued on the unit of work's repositories, and nothing
 * here calls Complete.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class TaxService : ITaxService
    {
        readonly IUnitOfWorkDesktop unitOfWork;


        public TaxService(IUnitOfWorkDesktop unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Task<StoreTax> GetBySyncId(string syncId)
        {
            Domain.Common.Interfaces.ISpecification<StoreTax> Specification = new TaxSpecification(syncId);
            return unitOfWork.storeTaxRepository.FirstOrDefault(Specification);
        }

        /// <summary>
        /// Maps a SyncId to a local tax Id, searching stored taxes first and then the taxes added
        /// earlier in the same sync pass. It returns 0 when neither has it, and a null or empty
        /// list skips the second search.
        /// </summary>
        public async Task<int> GetIdOnSync(string TaxSyncId, List<StoreTax> listNew)
        {
            StoreTax Tax = await GetBySyncId(TaxSyncId);
            int TaxId = 0;
            if (Tax != null)
            {
                TaxId = Tax.Id;
            }
            else if (listNew != null && listNew.Count > 0)
            {
                Tax = listNew.Where(x => x.SyncId == TaxSyncId).FirstOrDefault();
                if (Tax != null)
                {
                    TaxId = Tax.Id;
                }
            }
            return TaxId;
        }

        /// <summary>
        /// Numbers the records consecutively above the stored maximum, starting at 1 for an empty
        /// table; with a maximum of 5, two records become 6 and 7. The input list is returned as
        /// given, null or empty included, with Ids set.
        /// </summary>
        public async Task<List<StoreTax>> AddOnSync(List<StoreTax> listRecord)
        {
            if (listRecord != null && listRecord.Count > 0)
            {
                var MaxId = (await unitOfWork.storeTaxRepository.Max(x => x.Id)).GetValueOrDefault();
                for (var ctr = 0; ctr < listRecord.Count; ctr++)
                {
                    MaxId = MaxId + 1;
                    listRecord[ctr].Id = MaxId;
                }
                await unitOfWork.storeTaxRepository.AddRange(listRecord);
            }
            return listRecord;
        }

        public async Task UpdateItemsTaxOnSync(StoreTax record)
        {
            if (record != null)
            {
                // Item taxes are matched by the spec built from this tax's local Id and SyncId.
                Domain.Common.Interfaces.ISpecification<ItemTax> spec = new MenuItemTaxSpecification(record.Id, record.SyncId);
                List<ItemTax> listItemTax = await unitOfWork.itemTaxRepository.Find(spec);
                if (listItemTax != null && listItemTax.Count > 0)
                {
                    // Each matched item tax gets the tax's name, rate type, symbol, rate and
                    // active flag whether or not they changed; Description and DisplayOrder are
                    // not copied.
                    foreach (var existigItem in listItemTax)
                    {
                        existigItem.taxName = record.Name;
                        existigItem.taxRateType = record.RateType;
                        existigItem.Symbol = record.Symbol;
                        existigItem.rate = record.Rate;
                        existigItem.IsActive = record.IsActive;
                        unitOfWork.itemTaxRepository.Update(existigItem);
                    }
                }
            }
        }

        /// <summary>
        /// A SyncId with no stored tax is ignored, and its item taxes are then left unchanged.
        /// </summary>
        public async Task UpdateOnSync(StoreTax record)
        {
            if (record != null)
            {
                StoreTax existigItem = await GetBySyncId(record.SyncId);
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
                    if (existigItem.RateTypeId != record.RateTypeId)
                    {
                        existigItem.RateTypeId = record.RateTypeId;
                    }
                    if (existigItem.RateType != record.RateType)
                    {
                        existigItem.RateType = record.RateType;
                    }
                    if (existigItem.Symbol != record.Symbol)
                    {
                        existigItem.Symbol = record.Symbol;
                    }
                    if (existigItem.Rate != record.Rate)
                    {
                        existigItem.Rate = record.Rate;
                    }
                    if (existigItem.DisplayOrder != record.DisplayOrder)
                    {
                        existigItem.DisplayOrder = record.DisplayOrder;
                    }
                    if (existigItem.IsActive != record.IsActive)
                    {
                        existigItem.IsActive = record.IsActive;
                    }
                    // Runs after the field copies so the item taxes receive the new values, and it
                    // is passed the stored record, whose Id is the local one.
                    await UpdateItemsTaxOnSync(existigItem);
                    unitOfWork.storeTaxRepository.Update(existigItem);
                }
            }
        }
    }
}
