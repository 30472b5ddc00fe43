/*
 * Declares the tables the marketing queries read, each as a sequence of rows, plus one dictionary
 * from an int key to participant rows for direct lookup. All members are read-only properties, so
 * an implementation decides how and when the rows are loaded.
 */
using System.Collections.Generic;
using K3Daten;

namespace MITETOR.MarketingTool
{
    /// <summary>
    /// The tables that the marketing queries read (see <see cref="MarketingToolDataPool"/>).
    /// </summary>
    public interface IMarketingQueriesDataPool
    {
        IEnumerable<tblTarifeTeilnehmer> TarifeTeilnehmer { get; }
        IEnumerable<tblTeilnehmer> Teilnehmer { get; }
        Dictionary<int, tblTeilnehmer> TeilnehmerIdMapping { get; }
        IEnumerable<tblKursGruppen> KursGruppen { get; }
        IEnumerable<tblCoursGroupingDetailed> KursGruppenDetails { get; }
        IEnumerable<tblCourseCategory> KursKategorien { get; }
        IEnumerable<tblOrders> Orders { get; }
        IEnumerable<tblProducts> Products { get; }
        IEnumerable<MarketingFilterStorage> MarketingFilterStorage { get; }
    }
}
