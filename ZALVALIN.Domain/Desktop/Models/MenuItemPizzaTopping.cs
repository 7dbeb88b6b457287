/*
 * Flattened pizza topping row. It carries its item, order item, group, pizza size, topping size
 * and detail, each by local id and most also by sync id, plus display and selection flags. The
 * group fields repeat those of MenuItemPizzaToppingGroup, so one row can be read on its own.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuItemPizzaTopping
    {
        public int ItemId { get; set; }
        public string ItemSyncId { get; set; }
        public int OrderItemId { get; set; }
        public int GroupId { get; set; }
        public string GroupSyncId { get; set; }
        public string GroupName { get; set; }
        public bool IsMultiSelect { get; set; }
        public bool IsRequired { get; set; }
        public string Background { get; set; }
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int PizzaSizeId { get; set; }
        public string PizzaSizeSyncId { get; set; }
        /// <summary>
        /// SizeTypeId, SizeId and CrustAreaId are nullable, so a topping row can lack a size or a
        /// crust area.
        /// </summary>
        public int? SizeTypeId { get; set; }
        public string SizeTypeName { get; set; }
        public int? SizeId { get; set; }
        public string SizeSyncId { get; set; }
        public string SizeName { get; set; }
        public string SizeNameFull { get; set; }
        public int? CrustAreaId { get; set; }
        public string CrustAreaName { get; set; }
        public int DetailId { get; set; }
        public string DetailSyncId { get; set; }
        /// <summary>
        /// UnitPrice is stored as given; nothing here computes it.
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// IsDefault, IsSelected and IsNewOrder are three separate flags.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool IsSelected { get; set; }
        public bool IsNewOrder { get; set; }
    }
}
