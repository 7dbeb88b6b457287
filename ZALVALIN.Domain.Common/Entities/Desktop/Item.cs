/*
 * Menu item with tax, packing, type, measurement, timing and code fields, belonging to an item
 * group referenced by groupId and groupSyncId.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class Item : EntitySyncBaseClient
{
    public int groupId { get; set; }
    public string groupSyncId { get; set; }
    public string name { get; set; }

    /// <summary>
    /// Nullable, so null is a third state beside true and false; the same holds for isPacked and
    /// isDiscounted.
    /// </summary>
    public  bool? isTaxable { get; set; }

    public int? displayOrder { get; set; }

    public int typeId { get; set; }

    public string typeName { get; set; }

    public bool? isPacked { get; set; }

    public int measurementTypeId { get; set; }

    public string measurementTypeName { get; set; }

    public TimeSpan? cookingTime { get; set; }

    public TimeSpan? packingServingTime { get; set; }

    public string recipeIngrediants { get; set; }

    public string additionalInfo { get; set; }
    public string itemCode { get; set; }
    public bool? isDiscounted { get; set; }
    public string ImagePath { get; set; }

    [ForeignKey("groupId,groupSyncId")]
    public virtual ItemGroup ItemGroup { get; set; }
}
