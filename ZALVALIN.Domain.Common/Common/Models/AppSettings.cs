/*
 * Holds application configuration: JWT key, issuer, audience and lifetime, a password encryption
 * key, lockout hours, cloud and API URLs, store logo and image folders, a default page size, an
 * environment name, and nested client settings for a store identity header key and an encryption
 * key.
 */
using System;

namespace ZALVALIN.Common.Models
{
    public class AppSettings
    {
        public string JWTEncryptionKey { get; set; }
        public int JWTValidMinutes { get; set; }
        public string PasswordEncryptionKey { get; set; }
        public string JWTIssuer { get; set; }
        public string JWTAudience { get; set; }
        public int AccountLockOutHours { get; set; }
        public string cloudApiBaseUrl { get; set; }
        public string cloudWebsiteUrl { get; set; }
        public string storeLogoFolder { get; set; }
        public string storeDefaultLogoFolder { get; set; }
        public string storeDefaultLogoImage { get; set; }
        public string gmailEmailId { get; set; }
        public Settings ClientSettings { get; set; }
        public string ApiUrl { get; set; }
        public int DefaultPageSize { get; set; }
        public string ImagesPhysicalFolder { get; set; }
        public string Environment { get; set; }
        public string desktopApiUrl { get; set; }
        /// <summary>
        /// Nested, so it is a separate type from ZALVALIN.Domain.Common.Models.Settings, which
        /// holds a name and value pair.
        /// </summary>
        public class Settings
        {
            public string HeaderKeyForStoreIdentity { get; set; }
            public string EncryptionKey { get; set; }
        }
    }
}
