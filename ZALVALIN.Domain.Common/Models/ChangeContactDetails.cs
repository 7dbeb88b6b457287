/*
 * Request to replace an account's email and phone, identified by its current email, with an OTP.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class ChangeContactDetails
    {
        public string currentEmail { get; set; }
        public string newEmail { get; set; }
        public string newPhone { get; set; }
        public string OTP { get; set; }
    }
}
