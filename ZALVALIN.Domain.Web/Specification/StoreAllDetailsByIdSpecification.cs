/*
 * Defines a Store specification that loads the store's module stations, each station's Module, and
 * that module's POSModule in one include chain.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Web.Specification
{
    public class StoreAllDetailsByIdSpecification : BaseSpecifcation<Store>
    {
         public StoreAllDetailsByIdSpecification()
        {

            AddIncludeWithThenBy(x => x
                                .Include(e => e.StoreModuleStations)
                                .ThenInclude (e=>e.Module)
                                .ThenInclude(e=>e.POSModule)

           );
        }
    }
}
