/*
 * Manages the tax links of a store item: reading them by item id, writing them onto a StoreItem,
 * comparing model rows with stored rows, and sync calls that return desktop ItemTax rows per
 * store.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemTaxService
    {
        Task<List<ItemCollection>> GetAll(int itemId);
        /// <summary>
        /// item is passed by ref, so the caller must pass a variable, not a property, and the
        /// implementation may replace the caller's reference.
        /// </summary>
        void Insert(ref StoreItem item, List<ItemCollection> listTax);
        Task DeActivate(int itemId);
        Task Delete(int itemId);

        /// <summary>
        /// Besides the bool result, hands back a list of int and three-string tuples through the
        /// out parameter, which C# requires to be assigned on every normal return.
        /// </summary>
        bool IsEqual(int itemId, int createdBy, DateTime createdOn, List<ItemCollection> listModel, List<StoreItemTax> listExisting, out List<Tuple<int, string, string, string>> difference);
        void Update(ref StoreItem item, int createdBy, DateTime createdOn, List<ItemCollection> listModel);

        ValueTask FinalizeSync();
        Task<RequestResponse> ResetSync();
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.ItemTax>> GetUpdates(int storeId);
    }
}
