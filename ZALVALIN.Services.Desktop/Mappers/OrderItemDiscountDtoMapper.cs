/*
 * Converts an OrderItemDiscount into the same desktop Discount model used for order-level
 * discounts. It keeps the OrderItemId so the result stays tied to its line item. The configuration
 * is rebuilt each time Map is called.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using Discount = ZALVALIN.Domain.Desktop.Models.Discount;
namespace ZALVALIN.Services.Desktop.Mappers
{
    public class OrderItemDiscountDtoMapper : MapperService, IMapperService
    {
        /// <summary>
        /// Only forwards its dependencies to MapperService, and the mapping reads neither of them.
        /// </summary>
        public OrderItemDiscountDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }
        public MapperConfiguration Map()
        {
            // Unlike the order-level mapping, this one sets no Name or DisplayName explicitly.
            // Those members are left to AutoMapper's same-name matching against OrderItemDiscount.
            var config = new MapperConfiguration(cfg =>
                                   cfg.CreateMap<OrderItemDiscount, Discount>().
                                   ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DiscountId)).
                                   ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.DiscountSyncId)).
                                   ForMember(dest => dest.Rate, opt => opt.MapFrom(src => src.Rate)).
                                   ForMember(dest => dest.RateTypeId, opt => opt.MapFrom(src => src.RateTypeId)).
                                   ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Amount)).
                                   ForMember(dest => dest.Rate, opt => opt.MapFrom(src => src.Rate)).
                                   ForMember(dest => dest.OrderItemId, opt => opt.MapFrom(src => src.OrderItemId)).
                                   ForMember(dest => dest.IsSelected, opt => opt.MapFrom(src => true))
                        );
            return config;
        }
    }
}
