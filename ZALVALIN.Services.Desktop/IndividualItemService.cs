/*
 * Item service whose GetSize picks the measurement service for the given measurement type through
 * the injected resolver, then returns that service's sizes for the item id. The resolver is called
 * on every request, and the task is returned without awaiting.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class IndividualItemService : ItemService
    {
        public IndividualItemService(IUnitOfWorkDesktop unitOfWork, Func<enumMeasurementType, IMeasurementService> measurementTypeResolver,
            IMenuGroupService menuGroupService) : base(unitOfWork, measurementTypeResolver, menuGroupService)
        {
        }

        public override Task<List<ItemSize>> GetSize(int itemId, enumMeasurementType measurementType)
        {
            var service = measurementTypeResolver(measurementType);
            return service.GetSize(itemId);
        }
    }
}
