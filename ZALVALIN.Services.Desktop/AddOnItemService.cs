/*
 * Provides item sizes by delegating to the measurement service chosen for the requested
 * measurement type.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Desktop.Interfaces.Services;

namespace ZALVALIN.Services.Desktop
{
    public class AddOnItemService : ItemService
    {
        public AddOnItemService(IUnitOfWorkDesktop unitOfWork, Func<enumMeasurementType, IMeasurementService> measurementTypeResolver, IMenuGroupService menuGroupService) : base(unitOfWork, measurementTypeResolver, menuGroupService)
        {
        }

        /// <summary>
        /// Resolves the service through the base class's measurementTypeResolver on every call and
        /// returns its task directly, passing on only itemId.
        /// </summary>
        public override Task<List<ItemSize>> GetSize(int itemId, enumMeasurementType measurementType)
        {
            IMeasurementService service = measurementTypeResolver(measurementType);
            return service.GetSize(itemId);
        }
    }
}
