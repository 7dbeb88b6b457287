/*
 * Base for item services whose pricing depends on the measurement type. Subclasses supply GetSize.
 * GetUnitPrice picks an IMeasurementService for the type through the injected resolver and returns
 * that service's price for the item and optional size.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Services.Desktop
{
    public abstract class ItemService : ItemBaseService, IItemService
    {
        protected Func<enumMeasurementType, IMeasurementService> measurementTypeResolver;

        public abstract Task<List<ItemSize>> GetSize(int itemId, enumMeasurementType measurementType);

        public ItemService(IUnitOfWorkDesktop unitOfWork,
            Func<enumMeasurementType, IMeasurementService> measurementTypeResolver,
            IMenuGroupService menuGroupService)
            : base(unitOfWork, menuGroupService)
        {
            this.measurementTypeResolver = measurementTypeResolver;
        }

        /// <summary>
        /// sizeId is passed through unchanged, including null, and how a missing size is priced is
        /// left to the resolved service.
        /// </summary>
        public async Task<decimal> GetUnitPrice(int itemId, enumMeasurementType measurementType, int? sizeId)
        {
            IMeasurementService measurementService = this.measurementTypeResolver.Invoke(measurementType);
            return await measurementService.GetItemUnitPrice(itemId, sizeId);
        }
    }
}
