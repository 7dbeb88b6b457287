/*
 * Declares a file download to a local location from a URL. An overload adds a module id, and
 * access_token defaults to an empty string.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IDownloadService 
    {
        Task<bool> DownloadFile(string storeId, string downloadLocation, string downloadUrl, string fileName, string access_token="");
        Task<bool> DownloadFile(string storeId, string moduleId, string downloadLocation, string downloadUrl, string fileName, string access_token = "");
    }
}
