/*
 * Carries a single Name string.
 */
namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class UserViewModel
    {
        public string Name { get; set; }
    }
}
