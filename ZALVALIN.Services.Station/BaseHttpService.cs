/*
 * Base for the station's HTTP services: it builds request URLs as
 * {cloudApiBaseUrl}/{controller}/{action} and keeps one header dictionary per instance that
 * derived services send with each request. Callers choose the header set with SetCloudHeaders,
 * SetStationHeaders or SetAuthHeaders, and each of these replaces headerList with a new
 * dictionary. GetHeaders hands out that same reference, and StaffParam and ClearHeaders work on it
 * later. SetAPIBaseAddress rewrites the base URL on the settings object read at construction, so
 * it changes every endpoint SetEndPoint builds afterwards.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Station
{
    public abstract class BaseHttpService
    {
        protected IHttpClientService httpService;
        /// <summary>
        /// Null until a Set...Headers method runs, so GetHeaders, and any request made before then,
        /// gets null rather than an empty dictionary.
        /// </summary>
        protected Dictionary<string, string> headerList = null;
        protected Dictionary<string, string> param = null;
        protected RequestResponse response = null;
        protected string access_token = string.Empty;
        private readonly string controller = string.Empty;
        /// <summary>
        /// Settings object taken from the options monitor once, at construction; SetAPIBaseAddress
        /// writes its cloudApiBaseUrl and SetEndPoint reads it.
        /// </summary>
        private readonly AppSettings appSettings;
        /// <summary>
        /// Holds the configured cloudApiBaseUrl that SetAPIBaseAddress goes back to when it is
        /// given no usable address.
        /// </summary>
        private readonly AppSettings appSettingsOld;

        public BaseHttpService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appSettings, IOptions<AppSettings> appSettingsOld, string controller)
        {
            this.httpService = httpService;
            this.appSettings = appSettings.CurrentValue;
            this.appSettingsOld = appSettingsOld.Value;
            this.controller = controller;
        }
        /// <summary>
        /// sets cloud headers
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> SetCloudHeaders()
        {
            headerList = new Dictionary<string, string>();
            headerList.Add("RequestType", "Cloud");
            return headerList;
        }

        /// <summary>
        /// sets Station headers
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public Dictionary<string, string> SetStationHeaders(ModuleStation station)
        {
            headerList = new Dictionary<string, string>();
            // A null station, or an id of zero or below, leaves the new dictionary empty, and that
            // empty dictionary still replaces any earlier headers.
            if (station != null && station.id > 0)
            {
                headerList.Add("RequestType", "Station");               
                headerList.Add("StationId", station.id.ToString());                
                headerList.Add("StationSyncId", station.syncId);
            }
            return headerList;
        }

        /// <summary>
        /// sets Staff headers
        /// </summary>        
        /// <param name="station"></param>
        /// <param name="staff"></param>
        /// <returns></returns>
        public Dictionary<string, string> SetAuthHeaders(ModuleStation station, AuthenticateStaffResponseViewModel staff = null)
        {
            headerList = new Dictionary<string, string>();
            // Only staff is checked. With a valid staff the station fields are read next, so
            // station must then be non-null or those reads throw NullReferenceException; with no
            // staff, or an id <= 0, the dictionary stays empty.
            if (staff != null && staff.id > 0)
            {
                headerList.Add("RequestType", "Desktop");
                headerList.Add("StaffId", staff.id.ToString());
                headerList.Add("StaffSyncId", staff.syncId);
                headerList.Add("StationId", station.id.ToString());
                headerList.Add("StationSyncId", station.syncId);
                headerList.Add("StoreId", station.StoreId.ToString());
                headerList.Add("StoreSyncId", station.StoreSyncId);
            }
            return headerList;
        }

        public Dictionary<string, string> GetHeaders() => headerList;

        /// <summary>
        /// the logged in staff (StaffId of the auth headers) as the staffAccessId query parameter
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, string> StaffParam()
        {
            var parameters = new Dictionary<string, string>();
            // StaffId is only present after SetAuthHeaders ran with a valid staff. For example,
            // staff id 7 gives { staffAccessId: "7" }; otherwise the result is an empty
            // dictionary.
            if (headerList != null && headerList.TryGetValue("StaffId", out var staffId))
            {
                parameters.Add("staffAccessId", staffId);
            }
            return parameters;
        }

        public void ClearHeaders()
        {
            // Clears in place rather than replacing, so every holder of the reference from
            // GetHeaders, such as services that copied it, sees the emptied dictionary too.
            if (headerList != null && headerList.Count > 0)
            {
                headerList.Clear();
            }
        }

        /// <summary>
        /// sets the Base address. falls back to the originally configured cloudApiBaseUrl
        /// </summary>
        /// <param name="baseAddress"></param>
        /// <returns></returns>
        protected virtual string SetAPIBaseAddress(string baseAddress = null)
        {
            // Null, empty or whitespace input, for example "   ", restores the configured URL from
            // appSettingsOld.
            if (baseAddress is not null && !string.IsNullOrWhiteSpace(baseAddress))
            {
                appSettings.cloudApiBaseUrl = baseAddress;
            }
            else
            {
                appSettings.cloudApiBaseUrl = appSettingsOld.cloudApiBaseUrl;
            }

            return appSettings.cloudApiBaseUrl;
        }

        /// <summary>
        /// sets the End point...{cloudApiBaseUrl}/{controller}/{action}
        /// </summary>
        /// <param name="action">item after {controller}, the action...e.g {controller}/{action} ..... x/y</param>
        /// <param name="controller">specifies the controller </param>
        /// <returns></returns>
        protected virtual string SetEndPoint(string action, string? controller = null)
        {
            if (controller != null)
            {
                return $"{appSettings.cloudApiBaseUrl}/{controller}/{action}";
            }
            else
            {
                return $"{appSettings.cloudApiBaseUrl}/{this.controller}/{action}";
            }
        }
    }
}
