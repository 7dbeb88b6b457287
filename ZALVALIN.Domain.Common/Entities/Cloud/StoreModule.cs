/*
 * Ties a POS module to a store, with a nullable active flag, and holds the stations set up under
 * it. The constructor starts that collection as an empty set, so a newly built module never
 * carries a null station list.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreModule : EntityBase
    {   

        public StoreModule() 
        { 
            StoreModuleStations = new HashSet<StoreModuleStation>();
        }
        public bool? isActive { get; set; }
        public int? StoreId { get; set; }
        public Store Store { get; set; }
        public int? POSModuleId { get; set; }
        public POSModule POSModule { get; set; }
        public ICollection<StoreModuleStation> StoreModuleStations { get; set; }
    }
}
