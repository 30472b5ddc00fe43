/*
 * Holds one extra-cost row as plain settable properties with backing fields. Nothing here computes
 * or checks a value, so BruttoKosten, Umsatzsteuer and Gesamtkosten match KostenJeEinheit and
 * AnzahlEinheiten only if callers set them that way.
 */
namespace K3Daten
{
    public class extraKostenDataTableMapper
    {
        string beschreibung;

        public string Beschreibung
        {
            get { return beschreibung; }
            set { beschreibung = value; }
        }
        /// <summary>
        /// The amounts use decimal, so decimal fractions such as 0.1 are stored exactly rather than
        /// as binary approximations.
        /// </summary>
        decimal kostenJeEinheit;

        public decimal KostenJeEinheit
        {
            get { return kostenJeEinheit; }
            set { kostenJeEinheit = value; }
        }
        decimal bruttoKosten;

        public decimal BruttoKosten
        {
            get { return bruttoKosten; }
            set { bruttoKosten = value; }
        }
        decimal umsatzsteuer;

        public decimal Umsatzsteuer
        {
            get { return umsatzsteuer; }
            set { umsatzsteuer = value; }
        }
        decimal gesamtkosten;

        public decimal Gesamtkosten
        {
            get { return gesamtkosten; }
            set { gesamtkosten = value; }
        }
        decimal anzahlEinheiten;

        public decimal AnzahlEinheiten
        {
            get { return anzahlEinheiten; }
            set { anzahlEinheiten = value; }
        }
        /// <summary>
        /// Selected is stored exactly as set; no logic here depends on it.
        /// </summary>
        bool selected;

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

    }
}
