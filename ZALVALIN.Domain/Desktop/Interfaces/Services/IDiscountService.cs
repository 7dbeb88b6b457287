/*
 * Declares discount reads for a staff member, split into order-level and item-level lists, plus
 * sync methods for discounts and their access levels. Here GetBySyncId takes an int, and access
 * levels are found by a discount id and an access id.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IDiscountService
    {
        Task<List<Discount>> GetOrderDiscount(int staffAccessId);
        Task<List<Discount>> GetItemDiscount(int staffAccessId);
        Task<Discount> GetBySyncId(int id);
        Task UpdateOnSync(Discount item);
        Task<List<Discount>> AddOnSync(List<Discount> item);


        Task<DiscountAccessLevel> GetDiscountAccessLevelBySyncId(int discountId, int accessId);
        Task UpdateDiscountAccessOnSync(DiscountAccessLevel item);
        Task AddDiscountAccessOnSync(List<DiscountAccessLevel> item, List<Discount> listNew);
    }
}
