/*
 * Named reason for voiding an item, with a required display order and an optional active flag.
 */
using System;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemVoidReason : EntityBase
    {
        public String Name { get; set; }
        public int displayOrder { get; set; }
        public Boolean? isActive { get; set; }
    }
}
