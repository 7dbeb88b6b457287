/*
 * Starts the desktop API in memory with WebApplicationFactory and checks a menu request twice:
 * refused with 401 when it has no station headers, and answered successfully when it carries all
 * three.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json;
using ZALVALIN.Desktop.Api;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Tests.DesktopApi
{
    public class DesktopApiStartTests
    {
        [Fact]
        public async Task A_request_without_station_headers_is_refused_and_one_with_them_is_answered()
        {
            // The factory builds the host from Program's startup, so the middleware and
            // controllers run as in the real API.
            using var factory = new WebApplicationFactory<Program>();
            var client = factory.CreateClient();

            var refused = await client.GetAsync("api/Menu/GetMenuGroups");
            Assert.Equal(401, (int)refused.StatusCode);
            // The body must match this text exactly, including its spelling.
            Assert.Equal("Unautorized Access!", await refused.Content.ReadAsStringAsync());

            var request = new HttpRequestMessage(HttpMethod.Get, "api/Menu/GetMenuGroups");
            // These three station headers must all be present for the request to get past the
            // refusal.
            request.Headers.Add("RequestType", "Station");
            request.Headers.Add("StationId", "1");
            request.Headers.Add("StationSyncId", "station-1");
            // The reply body is a RequestResponse in JSON.
            var answer = JsonConvert.DeserializeObject<RequestResponse>(await (await client.SendAsync(request)).Content.ReadAsStringAsync());
            Assert.True(answer.status);
            Assert.Equal("Menu Group Fetched Successfully", answer.message);
        }
    }
}
