/*
 * Declares staff authentication by store and passcode, which returns a RequestResponse, plus a
 * synchronous lookup of one claim type's value from a token string.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using System.Security.Claims;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IAuthenticationStaffService
    {
        Task<RequestResponse> Authenticate(int storeId, string passCode);
        string GetClaim(string token, string claimType);
    }
}
