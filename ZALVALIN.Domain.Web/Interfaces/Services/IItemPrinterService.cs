/*
 * Declares item printer assignment: a list scoped by store and item, a synchronous Insert and
 * Update that take a StoreItem by ref together with ItemCollection printer lists, deactivate and
 * delete by item, a synchronous comparison, and sync members that return Desktop ItemPrinter
 * updates.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemPrinterService
    {
        Task<List<ItemCollection>> GetAll(int storeId, int itemId);

        void Insert(ref StoreItem item, List<ItemCollection> listPrinter);

        Task DeActivate(int storeId, int itemId);

        Task Delete(int storeId, int itemId);

        /// <summary>
        /// IsEqual reports through both its bool result and the out list of four-value tuples.
        /// </summary>
        bool IsEqual(int itemId, int createdBy, DateTime createdOn, List<ItemCollection> listModel, List<StoreItemPrinter> listExisting, out List<Tuple<int, string, string, string>> difference);

        void Update(ref StoreItem item, int createdBy, DateTime createdOn, List<ItemCollection> listModel);

        /// <summary>
        /// FinalizeSync and ResetSync take no storeId, unlike GetUpdates.
        /// </summary>
        ValueTask FinalizeSync();

        Task<RequestResponse> ResetSync();

        Task<List<ItemPrinter>> GetUpdates(int storeId);
    }
}
