/*
 * Declares no members, so implementing it requires nothing and exposes nothing.
 */
namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface INotificationService
    {
    }
}
