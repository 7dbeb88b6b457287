/*
 * Declares image uploads that each take a FileModel and return a RequestResponse of FileResult,
 * plus a lookup that resolves an image name against a root directory and returns an ImageDownload.
 */
using ZALVALIN.Domain.Common.Models;
using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IImageUploadService
    {
        Task<RequestResponse<FileResult>> UploadItemGroupImage(FileModel file, int storeId, int userId);

        Task<RequestResponse<FileResult>> UploadItemImage(FileModel file, int storeId, int userId);

        /// <summary>
        /// The logo upload takes no store or user id; the name of the existing file is passed
        /// alongside the new one.
        /// </summary>
        Task<RequestResponse<FileResult>> UploadStoreLogo(FileModel model, string existingfile);

        Task<RequestResponse<FileResult>> UploadStaffPicture(FileModel model, int storeId, int userId);

        /// <summary>
        /// imageType is a plain int, so its allowed values are not checked by this signature.
        /// </summary>
        Task<ImageDownload> GetImagePhysicalLocation(string imageName, string rootDirectory, int imageType);
    }
}
