/*
 * Sends JSON requests through one injected HttpClient and reads JSON answers back with Newtonsoft.
 * Every call goes through SendAsync, which adds a Bearer token when one is given and copies the
 * caller's headers. The typed calls pass the pending send to ReadAsync, which deserializes the
 * body and turns a connection failure into an unreachable-host answer. The Set...Header helpers
 * only write entries into a caller's dictionary, which the caller then hands to a request.
 * Relative endpoints resolve against apiBaseAddress.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// Json over http: the Desktop API's calls to the cloud and the stations' calls to the Desktop API
    /// </summary>
    public class HttpClientService : IHttpClientService
    {
        private readonly HttpClient httpClient;
        private readonly AppSettings appSettings;
        /// <summary>
        /// Reference loops are ignored on both write and read, so a member that points back into
        /// the graph is skipped instead of recursing.
        /// </summary>
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

        public HttpClientService(HttpClient httpClient, IOptions<AppSettings> appSettings)
        {
            this.httpClient = httpClient;
            this.appSettings = appSettings.Value;
        }

        public string apiBaseAddress
        {
            get => httpClient.BaseAddress?.ToString();
            // new Uri throws for a null or relative value, and HttpClient rejects a BaseAddress
            // change once it has sent its first request.
            set => httpClient.BaseAddress = new Uri(value);
        }

        public void SetCloudHeader(ref Dictionary<string, string> headerList)
        {
            // Entries are set through the indexer, so calling again overwrites the key instead of
            // throwing.
            headerList["RequestType"] = "Cloud";
        }

        public void SetClientHeader(ref Dictionary<string, string> headerList, string value)
        {
            // The header name comes from ClientSettings.HeaderKeyForStoreIdentity in the app
            // settings.
            headerList[appSettings.ClientSettings.HeaderKeyForStoreIdentity] = value;
        }

        public void SetConcurrentClientHeader(ref ConcurrentDictionary<string, string> headerList, string value)
        {
            headerList[appSettings.ClientSettings.HeaderKeyForStoreIdentity] = value;
        }

        public void SetClientModuleHeader(ref Dictionary<string, string> headerList, string storeId, string deviceId)
        {
            SetClientHeader(ref headerList, storeId);
            // DeviceId goes beside the store identity header set just above.
            headerList["DeviceId"] = deviceId;
        }

        public Task<HttpResponseMessage> GetItemAsync(string endPoint, string token = "")
        {
            // Returns the raw response without ReadAsync, so a connection failure is thrown to the
            // caller instead of being converted.
            return SendAsync(HttpMethod.Get, endPoint, null, token, null);
        }

        public Task<TResponse> GetItemAsync<TResponse>(string endPoint, string token = "")
        {
            return GetItemAsync<TResponse>(null, endPoint, token);
        }

        public async Task<TResponse> GetItemAsync<TResponse>(Dictionary<string, string> parameters, string endPoint, string token = "", Dictionary<string, string> headers = null)
        {
            if (parameters != null && parameters.Count > 0)
            {
                // Values are escaped and keys are not, and a null value becomes empty. For id 5
                // and searchText "a b", the endpoint gains ?id=5&searchText=a%20b.
                endPoint += "?" + string.Join("&", parameters.Select(x => $"{x.Key}={Uri.EscapeDataString(x.Value ?? string.Empty)}"));
            }

            // The send starts here but is awaited inside ReadAsync, so its connection errors are
            // caught there.
            return await ReadAsync<TResponse>(SendAsync(HttpMethod.Get, endPoint, null, token, headers));
        }

        public Task<HttpResponseMessage> GetFileAsync(string endPoint, string token = "", Dictionary<string, string> headerList = null)
        {
            return SendAsync(HttpMethod.Get, endPoint, null, token, headerList);
        }

        public Task<TResponse> PostItemAsync<TResponse, TRequest>(TRequest item, string url, string token = "")
        {
            return PostItemAsync<TResponse, TRequest>(item, null, url, token);
        }

        public async Task<TResponse> PostItemAsync<TResponse, TRequest>(TRequest item, Dictionary<string, string> headerList, string url, string token = "")
        {
            // The body is always sent as UTF-8 application/json, using the same loop settings as
            // reading.
            var content = new StringContent(JsonConvert.SerializeObject(item, jsonSettings), Encoding.UTF8, "application/json");
            return await ReadAsync<TResponse>(SendAsync(HttpMethod.Post, url, content, token, headerList));
        }

        public async Task<RequestResponse<TResponse>> PostFileAsync<TResponse>(FileModel item, Dictionary<string, string> headerList, string url, string token = "")
        {
            var content = new MultipartFormDataContent();
            // The form has two parts: id, which is empty when item.id is null, and file, streamed
            // with its original file name.
            content.Add(new StringContent(item.id ?? string.Empty), "id");
            content.Add(new StreamContent(item.file.OpenReadStream()), "file", item.file.FileName);
            return await ReadAsync<RequestResponse<TResponse>>(SendAsync(HttpMethod.Post, url, content, token, headerList));
        }

        private Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, HttpContent content, string token, Dictionary<string, string> headerList)
        {
            var request = new HttpRequestMessage(method, url) { Content = content };
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            foreach (var header in headerList ?? new Dictionary<string, string>())
            {
                // TryAddWithoutValidation skips format checks and returns false, dropping the
                // header, when it can't be added, such as a content header on the request.
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            return httpClient.SendAsync(request);
        }

        private static async Task<TResponse> ReadAsync<TResponse>(Task<HttpResponseMessage> sending)
        {
            try
            {
                // The body is deserialized whatever the status code, so an error answer reaches
                // the caller as TResponse. Exceptions other than HttpRequestException, such as
                // malformed JSON, propagate.
                return JsonConvert.DeserializeObject<TResponse>(await (await sending).Content.ReadAsStringAsync(), jsonSettings);
            }
            catch (HttpRequestException ex)
            {
                // an unreachable host: the error code that ResponseHandler reads to open the reset-server screen; an answer without one stays empty
                var unreachable = JsonConvert.SerializeObject(new { status = false, errorCode = (int)AppErrorCode.UnReachableHost, message = ex.Message });
                // GetProperty matches a public property named exactly errorCode; without one the
                // caller gets default, which is null for reference types.
                return typeof(TResponse).GetProperty("errorCode") == null ? default : JsonConvert.DeserializeObject<TResponse>(unreachable);
            }
        }
    }
}
