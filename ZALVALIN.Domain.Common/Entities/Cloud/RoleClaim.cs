/*
 * A claim type and value attached to one role; RoleId pairs with Role by the EF Core naming
 * convention.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class RoleClaim : EntityBase
    {
        public Int32 RoleId { get; set; }
        public String ClaimType { get; set; }
        public String ClaimValue { get; set; }

        public virtual Role Role { get; set; }
    }
}
