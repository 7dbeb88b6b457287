/*
 * Data shapes for editing pizza topping options. Each option carries its own list of per-size
 * price rows. The list model bundles the options with paging and with lookup lists for sizes,
 * ingredient groups, ingredient sizes, crust areas and display orders. The edit wrapper adds a
 * selected size, a pizza id and a control id to that list model.
 */
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaIngredientGroupOption
    {
        public int id { get; set; }
        public int storeId { get; set; }
        public string itemId { get; set; }
        public int groupId { get; set; }
        public string groupName { get; set; }
        public string name { get; set; }
        public int sizeTypeId { get; set; }
        public bool isNoTopping { get; set; }
        public string description { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Per-size price rows nested inside this option, each with its own unitPrice and isActive
        /// flag.
        /// </summary>
        public List<PizzaIngredientGroupOptionSize> listSize { get; set; }
    }

    public class PizzaIngredientGroupOptionSize
    {
        public int id { get; set; }
        public int optionId { get; set; }
        public int pizzaSizeId { get; set; }
        public string pizzaSizeName { get; set; }
        /// <summary>
        /// sizeId and areaId are nullable, so a price row can exist with no size or area set, while
        /// pizzaSizeId is always an int.
        /// </summary>
        public int? sizeId { get; set; }
        public string sizeName { get; set; }
        public int? areaId { get; set; }
        public decimal unitPrice { get; set; }
        public bool isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
    }

    public class PizzaIngredientGroupOptionViewModel
    {
        public List<PizzaIngredientGroupOption> listItem { get; set; }
        public List<ItemCollection> listPizzaSize { get; set; }
        public List<ItemCollection> listPizzaIngredientGroup { get; set; }
        public List<PizzaIngredientSize> listPizzaIngredientSize { get; set; }
        public List<ItemCollection> listPizzaCrustArea { get; set; }
        public List<int> listDisplayOrder { get; set; }
        public paging paging { get; set; }
    }

    public class EditPizzaIngredientGroupOptionViewModel
    {
        public PizzaIngredientGroupOptionViewModel Model { get; set; }
        /// <summary>
        /// Nullable, so the edit can be opened with no size selected.
        /// </summary>
        public int? sizeId { get; set; }
        public int pizzaId { get; set; }
        public string controlId { get; set; }
    }

    public class CrustAreaViewModel
    {
        public string id { get; set; }
        public List<ItemCollection> listPizzaCrustArea { get; set; }
    }
}
