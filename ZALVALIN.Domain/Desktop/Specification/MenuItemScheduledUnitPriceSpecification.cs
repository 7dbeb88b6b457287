/*
 * Finds active scheduled price rows for an item on a given day id and size.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemScheduledUnitPriceSpecification : BaseSpecifcation<ItemPriceSchedule>
    {
        /// <summary>
        /// Under C# nullable equality, a null sizeId matches rows whose SizeId is null.
        /// </summary>
        public MenuItemScheduledUnitPriceSpecification(int itemId, int day, int? sizeId) : base(x => x.itemId == itemId && x.SizeId == sizeId
         && x.dayId == day && x.IsActive == true
         )
        { }
    }
}
