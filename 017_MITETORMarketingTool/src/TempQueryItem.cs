/*
 * Immutable holder that bundles a tariff participant row with its order, product, course and
 * enrichment kind; the constructor stores the arguments as given, without null checks.
 */
using K3Daten;

namespace MITETOR.MarketingTool
{
    internal class TempQueryItem
    {
        public TempQueryItem(tblTarifeTeilnehmer tarifTeilnehmer, tblOrders order, tblProducts product, tblKursPool kurs, EnrichmentType enrichmentType)
        {
            TarifTeilnehmer = tarifTeilnehmer;
            Order = order;
            Product = product;
            Kurs = kurs;
            EnrichmentType = enrichmentType;
        }

        public tblTarifeTeilnehmer TarifTeilnehmer { get; }
        public tblOrders Order { get; }
        public tblProducts Product { get; }
        public tblKursPool Kurs { get; }
        public EnrichmentType EnrichmentType { get; }
    }
}
