/*
 * Declares helpers that read upload rules out of a given Settings list: allowed extensions, upload
 * folder, size limit, default image and background. It also builds file URLs and locations, and
 * loads the Settings list for each upload area.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ISettingService
    {
        String[] GetFileValidExtensions(List<Settings> listItem);

        String GetFileUploadLocation(List<Settings> listItem);

        /// <summary>
        /// The size limit comes back as a string in megabytes, not as a number.
        /// </summary>
        String GetFileValidSizeInMB(List<Settings> listItem);

        String GetDefaultImage(List<Settings> listItem);

        String GetBackgroud(List<Settings> settings);

        String GetFileUrl(String uploadFolderPath, String fileName);

        String GetFileLocation(String uploadPath, String fileName);

        Task<List<Settings>> GetQuickSetupExcelSettings();
        Task<List<Settings>> GetItemImageSettings();
        Task<List<Settings>> GetItemGroupSettings();

        Task<List<Settings>> GetStoreLogoSettings();

        Task<List<Settings>> GetStaffProfilePicSettings();
    }
}
