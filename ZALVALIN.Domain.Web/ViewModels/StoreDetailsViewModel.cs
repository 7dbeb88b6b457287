/*
 * Extends StoreQuickInfoViewModel with the store's module stations, held as StoreModuleStation
 * entities.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.ViewModels;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class StoreDetailsViewModel: StoreQuickInfoViewModel
    {
        public List<StoreModuleStation> StoreModuleStations { get; set; }
    }
}
