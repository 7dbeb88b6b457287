/*
 * Flat row joining a modifier group with one choice. It repeats MenuItemModifierGroup's TypeId,
 * Required and MaxCan and the choice's name, charge flag and price. ModifierId and ChoiceId, with
 * their sync ids, sit beside the row's own Id and SyncId.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class Modifier
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public int Required { get; set; }
        public int MaxCan { get; set; }
        public int ModifierId { get; set; }
        public string ModifierSyncId { get; set; }
        public int ChoiceId { get; set; }
        public string ChoiceSyncId { get; set; }
        public string ChoiceName { get; set; }
        public bool IsChargeable { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
