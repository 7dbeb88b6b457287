/*
 * A role with a name, a normalized name and a concurrency stamp, linked to its claims through
 * RoleClaim and to users through UserRole.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class Role : EntityBase
    {
        public String Name { get; set; }
        public String NormalizedName { get; set; }
        public string ConcurrencyStamp { get; set; }
        public Boolean? isActive { get; set; }
        public int? displayOrder { get; set; }
        public virtual ICollection<RoleClaim> RoleClaims { get; set; }
        public virtual ICollection<UserRole> UserRoles { get; set; }

    }
}
