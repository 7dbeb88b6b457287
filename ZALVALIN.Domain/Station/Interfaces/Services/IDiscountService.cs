/*
 * Fetches order-level and item-level discount entities. It also splits a list of Desktop Discount
 * models into percentage discounts and amount discounts.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface IDiscountService
    {
        Task<RequestResponse<List<Common.Entities.Desktop.Discount>>> GetOrderDiscount();
        Task<RequestResponse<List<Common.Entities.Desktop.Discount>>> GetItemDiscount();
        List<Discount> GetPercentageDiscount(List<Discount> listDiscount);
        List<Discount> GetAmountDiscount(List<Discount> listDiscount);
    }
}
