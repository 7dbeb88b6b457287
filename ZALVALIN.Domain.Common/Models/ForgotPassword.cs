/*
 * Password reset request with the account email and an origin string.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class ForgotPassword
    {
        public string email { get; set; }
        public string origin { get; set; }
    }
}
