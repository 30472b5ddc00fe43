using System;
using System.ComponentModel;
using System.Reflection;

namespace MITETOR
{
    public static class Extensions
    {
        /// <summary>
        /// The display name set on the enum member (DisplayName), else the member's name.
        /// </summary>
        public static string GetEnumMemberDisplayName(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            return field?.GetCustomAttribute<DisplayNameAttribute>(false)?.DisplayName ?? value.ToString();
        }
    }
}
