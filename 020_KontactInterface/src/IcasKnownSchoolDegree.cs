/*
 * Defines the school-degree choices, each carrying a German display label through a DisplayName
 * attribute.
 */
using DevExpress.Xpo;
using KontactInterface.Models;
using Newtonsoft.Json;

namespace KontactInterface
{
    public enum IcasKnownSchoolDegree
    {
        /// <summary>
        /// Unknown is declared first, so it has value 0 and is what an unassigned field of this
        /// enum holds.
        /// </summary>
        [DisplayName("Keine Angabe")]
        Unknown,
        [DisplayName("Hauptschulabschluss")]
        Secondary,
        [DisplayName("Mittlerer Schulabschluss")]
        SecondaryModern,
        [DisplayName("Abitur")]
        ALevel,
        [DisplayName("Qualifizierter Hauptschulabschluss")]
        SecondaryQualified,
        [DisplayName("Fachhochschulreife")]
        Polytech
    }
}
