/*
 * Holds store item groups as entities along with the group type lookup list.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class StoreItemGroupViewModel
    {
        public List<ItemCollection> listGroupType { get; set; }
        public List<StoreItemGroup> listItem { get; set; }
    }
}
