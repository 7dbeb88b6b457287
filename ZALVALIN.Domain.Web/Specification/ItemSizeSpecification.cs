/*
 * A specification type over StoreItem that takes all its behaviour from BaseSpecifcation.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Specification
{
    public class ItemSizeSpecification : BaseSpecifcation<StoreItem>
    {
    }
}
