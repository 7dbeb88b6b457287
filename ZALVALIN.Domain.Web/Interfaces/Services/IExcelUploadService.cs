/*
 * Declares an asynchronous read of a file path into a QuickSetupViewModel, an upload that returns
 * a RequestResponse of FileResult, and two settable instance properties.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Net.Http;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IExcelUploadService
    {
        Task<QuickSetupViewModel> ReadFile(int userId, string filePath);
        Task<RequestResponse<FileResult>> UploadFile(FileModel file);

        /// <summary>
        /// These are instance properties, so every caller that shares one implementation instance
        /// sees the same values.
        /// </summary>
        public bool isFileImported { get; set; }
        public string message { get; set; }
    }
}
