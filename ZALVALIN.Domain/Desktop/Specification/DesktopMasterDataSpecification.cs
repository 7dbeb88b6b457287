/*
 * Defines query filters for desktop master data. Each class passes a predicate to BaseSpecifcation
 * so that one entity type can be looked up by its SyncId. Some classes also match on Id together
 * with SyncId.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using System;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MasterPizzaSizeSpecification : BaseSpecifcation<PizzaSize>
    {
        /// <summary>
        /// The SyncId test is exact equality, so every PizzaSize carrying that SyncId matches, not
        /// only one.
        /// </summary>
        public MasterPizzaSizeSpecification(string syncId) : base(x => x.SyncId == syncId)
        {

        }
        /// <summary>
        /// Both the Id and the SyncId must match, so a row with this Id under a different SyncId is
        /// not returned.
        /// </summary>
        public MasterPizzaSizeSpecification(int id, string syncId) : base(x => x.Id == id && x.SyncId == syncId)
        {

        }
    }
    public class PizzaToppingsDetailSpecification : BaseSpecifcation<ToppingsDetail>
    {
        public PizzaToppingsDetailSpecification(string syncId) : base(x => x.SyncId == syncId)
        {

        }
    }
    public class PizzaToppingsGroupSpecification : BaseSpecifcation<ToppingsGroup>
    {
        public PizzaToppingsGroupSpecification(string syncId) : base(x => x.SyncId == syncId)
        {

        }
        public PizzaToppingsGroupSpecification(int id, string syncId) : base(x => x.Id == id && x.SyncId == syncId)
        {

        }

    }
    public class PizzaToppingsSizeSpecification : BaseSpecifcation<ToppingsSize>
    {
        public PizzaToppingsSizeSpecification(string syncId) : base(x => x.SyncId == syncId)
        {

        }
        /// <summary>
        /// Matches rows for the given pizza size whose IsActive flag is true, so inactive size rows
        /// are left out.
        /// </summary>
        public PizzaToppingsSizeSpecification(int toppingsId, int pizzaSizeId) : base(x => x.PizzaSizeId == pizzaSizeId && x.IsActive == true)
        {
        }
    }

    public class ToppingsSpecification : BaseSpecifcation<Toppings>
    {
        public ToppingsSpecification( string syncId) : base(x => x.SyncId == syncId)
        {
        }
    }

    public class PizzaToppingsSpecification : BaseSpecifcation<PizzaToppings>
    {
        public PizzaToppingsSpecification(string syncId) : base(x => x.SyncId == syncId)
        {
        }
    }

    public class PizzaSpecification : BaseSpecifcation<Pizza>
    {
        public PizzaSpecification(string syncId) : base(x => x.SyncId == syncId)
        {
        }
    }

    public class TaxSpecification : BaseSpecifcation<StoreTax>
    {
        public TaxSpecification(string syncId) : base(x => x.SyncId.Equals(syncId))
        {
        }
    }
}
