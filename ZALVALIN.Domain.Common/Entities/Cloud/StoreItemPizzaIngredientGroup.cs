/*
 * Entity that groups pizza ingredient options for a store. The Store navigation has no ForeignKey
 * attribute, so its link to storeId rests on EF Core conventions.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPizzaIngredientGroup : EntityBase
    {
        public int? storeId { get; set; }
        public string name { get; set; }
        public string normalizedName { get; set; }
        public int? displayOrder { get; set; }
        public bool? isActive { get; set; }
        public virtual Store Store { get; set; }
        public virtual ICollection<StoreItemPizzaIngredientGroupOption> StoreItemPizzaIngredientGroupOptions { get; set; }
    }
}
