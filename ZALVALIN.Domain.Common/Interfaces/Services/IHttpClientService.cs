/*
 * HTTP client contract over a settable base address. The header setters fill a dictionary the
 * caller passes by ref. The GET, file GET, POST and file POST calls then send to an endpoint, with
 * a token that defaults to an empty string and optional headers.
 */
using ZALVALIN.Domain.Common.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IHttpClientService
    {
        string apiBaseAddress { get; set; }

        void SetCloudHeader(ref Dictionary<string, string> headerList);
        void SetClientHeader(ref Dictionary<string, string> headerList, string value);
        /// <summary>
        /// This variant fills a ConcurrentDictionary instead, for a header set that other threads
        /// may touch.
        /// </summary>
        void SetConcurrentClientHeader(ref ConcurrentDictionary<string, string> headerList, string value);
        void SetClientModuleHeader(ref Dictionary<string, string> headerList, string storeId, string deviceId);

        Task<HttpResponseMessage> GetItemAsync(string endPoint, string token = "");
        Task<TResponse> GetItemAsync<TResponse>(string endPoint, string token = "");
        Task<TResponse> GetItemAsync<TResponse>(Dictionary<string, string> parameters, string endPoint, string token = "", System.Collections.Generic.Dictionary<string, string> headers = null);
        Task<HttpResponseMessage> GetFileAsync(string endPoint, string token = "", System.Collections.Generic.Dictionary<string, string> headerList = null);
        Task<TResponse> PostItemAsync<TResponse, TRequest>(TRequest item, string url, string token = "");
        Task<TResponse> PostItemAsync<TResponse, TRequest>(TRequest item, Dictionary<string, string> headerList, string url, string token = "");
        /// <summary>
        /// Unlike the other POST calls, the file upload returns a RequestResponse wrapper around
        /// TResponse rather than a bare TResponse.
        /// </summary>
        Task<RequestResponse<TResponse>> PostFileAsync<TResponse>(FileModel item, Dictionary<string, string> headerList, string url, string token = "");
        
    }

}
