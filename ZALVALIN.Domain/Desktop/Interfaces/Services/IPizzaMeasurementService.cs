/*
 * Declares one query that returns topping size options for a topping and a pizza size.
 */
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IPizzaMeasurementService
{
    Task<List<ItemSize>> GetToppingsSize(int toppingsId, int pizzaSizeId);
}
