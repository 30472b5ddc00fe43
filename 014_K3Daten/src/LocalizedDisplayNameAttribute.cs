using System;
using System.ComponentModel;

namespace K3Daten
{
    /// <summary>
    /// The display name of a property (column captions of the grids).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string displayName) : base(displayName)
        {
        }
    }
}
