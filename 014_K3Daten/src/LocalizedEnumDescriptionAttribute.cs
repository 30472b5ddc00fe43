using System;
using System.ComponentModel;

namespace K3Daten
{
    /// <summary>
    /// The display text of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizedEnumDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedEnumDescriptionAttribute(string description) : base(description)
        {
        }
    }
}
