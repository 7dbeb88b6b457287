/*
 * Extension methods that use reflection to read an enum value's Description attribute, convert the
 * value to int, or get its member name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace ZALVALIN.Domain.Common
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum enumValue)
        {
            // A value with no single named field, such as a combined flags value, makes GetField
            // return null, and GetCustomAttribute then throws ArgumentNullException.
            FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
            DescriptionAttribute descriptionAttribute = Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute)) as DescriptionAttribute;

            if (descriptionAttribute != null)
                return descriptionAttribute.Description;
            else
                throw new ArgumentException("Item not found.", nameof(enumValue));
        }
        public static int ToInt(this Enum enumValue)
        {
            return Convert.ToInt32(enumValue);
        }

        /// <summary>
        /// Calls written as value.ToString() bind to the instance Enum.ToString instead, so this
        /// runs only as EnumExtensions.ToString(value).
        /// </summary>
        public static string ToString(this Enum enumValue)
        {
            return Enum.GetName(enumValue.GetType(), Convert.ToInt32(enumValue));
        }
    }
}
