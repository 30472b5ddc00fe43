using System;
using Datenbank.DBAL;
using K3.Reports;
using KursOrganizer;

namespace MITETOR.Report
{
    // A customer's participant list, chosen by customer name in FileSelector and FileSelectorEmbed; its own layout
    // is not in the repository, so it is the default list under its name (its two extra switches have no part in it).
    public class repAquaStadtbad : repTeilnehmerlisteDefault { public void loadReport(CDBAL dbconnect, Guid kursGuid, DateTime datum, bool kundenOption1, string kunde, CProperties.Teilnehmerlistensortierung sortierung, bool abGewaehltemDatum, bool kundenOption2, bool assistentenInDerListe) => loadReport(dbconnect, kursGuid, datum, kunde, sortierung, abGewaehltemDatum, assistentenInDerListe); }
}
