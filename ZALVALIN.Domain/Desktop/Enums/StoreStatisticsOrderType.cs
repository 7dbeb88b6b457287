/*
 * Uses the same 1 to 4 values as StoreService, with TakeAway at TakeOut's 2, and adds AllOrders as
 * 0.
 */
namespace ZALVALIN.Domain.Desktop.Enums
{
    public enum StoreStatisticsOrderType
    {
        AllOrders = 0,
        DineIn = 1,
        TakeAway = 2,
        DriveThru = 3,
        Delivery = 4
    }
}
