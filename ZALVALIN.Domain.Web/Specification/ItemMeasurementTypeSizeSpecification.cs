/*
 * Declares two specification types over StoreItemMeasurementTypeSize that take all their behaviour
 * from BaseSpecifcation and sit outside any namespace.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;

public class ItemMeasurementTypeSizeSpecification : BaseSpecifcation<StoreItemMeasurementTypeSize>
{

}
public class ComboItemOfMeasurementTypeSizeSpecification : BaseSpecifcation<StoreItemMeasurementTypeSize>
{

}
