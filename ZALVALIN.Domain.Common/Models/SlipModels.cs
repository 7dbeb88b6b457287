/*
 * Numbered kinds of slip, from a new or updated one through resend and preprint to settle and
 * void.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public enum SlipType
    {
        New = 1,
        Update = 2,
        ReSend = 3,
        PrePrint = 4,
        Settle =5,
        Void = 6
    }
}
