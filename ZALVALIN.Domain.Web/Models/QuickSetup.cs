/*
 * Bundles store info, item groups, items and staff access entries into one setup payload.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class QuickSetup
    {
        public Store storeInfo { get; set; }
        public List<StoreItemGroup> groups { get; set; }
        public List<StoreItem> items { get; set; }
        public List<StoreStaffAccess> staff { get; set; }
    }
}
