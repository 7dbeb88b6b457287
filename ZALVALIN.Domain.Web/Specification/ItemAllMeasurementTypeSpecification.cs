/*
 * Builds filters that select one item's weight rows or size rows within one store, each class
 * passing the same kind of predicate to BaseSpecifcation.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;

public class ItemAllMeasurementTypeWeightSpecification : BaseSpecifcation<StoreItemMeasurementTypeWeight>
{

    public ItemAllMeasurementTypeWeightSpecification(int storeId, int itemId)
        : base(x =>
                x.StoreItem.storeId == storeId && x.itemId == itemId)
    { }

}
public class ItemAllMeasurementTypeSizeSpecification : BaseSpecifcation<StoreItemMeasurementTypeSize>
{

    public ItemAllMeasurementTypeSizeSpecification(int storeId, int itemId)
        : base(x =>
                x.StoreItem.storeId == storeId && x.itemId == itemId)
    { }

}
