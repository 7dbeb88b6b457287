/*
 * Reads the modifier rows attached to a menu item and groups them into modifier groups with their
 * choices. It also applies incoming sync records to the item-modifier table.
 * GetItemModifiersFormatted calls GetItemModifiers for the flat rows and passes them to
 * FormatModifiers. During sync, AddOnSync gives each new record an Id above the current maximum
 * and resolves its item Id through IItemBaseService, and UpdateOnSync copies changes onto the
 * stored record with the same SyncId.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using AutoMapper;

namespace ZALVALIN.Services.Desktop
{
    public class ItemModifierService: IItemModifierService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        /// <summary>
        /// Not readonly, because GetItemModifiers replaces it with a freshly resolved mapper on
        /// every call, so it holds whichever mapper was resolved last.
        /// </summary>
        private IMapperService? mapperService;
        private readonly Func<MapperType, IMapperService> dtoMapperResolver;
        private readonly IItemBaseService itemService;

        public ItemModifierService(IUnitOfWorkDesktop unitOfWork,
            Func<MapperType, IMapperService> dtoMapperResolver,
            IItemBaseService itemService)
        {
            this.unitOfWork = unitOfWork;
            this.dtoMapperResolver = dtoMapperResolver;
            this.itemService = itemService;
        }

        #region Mobile Regions

        /// <summary>
        /// Returns flat Modifier rows for the item. The rows are projected by the mapper resolved
        /// for MenuItemModifierMapper and filtered by a specification built from itemId.
        /// </summary>
        public Task<List<Modifier>> GetItemModifiers(int itemId)
        {
            var specs = new MenuItemModifierSpecification(itemId);
            mapperService = this.dtoMapperResolver.Invoke(MapperType.MenuItemModifierMapper);
            return this.unitOfWork.itemModifierChoiceRepository.Find<Modifier>(mapperService.Map(), null, specs);
        }

        public async Task<List<MenuItemModifierGroup>> GetItemModifiersFormatted(int itemId)
        {
            List<Modifier> listModifier = await GetItemModifiers(itemId);
            List<MenuItemModifierGroup> listItem = FormatModifiers(listModifier);
            return listItem;
        }

        /// <summary>
        /// Builds one group per distinct Id, in order of first appearance. Each group's choices are
        /// the rows whose ModifierId and ModifierSyncId match that group's Id and SyncId. Every
        /// lookup scans the whole list, so the work grows with the square of the row count.
        /// </summary>
        private List<MenuItemModifierGroup> FormatModifiers(List<Modifier> listModifier)
        {
            List<MenuItemModifierGroup> listItem = new List<MenuItemModifierGroup>();
            string msg;
            MenuItemModifierGroup cc;
            List<Modifier> ci;
            foreach (Modifier item in listModifier)
            {
                // A row whose Id is already grouped is skipped, so only the first row with a given
                // Id supplies the group's Name, Required and MaxCan.
                if (listItem.Any(x => x.Id.Equals(item.Id)) == false)
                {
                    msg = string.Empty;

                    // Required 2 with MaxCan 3 gives "Require 2 but not more than 3". Required 0
                    // with MaxCan 1 gives "Optional ". A negative Required leaves the text empty
                    // before the MaxCan part.
                    if (item.Required == 0)
                    {
                        msg = "Optional ";
                    }
                    else if (item.Required > 0)
                    {
                        msg = "Require " + item.Required.ToString();
                    }
                    if (item.MaxCan > 1)
                    {
                        msg = msg + " but not more than " + item.MaxCan.ToString();
                    }

                    cc = new MenuItemModifierGroup()
                    {
                        Id = item.Id,
                        SyncId = item.SyncId,
                        Name = item.Name,
                        TypeId = item.TypeId,
                        Required = item.Required,
                        MaxCan = item.MaxCan,
                        Message = msg
                    };
                    // When no row matches, the group is still added, but listChoice is never
                    // assigned here.
                    ci = listModifier.Where(x => x.ModifierId.Equals(item.Id) && x.ModifierSyncId.Equals(item.SyncId)).ToList();
                    if (ci != null && ci.Count > 0)
                    {
                        cc.listChoice = new List<MenuItemModifierGroupChoice>();
                        cc.listChoice = ci.Select(x => new MenuItemModifierGroupChoice()
                        {
                            Id = x.ChoiceId,
                            SyncId = x.ChoiceSyncId,
                            Name = x.ChoiceName,
                            IsChargeable = x.IsChargeable,
                            UnitPrice = x.UnitPrice
                        }).ToList();
                    }
                    listItem.Add(cc);
                }
            }
            return listItem;
        }

        #endregion Mobile Regions

        #region Data Sync

        public Task<ItemModifier> GetBySyncId(string syncId)
        {
            var specPublished = new ItemModifierSpecification(syncId);
            return this.unitOfWork.itemModifierRepository.FirstOrDefault(specPublished);
        }

        /// <summary>
        /// Returns the Id of the stored record with this SyncId. If there is none, it returns the
        /// Id of the matching entry in listNew, which holds records numbered earlier in the same
        /// sync. Returns 0 when neither has it.
        /// </summary>
        public async Task<int> GetIdOnSync(string itemSyncId, List<ItemModifier> listNew)
        {
            ItemModifier? item = await GetBySyncId(itemSyncId);
            int itemId = 0;
            if (item != null)
            {
                itemId = item.Id;
            }
            else
            {
                item = listNew.Where(x => x.SyncId == itemSyncId).FirstOrDefault();
                if (item != null)
                {
                    itemId = item.Id;
                }
            }
            return itemId;
        }

        /// <summary>
        /// Returns null for a null or empty list. Every element must be an ItemModifier, or Cast
        /// throws InvalidCastException when ToList enumerates it.
        /// </summary>
        public async Task<List<ISyncEntity>?> AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                List<ItemModifier> listRecord = listItem.Cast<ItemModifier>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // Ids continue from the table's current maximum, or from 0 for an empty table;
                    // with a maximum of 10, three records get 11, 12 and 13. Item Ids are also
                    // looked up in listNewItem, so items added earlier in the same sync are found.
                    int MaxId = await this.unitOfWork.itemModifierRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ++ctr)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await this.itemService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    }
                    await this.unitOfWork.itemModifierRepository.AddRange(listRecord);
                }
                // The returned list carries the assigned Ids, so later sync steps can use it as
                // the lookup list for GetIdOnSync.
                return listRecord.Cast<ISyncEntity>().ToList();
            }
            return null;
        }

        public async Task UpdateOnSync(ISyncEntity item, List<Item> listNewItem)
        {
            if (item != null)
            {
                ItemModifier? record = (ItemModifier)item;
                if (record != null)
                {
                    ItemModifier? existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // The item Id is resolved again on every update from the incoming
                        // itemSyncId, but the stored record's itemSyncId is not copied.
                        existigItem.itemId = await this.itemService.GetIdOnSync(record.itemSyncId, listNewItem);
                        if (existigItem.name != record.name)
                        {
                            existigItem.name = record.name;
                        }
                        if (existigItem.minSelectionRequired != record.minSelectionRequired)
                        {
                            existigItem.minSelectionRequired = record.minSelectionRequired;
                        }

                        if (existigItem.maxSelectionRequired != record.maxSelectionRequired)
                        {
                            existigItem.maxSelectionRequired = record.maxSelectionRequired;
                        }

                        if (existigItem.displayOrder != record.displayOrder)
                        {
                            existigItem.displayOrder = record.displayOrder;
                        }

                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }                        

                        this.unitOfWork.itemModifierRepository.Update(existigItem);
                    }
                }
            }
        }

        #endregion Data Sync
    }
}
