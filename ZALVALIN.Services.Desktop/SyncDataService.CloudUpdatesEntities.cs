/*
 * Builds a per-screen summary of new and modified records from one cloud sync response.
 * GetCloudUpdatesEntities awaits GetCloudUpdates with the two sync ids and then walks sixteen
 * entity collections in a fixed order: store details first, then staff, taxes, tables, printers,
 * discounts, items, pizza options and finally stations. Each collection that is present goes to
 * GetEntityUpdates with its Screens value and the shared result list by ref. The new and updated
 * records that come back are cast to their concrete type and turned into titled detail rows on the
 * returned group. The result list starts as null, and this method creates it only when a section
 * has a group to append.
 */
using AutoMapper;
using ZALVALIN.Domain.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Services.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Newtonsoft.Json;
using StaffAccess = ZALVALIN.Domain.Common.Entities.Desktop.StaffAccess;
using ZALVALIN.Domain.Common.Entities;
using System;
using Store = ZALVALIN.Domain.Common.Entities.Desktop.Store;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public partial class SyncDataService : ISyncDataService
    {
        #region GetCloudUpdates
        /// <summary>
        /// Returns the change groups for the given store and sync ids. The result is null when the
        /// fetch returns nothing, reports a false status, fails CheckHasCloudUpdates, or carries a
        /// null payload. It is also null when no section appends a group and no GetEntityUpdates
        /// call sets the ref list. Every section has the same shape, so adding an entity type means
        /// copying a region and changing the collection, the Screens value, the cast type, and the
        /// title and detail fields.
        /// </summary>
        public async Task<List<CloudUpdatesEntity>?> GetCloudUpdatesEntities(string StoreSyncId, string SyncId)
        {
            // Stays null until a group is appended. It is passed by ref into every
            // GetEntityUpdates call, so each call sees the groups gathered by the sections before
            // it and may also replace the list.
            List<CloudUpdatesEntity>? listCloudUpdatesEntities = null;
            // The wrapper carries a status flag and the payload. A null wrapper takes the same
            // path as a wrapper whose status is false.
            RequestResponse<Domain.Common.Models.CloudData>? cloudData = await GetCloudUpdates(StoreSyncId, SyncId);
            // Three gates in order: a response must exist, its status must be true, and
            // CheckHasCloudUpdates must accept the payload. If any gate fails, nothing below runs
            // and null is returned. The payload reaches CheckHasCloudUpdates before it gets its
            // own null test.
            if (cloudData != null && cloudData.status && CheckHasCloudUpdates(cloudData.data))
            {
                // Every section below reads members of the payload, so it must be non-null here
                // whatever CheckHasCloudUpdates returned.
                if (cloudData.data != null)
                {
                    #region Stores
                    // Store details arrive as a single object, not a collection, so only a null
                    // test applies here. There is no count check like the one in the collection
                    // sections.
                    if (cloudData.data.StoreDetails != null)
                    {
                        // Wraps the single store in a one-element list so it can go through the
                        // same list-based GetEntityUpdates call as the collection sections.
                        List<Store> storeUpdates = new List<Store> {cloudData.data.StoreDetails};
                        // Filled through out by GetEntityUpdates. Either list may still come back
                        // null or empty, and the branches below test both cases before using them.
                        List<ISyncEntity>? listNew, listUpdated;
                        // ToList<ISyncEntity>() copies the elements into a new list typed to the
                        // interface, because a List<Store> cannot be passed where a
                        // List<ISyncEntity> is expected. If the returned group is null, the rows
                        // built below are never attached and no store group is appended.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(storeUpdates.ToList<ISyncEntity>(), Screens.Store, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Store>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Cast runs as ToList enumerates, so an element that is not a Store
                            // throws InvalidCastException here instead of being skipped. Every
                            // element GetEntityUpdates returns in this list must therefore be a
                            // Store.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Store>().ToList();
                        }
                        List<Store>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Store>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Stores pass null as the second title part. Only the staff
                                // section supplies a second part.
                                string title = GetEntityTitle(item.name, null);
                                // The null-conditional chain short-circuits the whole call,
                                // including its argument, when the group or its listUpdates is
                                // null, so no detail row is even built in that case. New rows go
                                // in before modified rows, which sets their order within the
                                // group.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                // Same row shape as for new stores, tagged Modified instead. The
                                // empty third argument means store rows carry no extra detail
                                // text.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        // The group is appended even when no rows were added to it, for example
                        // when both out lists came back null or empty.
                        if (entityUpdates != null)
                        {
                            // Created on demand because the result stays null until the first
                            // group. Every section ends with this same lazy creation, so whichever
                            // section appends first creates the list.
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region StaffAccess
                    // Collection sections also require at least one element. An empty list skips
                    // the section outright, so GetEntityUpdates is not called and no staff group
                    // is produced.
                    if (cloudData.data.StaffAccess != null && cloudData.data.StaffAccess.Count > 0)
                    {
                        // Declared inside each section's block, so every section starts with fresh
                        // out variables and cannot pick up the previous section's results.
                        List<ISyncEntity>? listNew, listUpdated;
                        // Tagged Screens.StaffAccess. By this point the ref list already holds the
                        // store group, if one was appended.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.StaffAccess.ToList<ISyncEntity>(), Screens.StaffAccess, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<StaffAccess>? listNewStaff = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // StaffAccess resolves through the alias at the top of the file to the
                            // same desktop entity that is named in full inside Cast.
                            listNewStaff = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.StaffAccess>().ToList();
                        }
                        List<StaffAccess>? listUpdatedStaff = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedStaff = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.StaffAccess>().ToList();
                        }
                        if (listNewStaff != null && listNewStaff.Count > 0)
                        {
                            foreach (var staff in listNewStaff)
                            {
                                // Staff titles are the only ones built from two parts, FirstName
                                // and LastName. Every other section passes one name and null.
                                string title = GetEntityTitle(staff.FirstName, staff.LastName);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedStaff != null && listUpdatedStaff.Count > 0)
                        {
                            foreach (var staff in listUpdatedStaff)
                            {
                                string title = GetEntityTitle(staff.FirstName, staff.LastName);
                                // Modified staff rows always follow all new staff rows within this
                                // group.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            // Groups enter the result in section order. Among the groups this
                            // method appends, staff follows stores and precedes taxes.
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region StoreTaxes
                    // Taxes follow the same gate: a null or empty StoreTaxes list yields no tax
                    // group.
                    if (cloudData.data.StoreTaxes != null && cloudData.data.StoreTaxes.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.StoreTax labels this group. Each section's Screens value is what
                        // tells the groups apart in the result.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.StoreTaxes.ToList<ISyncEntity>(), Screens.StoreTax, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<StoreTax>? listNewTax = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // An out list that is null or empty leaves the typed list null, and
                            // the matching loop below is skipped.
                            listNewTax = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.StoreTax>().ToList();
                        }
                        List<StoreTax>? listUpdatedTax = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedTax = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.StoreTax>().ToList();
                        }
                        if (listNewTax != null && listNewTax.Count > 0)
                        {
                            foreach (var tax in listNewTax)
                            {
                                // StoreTax exposes Name with a capital N, while Store, the table
                                // types, ItemGroup, Item and ItemModifier expose lowercase name.
                                // Each section reads the property its entity type defines.
                                string title = GetEntityTitle(tax.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedTax != null && listUpdatedTax.Count > 0)
                        {
                            foreach (var tax in listUpdatedTax)
                            {
                                string title = GetEntityTitle(tax.Name, null);
                                // Modified taxes get the same empty detail as new ones.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            // Appended only after its rows are filled, so the group is complete
                            // when it enters the result.
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region DineInTableGroup
                    // Table groups, table features and tables are three separate sections, handled
                    // in that order, each with its own Screens value.
                    if (cloudData.data.DineInTableGroups != null && cloudData.data.DineInTableGroups.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.TableGroup tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.DineInTableGroups.ToList<ISyncEntity>(), Screens.TableGroup, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<DineInTableGroup>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Elements must be DineInTableGroup. A mismatched element throws
                            // during ToList, and no group for this or any later section is
                            // produced.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.DineInTableGroup>().ToList();
                        }
                        List<DineInTableGroup>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.DineInTableGroup>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Table group rows use the group's name with no second part and no
                                // detail.
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                // Modified table groups carry the same empty detail.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            // The table group lands after any store, staff and tax groups this
                            // method appended.
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region DineInTableFeature
                    // Features arrive under DineInTableFeatures but are cast to Feature, not to a
                    // type with a DineIn prefix.
                    if (cloudData.data.DineInTableFeatures != null && cloudData.data.DineInTableFeatures.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.TableFeature tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.DineInTableFeatures.ToList<ISyncEntity>(), Screens.TableFeature, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Feature>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Feature>().ToList();
                        }
                        List<Feature>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            // Updated features must also be Feature instances for the cast to
                            // succeed.
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Feature>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Feature rows read the lowercase name property.
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        // A non-null feature group is appended even when both of its row lists
                        // stayed empty.
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region DineInTable
                    // Tables come after their groups and features, so the result keeps that order
                    // too.
                    if (cloudData.data.DineInTables != null && cloudData.data.DineInTables.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.Table tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.DineInTables.ToList<ISyncEntity>(), Screens.Table, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<DineInTable>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Cast target is DineInTable. The element type must match exactly or
                            // the cast throws.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.DineInTable>().ToList();
                        }
                        List<DineInTable>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.DineInTable>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Table rows have no detail text, only a title from the table's
                                // name.
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        // Skipped when GetEntityUpdates returned no group. The table rows are lost
                        // along with it, because they were never attached.
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region Printer
                    // Printers are one of three sections whose rows carry a non-empty detail.
                    if (cloudData.data.Printers != null && cloudData.data.Printers.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.StorePrinter tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.Printers.ToList<ISyncEntity>(), Screens.StorePrinter, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Printer>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Every new element must be a Printer.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Printer>().ToList();
                        }
                        List<Printer>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Printer>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                // The printer's iPAddress goes in as the third argument, so each
                                // printer row carries its address beside its title.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, item.iPAddress));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                // Updated printers carry their current iPAddress as detail. A null
                                // address is passed on unchanged.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, item.iPAddress));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region Discount
                    // Discount holds a list despite the singular name, and it gets the same null
                    // and count gate as the other collections.
                    if (cloudData.data.Discount != null && cloudData.data.Discount.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Discounts map to Screens.NormalDiscount.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.Discount.ToList<ISyncEntity>(), Screens.NormalDiscount, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Discount>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Cast target is Discount. Its title comes from the capitalised Name
                            // property.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Discount>().ToList();
                        }
                        List<Discount>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Discount>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                // The detail joins Rate and Symbol with one space: a Rate of 10
                                // and a Symbol of % give "10 %". String concatenation treats a
                                // null part as empty, so a null Symbol gives "10 ".
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, item.Rate + " " + item.Symbol));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                // Modified discounts use the same rate and symbol detail, built
                                // from the updated values.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, item.Rate + " " + item.Symbol));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            // The discount group lands after any printer group this method
                            // appended.
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region ItemGroups
                    // Item groups are handled before items, so their group precedes the item group
                    // in the result.
                    if (cloudData.data.ItemGroups != null && cloudData.data.ItemGroups.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.ItemGroup tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.ItemGroups.ToList<ISyncEntity>(), Screens.ItemGroup, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<ItemGroup>? listNewGroup = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewGroup = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ItemGroup>().ToList();
                        }
                        List<ItemGroup>? listUpdatedGroup = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedGroup = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ItemGroup>().ToList();
                        }
                        if (listNewGroup != null && listNewGroup.Count > 0)
                        {
                            foreach (var group in listNewGroup)
                            {
                                // Item group titles use the lowercase name property and no second
                                // part.
                                string title = GetEntityTitle(group.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedGroup != null && listUpdatedGroup.Count > 0)
                        {
                            foreach (var group in listUpdatedGroup)
                            {
                                string title = GetEntityTitle(group.name, null);
                                // Modified item groups carry no detail text.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region Items
                    // Items use the same gate: a null or empty Items list skips the section.
                    if (cloudData.data.Items != null && cloudData.data.Items.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Items map to Screens.AllItem.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.Items.ToList<ISyncEntity>(), Screens.AllItem, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Item>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Every new element must be an Item for the cast to succeed.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Item>().ToList();
                        }
                        List<Item>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Item>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                // Items pass typeName as the detail, so each item row carries its
                                // type name next to its title.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, item.typeName));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                // Modified items carry typeName too, taken from the updated
                                // record.
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, item.typeName));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region ItemModifiers
                    // Modifiers follow items and use the same gate.
                    if (cloudData.data.ItemModifiers != null && cloudData.data.ItemModifiers.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.ItemModifier tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.ItemModifiers.ToList<ISyncEntity>(), Screens.ItemModifier, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<ItemModifier>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ItemModifier>().ToList();
                        }
                        List<ItemModifier>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ItemModifier>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Modifier rows read the lowercase name property and carry no
                                // detail.
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            // The modifier group lands after any item group this method appended.
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region PizzaSize
                    // Pizza sizes begin a run of four pizza-related sections: sizes, topping
                    // sizes, topping groups and toppings.
                    if (cloudData.data.PizzaSizes != null && cloudData.data.PizzaSizes.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.PizzaSize tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.PizzaSizes.ToList<ISyncEntity>(), Screens.PizzaSize, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<PizzaSize>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.PizzaSize>().ToList();
                        }
                        List<PizzaSize>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.PizzaSize>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // PizzaSize exposes Name with a capital N.
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region ToppingsSize
                    // ToppingsSize holds a list despite the singular name, and it gets the same
                    // null and count gate.
                    if (cloudData.data.ToppingsSize != null && cloudData.data.ToppingsSize.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.PizzaToppingsSize tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.ToppingsSize.ToList<ISyncEntity>(), Screens.PizzaToppingsSize, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<ToppingsSize>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsSize>().ToList();
                        }
                        List<ToppingsSize>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            // Every updated element must be a ToppingsSize.
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsSize>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Topping size rows carry a title only, with an empty detail.
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region ToppingsGroup
                    // Topping groups come before toppings, matching the order in which the
                    // sections are written.
                    if (cloudData.data.ToppingsGroup != null && cloudData.data.ToppingsGroup.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.PizzaToppingsGroup tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.ToppingsGroup.ToList<ISyncEntity>(), Screens.PizzaToppingsGroup, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<ToppingsGroup>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsGroup>().ToList();
                        }
                        List<ToppingsGroup>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsGroup>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // ToppingsGroup exposes Name with a capital N.
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region Toppings
                    // Toppings are the last of the pizza-related sections.
                    if (cloudData.data.Toppings != null && cloudData.data.Toppings.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Screens.PizzaToppings tags this group.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.Toppings.ToList<ISyncEntity>(), Screens.PizzaToppings, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Toppings>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Toppings>().ToList();
                        }
                        List<Toppings>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Toppings>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Topping rows carry a title from Name and an empty detail.
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                    #region Stations
                    // Stations are the final section and use the same null and count gate.
                    if (cloudData.data.Stations != null && cloudData.data.Stations.Count > 0)
                    {
                        List<ISyncEntity>? listNew, listUpdated;
                        // Stations map to Screens.ModuleStation.
                        CloudUpdatesEntity? entityUpdates = GetEntityUpdates(cloudData.data.Stations.ToList<ISyncEntity>(), Screens.ModuleStation, ref listCloudUpdatesEntities, out listNew, out listUpdated);
                        List<Station>? listNewItem = null;
                        if (listNew != null && listNew.Count > 0)
                        {
                            // Every new element must be a Station.
                            listNewItem = listNew.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Station>().ToList();
                        }
                        List<Station>? listUpdatedItem = null;
                        if (listUpdated != null && listUpdated.Count > 0)
                        {
                            listUpdatedItem = listUpdated.Cast<ZALVALIN.Domain.Common.Entities.Desktop.Station>().ToList();
                        }
                        if (listNewItem != null && listNewItem.Count > 0)
                        {
                            foreach (var item in listNewItem)
                            {
                                // Station rows use the capitalised Name property and carry no
                                // detail.
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.New, ""));
                            }
                        }
                        if (listUpdatedItem != null && listUpdatedItem.Count > 0)
                        {
                            foreach (var item in listUpdatedItem)
                            {
                                string title = GetEntityTitle(item.Name, null);
                                entityUpdates?.listUpdates?.Add(GetNewCloudUpdateEntityDetails(title, UpdateType.Modified, ""));
                            }
                        }
                        if (entityUpdates != null)
                        {
                            if (listCloudUpdatesEntities == null)
                            {
                                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
                            }
                            // The station group is appended last, so it comes after every other
                            // group this method adds.
                            listCloudUpdatesEntities.Add(entityUpdates);
                        }
                    }
                    #endregion
                }
            }

            // Null when a gate failed or nothing created the list. Otherwise this is the shared
            // list that every GetEntityUpdates call received by ref.
            return listCloudUpdatesEntities;
        }
        #endregion
    }
}
