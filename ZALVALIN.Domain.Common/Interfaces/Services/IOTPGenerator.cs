/*
 * Contract that returns a one-time code as a string.
 */
namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IOTPGenerator
    {
       string GetOTP();
    }
}
