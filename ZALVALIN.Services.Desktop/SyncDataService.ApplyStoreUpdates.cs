using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    /// <summary>
    /// the service class to support <see cref="ISyncDataService"/> methods.
    /// </summary>
    public partial class SyncDataService : ISyncDataService
    {
        #region title/subtitle methods

        /// <summary>
        /// the method to analyze title and subtitle based on supplied values and return the title/subtitle value as returning structure. supplied <para>title</para> will be consider as <para>item name</para> and <para>subtitle</para> will be category name. Ex. If title is <para>apple</para> and <para>subtitle</para> is <para>fruit</para>, method will return <para>apple fruit</para> and if title is <para>Taxable checkbox</para> and <para>subtitle</para> is <para>mark if the item is taxable</para> method will return <para>Taxable checkbox mark if the item is taxable</para>.
        /// </summary>
        /// <param name="title">is the current item name</param>
        /// <param name="subTitle">is the current category name</param>
        /// <returns>returns the string by combining title and subtitle</returns>
        private string GetEntityTitle(string title, string subTitle = null)
        {
            // Starting from an empty string means the result is never null. Both values blank
            // gives "". Only subTitle "fruit" gives "fruit". Title "apple" with "fruit" gives
            // "apple fruit".
            var strTitle = string.Empty;

            if (!string.IsNullOrWhiteSpace(title))
            {
                // A whitespace-only title is dropped, but a kept title is not trimmed.
                strTitle = title;
            }
            if (!string.IsNullOrWhiteSpace(subTitle))
            {
                if (!string.IsNullOrWhiteSpace(strTitle))
                {
                    // The separating space is added only when both parts are present.
                    strTitle += $" {subTitle}";
                }
                else
                {
                    strTitle += subTitle;
                }
            }

            return strTitle;
        }

        /// <summary>
        /// The method to create and initialize the <see cref="CloudUpdateEntityDetails"/> object with the parameterized values.
        /// </summary>
        /// <param name="title">is the title for the <see cref="CloudUpdateEntityDetails"/> object to create</param>
        /// <param name="updateType">is the <see cref="UpdateType"/> for the <see cref="CloudUpdateEntityDetails"/> to create</param>
        /// <param name="SubTitle">is the SubTitle for the <see cref="CloudUpdateEntityDetails"/> object to create</param>
        /// <returns>returns <see cref="CloudUpdateEntityDetails"/> object which is newly created with supplied parameter values as properties of it</returns>
        public CloudUpdateEntityDetails GetNewCloudUpdateEntityDetails(string title, UpdateType updateType, string SubTitle = "")
        {
            // SubTitle defaults to an empty string, not null. UpdateTypeName keeps the enum's
            // description text next to the enum value itself.
            return new CloudUpdateEntityDetails
            {
                Title = title,
                SubTitle = SubTitle,
                UpdateTypeName = updateType.GetDescription(),
                UpdateType = updateType
            };
        }

        /// <summary>
        /// The method to create and initialize the <see cref="CloudUpdatesEntity"/> object with the parameterized values.
        /// </summary>
        /// <param name="EntityType">is the Entity type, based on which the <see cref="CloudUpdatesEntity.Entity"/> and <see cref="CloudUpdatesEntity.screen"/> are initialized. <para><see cref="CloudUpdatesEntity.Entity"/> is the description of this enum.</para><para><see cref="CloudUpdatesEntity.screen"/> is the int value of this enum</para></param>
        /// <returns>returns the <see cref="CloudUpdatesEntity"/> object which is newly created</returns>
        public CloudUpdatesEntity GetNewCloudUpdateEntity(Screens EntityType)
        {
            // Entity holds the description and screen the int value. listUpdates starts empty, so
            // details can be added without a null check.
            return new CloudUpdatesEntity
            {
                Entity = EntityType.GetDescription(),
                screen = EntityType.ToInt(),
                listUpdates = new List<CloudUpdateEntityDetails>(),
            };
        }

        /// <summary>
        /// The method to find the <see cref="CloudUpdatesEntity"/> of the supplied type from the supplied list.
        /// </summary>
        /// <param name="listCloudUpdatesEntities">is the list of <see cref="CloudUpdatesEntity"/> to search</param>
        /// <param name="entityType">is the type of <see cref="Screens"/> which must be find from <para><paramref name="listCloudUpdatesEntities"/></para></param>
        /// <returns>returns the <see cref="CloudUpdatesEntity"/> object which is found from <para><paramref name="listCloudUpdatesEntities"/></para></returns>
        private CloudUpdatesEntity GetEntityFromCloudUpdates(List<CloudUpdatesEntity> listCloudUpdatesEntities, Screens entityType)
        {
            CloudUpdatesEntity updatedEntity = null;

            // A null list yields null rather than an exception.
            if (listCloudUpdatesEntities != null && listCloudUpdatesEntities.Count > 0)
            {
                // Matching is on the int value of the screen, the same value
                // GetNewCloudUpdateEntity stores in screen. If several entries share a screen, the
                // first one wins.
                updatedEntity = listCloudUpdatesEntities.Where(x => x.screen == entityType.ToInt()).FirstOrDefault();
            }

            return updatedEntity;
        }

        /// <summary>
        /// The method to create and initialize the <see cref="CloudUpdatesEntity"/> object with the parameterized values.
        /// </summary>
        /// <param name="listRecord">is the list of <see cref="ISyncEntity"/> on which the new and updates entity must be based</param>
        /// <param name="entityType">is the type of <see cref="Screens"/> which must be newly created or updated with <para><paramref name="listRecord"/></para> value</param>
        /// <param name="listCloudUpdatesEntities">is the list of <see cref="CloudUpdatesEntity"/> which must be updated</param>
        /// <param name="listNew">will hold the list of <see cref="ISyncEntity"/> which are new</param>
        /// <param name="listUpdated">will hold the list of <see cref="ISyncEntity"/> which are updated</param>
        /// <returns>returns the <see cref="CloudUpdatesEntity"/> object which is either fetched from <para><paramref name="listCloudUpdatesEntities"/></para> or newly created if not found from there.</returns>
        public CloudUpdatesEntity GetEntityUpdates(List<ISyncEntity> listRecord, Screens entityType, ref List<CloudUpdatesEntity> listCloudUpdatesEntities, out List<ISyncEntity> listNew, out List<ISyncEntity> listUpdated)
        {
            CloudUpdatesEntity updatedEntity = null;
            listNew = null;
            listUpdated = null;

            if (listCloudUpdatesEntities == null)
            {
                // The null list is replaced through the ref parameter, so the caller's variable
                // holds a usable empty list after the call even when nothing else changes.
                listCloudUpdatesEntities = new List<CloudUpdatesEntity>();
            }

            // With a null or empty listRecord both out lists stay null. Otherwise they are
            // non-null lists, possibly empty.
            if (listRecord != null && listRecord.Count > 0)
            {
                listNew = GetNewRecords(listRecord.ToList());
                listUpdated = GetUpdatedRecords(listRecord.ToList());

                if ((listNew != null && listNew.Count > 0) || (listUpdated != null && listUpdated.Count > 0))
                {
                    // The lookup only happens once there is at least one new or updated record. A
                    // screen with nothing to report gets a null return and no entry.
                    updatedEntity = GetEntityFromCloudUpdates(listCloudUpdatesEntities, entityType);

                    if (updatedEntity == null)
                    {
                        // A freshly created entity is returned to the caller but is not added to
                        // listCloudUpdatesEntities here.
                        updatedEntity = GetNewCloudUpdateEntity(entityType);
                    }
                    else if (updatedEntity.listUpdates == null)
                    {
                        // An entity found in the list may carry a null listUpdates. It gets an
                        // empty one so details can be added to a found or a new entity alike.
                        updatedEntity.listUpdates = new List<CloudUpdateEntityDetails>();
                    }
                }
            }

            return updatedEntity;
        }

        #endregion title/subtitle methods

        #region Get Updated/Synced Entity methods

        /// <summary>
        /// The method to filter out supplied <para><paramref name="listRecord"/></para> and get the new records only.
        /// </summary>
        /// <param name="listRecord">is the list of <see cref="ISyncEntity"/> which must be filtered for new records.</param>
        /// <returns>returns the list of active <see cref="ISyncEntity"/>. which are new and never synced to the cloud.</returns>
        public List<ISyncEntity> GetNewRecords(List<ISyncEntity> listRecord)
        {
            // The result is never null: null or empty input gives an empty list.
            var listNew = new List<ISyncEntity>();
            if (listRecord != null && listRecord.Count > 0)
            {
                // A record counts as new only while it has never been synced and is still active.
                // A never-synced record that was deactivated falls into neither this list nor the
                // updated list, so it is never applied here.
                listNew = listRecord.Where(Record => Record.IsOnceSynced == false && Record.IsActive).ToList();
            }
            return listNew;
        }

        /// <summary>
        /// The method to filter out supplied <para><paramref name="listRecord"/></para> and get the updated records only.
        /// </summary>
        /// <param name="listRecord">is the list of <see cref="ISyncEntity"/> which must be filtered for updated records.</param>
        /// <returns>returns the list of <see cref="ISyncEntity"/>. which are updated.</returns>
        public List<ISyncEntity> GetUpdatedRecords(List<ISyncEntity> listRecord)
        {
            // The result is never null: null or empty input gives an empty list.
            var listNew = new List<ISyncEntity>();
            if (listRecord != null && listRecord.Count > 0)
            {
                // All three flags must hold: synced at least once, changed since, and not yet
                // synced again. New records have IsOnceSynced false, so no record can land in both
                // this list and the new list.
                listNew = listRecord.Where(Record => Record.IsOnceSynced == true && Record.IsUpdated == true && Record.IsSynced == false).ToList();
            }
            return listNew;
        }

        #endregion Get Updated/Synced Entity methods

        #region Cloud Helper methods

#pragma warning disable PH_P005 // Inefficient method call
#pragma warning disable PH_P011 // Return value of method call is not utilized

        /// <summary>
        /// The method to check and evaluate existing cloud updates from the supplied <para><paramref name="data"/></para>
        /// </summary>
        /// <param name="data">is the object of <see cref="CloudData"/> which contains cloud sync data</param>
        /// <returns>returns <see cref="Boolean"/> true/false whether the cloud updates exists</returns>
        private bool CheckHasCloudUpdates(CloudData data)
        {
            if (data != null)
            {
                // && binds tighter than ||, so each pair reads as "collection present and
                // non-empty". Any one non-empty collection listed here is enough for true.
                // Collections not listed here are ignored.
                return data.StaffAccess != null && data.StaffAccess.Count > 0
                    || data.StoreTaxes != null && data.StoreTaxes.Count > 0
                    || data.ItemGroups != null && data.ItemGroups.Count > 0
                    || data.Items != null && data.Items.Count > 0
                    || data.ItemPrices != null && data.ItemPrices.Count > 0
                    || data.ItemMeasurementTypeNumbers != null && data.ItemMeasurementTypeNumbers.Count > 0
                    || data.ItemMeasurementTypeScales != null && data.ItemMeasurementTypeScales.Count > 0
                    || data.ItemMeasurementTypeSizes != null && data.ItemMeasurementTypeSizes.Count > 0
                    || data.ItemMeasurementTypeWeights != null && data.ItemMeasurementTypeWeights.Count > 0
                    || data.ItemTaxes != null && data.ItemTaxes.Count > 0
                    || data.ItemPrinters != null && data.ItemPrinters.Count > 0
                    ;
            }
            // No data means no updates.
            return false;
        }

#pragma warning restore PH_P005 // Inefficient method call
#pragma warning restore PH_P011 // Return value of method call is not utilized

        #region Entity Update methods

        /// <summary>
        /// The method to apply store related sync changes.
        /// </summary>
        /// <param name="item">is the new/updated <see cref="Store"/> entity which must be a part of sync.</param>
        public async Task ApplyStoreUpdates(Store item)
        {
            // The store is passed on as is, with none of the new/updated filtering used for lists.
            await storeService.UpdateOnSync(item);
        }

        /// <summary>
        /// The method to apply staff related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="StaffAccess"/> entity which must be a part of sync.</param>
        public async Task<List<StaffAccess>> ApplyStaffUpdates(List<StaffAccess> listRecord)
        {
            // listRecord must not be null, since ToList throws on a null source. Both filters work
            // on copies. The Cast cannot fail because every element came from listRecord.
            List<StaffAccess> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<StaffAccess>().ToList();
            List<StaffAccess> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<StaffAccess>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // New rows are inserted before any update runs. The list the service returns
                // replaces the filtered one, and this returned list is what is handed back for
                // mapping dependent records.
                listNew = await accountService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                // Updates are awaited one at a time. If one throws, the new records and the
                // earlier updates are already applied and the remaining ones are skipped.
                foreach (StaffAccess staff in listUpdated)
                {
                    await accountService.UpdateOnSync(staff);
                }
            }

            // Returns an empty list, not null, when nothing is new. The discount, group, feature
            // and table methods return null in that case.
            return listNew;
        }

        /// <summary>
        /// The method to apply staff cash drawer related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="CashDrawer"/> entity which must be a part of sync.</param>
        /// <param name="listNewStaff">is the list of new <see cref="StaffAccess"/> entity which must be a part of sync. This is required in-case if they are newly inserted and require to map with respective <para><paramref name="listRecord"/></para>.</param>
        public async Task ApplyStaffCashDrawerUpdates(List<CashDrawer> listRecord, List<StaffAccess> listNewStaff)
        {
            // listRecord must not be null, since ToList throws on a null source.
            List<CashDrawer> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<CashDrawer>().ToList();
            List<CashDrawer> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<CashDrawer>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // listNewStaff lets new cash drawers be mapped to staff inserted in the same run.
                // ApplyStaffUpdates returns such a list, built from what the service returned
                // after inserting.
                await accountService.AddCashDrawerOnSync(listNew, listNewStaff);
            }
            if (listUpdated.Count > 0)
            {
                foreach (CashDrawer cashDrawer in listUpdated)
                {
                    // Applied one at a time. A failure leaves the new cash drawers and the earlier
                    // updates in place.
                    await accountService.UpdateCashDrawerOnSync(cashDrawer);
                }
            }
        }

        /// <summary>
        /// The method to apply discount related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="Discount"/> entity which must be a part of sync.</param>
        /// <returns>returns the list of new <see cref="Discount"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<Discount>> ApplyDiscountUpdates(List<Discount> listRecord)
        {
            List<Discount> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<Discount>().ToList();
            List<Discount> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<Discount>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // The service result replaces the filtered list, so the returned discounts are the
                // inserted ones that access levels map against.
                listNew = await discountService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                foreach (Discount item in listUpdated)
                {
                    await discountService.UpdateOnSync(item);
                }
            }

            // An empty result becomes null, so a value passed on from here as listNewDiscount can
            // be null.
            return listNew != null && listNew.Count > 0 ? listNew.Cast<Discount>().ToList() : null;
        }

        /// <summary>
        /// The method to apply discount access related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="DiscountAccessLevel"/> entity which must be a part of sync.</param>
        /// <param name="listNewDiscount">is the list of new <see cref="Discount"/> entity which must be a part of sync. This is required in-case if they are newly inserted and require to map with respective <para><paramref name="listRecord"/></para>.</param>
        /// <returns>returns the list of new <see cref="DiscountAccessLevel"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<DiscountAccessLevel>> ApplyDiscountAccessLevelUpdates(List<DiscountAccessLevel> listRecord, List<Discount> listNewDiscount)
        {
            List<DiscountAccessLevel> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<DiscountAccessLevel>().ToList();
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
            {
                // listNewDiscount lets new access levels be mapped to discounts inserted earlier
                // in the same run.
                await discountService.AddDiscountAccessOnSync(listNew, listNewDiscount);
            }
            if (listUpdated.Count > 0)
            {
                // listUpdated stays typed as ISyncEntity, and the foreach casts each element. The
                // cast holds because every element came from listRecord.
                foreach (DiscountAccessLevel item in listUpdated)
                {
                    await discountService.UpdateDiscountAccessOnSync(item);
                }
            }

            // Null when nothing new was found, as with discounts.
            return listNew != null && listNew.Count > 0 ? listNew.Cast<DiscountAccessLevel>().ToList() : null;
        }

        /// <summary>
        /// The method to apply item group related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="ItemGroup"/> entity which must be a part of sync.</param>
        /// <returns>returns the list of new <see cref="ItemGroup"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<ItemGroup>> ApplyItemGroupUpdates(List<ItemGroup> listRecord)
        {
            List<ItemGroup> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<ItemGroup>().ToList();
            List<ItemGroup> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<ItemGroup>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // The service result replaces the filtered list. An empty result is returned as
                // null below.
                listNew = await menuGroupService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                foreach (ItemGroup group in listUpdated)
                {
                    await menuGroupService.UpdateOnSync(group);
                }
            }

            return listNew != null && listNew.Count > 0 ? listNew.Cast<ItemGroup>().ToList() : null;
        }

        /// <summary>
        /// The method to apply dinein related table group sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="DineInTableGroup"/> entity which must be a part of sync.</param>
        /// <returns>returns the list of new <see cref="DineInTableGroup"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<DineInTableGroup>> ApplyDineInTableGroupUpdates(List<DineInTableGroup> listRecord)
        {
            List<DineInTableGroup> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<DineInTableGroup>().ToList();
            List<DineInTableGroup> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<DineInTableGroup>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // The returned groups are what new tables are mapped against in
                // ApplyDineInTableUpdates.
                listNew = await tableGroupService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                foreach (DineInTableGroup group in listUpdated)
                {
                    await tableGroupService.UpdateOnSync(group);
                }
            }

            return listNew != null && listNew.Count > 0 ? listNew.Cast<DineInTableGroup>().ToList() : null;
        }

        /// <summary>
        /// The method to apply dinein related table feature sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="Feature"/> entity which must be a part of sync.</param>
        /// <returns>returns the list of new <see cref="Feature"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<Feature>> ApplyDineInTableFeatureUpdates(List<Feature> listRecord)
        {
            List<Feature> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<Feature>().ToList();
            List<Feature> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<Feature>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // The returned features are what new table features are mapped against.
                listNew = await tableFeatureService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                foreach (Feature group in listUpdated)
                {
                    await tableFeatureService.UpdateOnSync(group);
                }
            }

            return listNew != null && listNew.Count > 0 ? listNew.Cast<Feature>().ToList() : null;
        }

        /// <summary>
        /// The method to apply dinein related table sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="DineInTable"/> entity which must be a part of sync.</param>
        /// <param name="listNewGroup">is the list of new <see cref="DineInTableGroup"/> entity which must be a part of sync. This is required in-case if they are newly inserted and require to map with respective <para><paramref name="listRecord"/></para>.</param>
        /// <returns>returns the list of new <see cref="DineInTable"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<DineInTable>> ApplyDineInTableUpdates(List<DineInTable> listRecord, List<DineInTableGroup> listNewGroup)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
            {
                // listNewGroup lets new tables be mapped to groups inserted in the same run.
                listNew = await tableService.AddOnSync(listNew, listNewGroup);
            }
            if (listUpdated.Count > 0)
            {
                foreach (DineInTable item in listUpdated)
                {
                    // Updated tables receive listNewGroup as well, so they can also be mapped to
                    // groups inserted in this run.
                    await tableService.UpdateOnSync(item, listNewGroup);
                }
            }

            // The service result is cast back to DineInTable. Null when nothing new was found.
            return listNew != null && listNew.Count > 0 ? listNew.Cast<DineInTable>().ToList() : null;
        }

        /// <summary>
        /// The method to apply dinein related table feature sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="DineInTableFeature"/> entity which must be a part of sync.</param>
        /// <param name="listNewTable">is the list of new <see cref="DineInTable"/> entity which must be a part of sync. This is required in-case if they are newly inserted and require to map with respective <para><paramref name="listRecord"/></para>.</param>
        /// <param name="listNewFeature">is the list of new <see cref="Feature"/> entity which must be a part of sync. This is required in-case if they are newly inserted and require to map with respective <para><paramref name="listRecord"/></para>.</param>
        public async Task ApplyDineInTableFeatureUpdates(List<DineInTableFeature> listRecord, List<DineInTable> listNewTable, List<Feature> listNewFeature)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
            {
                // Both the new tables and the new features are passed, since a table feature may
                // refer to rows of either kind inserted earlier in this run.
                await tableFeatureService.AddOnSync(listNew.Cast<DineInTableFeature>().ToList(), listNewTable, listNewFeature);
            }
            if (listUpdated.Count > 0)
            {
                foreach (DineInTableFeature item in listUpdated)
                {
                    // Updates get the same two lists, so they can be mapped to rows inserted in
                    // this run too.
                    await tableFeatureService.UpdateOnSync(item, listNewTable, listNewFeature);
                }
            }
        }

        /// <summary>
        /// The method to apply dinein related table shape sides sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="DineInTableShapeSide"/> entity which must be a part of sync.</param>
        /// <param name="listNewTable">is the list of new <see cref="DineInTable"/> entity which must be a part of sync. This is required in-case if they are newly inserted and require to map with respective <para><paramref name="listRecord"/></para>.</param>
        public async Task ApplyDineInTableShapeSideUpdates(List<DineInTableShapeSide> listRecord, List<DineInTable> listNewTable)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
            {
                listNew = await tableMasterService.AddOnSync(listNew.Cast<ISyncEntity>().ToList(), listNewTable);
            }
            if (listUpdated.Count > 0)
            {
                foreach (DineInTableShapeSide record in listUpdated)
                {
                    // listNewTable lets updated shape sides be mapped to tables inserted in this
                    // run.
                    await tableMasterService.UpdateOnSync(record, listNewTable);
                }
            }
        }

        /// <summary>
        /// The method to apply store tax related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="StoreTax"/> entity which must be a part of sync.</param>
        /// <returns>returns the list of new <see cref="StoreTax"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<StoreTax>> ApplyStoreTaxUpdates(List<StoreTax> listRecord)
        {
            List<StoreTax> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<StoreTax>().ToList();
            List<StoreTax> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<StoreTax>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                // The service result replaces the filtered list.
                listNew = await taxService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                foreach (StoreTax tax in listUpdated)
                {
                    await taxService.UpdateOnSync(tax);
                }
            }

            // Like the staff method, this returns the service result or an empty list rather than
            // null.
            return listNew;
        }

        /// <summary>
        /// The method to apply store printer related sync changes.
        /// </summary>
        /// <param name="listRecord">is the list of new/updated <see cref="Printer"/> entity which must be a part of sync.</param>
        /// <returns>returns the list of new <see cref="Printer"/> entity which is a part of cloud sync and insertion is needed to be based on.</returns>
        public async Task<List<Printer>> ApplyStorePrinterUpdates(List<Printer> listRecord)
        {
            List<Printer> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>()).Cast<Printer>().ToList();
            List<Printer> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>()).Cast<Printer>().ToList();

            if (listNew != null && listNew.Count > 0)
            {
                listNew = await printerService.AddOnSync(listNew);
            }
            if (listUpdated.Count > 0)
            {
                foreach (Printer printer in listUpdated)
                {
                    await printerService.UpdateOnSync(printer);
                }
            }

            // Returns the service result or an empty list, as with store taxes.
            return listNew;
        }

        #endregion Entity Update methods

        #endregion Cloud Helper methods
    }
}
