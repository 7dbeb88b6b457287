/*
 * Downloads a file over HTTP and writes it to a local folder, undoing any content encoding on the
 * way. Both public DownloadFile overloads build a header dictionary through the HTTP client
 * service, one with store and module values and one with the store value only, then hand off to
 * the private Download. Download makes sure the folder exists and fetches the URL. Only on a 200
 * OK status does it pass the body to SaveFile, which decompresses it with the injected
 * decompressor and writes the bytes to disk. The result is true only when the response was OK and
 * the write finished.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;
using System.Linq;

namespace ZALVALIN.Services.Desktop
{
    public class DownloadService : IDownloadService
    {
        private readonly IHttpClientService httpService;
        private readonly IDecompressor decompressorService;

        public DownloadService(IHttpClientService httpService,
            IDecompressor decompressorService)
        {
            this.httpService = httpService;
            this.decompressorService = decompressorService;
        }
        /// <summary>
        /// Any status other than 200 OK, such as 404 or even 206, returns false without writing a
        /// file; there is no try/catch, so an exception while fetching or saving propagates to the
        /// caller instead of becoming false.
        /// </summary>
        private async Task<bool> Download(string downloadLocation,
            string downloadUrl, string fileName,
            Dictionary<string, string> headerList = null, string access_token = "")
        {
            bool isDownloaded = false;
            bool isSaved = false;

            CreateDownloadDirectory(downloadLocation);
            // The folder is created before the file name is appended, so the directory itself is
            // created rather than a path ending in the file name; from here on downloadLocation
            // names the target file.
            downloadLocation = Path.Combine(downloadLocation, fileName);

            HttpResponseMessage response = await httpService.GetFileAsync(downloadUrl, access_token, headerList);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                isDownloaded = true;
                isSaved = await SaveFile(response.Content, downloadLocation);
            }
            return isDownloaded && isSaved;
        }

        public async Task<bool> DownloadFile(string storeId, string moduleId, string downloadLocation, string downloadUrl, string fileName, string access_token = "")
        {
            var headerList = new Dictionary<string, string>();
            // The dictionary is passed by ref so the HTTP service can fill it, or swap it for
            // another instance, before the request is sent.
            httpService.SetClientModuleHeader(ref headerList, storeId, moduleId);
            return await Download(downloadLocation, downloadUrl, fileName, headerList, access_token);

        }
        public async Task<bool> DownloadFile(string storeId, string downloadLocation, string downloadUrl, string fileName, string access_token = "")
        {
            var headerList = new Dictionary<string, string>();
            httpService.SetClientHeader(ref headerList, storeId);
            return await Download(downloadLocation, downloadUrl, fileName, headerList, access_token);
        }

        /// <summary>
        /// An empty or whitespace folder skips creation, so the file name stays relative and
        /// resolves against the process's current directory.
        /// </summary>
        private void CreateDownloadDirectory(string downloadFolder)
        {
            if (!string.IsNullOrWhiteSpace(downloadFolder))
            {
                if (!Directory.Exists(downloadFolder))
                {
                    Directory.CreateDirectory(downloadFolder);
                }
            }
        }
        private async Task<bool> SaveFile(HttpContent ImageContent, string fileLocation)
        {
            bool isSaved = false;
            // Only the first Content-Encoding value is passed on; with no such header
            // contentEncoding is null, and how that is handled is left to the decompressor.
            string contentEncoding = ImageContent.Headers.ContentEncoding.FirstOrDefault();
            await using (var ms = (MemoryStream)await ImageContent.ReadAsStreamAsync())
            {
                var data = await decompressorService.DecompressorFile(contentEncoding, ms);
                await using (var msFile = new MemoryStream(data))
                {
                    // File.Create overwrites any existing file at the same path.
                    await using (var fs = File.Create(fileLocation))
                    {
                        // Rewinds to the start so the whole decompressed buffer is copied into the
                        // file.
                        msFile.Seek(0, SeekOrigin.Begin);
                        msFile.CopyTo(fs);
                        isSaved = true;
                    }
                }
            }
            return isSaved;
        }
    }
}
