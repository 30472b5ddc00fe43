/*
 * Defines the classes that XmlSerializer maps to three XML documents: a list of price details, a
 * list of sales-tax breakdowns, and an extra-cost table. Each root class holds one array whose
 * entries are written as repeated child elements directly under the root. Extra-cost rows also
 * work out gross amounts on read. They pass the net unit cost, the tax rate and the settings
 * object from the publicProperties singleton to BruttoNetto.getCalculatedBruttoValue. When
 * anzahlMinus1 is set, one unit is taken off the count before totals are formed.
 */
using System.Xml.Serialization;

namespace K3Daten
{
#pragma warning disable 1591
    /// <summary>
    /// The root element carries no namespace, and with IsNullable false the serializer writes no
    /// nil marker for a missing root object.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DocumentElementExtrasTarife
    {
        /// <summary>
        /// Each array entry becomes its own PreisDetails element under the root, with no wrapping
        /// container element. The DisplayName gives the label shown in the UI.
        /// </summary>
        [XmlElementAttribute("PreisDetails")]
        [System.ComponentModel.DisplayName("Preisdetails")]
        public DocumentElementPreisDetails[] PreisDetails { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DocumentElementPreisDetails
    {
        public string Beschreibung { get; set; }
        public decimal PreisNetto { get; set; }
        public decimal PreisBrutto { get; set; }
        public decimal Umsatzsteuer { get; set; }
        public bool Selected { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DocumentElementUST
    {
        /// <summary>
        /// The breakdown entries repeat as UmsatzsteuerDetails elements directly under the root.
        /// </summary>
        [XmlElementAttribute("UmsatzsteuerDetails")]
        public DocumentElementUSTUmsatzsteuerDetails[] UmsatzsteuerDetails { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DocumentElementUSTUmsatzsteuerDetails
    {
        public decimal UST { get; set; }
        public decimal NettoBetrag { get; set; }
        public decimal USTBetrag { get; set; }
        public decimal BruttoBetrag { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DocumentElementExtraKosten
    {

        /// <summary>
        /// Every cost line appears as a repeated ExtraKostenTabelle element, so an empty or null
        /// array yields a root element with no children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ExtraKostenTabelle")]
        public DocumentElementExtraKostenExtraKostenTabelle[] ExtraKostenTabelle { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DocumentElementExtraKostenExtraKostenTabelle
    {
        private string kostenstelle;
        private string erloesKonto;

        public string ErloesKonto
        {
            get => erloesKonto; set => erloesKonto = value;
        }

        public string Kostenstelle { get => kostenstelle; set => kostenstelle = value; }

        public string Beschreibung { get; set; }

        public decimal KostenJeEinheit { get; set; }

        /// <summary>
        /// The serializer skips this get-only property, so the gross amount is never stored in the
        /// XML. It is recalculated from KostenJeEinheit and Umsatzsteuer on every read.
        /// </summary>
        public decimal BruttoKosten
        {
            get
            {
                return KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(KostenJeEinheit, Umsatzsteuer, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            }
        }

        public decimal Umsatzsteuer { get; set; }

        public decimal Gesamtkosten
        {
            get
            {
                // Example: with AnzahlEinheiten 5 and anzahlMinus1 true, 4 units are multiplied by
                // the gross unit price. With the flag false, all 5 units are used.
                int AnzahlMinus = 0;
                if (anzahlMinus1) AnzahlMinus = 1;
                var anzahlEinh = AnzahlEinheiten - AnzahlMinus;
                var a = anzahlEinh * KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue
                    (KostenJeEinheit, Umsatzsteuer, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                return a;
            }
        }

        public decimal AnzahlEinheiten { get; set; }

        public decimal NettoGesamtPreis
        {
            get
            {
                // Same unit reduction as Gesamtkosten but on net prices. Example: KostenJeEinheit
                // 10, AnzahlEinheiten 3 and the flag set give 10 * 2 = 20. With AnzahlEinheiten 0
                // and the flag set, the result is -10.
                int AnzahlMinus = 0;
                if (anzahlMinus1) AnzahlMinus = 1;
                return KostenJeEinheit * (AnzahlEinheiten - AnzahlMinus);
            }
        }

        public bool Selected { get; set; }

        /// <summary>
        /// Both Gesamtkosten and NettoGesamtPreis read this flag, so changing it alters the net and
        /// gross totals together.
        /// </summary>
        public bool anzahlMinus1 { get; set; }
    }
}
#pragma warning restore 1591
