/*
 * Declares the printer operations for one store: bulk add of StorePrinter rows, pick lists,
 * view-model reads, and insert, update, status and delete calls answered with RequestResponse.
 * Store-scoped calls take storeId, and write calls also take the acting userId.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPrinterService
    {
        Task Add(List<StorePrinter> printers);
        Task<List<ItemCollection>> GetColletion(int storeId);
        Task<List<StorePrinter>> GetAllPrinter(int storeId);
        Task<PrinterViewModel> GetAll(int storeId);
        Task<PrinterViewModel> Get(int storeId, int id);
        /// <summary>
        /// Insert and Update take the Models.Printer form type, while the sync calls return Printer
        /// records.
        /// </summary>
        Task<RequestResponse> Insert(int storeId, int userId, Models.Printer Model);
        Task<RequestResponse> Update(int storeId, int userId, Models.Printer Model);
        Task<RequestResponse> UpdateStatus(int storeId, int id, int userId);
        Task<RequestResponse> Delete(int storeId, int id, int userId);

        Task<List<ItemCollection>> GetAllModuleStationCollection(int storeId);
        /// <summary>
        /// To get list of printers to sync
        /// </summary>
        Task<List<Printer>> GetPrintersToSyncClient(int storeId);
        /// <summary>
        /// Unlike the sync reads, FinalizeSync and ResetSync take no storeId.
        /// </summary>
        ValueTask FinalizeSync();

        Task<RequestResponse> ResetSync();

        Task<List<Printer>> GetUpdates(int storeId);
    }
}
