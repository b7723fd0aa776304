using System;
using System.ComponentModel;
using System.Reflection;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Converts between enum values and the texts of their [Description] attributes.
    /// </summary>
    public static class EnumDescConverter
    {
        /// <summary>
        /// Returns the name of the enum value whose description is the one given, or null.
        /// </summary>
        public static string GetEnumName(Type enumType, string description)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (attribute != null && attribute.Description == description)
                {
                    return field.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the value's description, or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
