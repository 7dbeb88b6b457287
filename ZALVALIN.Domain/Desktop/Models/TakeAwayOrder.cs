/*
 * A BaseOrder that adds customer details and a walk-in flag.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class TakeAwayOrder : BaseOrder
    {
        public CustomerInfo CustomerInfo { get; set; }
        public bool IsWalkIn { get; set; }
    }
}
