/*
 * Groups the authentication settings into one object: the JWT key, issuer, audience and lifetime,
 * the password key and lockout hours.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class AuthenticationRequestSettings
    {
        public string JWTEncryptionKey { get; set; }
        public string PasswordEncryptionKey { get; set; }
        public int AccountLockOutHours { get; set; }
        public int JWTValidMinutes { get; set; }
        public string JWTIssuer { get; set; }
        public string JWTAudience { get; set; }
    }
}
