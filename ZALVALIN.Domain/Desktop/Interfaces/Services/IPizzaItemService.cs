/*
 * Declares pizza lookup by sync id and sync-time add and update. AddOnSync and UpdateOnSync also
 * receive the items and pizza sizes created in the same sync, and GetIdOnSync takes the list of
 * new pizzas.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services;

public interface IPizzaItemService
{
    Task<List<ItemSize>> GetPizzaToppingsSize(int itemId, int toppingsId, enumMeasurementType measurementType);

    Task<Pizza> GetBySyncId(string syncId);

    Task<int> GetIdOnSync(string syncId, List<Pizza> listNew);

    Task<List<Pizza>> AddOnSync(List<Pizza> listItem, List<Item> listNewItem, List<PizzaSize> listNewPizzaSize);

    Task UpdateOnSync(Pizza item, List<Item> listNewItem, List<PizzaSize> listNewPizzaSize);
}
