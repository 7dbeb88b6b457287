/*
 * Order-related enums with explicit numbers. All of them except enumPizzaToppingSizeType start at
 * 1, so their default value 0 names no member, while the topping enum defaults to NA. Renumbering
 * changes what existing integer values mean.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public enum enumOrderType
    {
        DineIn = 1,
        TakeAway = 2,
        DriveThru = 3,
        Delivery = 4
    }

    public enum enumOrderStatus
    {
        New = 1,
        Opened = 2,
        Pending = 3,
        Cooking = 4,
        Ready = 5,
        CompletedUnsettle = 6,
        Closed = 7,
        Paid = 8,
        Settled = 9,
        Void = 10
    }

    public enum enumPizzaCrustArea
    {
        WHOLE = 1,
        HALF_CRUST = 2,
        FULL_CRUST = 3
    }

    public enum enumPizzaToppingSizeType
    {
        NA = 0,
        Single = 1,
        Multiple = 2
    }

    public enum enumRateType
    {
        PERCENT = 1,
        VALUE = 2
    }
}
