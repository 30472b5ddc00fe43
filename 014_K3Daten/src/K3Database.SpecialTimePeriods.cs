/*
 * Reasons for special time periods; the first member is implicitly 0.
 */
namespace K3Daten
{
    public enum SpecialTimePeriodReason
    {
        SammelAnmeldezeitraum,
        Andere = 4,
        Kurszeitraum = 5
    }
}
