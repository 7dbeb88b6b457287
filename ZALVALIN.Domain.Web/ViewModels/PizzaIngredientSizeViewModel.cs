/*
 * Carries ingredient size rows with the pizza size choices and display order positions offered
 * beside them.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaIngredientSizeViewModel
    {
        public List<PizzaIngredientSize>? listItem { get; set; }
        public List<ItemCollection>? listPizzaSize { get; set; }
        public List<Int32>? listDisplayOrder { get; set; }
    }
}
