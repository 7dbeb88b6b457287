/*
 * Syncs pizza topping links into the local store, each one pointing to an item and a toppings
 * detail by sync id. New records get local ids and have both references resolved through the item
 * service and the toppings detail service. Those services look first at stored rows and then at
 * the lists of records added in the same sync pass. Updates copy changes onto the stored row found
 * by sync id and re-resolve a reference only when its sync id changed.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class PizzaToppingsService : IPizzaToppingsService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IItemBaseService itemService;
        private readonly IToppingsDetailService toppingsDetailService;

        public PizzaToppingsService(IUnitOfWorkDesktop unitOfWork, IItemBaseService itemService, IToppingsDetailService toppingsDetailService)
        {
            this.unitOfWork = unitOfWork;
            this.itemService = itemService;
            this.toppingsDetailService = toppingsDetailService;
        }

        public async Task<PizzaToppings> GetBySyncId(string syncId)
        {
            var spec = new PizzaToppingsSpecification(syncId);
            return await unitOfWork.pizzaToppingsRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// A stored topping row wins over listNew. The method returns 0 when no match is found in
        /// either, or when nothing is stored and listNew is null or empty.
        /// </summary>
        public async Task<int> GetIdOnSync(string syncId, List<PizzaToppings> listNew)
        {

            PizzaToppings item = await GetBySyncId(syncId);
            int itemId = 0;

            if (item != null) //Exisiting Entity
            {
                itemId = item.Id;
            }
            else //Take from new entity list
            {
                if (listNew != null && listNew.Count > 0)
                {
                    item = listNew.Where(x => x.SyncId == syncId).FirstOrDefault();
                    if (item != null)
                    {
                        itemId = item.Id;
                    }
                }
            }

            return itemId;
        }
        /// <summary>
        /// Each record gets the next id after the table maximum, counting from 0 if the table is
        /// empty, so a maximum of 12 gives 13, 14 and so on in list order. Its item and toppings
        /// detail ids are then looked up before the whole batch is added. A reference not found
        /// anywhere is stored as 0, and the method returns null for a null or empty list.
        /// </summary>
        public async Task<List<PizzaToppings>> AddOnSync(List<PizzaToppings> listRecord, List<Item> listNewItem, List<ToppingsDetail> listNewToppingDetails)
        {
            if (listRecord != null && listRecord.Count > 0)
            {
                var MaxId = await unitOfWork.pizzaToppingsRepository.Max(x => x.Id) ?? 0;
                for (int ctr = 0; ctr < listRecord.Count; ctr++)
                {
                    ++MaxId;
                    listRecord[ctr].Id = MaxId;
                    listRecord[ctr].itemId = await itemService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    listRecord[ctr].ToppingsDetailId = await toppingsDetailService.GetIdOnSync(listRecord[ctr].ToppingsDetailSyncId, listNewToppingDetails);
                }

                await unitOfWork.pizzaToppingsRepository.AddRange(listRecord);
                return listRecord;
            }

            return null;
        }

        /// <summary>
        /// Records without a stored match by sync id are skipped. Only the two references and the
        /// active flag are synced here, and each reference's local id is looked up again only when
        /// its sync id differs.
        /// </summary>
        public async Task UpdateOnSync(PizzaToppings record, List<Item> listNewItem, List<ToppingsDetail> listNewToppingDetails)
        {
            if (record != null)
            {
                //Update the existing 
                PizzaToppings existigItem = await GetBySyncId(record.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.itemSyncId != record.itemSyncId)
                    {
                        existigItem.itemSyncId = record.itemSyncId;
                        existigItem.itemId = await itemService.GetIdOnSync(record.itemSyncId, listNewItem);
                    }

                    if (existigItem.ToppingsDetailSyncId != record.ToppingsDetailSyncId)
                    {
                        existigItem.ToppingsDetailSyncId = record.ToppingsDetailSyncId;
                        existigItem.ToppingsDetailId = await toppingsDetailService.GetIdOnSync(record.ToppingsDetailSyncId, listNewToppingDetails);
                    }

                    //Update the data
                    if (existigItem.IsActive != record.IsActive)
                    {
                        existigItem.IsActive = record.IsActive;
                    }

                    unitOfWork.pizzaToppingsRepository.Update(existigItem);
                }
            }
        }
    }
}
