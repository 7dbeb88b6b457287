using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Services;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Services.Common;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Services.Desktop
{
    public partial class MTPizzaService : MTBaseService, IMeasurementService, IPizzaMeasurementService
    {
        public MTPizzaService(IUnitOfWorkDesktop unitOfWork, Func<MapperType, IMapperService> dtoMapperResolver, ItemBaseService itemBaseService) 
            : base(unitOfWork, itemBaseService, dtoMapperResolver)
        {
        }

        public Task<List<ItemSize>> GetSize(int itemId)
        {
            mapperService = dtoMapperResolver(MapperType.MeasurementPizza);
            var t = new PizzaSizeSpecification(itemId);
            return unitOfWork.pizzaRepository.Find<ItemSize>(mapperService.Map(), null, t);
        }
        public Task<List<ItemSize>> GetToppingsSize(int toppingsId, int pizzaSizeId)
        {
            mapperService = dtoMapperResolver(MapperType.Toppings);
            var t = new PizzaToppingsSizeSpecification(toppingsId, pizzaSizeId);
            return unitOfWork.toppingsSizeRepository.Find<ItemSize>(mapperService.Map(), null, t);
        }

        public async Task<decimal> GetItemUnitPrice(int itemId, int? sizeId = null)
        {
            int day = (int)DateTime.Now.DayOfWeek;
            TimeSpan time = DateTime.Now.TimeOfDay;
            var unitPrice = 0.00M;
            var listPriceSchedule = await GetItemScheduledUnitPrice(itemId, day, time, sizeId);

            if (listPriceSchedule == null || listPriceSchedule.Count == 0)
            {
                var spec = new MenuItemPizzaUnitPriceSpecification(itemId, sizeId.Value);
                var price = await unitOfWork.pizzaRepository.FirstOrDefault(spec);
                if (price is not null)
                {
                    unitPrice = price.BasePrice;
                }
            }
            else unitPrice = listPriceSchedule.First().unitPrice.Value;
            return unitPrice;
        }
    }
}
