using ZALVALIN.Domain.Common.Interfaces.Services;
using System.Security.Cryptography;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// Six-digit one-time password for contact detail updates
    /// </summary>
    public class OTPGenerator : IOTPGenerator
    {
        public string GetOTP()
        {
            // The upper bound is exclusive, so the value is always 100000–999999: six digits with
            // no leading zero.
            return RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
        }
    }
}
