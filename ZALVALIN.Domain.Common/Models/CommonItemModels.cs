/*
 * Numbered enums for modifier, item, measurement, image, item group and deal kinds. Values start
 * at 1, except enumMeasurementType, whose None = 0 is what an unset field holds. Any integer
 * already saved or converted keeps its meaning only while these numbers stay as they are.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZALVALIN.Domain.Common.Models
{
    public enum enumModifierChoice
    {
        Single = 1,//'-- Type: "Single"
        Multiple = 2 //'-- Type: "Multiple"
    }
    public enum enumItemType
    {
        Individual = 1,  //'--Type: "Individual"
        AddOns = 2,      //'--Type: "AddOns"
        Combo = 3,       //'--Type: "Combo"
        Pizza = 4,       //'--Type: "Pizza"
        Deals = 5,       //'--Type: "Deal"
        CategorySizePrice = 6,
    }


    /// <summary>
    /// Each kind except None carries a Description attribute that can be read through reflection.
    /// The trailing comments name the unit, such as pound for Scale or ounce for Weight.
    /// </summary>
    public enum enumMeasurementType
    {
        None = 0,
        [Description("Item Measurement Type Normal")]
        Normal = 1, //Normal Item - 1 unit 
        [Description("Item Measurement Type Scale")] 
        Scale = 2,  //Scale  - Pound
        [Description("Item Measurement Type Size")]
        Size = 3,  //Size - Small, Big
        [Description("Item Measurement Type Weight")]
        Weight = 4, //Weight - Ounce
        [Description("Item Measurement Type Number")]
        Number = 5, //Number - 1 dozen, 3 Pack
        [Description("Item Measurement Type Pizza")]
        Pizza = 6, //Normal Item - 1 unit
    }

    public enum enumImageType
    {
        storeLogo = 1,
        staffProfilePic = 2,
        itemGroup = 3,
        item = 4
    }

    public enum enumItemGroupType
    {
        Normal = 1,
        Combo = 2,
        Pizza = 3,
        Deals = 4
    }


    /// <summary>
    /// Deal items are either Normal (1) or Pizza (2); a zero value matches neither.
    /// </summary>
    public enum enumDealItemType
    {
        Normal = 1,
        Pizza = 2
    }

    public enum enumDealItemGroupRuleType
    {
        Pizza = 1,
        NonPizza = 2,
        BuyGetOff = 3
    }

    /// <summary>
    /// These numbered fields go with the rule types above. BuyQuantity, GetQuantityFree,
    /// GetAmountOff and GetPerecentOff read as the settings of a BuyGetOff rule.
    /// </summary>
    public enum enumDealItemGroupRuleFieldType
    {
        ItemsInDeal = 1,
        PizzasInDeal = 2,
        FreeToppings = 3,
        FreeToppingsGroup = 4,
        BuyQuantity = 5,
        GetQuantityFree = 6,
        GetAmountOff = 7,
        GetPerecentOff = 8
    }

    /// <summary>
    /// Chooses whether a buy-get-off rule counts by quantity (1) or by amount (2).
    /// </summary>
    public enum enumDealItemGroupRuleBuyGetOffType
    {
        Quantity = 1,
        Amount = 2
    }
}
