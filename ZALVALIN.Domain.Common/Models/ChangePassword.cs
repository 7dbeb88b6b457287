/*
 * Password change request: the account email, the old password, and the new password given twice.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class ChangePassword
    {
        public string email { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }

        public string confirmPassword { get; set; }
    }
}
