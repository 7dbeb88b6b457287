/*
 * Declares item modifier operations: paged listing, a Create that returns an ItemCollection list,
 * the modifiers for one item, validation of a choice that returns an int, CRUD with a user id on
 * every change, and sync members that return Desktop modifier and choice lists.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemModifierService
    {
        Task<ItemModifierViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<List<ItemCollection>> Create(int storeId);

        Task<List<ItemModifier>> GetAllByItem(int storeId, int id);

        /// <summary>
        /// The result is an int, not a bool, and this signature does not fix what its values mean;
        /// minChoice and maxChoice are passed as separate ints.
        /// </summary>
        Task<int> ValidateModifierChoice(int storeId, int itemId, string choiceName, string modifierName, int choiceType, int minChoice, int maxChoice);

        Task<RequestResponse> Insert(int storeId, int userId, ItemModifierModel Model);

        Task<ItemModifier> Get(int storeId, int id);

        /// <summary>
        /// Get and Edit have the same parameters and return type.
        /// </summary>
        Task<ItemModifier> Edit(int storeId, int id);

        Task<RequestResponse> Update(int storeId, int id, int userId, ItemModifier Model);

        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);

        Task<RequestResponse> Delete(int storeId, int userId, int id);

        /// <summary>
        /// FinalizeSync and ResetSync take no storeId, while both GetUpdates members do.
        /// </summary>
        ValueTask FinalizeSync();

        Task<RequestResponse> ResetSync();

        Task<List<Common.Entities.Desktop.ItemModifier>> GetUpdates(int storeId);

        Task<List<Common.Entities.Desktop.ItemModifierChoice>> GetUpdatesModifierChoices(int storeId);
    }
}
