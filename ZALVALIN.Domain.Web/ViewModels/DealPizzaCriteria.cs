/*
 * Holds a deal's pizza count, its free topping count and the ids of the free topping groups.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{    
    public class DealPizzaCriteria
    {
        public int pizzasInDeal { get; set; }
        public int freeToppings { get; set; }
        public List<int>? listFreeToppingsGroup { get; set; }
    }
}
