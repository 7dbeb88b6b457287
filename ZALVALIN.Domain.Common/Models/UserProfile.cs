/*
 * Profile data for a user, all stored as strings: name parts, email, phone, free-form additional
 * info and a photo value.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class UserProfile
    {
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string additionalInfo { get; set; }
        public string photo { get; set; }
    }
}
