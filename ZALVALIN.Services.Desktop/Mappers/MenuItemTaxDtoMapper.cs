/*
 * Builds an AutoMapper configuration that turns an item's tax link into an OrderItemTax. The tax's
 * id, sync id and display order come from the linked StoreTax, and the rate type comes from the
 * ItemTax itself.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using OrderItemTax = ZALVALIN.Domain.Desktop.Models.OrderItemTax;
namespace ZALVALIN.Services.Desktop.Mappers
{
    public class MenuItemTaxDtoMapper : MapperService, IMapperService
    {
        /// <summary>
        /// Only forwards its dependencies to MapperService, and Map reads neither of them.
        /// </summary>
        public MenuItemTaxDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }
        public MapperConfiguration Map()
        {
            // Only these four members are configured explicitly, and other destination members
            // follow AutoMapper's same-name matching. RateType reads taxRateTypeId on the
            // item-level record rather than on StoreTax.
            var config = new MapperConfiguration(cfg =>
                                   cfg.CreateMap<ItemTax, OrderItemTax>().
                                   ForMember(dest => dest.TaxId, opt => opt.MapFrom(src => src.StoreTax.Id)).
                                   ForMember(dest => dest.TaxSyncId, opt => opt.MapFrom(src => src.StoreTax.SyncId)).
                                   ForMember(dest => dest.RateType, opt => opt.MapFrom(src => src.taxRateTypeId)).
                                   ForMember(dest => dest.displayOrder, opt => opt.MapFrom(src => src.StoreTax.DisplayOrder))

                        );
            return config;
        }
    }
}
