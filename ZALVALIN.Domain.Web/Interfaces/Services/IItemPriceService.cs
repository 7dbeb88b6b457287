/*
 * Declares item price detail handling: a synchronous Insert and Update that act on a StoreItem
 * passed by ref with one decimal unit price, asynchronous deactivate and delete calls, and a
 * synchronous comparison of a new price against the existing StoreItemPriceDetail rows.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemPriceService
    {
        void Insert(ref StoreItem item, decimal unitPrice);

        /// <summary>
        /// Of the deactivate and delete calls, only DeleteItemExistingPriceDetails also takes a
        /// storeId.
        /// </summary>
        Task DeActivateItemExistingPriceDetails(int itemId);

        Task Delete(int itemId);

        Task DeleteItemExistingPriceDetails(int storeId, int itemId);

        bool IsEqual(int itemId, int createdBy, DateTime createdOn, decimal newUnitPrice, List<StoreItemPriceDetail> listExisting, out List<Tuple<int, string, string, string>> difference);

        void Update(ref StoreItem item, int createdBy, DateTime createdOn, decimal newUnitPrice);
    }
}
