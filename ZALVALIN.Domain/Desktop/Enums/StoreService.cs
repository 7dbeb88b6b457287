/*
 * Numbers the four store services from 1: dine-in, take-out, drive-thru, delivery.
 */
namespace ZALVALIN.Domain.Desktop.Enums
{
    public enum StoreService
    {
        DineIn = 1,
        TakeOut = 2,
        DriveThru = 3,
        Delivery = 4
    }
}
