namespace ZALVALIN.Domain.Desktop.Models
{
    /// <summary>
    /// Modifier group with its choices, tied to a size by SizeSyncId. Required and MaxCan are ints,
    /// and no rule here checks a selection against them.
    /// </summary>
    public class MenuItemModifierGroup
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string SizeSyncId { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public int Required { get; set; }
        public int MaxCan { get; set; }
        public string Message { get; set; }
        public List<MenuItemModifierGroupChoice> listChoice { get; set; }
    }
}
