/*
 * Upload contract around a settable FileModel. It can check the extension and a size limit in
 * megabytes and return a message, upload into a folder, or delete a file by path.
 */
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IUploadFile
    {
         FileModel fileModel { get; set; }
         bool Validate(string[] validFileExtensions, double validFileSizeInMB, out string message);
         Task<RequestResponse<FileResult>> Upload(string uploadFolder);
         Task<bool> DeleteFile(string filePath);
               
    }
}
