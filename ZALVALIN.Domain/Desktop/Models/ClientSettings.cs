/*
 * Declares no members, so an instance holds no settings values.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class ClientSettings
    {
    }
}
