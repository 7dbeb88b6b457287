/*
 * Request header names and header values that mark a request as coming from a store or from the
 * cloud, plus identity header names, a cloud identity value and an encryption key.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class StoreSettings
    {
        public string HeaderKeyForRequestType { get; set; }
        public string HeaderValueForRequestTypeStore { get; set; }
        public string HeaderValueForRequestTypeCloud { get; set; }
        public string HeaderKeyForIdentity { get; set; }
        public string HeaderKeyForModuleIdentity { get; set; }
        public string HeaderValueForCloudIdentity { get; set; }
        public string EncryptionKey { get; set; }
    }
}
