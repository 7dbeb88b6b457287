/*
 * A flat record of one modifier choice on an order item. It holds the item, size and order-item
 * ids, the modifier and chosen choice by numeric id, sync id and name, and whether the choice is
 * charged at its unit price.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderModifier
    {
        public int itemId { get; set; }
        public int SizeId { get; set; }
        public int OrderItemId { get; set; }
        public int ModifierId { get; set; }
        public string ModifierSyncId { get; set; }
        public string ModifierName { get; set; }
        public int TypeId { get; set; }
        public int Required { get; set; }
        public int MaxCan { get; set; }
        public int ChoiceId { get; set; }
        public string ChoiceSyncId { get; set; }
        public string ChoiceName { get; set; }
        public bool IsChargeable { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
