/*
 * Describes a staff member for display, with name, photo and login status.
 */
namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class StaffUserViewModel
    {
        /// <summary>
        /// Id is a string here, unlike the int id on the authentication response.
        /// </summary>
        public string Id { get; set; }
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string? Photo { get; set; }

        public bool IsLogin { get; set; }

        public string? LogInOn { get; set; }

        public string? LogInStation { get; set; }
    }
}
