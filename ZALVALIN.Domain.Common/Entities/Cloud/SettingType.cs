/*
 * A named group of settings whose SettingValue rows point back to it through SettingTypeId.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class SettingType : EntityBase
    {
        public string Name { get; set; }
        public Boolean? isActive { get; set; }
        public virtual ICollection<SettingValue> Settings { get; set; }
    }
}
