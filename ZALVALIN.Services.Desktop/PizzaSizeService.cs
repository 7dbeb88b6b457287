/*
 * Keeps pizza sizes in the local store in step with incoming sync records, matching them by sync
 * id. AddOnSync gives new sizes ids before saving. GetIdOnSync lets other services turn a size
 * sync id into a local id, checking stored rows first and then the batch just added. UpdateOnSync
 * copies changed fields onto the stored row.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class PizzaSizeService : IPizzaSizeService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;

        public PizzaSizeService(IUnitOfWorkDesktop unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<PizzaSize> GetBySyncId(string syncId)
        {
            var spec = new MasterPizzaSizeSpecification(syncId);
            return await unitOfWork.pizzaSizeRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// Despite the parameter name, this takes a pizza size sync id. A stored row takes
        /// precedence over listNew, and 0 means no match in either.
        /// </summary>
        public async Task<int> GetIdOnSync(string printerSyncId, List<PizzaSize> listNew)
        {

            PizzaSize item = await GetBySyncId(printerSyncId);
            int itemId = 0;

            if (item != null) //Exisiting Entity
            {
                itemId = item.Id;
            }
            else //Take from new entity list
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
        /// Ids continue from the table's current maximum, or from 0 when the table is empty, so a
        /// maximum of 4 gives a two-record batch the ids 5 and 6. Unlike the pizza and topping
        /// versions, this returns the input as is when it is null or empty, and nothing is written
        /// in that case.
        /// </summary>
        public async Task<List<PizzaSize>> AddOnSync(List<PizzaSize> listRecord)
        {
            if (listRecord != null && listRecord.Count > 0)
            {
                var MaxId = await unitOfWork.pizzaSizeRepository.Max(x => x.Id) ?? 0;
                for (int ctr = 0; ctr < listRecord.Count; ctr++)
                {
                    ++MaxId;
                    listRecord[ctr].Id = MaxId;
                }

                await unitOfWork.pizzaSizeRepository.AddRange(listRecord);
            }
            return listRecord;
        }

        /// <summary>
        /// Sizes without a stored row sharing their sync id are ignored. Otherwise the name, slice
        /// count, description, display order and active flag are copied where they differ, and then
        /// the row is updated.
        /// </summary>
        public async Task UpdateOnSync(PizzaSize record)
        {
            if (record != null)
            {
                //Update the existing pizza size
                PizzaSize existigItem = await GetBySyncId(record.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.Name != record.Name)
                    {
                        existigItem.Name = record.Name;
                    }
                    if (existigItem.Slices != record.Slices)
                    {
                        existigItem.Slices = record.Slices;
                    }
                    if (existigItem.Description != record.Description)
                    {
                        existigItem.Description = record.Description;
                    }
                    if (existigItem.DisplayOrder != record.DisplayOrder)
                    {
                        existigItem.DisplayOrder = record.DisplayOrder;
                    }

                    if (existigItem.IsActive != record.IsActive)
                    {
                        existigItem.IsActive = record.IsActive;
                    }
                    //Update the data
                    unitOfWork.pizzaSizeRepository.Update(existigItem);
                }
            }
        }
    }
}
