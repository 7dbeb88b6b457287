/*
 * Carries topping group rows and the display order positions offered for them.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaIngredientGroupViewModel
    {
        public List<PizzaIngredientGroup>? listItem { get; set; }
        public List<Int32>? listDisplayOrder { get; set; }
    }


}
