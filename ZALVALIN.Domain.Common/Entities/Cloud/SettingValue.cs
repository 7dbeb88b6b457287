/*
 * A named setting value belonging to one SettingType through the required SettingTypeId key.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class SettingValue : EntityBase
    {
        public String Name { get; set; }
        /// <summary>
        /// Value is a string, so callers must parse numbers or flags from it themselves.
        /// </summary>
        public String Value { get; set; }
        public Boolean? isActive { get; set; }
        public Int32 SettingTypeId { get; set; }
        [ForeignKey("SettingTypeId")]
        public virtual SettingType SettingType { get; set; }
    }
}
