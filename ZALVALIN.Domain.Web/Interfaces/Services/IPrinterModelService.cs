/*
 * Printer model management for a store: listing, lookup, insert and update with the acting user
 * id, and status change and delete without one.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPrinterModelService
    {
        Task<PrinterModelViewModel> GetAll(int storeId);
        Task<PrinterModelViewModel> Get(int storeId, int id);
        Task<RequestResponse> Insert(int storeId, int userId, PrinterModel Model);
        Task<RequestResponse> Update(int storeId, int userId, PrinterModel Model);
        /// <summary>
        /// Neither this nor Delete takes a userId, unlike Insert and Update.
        /// </summary>
        Task<RequestResponse> UpdateStatus(int storeId, int id);
        Task<RequestResponse> Delete(int storeId, int id);
    }
}
