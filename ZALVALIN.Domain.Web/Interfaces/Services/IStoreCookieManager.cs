/*
 * Declares create, check, read and remove operations for one cookie that holds a store name.
 */
using Microsoft.AspNetCore.Http;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IStoreCookieManager
    {
        void RemoveStoreCookie();

        bool hasStoreCookie();

        string GetStoreCookie();

        void CreateStoreCookie(string storeName);
    }
}
