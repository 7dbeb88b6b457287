/*
 * Combines access levels, the store creator's access entry, the staff list and designations into
 * one result object.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class StaffDetails
    {
        public List<ItemCollection> accessLevels { get; set; }
        public StoreStaffAccess storeCreatorAccessLevel { get; set; }
        public List<StoreStaffAccess> listStaff { get; set; }
        public List<ItemCollection> designations { get; set; }
    }
}
