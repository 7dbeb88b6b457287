/*
 * Groups a list of topping options under one topping group, which is given by a string id and a
 * name.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using System.Security.Claims;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class DealDeafultToppings
    {
        public string? toopingGroupId { get; set; }
        public string? toopingGroup { get; set; }
        public List<ItemCollection>? listTopping { get; set; }
    }
}
