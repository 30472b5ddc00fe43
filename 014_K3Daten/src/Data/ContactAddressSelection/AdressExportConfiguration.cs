using System.Collections.Generic;
using System.Collections.ObjectModel;
using MITETOR;

namespace K3Daten.Data.ContactAddressSelection;

/// <summary>
/// Konfiguration, welche Adressfelder für eine Adressart benutzt (übernommen/gemapped) werden sollen.
/// </summary>
public class AdressExportConfiguration
{
    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="adressArt">Adressart, die bearbeitet wird.</param>
    /// <param name="adressDbFieldNames">Welche Felder in der Datenbank zur Bearbeitung übernommen werden sollen.</param>
    public AdressExportConfiguration(string adressArt, IEnumerable<string> adressDbFieldNames)
    {
        AdressArt = adressArt;
        // The field names are copied into a read-only list, so later changes to the caller's
        // sequence do not reach this configuration.
        AdressDbFieldNames = new ReadOnlyCollection<string>(adressDbFieldNames.EnsureIList(true, false));
    }

    /// <summary>
    /// Adressart, die bearbeitet wird.
    /// </summary>
    public string AdressArt { get; }

    /// <summary>
    /// Welche Felder in der Datenbank übernommen werden sollen.
    /// </summary>
    public ReadOnlyCollection<string> AdressDbFieldNames { get; }
}
