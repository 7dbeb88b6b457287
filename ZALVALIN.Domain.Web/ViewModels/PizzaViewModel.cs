/*
 * Pizza item shapes. PizzaItem flattens an item and one of its sizes into a single row.
 * DefaultPizza instead keeps the item, its taxes, its size and its ingredients as separate parts.
 * The toppings and edit classes pair ingredient options with group lists or with chosen option
 * sizes, reusing PizzaIngredientGroupOption from the same namespace.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaViewModel
    {
        public List<PizzaItem> listItem { get; set; }
        public List<ItemCollection> listPizza { get; set; }
        public List<ItemCollection> listPizzaSize { get; set; }
        public List<ItemCollection> listPizzaGroup { get; set; }
        public List<ItemCollection> storeTaxes { get; set; }
        public List<int> listDisplayOrder { get; set; }
        public List<ItemCollection> listPrinter { get; set; }
        public paging paging { get; set; }
    }

    public class PizzaToppingsViewModel
    {

        /// <summary>
        /// Groups and options sit in two separate flat lists, rather than having the options nested
        /// under their groups.
        /// </summary>
        public List<PizzaIngredientGroup> listPizzaIngredientGroup { get; set; }
        public List<PizzaIngredientGroupOption> listPizzaIngredientGroupOption { get; set; }
    }

    public class EditToppings 
    {
        public PizzaIngredientGroupOption toppingsOption { get; set; }
        /// <summary>
        /// Chosen option sizes for the option being edited, in the same DefaultPizzaIngredient
        /// shape that PizzaItem uses.
        /// </summary>
        public List<DefaultPizzaIngredient> listOptionSizeIdDetails { get; set; }
        
    }
    public class DefaultPizza
    {
        public PizzaItem item { get; set; }
        /// <summary>
        /// Taxes here are StoreTax entities, while PizzaItem carries them as ItemCollection
        /// entries.
        /// </summary>
        public List<StoreTax> listTax { get; set; }
        public DefaultPizzaSize pizzaSize { get; set; }
        public List<DefaultPizzaIngredient> listIngredient { get; set; }
    }

    public class PizzaItem
    {
        public string itemId { get; set; }
        public int groupId { get; set; }
        public string groupName { get; set; }
        /// <summary>
        /// pizzaId is a string here but an int in DefaultPizzaSize, so moving a value between the
        /// two needs a conversion.
        /// </summary>
        public string pizzaId { get; set; }
        public string name { get; set; }
        public int sizeId { get; set; }
        public string sizeName { get; set; }
        public int slices { get; set; }
        public string subTitle { get; set; }
        public decimal basePrice { get; set; }
        public decimal unitPrice { get; set; }
        public bool isTaxable { get; set; }
        public bool isPacked { get; set; }
        public TimeSpan cookingTime { get; set; }
        public TimeSpan packingTime { get; set; }
        public string itemCode { get; set; }
        public string recipe { get; set; }
        public string addInfo { get; set; }
        public bool isDiscounted { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public decimal NetPrice { get; set; }
        public bool isCustomizable { get; set; }
        public List<ItemCollection> listTax { get; set;}
        /// <summary>
        /// The selected option size ids as a bare array. listOptionSizeIdDetails carries such an id
        /// in each entry's optionSizeId, together with the group, option, size, area and price.
        /// </summary>
        public int[] listOptionSizeId { get; set; }
        public string imagePath { get; set; }
        public List<DefaultPizzaIngredient> listOptionSizeIdDetails { get; set; }
        public PizzaToppingsViewModel listPizzaToppings { get; set; }
        public List<ItemCollection> listPrinter { get; set; }
    }

    public class DefaultPizzaSize
    {
        public int id { get; set; }
        public int pizzaId { get; set; }
        public int sizeId { get; set; }
        public bool isCustomizable { get; set; }

        public string sizeName { get; set; }
        public int slices { get; set; }
        public string subTitle { get; set; }
        public decimal basePrice { get; set; }
        public decimal unitPrice { get; set; } 
        public bool isActive { get; set; }

        public int recordId { get; set; }
    }
    public class DefaultPizzaIngredient
    {
        public int id { get; set; }
        public int groupId { get; set; }
        public string groupName { get; set; }
        public int optionId { get; set; }
        public string optionName { get; set; }
        public int optionSizeId { get; set; }
        /// <summary>
        /// sizeId and areaId are nullable, so an ingredient row may have no size or no area.
        /// </summary>
        public int? sizeId { get; set; }
        public string sizeName { get; set; }
        public int? areaId { get; set; }
        public decimal unitPrice { get; set; }
        public string areaName { get; set; }
        public bool isActive { get; set; }
    }
}
