/*
 * Declares no members, so it carries no discount data itself.
 */
namespace ZALVALIN.Domain.Desktop.Models.DTO
{
    public class SelectedDiscount
    {
    }
}
