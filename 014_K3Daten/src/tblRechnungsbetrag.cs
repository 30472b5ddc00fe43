/*
 * Persists one invoice amount for a booked tariff as an XPO object. It belongs to a
 * tblTarifeTeilnehmer through an association and names the ordering person. Net amount, discount,
 * tax parts, base amount, invoice number, payment method and texts are stored as plain values.
 * Nothing in the class computes or checks these figures; each is stored as set, so agreement
 * between, for example, NettoBetrag, Rabatt and RabattBetrag rests with the code that fills them.
 * Unlike tblPublicEnums, the class has no OnSaving hook, so repGuid and the replication log are
 * not maintained here.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Rechnungsbetrag eines gebuchten Tarifs: Netto, Rabatt, Steuer, Sockelbetrag und Rechnungsnummer.
    /// </summary>
    public class tblRechnungsbetrag : XPCustomObject
    {
        public tblRechnungsbetrag(Session session) : base(session) { }
        public tblRechnungsbetrag() : base(Session.DefaultSession) { }

        private int fAutoIDRechnungsbetrag;
        /// <summary>
        /// Generated by the database on first save; a new object reads 0 until then.
        /// </summary>
        [Key(true)]
        public int AutoIDRechnungsbetrag
        {
            get { return fAutoIDRechnungsbetrag; }
            set { SetPropertyValue<int>(nameof(AutoIDRechnungsbetrag), ref fAutoIDRechnungsbetrag, value); }
        }

        private string frepGuid;
        /// <summary>
        /// Indexed for lookups by replication id; it is not filled automatically, so whoever
        /// creates the row must set it.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private tblTarifeTeilnehmer fReferenzTeilnehmerTarif;
        /// <summary>
        /// Pairs with the gebuchteTarifeDesTeilnehmerRechnung collection on tblTarifeTeilnehmer;
        /// setting this reference adds the amount to that tariff's list in the session.
        /// </summary>
        [Association("gebuchteTarifeDesTeilnehmerRechnung")]
        public tblTarifeTeilnehmer ReferenzTeilnehmerTarif
        {
            get { return fReferenzTeilnehmerTarif; }
            set { SetPropertyValue<tblTarifeTeilnehmer>(nameof(ReferenzTeilnehmerTarif), ref fReferenzTeilnehmerTarif, value); }
        }

        /// <summary>
        /// A plain reference with no Association. Nothing ties it to the participant of the tariff,
        /// and the ordering person gets no back collection.
        /// </summary>
        private tblTeilnehmer fBesteller;
        public tblTeilnehmer Besteller
        {
            get { return fBesteller; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(Besteller), ref fBesteller, value); }
        }

        private bool fRechnung;
        public bool Rechnung
        {
            get { return fRechnung; }
            set { SetPropertyValue<bool>(nameof(Rechnung), ref fRechnung, value); }
        }

        /// <summary>
        /// Processed and ProcessID are stored side by side; the class does not change one when the
        /// other changes.
        /// </summary>
        private bool fProcessed;
        public bool Processed
        {
            get { return fProcessed; }
            set { SetPropertyValue<bool>(nameof(Processed), ref fProcessed, value); }
        }

        private string fProcessID;
        [Size(100)]
        public string ProcessID
        {
            get { return fProcessID; }
            set { SetPropertyValue<string>(nameof(ProcessID), ref fProcessID, value); }
        }

        private int fFortlaufendeRENumb;
        /// <summary>
        /// The index speeds up lookups and sorting by invoice number but does not make the number
        /// unique. Two rows can hold the same number unless the caller prevents it.
        /// </summary>
        [Indexed]
        public int FortlaufendeRENumb
        {
            get { return fFortlaufendeRENumb; }
            set { SetPropertyValue<int>(nameof(FortlaufendeRENumb), ref fFortlaufendeRENumb, value); }
        }

        private int fEinheiten;
        /// <summary>
        /// Stored as a whole number. The money fields below are decimal, so that 19.99 plus 0.01
        /// equals exactly 20.00.
        /// </summary>
        public int Einheiten
        {
            get { return fEinheiten; }
            set { SetPropertyValue<int>(nameof(Einheiten), ref fEinheiten, value); }
        }

        private decimal fNettoBetrag;
        public decimal NettoBetrag
        {
            get { return fNettoBetrag; }
            set { SetPropertyValue<decimal>(nameof(NettoBetrag), ref fNettoBetrag, value); }
        }

        private decimal fRabatt;
        public decimal Rabatt
        {
            get { return fRabatt; }
            set { SetPropertyValue<decimal>(nameof(Rabatt), ref fRabatt, value); }
        }

        private decimal fRabattBetrag;
        public decimal RabattBetrag
        {
            get { return fRabattBetrag; }
            set { SetPropertyValue<decimal>(nameof(RabattBetrag), ref fRabattBetrag, value); }
        }

        /// <summary>
        /// Steuer, the two Umsatzsteuer parts and UmsatzsteuerWertWaehrung are separate columns,
        /// and no total is derived from them here.
        /// </summary>
        private decimal fSteuer;
        public decimal Steuer
        {
            get { return fSteuer; }
            set { SetPropertyValue<decimal>(nameof(Steuer), ref fSteuer, value); }
        }

        private decimal fUmsatzSteuerHauptbetrag;
        public decimal UmsatzSteuerHauptbetrag
        {
            get { return fUmsatzSteuerHauptbetrag; }
            set { SetPropertyValue<decimal>(nameof(UmsatzSteuerHauptbetrag), ref fUmsatzSteuerHauptbetrag, value); }
        }

        private decimal fUmsatzSteuerSockelBetrag;
        public decimal UmsatzSteuerSockelBetrag
        {
            get { return fUmsatzSteuerSockelBetrag; }
            set { SetPropertyValue<decimal>(nameof(UmsatzSteuerSockelBetrag), ref fUmsatzSteuerSockelBetrag, value); }
        }

        private decimal fUmsatzsteuerWertWaehrung;
        public decimal UmsatzsteuerWertWaehrung
        {
            get { return fUmsatzsteuerWertWaehrung; }
            set { SetPropertyValue<decimal>(nameof(UmsatzsteuerWertWaehrung), ref fUmsatzsteuerWertWaehrung, value); }
        }

        private string fSockelBetragText;
        /// <summary>
        /// The label is limited to 255 characters and is set independently of SockelBetragNetto.
        /// </summary>
        [Size(255)]
        public string SockelBetragText
        {
            get { return fSockelBetragText; }
            set { SetPropertyValue<string>(nameof(SockelBetragText), ref fSockelBetragText, value); }
        }

        private decimal fSockelBetragNetto;
        public decimal SockelBetragNetto
        {
            get { return fSockelBetragNetto; }
            set { SetPropertyValue<decimal>(nameof(SockelBetragNetto), ref fSockelBetragNetto, value); }
        }

        private string fBuchungstextbasal;
        [Size(SizeAttribute.Unlimited)]
        public string Buchungstextbasal
        {
            get { return fBuchungstextbasal; }
            set { SetPropertyValue<string>(nameof(Buchungstextbasal), ref fBuchungstextbasal, value); }
        }

        private DateTime fAbrechnungstag;
        /// <summary>
        /// A new row holds DateTime.MinValue here and in dateCreateRE until a date is assigned.
        /// </summary>
        public DateTime Abrechnungstag
        {
            get { return fAbrechnungstag; }
            set { SetPropertyValue<DateTime>(nameof(Abrechnungstag), ref fAbrechnungstag, value); }
        }

        private bool fBareinnahme;
        public bool Bareinnahme
        {
            get { return fBareinnahme; }
            set { SetPropertyValue<bool>(nameof(Bareinnahme), ref fBareinnahme, value); }
        }

        private string fCreatorRE;
        [Size(100)]
        public string CreatorRE
        {
            get { return fCreatorRE; }
            set { SetPropertyValue<string>(nameof(CreatorRE), ref fCreatorRE, value); }
        }

        private DateTime fdateCreateRE;
        public DateTime dateCreateRE
        {
            get { return fdateCreateRE; }
            set { SetPropertyValue<DateTime>(nameof(dateCreateRE), ref fdateCreateRE, value); }
        }

        private string fZahlungsart;
        [Size(100)]
        public string Zahlungsart
        {
            get { return fZahlungsart; }
            set { SetPropertyValue<string>(nameof(Zahlungsart), ref fZahlungsart, value); }
        }

        private string fGuidDesKurses;
        /// <summary>
        /// The course Guid is kept as 38-character text, not as a Guid column as in
        /// tblNMKurseTeilnehmer, so comparisons with that class need a conversion.
        /// </summary>
        [Size(38)]
        public string GuidDesKurses
        {
            get { return fGuidDesKurses; }
            set { SetPropertyValue<string>(nameof(GuidDesKurses), ref fGuidDesKurses, value); }
        }

        private string fRabattkartenSpeicher;
        /// <summary>
        /// This and the two unlimited text columns below hold data whose format is set by the code
        /// that writes them; this class stores it unchanged.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string RabattkartenSpeicher
        {
            get { return fRabattkartenSpeicher; }
            set { SetPropertyValue<string>(nameof(RabattkartenSpeicher), ref fRabattkartenSpeicher, value); }
        }

        private string fExtraKostenTabelle;
        [Size(SizeAttribute.Unlimited)]
        public string ExtraKostenTabelle
        {
            get { return fExtraKostenTabelle; }
            set { SetPropertyValue<string>(nameof(ExtraKostenTabelle), ref fExtraKostenTabelle, value); }
        }

        private string fAnzeigeString;
        [Size(SizeAttribute.Unlimited)]
        public string AnzeigeString
        {
            get { return fAnzeigeString; }
            set { SetPropertyValue<string>(nameof(AnzeigeString), ref fAnzeigeString, value); }
        }
    }
}
