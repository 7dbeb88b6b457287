/*
 * Query filters for store combo mappings, item group types and item groups, each built by passing
 * a lambda predicate to the BaseSpecifcation constructor. The parameterless variant passes no
 * filter and instead adds an ordering by displayOrder.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.Linq.Expressions;

namespace ZALVALIN.Domain.Web.Specification
{
    public class ActiveCombos : BaseSpecifcation<StoreItemComboMapping>
    {
        public ActiveCombos(int storeId) : base(x => x.StoreItem.storeId == storeId)
        {
        }
    }
    public class AllItemGroupTypeSyncSpecification : BaseSpecifcation<ZALVALIN.Domain.Common.Entities.ItemGroupType>
    {
        public AllItemGroupTypeSyncSpecification() : base()
        {
        AddOrderBy(x => x.displayOrder);
        }
    }
    public class ActiveItemGroupsSpecification : BaseSpecifcation<StoreItemGroup>
    {
        public ActiveItemGroupsSpecification(int storeId) : base(x => x.storeId == storeId && x.IsActive==true)
        {
        }
    }
    public class ActiveItemGroupsExceptPizzaComboSpecification : BaseSpecifcation<StoreItemGroup>
    {
        /// <summary>
        /// Besides matching the store and IsActive, this excludes any group whose typeId is 2 or 3.
        /// </summary>
        public ActiveItemGroupsExceptPizzaComboSpecification(int storeId) : base(x => x.storeId == storeId && x.IsActive==true && x.typeId != 2 && x.typeId != 3)
        {

        }
    }

}
