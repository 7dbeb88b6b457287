/*
 * Shared base for the measurement-type services. It holds the desktop unit of work, the item
 * service that resolves item ids during sync, and an optional factory that returns a mapper for a
 * MapperType. Subclasses store a mapper from that factory in mapperService before a mapped query.
 * They call GetItemScheduledUnitPrice to find price schedules active at a given weekday and time.
 */
using AutoMapper;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Services.Common;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;

namespace ZALVALIN.Services.Desktop
{
    public abstract class MTBaseService
    {
        protected readonly IUnitOfWorkDesktop unitOfWork;
        protected readonly Func<MapperType, IMapperService> dtoMapperResolver;
        protected IMapperService? mapperService;
        protected readonly ItemBaseService itemBaseService;

        public MTBaseService(IUnitOfWorkDesktop unitOfWork, ItemBaseService itemBaseService, Func<MapperType, IMapperService> dtoMapperResolver = null)
        {
            this.unitOfWork = unitOfWork;
            this.itemBaseService = itemBaseService;
            this.dtoMapperResolver = dtoMapperResolver;
        }

        /// <summary>
        /// Returns null, not an empty list, when the specification finds no rows, so callers test
        /// for both. A schedule matches when startTime &lt;= time &lt;= endTime, with both bounds
        /// inclusive. For example, a 09:00–17:00 schedule matches a time of exactly 17:00.
        /// </summary>
        protected async Task<List<ItemPriceSchedule>> GetItemScheduledUnitPrice(int itemId, int day, TimeSpan time, int? sizeId = null) 
        {
            ISpecification<ItemPriceSchedule> spec = new MenuItemScheduledUnitPriceSpecification(itemId, day, sizeId);
            var listPriceSchedule = await unitOfWork.itemPriceSchedulesRepository.Find(spec);
            List<ItemPriceSchedule>? listItem = null;
            if (listPriceSchedule.Count > 0)
            {
                listItem = listPriceSchedule.Where(x => x.startTime <= time && x.endTime >= time).ToList();
            }
            return listItem;
        }
    }
}
