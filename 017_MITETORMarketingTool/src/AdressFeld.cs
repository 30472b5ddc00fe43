/*
 * Describes one address column by its database field name, its display name and whether it is
 * selected, and supplies a fixed default list of such columns plus a parallel list of just their
 * field names.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace MITETOR.MarketingTool
{
    internal class AdressFeld
    {
        public AdressFeld(string dbFieldName, string displayName = null, bool isSelected = false)
        {
            DbFieldName = dbFieldName;
            // A null or empty display name falls back to the field name, so "PLZ" is also shown as
            // "PLZ".
            DisplayName = string.IsNullOrEmpty(displayName)
                              ? dbFieldName
                              : displayName;
            IsSelected = isSelected;
        }

        public bool IsSelected { get; set; }

        public string DisplayName { get; }

        public string DbFieldName { get; }

        public static readonly ReadOnlyCollection<AdressFeld> DefaultKnownAddressFields
            = new ReadOnlyCollection<AdressFeld>(
                new[]
                    {
                        new AdressFeld("Landeskennzeichen"),
                        new AdressFeld("PLZ", isSelected: true),
                        new AdressFeld("Ort", isSelected: true),
                        new AdressFeld("Strasse", isSelected: true),
                        new AdressFeld("Hausnummer", isSelected: true),
                        new AdressFeld("ZusatzInfo", "Zusatzinfo")
                    });

        /// <summary>
        /// Static initializers run in textual order, so DefaultKnownAddressFields must stay
        /// declared above this list. The list projects those fields, whose IsSelected stays
        /// writable and is shared by every user of them.
        /// </summary>
        public static readonly ReadOnlyCollection<string> DefaultKnownFieldsNames
            = new ReadOnlyCollection<string>(
                DefaultKnownAddressFields.Select(af => af.DbFieldName).ToArray());
    }
}
