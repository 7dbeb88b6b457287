/*
 * Models modifier groups as a menu item presents them. Each group has a type, a required count, a
 * maximum, an optional size id and choices that can be marked selected and chargeable. OrderItem
 * keeps a list of these groups and prices it when its Quantity is set.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class MenuItemModifierGroupChoice
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
        public bool IsChargeable { get; set; }
        /// <summary>
        /// The OrderItem.Quantity setter adds this for every choice in a group, without looking at
        /// IsSelected or IsChargeable.
        /// </summary>
        public decimal UnitPrice { get; set; }
    }
    public class MenuItemModifier
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<MenuItemModifierGroup> ListGroup { get; set; }
    }

    public class MenuItemModifierGroup
    {
        public string Id { get; set; }

        public string Name { get; set; }
        public int TypeId { get; set; }
        public int Required { get; set; }
        public int MaxCan { get; set; }
        public string SizeId { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Must be non-null for any group attached to an OrderItem, because its Quantity setter
        /// calls Sum on this list.
        /// </summary>
        public List<MenuItemModifierGroupChoice> listChoice { get; set; }
    }
}
