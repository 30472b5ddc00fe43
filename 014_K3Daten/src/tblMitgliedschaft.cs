/*
 * Persists a tariff as an XPO object: prices and tax rates, discount and third-party amounts,
 * duration and expiry settings, text blocks and serialized extra data. Saving and deleting write
 * replication entries the same way as the course timeline does, with repGuid created on the first
 * save. Language and additional-price data live in the delayed additionalPriceInformation blob.
 * getLanguages deserializes that blob once into a cached field, and setINITLanguage writes both
 * the cache and the blob, so the two stay in step only when changes go through that setter.
 * Payment methods are read either from a blob or from a sheet string, in both cases through helper
 * calls.
 */
using System;
using DevExpress.Xpo;
using System.Data;
using MITETOR.classes;
using KursOrganizer;
using KursOrganizer.classes;

namespace K3Daten
{
    /// <summary>
    /// Tarif (Mitgliedschaft, Rabattkarte, Kurstarif ...): Preise, Rabatte, Laufzeit, Zahlungsmethoden und Texte.
    /// </summary>
    public class tblMitgliedschaft : XPCustomObject
    {
        public tblMitgliedschaft(Session session) : base(session) { }
        /// <summary>
        /// Binds to Session.DefaultSession, so an object created this way cannot reference objects
        /// from another session.
        /// </summary>
        public tblMitgliedschaft() : base(Session.DefaultSession) { }

        protected override void OnSaving()
        {
            // A guid is created only when none is stored yet, so it stays stable across saves and
            // is always set before the replication entry below is written with it.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // IsNewObject is evaluated before base.OnSaving, so the first save is recorded as neu
            // and every later save as bearbeitet.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblMitgliedschaft, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblMitgliedschaft, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            // The base call runs last, after repGuid and the replication entry are in place.
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // The delete entry carries the same repGuid as the earlier save entries of this
            // tariff.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblMitgliedschaft, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        private int fAutoIDMitgliedschaft;
        /// <summary>
        /// Generated on insert, so a new tariff holds 0 here until its first commit.
        /// </summary>
        [Key(true)]
        public int AutoIDMitgliedschaft
        {
            get { return fAutoIDMitgliedschaft; }
            set { SetPropertyValue<int>(nameof(AutoIDMitgliedschaft), ref fAutoIDMitgliedschaft, value); }
        }

        private string frepGuid;
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private string fDescription;
        [Size(255)]
        public string Description
        {
            get { return fDescription; }
            set { SetPropertyValue<string>(nameof(Description), ref fDescription, value); }
        }

        private string fInternalShortCode;
        [Size(100)]
        public string InternalShortCode
        {
            get { return fInternalShortCode; }
            set { SetPropertyValue<string>(nameof(InternalShortCode), ref fInternalShortCode, value); }
        }

        private string fChannelSet;
        [Size(255)]
        public string ChannelSet
        {
            get { return fChannelSet; }
            set { SetPropertyValue<string>(nameof(ChannelSet), ref fChannelSet, value); }
        }

        private bool faktiv;
        public bool aktiv
        {
            get { return faktiv; }
            set { SetPropertyValue<bool>(nameof(aktiv), ref faktiv, value); }
        }

        /// <summary>
        /// Stored as the enum's underlying number, so the member order of tarifArt decides what
        /// existing rows mean.
        /// </summary>
        private tarifArt ftarifDefinition;
        public tarifArt tarifDefinition
        {
            get { return ftarifDefinition; }
            set { SetPropertyValue<tarifArt>(nameof(tarifDefinition), ref ftarifDefinition, value); }
        }

        private bool fAsDefinedByCourse;
        public bool AsDefinedByCourse
        {
            get { return fAsDefinedByCourse; }
            set { SetPropertyValue<bool>(nameof(AsDefinedByCourse), ref fAsDefinedByCourse, value); }
        }

        private bool fisPersonalabrechnung;
        public bool isPersonalabrechnung
        {
            get { return fisPersonalabrechnung; }
            set { SetPropertyValue<bool>(nameof(isPersonalabrechnung), ref fisPersonalabrechnung, value); }
        }

        private bool fisStornoTarif;
        public bool isStornoTarif
        {
            get { return fisStornoTarif; }
            set { SetPropertyValue<bool>(nameof(isStornoTarif), ref fisStornoTarif, value); }
        }

        private bool fAutomaticProlongue;
        public bool AutomaticProlongue
        {
            get { return fAutomaticProlongue; }
            set { SetPropertyValue<bool>(nameof(AutomaticProlongue), ref fAutomaticProlongue, value); }
        }

        private bool fStrikteEinmalNutzung;
        public bool StrikteEinmalNutzung
        {
            get { return fStrikteEinmalNutzung; }
            set { SetPropertyValue<bool>(nameof(StrikteEinmalNutzung), ref fStrikteEinmalNutzung, value); }
        }

        private bool fuseGeneralCourseUnitCredits;
        public bool useGeneralCourseUnitCredits
        {
            get { return fuseGeneralCourseUnitCredits; }
            set { SetPropertyValue<bool>(nameof(useGeneralCourseUnitCredits), ref fuseGeneralCourseUnitCredits, value); }
        }

        private string fVoucherCode;
        [Size(100)]
        [Indexed]
        public string VoucherCode
        {
            get { return fVoucherCode; }
            set { SetPropertyValue<string>(nameof(VoucherCode), ref fVoucherCode, value); }
        }

        private decimal fBasePrice;
        /// <summary>
        /// getBruttoPreis combines this value with UmsatzsteuerWert.
        /// </summary>
        public decimal BasePrice
        {
            get { return fBasePrice; }
            set { SetPropertyValue<decimal>(nameof(BasePrice), ref fBasePrice, value); }
        }

        private decimal fBasePriceReduziert;
        public decimal BasePriceReduziert
        {
            get { return fBasePriceReduziert; }
            set { SetPropertyValue<decimal>(nameof(BasePriceReduziert), ref fBasePriceReduziert, value); }
        }

        private bool fRabattkarteGet;
        public bool RabattkarteGet
        {
            get { return fRabattkarteGet; }
            set { SetPropertyValue<bool>(nameof(RabattkarteGet), ref fRabattkarteGet, value); }
        }

        private bool fRabattkarteProzent;
        public bool RabattkarteProzent
        {
            get { return fRabattkarteProzent; }
            set { SetPropertyValue<bool>(nameof(RabattkarteProzent), ref fRabattkarteProzent, value); }
        }

        private decimal fRabattInProzent;
        public decimal RabattInProzent
        {
            get { return fRabattInProzent; }
            set { SetPropertyValue<decimal>(nameof(RabattInProzent), ref fRabattInProzent, value); }
        }

        private decimal fRabattInWaehrung;
        public decimal RabattInWaehrung
        {
            get { return fRabattInWaehrung; }
            set { SetPropertyValue<decimal>(nameof(RabattInWaehrung), ref fRabattInWaehrung, value); }
        }

        private bool fnutze3rdParty;
        public bool nutze3rdParty
        {
            get { return fnutze3rdParty; }
            set { SetPropertyValue<bool>(nameof(nutze3rdParty), ref fnutze3rdParty, value); }
        }

        private decimal fBetrag3rdPartyBrutto;
        public decimal Betrag3rdPartyBrutto
        {
            get { return fBetrag3rdPartyBrutto; }
            set { SetPropertyValue<decimal>(nameof(Betrag3rdPartyBrutto), ref fBetrag3rdPartyBrutto, value); }
        }

        private decimal fMaxAmountForThirdPartyAmountOnRabattcard;
        public decimal MaxAmountForThirdPartyAmountOnRabattcard
        {
            get { return fMaxAmountForThirdPartyAmountOnRabattcard; }
            set { SetPropertyValue<decimal>(nameof(MaxAmountForThirdPartyAmountOnRabattcard), ref fMaxAmountForThirdPartyAmountOnRabattcard, value); }
        }

        private bool fPaymentForSingleEvents;
        public bool PaymentForSingleEvents
        {
            get { return fPaymentForSingleEvents; }
            set { SetPropertyValue<bool>(nameof(PaymentForSingleEvents), ref fPaymentForSingleEvents, value); }
        }

        private int fCountSingleEvents;
        public int CountSingleEvents
        {
            get { return fCountSingleEvents; }
            set { SetPropertyValue<int>(nameof(CountSingleEvents), ref fCountSingleEvents, value); }
        }

        private bool fPaymentForDuration;
        public bool PaymentForDuration
        {
            get { return fPaymentForDuration; }
            set { SetPropertyValue<bool>(nameof(PaymentForDuration), ref fPaymentForDuration, value); }
        }

        private int fPaymentDuration;
        public int PaymentDuration
        {
            get { return fPaymentDuration; }
            set { SetPropertyValue<int>(nameof(PaymentDuration), ref fPaymentDuration, value); }
        }

        private int fMindestLaufzeitInTagen;
        public int MindestLaufzeitInTagen
        {
            get { return fMindestLaufzeitInTagen; }
            set { SetPropertyValue<int>(nameof(MindestLaufzeitInTagen), ref fMindestLaufzeitInTagen, value); }
        }

        private short fdaysUntilExpires;
        /// <summary>
        /// Stored as a short, so values above 32767 days cannot be held.
        /// </summary>
        public short daysUntilExpires
        {
            get { return fdaysUntilExpires; }
            set { SetPropertyValue<short>(nameof(daysUntilExpires), ref fdaysUntilExpires, value); }
        }

        private decimal fEinmalBetragNetto;
        public decimal EinmalBetragNetto
        {
            get { return fEinmalBetragNetto; }
            set { SetPropertyValue<decimal>(nameof(EinmalBetragNetto), ref fEinmalBetragNetto, value); }
        }

        private string fEinmalBetragText;
        [Size(255)]
        public string EinmalBetragText
        {
            get { return fEinmalBetragText; }
            set { SetPropertyValue<string>(nameof(EinmalBetragText), ref fEinmalBetragText, value); }
        }

        private bool fnutzeSonderBeitrag;
        public bool nutzeSonderBeitrag
        {
            get { return fnutzeSonderBeitrag; }
            set { SetPropertyValue<bool>(nameof(nutzeSonderBeitrag), ref fnutzeSonderBeitrag, value); }
        }

        private decimal fUmsatzsteuerWert;
        /// <summary>
        /// Of the three tax-rate fields, only this one is used inside the class, by getBruttoPreis;
        /// the other two are only stored here.
        /// </summary>
        public decimal UmsatzsteuerWert
        {
            get { return fUmsatzsteuerWert; }
            set { SetPropertyValue<decimal>(nameof(UmsatzsteuerWert), ref fUmsatzsteuerWert, value); }
        }

        private decimal fUmsatzsteuerWertSonderbeitrag;
        public decimal UmsatzsteuerWertSonderbeitrag
        {
            get { return fUmsatzsteuerWertSonderbeitrag; }
            set { SetPropertyValue<decimal>(nameof(UmsatzsteuerWertSonderbeitrag), ref fUmsatzsteuerWertSonderbeitrag, value); }
        }

        private decimal fUmsatzsteuerWertReduzierterHauptBetrag;
        public decimal UmsatzsteuerWertReduzierterHauptBetrag
        {
            get { return fUmsatzsteuerWertReduzierterHauptBetrag; }
            set { SetPropertyValue<decimal>(nameof(UmsatzsteuerWertReduzierterHauptBetrag), ref fUmsatzsteuerWertReduzierterHauptBetrag, value); }
        }

        private string fKostenstelleGrundumsatz;
        [Size(100)]
        public string KostenstelleGrundumsatz
        {
            get { return fKostenstelleGrundumsatz; }
            set { SetPropertyValue<string>(nameof(KostenstelleGrundumsatz), ref fKostenstelleGrundumsatz, value); }
        }

        private tblTeilnehmer fVeranstalterAdresse;
        /// <summary>
        /// Reference to a tblTeilnehmer row; VeranstalterAdresseID reads its TNID.
        /// </summary>
        public tblTeilnehmer VeranstalterAdresse
        {
            get { return fVeranstalterAdresse; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(VeranstalterAdresse), ref fVeranstalterAdresse, value); }
        }

        private string fTarifGruppe;
        [Size(255)]
        public string TarifGruppe
        {
            get { return fTarifGruppe; }
            set { SetPropertyValue<string>(nameof(TarifGruppe), ref fTarifGruppe, value); }
        }

        private string fTarifCategory;
        [Size(255)]
        public string TarifCategory
        {
            get { return fTarifCategory; }
            set { SetPropertyValue<string>(nameof(TarifCategory), ref fTarifCategory, value); }
        }

        private string fBemerkung;
        [Size(SizeAttribute.Unlimited)]
        public string Bemerkung
        {
            get { return fBemerkung; }
            set { SetPropertyValue<string>(nameof(Bemerkung), ref fBemerkung, value); }
        }

        private string fReportTextBaustein;
        [Size(SizeAttribute.Unlimited)]
        public string ReportTextBaustein
        {
            get { return fReportTextBaustein; }
            set { SetPropertyValue<string>(nameof(ReportTextBaustein), ref fReportTextBaustein, value); }
        }

        private string fKeywords;
        [Size(SizeAttribute.Unlimited)]
        public string Keywords
        {
            get { return fKeywords; }
            set { SetPropertyValue<string>(nameof(Keywords), ref fKeywords, value); }
        }

        private string fMetaDescription;
        [Size(SizeAttribute.Unlimited)]
        public string MetaDescription
        {
            get { return fMetaDescription; }
            set { SetPropertyValue<string>(nameof(MetaDescription), ref fMetaDescription, value); }
        }

        private string fTextBaustein1;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein1
        {
            get { return fTextBaustein1; }
            set { SetPropertyValue<string>(nameof(TextBaustein1), ref fTextBaustein1, value); }
        }

        private string fTextBaustein2;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein2
        {
            get { return fTextBaustein2; }
            set { SetPropertyValue<string>(nameof(TextBaustein2), ref fTextBaustein2, value); }
        }

        private string fTextBaustein3;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein3
        {
            get { return fTextBaustein3; }
            set { SetPropertyValue<string>(nameof(TextBaustein3), ref fTextBaustein3, value); }
        }

        private string fTextBaustein4;
        [Size(SizeAttribute.Unlimited)]
        public string TextBaustein4
        {
            get { return fTextBaustein4; }
            set { SetPropertyValue<string>(nameof(TextBaustein4), ref fTextBaustein4, value); }
        }

        private string fmultiSelectableItemsSecondary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsSecondary
        {
            get { return fmultiSelectableItemsSecondary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsSecondary), ref fmultiSelectableItemsSecondary, value); }
        }

        private string fmultiSelectableItemsTertiary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsTertiary
        {
            get { return fmultiSelectableItemsTertiary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsTertiary), ref fmultiSelectableItemsTertiary, value); }
        }

        private string fmultiSelectableItemsQuaternary;
        [Size(SizeAttribute.Unlimited)]
        public string multiSelectableItemsQuaternary
        {
            get { return fmultiSelectableItemsQuaternary; }
            set { SetPropertyValue<string>(nameof(multiSelectableItemsQuaternary), ref fmultiSelectableItemsQuaternary, value); }
        }

        private string fAdditionalPricesPerProduct;
        [Size(SizeAttribute.Unlimited)]
        public string AdditionalPricesPerProduct
        {
            get { return fAdditionalPricesPerProduct; }
            set { SetPropertyValue<string>(nameof(AdditionalPricesPerProduct), ref fAdditionalPricesPerProduct, value); }
        }

        private string fPaymentMethodsSheet;
        /// <summary>
        /// Kept as a string and turned into a DataTable on each call to
        /// getPaymentMethodsSheetFromString.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string PaymentMethodsSheet
        {
            get { return fPaymentMethodsSheet; }
            set { SetPropertyValue<string>(nameof(PaymentMethodsSheet), ref fPaymentMethodsSheet, value); }
        }

        /// <summary>
        /// Delayed blob holding an AdditionalPrices object, which also carries the language data
        /// read by getLanguages; the first read triggers a separate database load.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] additionalPriceInformation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(additionalPriceInformation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(additionalPriceInformation), value); }
        }

        /// <summary>
        /// Delayed blob for the payment methods. Nothing in this class reads it; getPaymentMethods
        /// takes the bytes as a parameter instead.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] paymentMethods
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(paymentMethods)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(paymentMethods), value); }
        }


        /// <summary>
        /// Grundpreis des Tarifs brutto.
        /// </summary>
        public decimal getBruttoPreis
        {
            // Not stored; it is computed on every read from BasePrice, UmsatzsteuerWert and the
            // global properties instance, so changing the tax rate changes the result immediately.
            get { return BruttoNetto.getCalculatedBruttoValue(BasePrice, UmsatzsteuerWert, publicProperties.Instance().PropertiesClass); }
        }

        public int VeranstalterAdresseID

        {
            // Computed in memory, not defined as a PersistentAlias like the timeline's
            // VeranstalterAdresseID, so it works only on loaded objects; it returns 0 when no
            // address is linked.
            get { return VeranstalterAdresse != null ? VeranstalterAdresse.TNID : 0; }
        }

        /// <summary>
        /// A private plain field, so XPO does not persist it. It caches the deserialized
        /// AdditionalPrices for this object instance and stays null until the first getLanguages
        /// read or setINITLanguage call.
        /// </summary>
        AdditionalPrices languages = null;

        /// <summary>
        /// Sprachdaten des Tarifs; sie stehen mit den Zusatzpreisen in additionalPriceInformation.
        /// </summary>
        public AdditionalPrices getLanguages
        {
            get
            {
                // The first read loads the delayed blob and deserializes it; if that yields null,
                // an empty AdditionalPrices is cached instead, so callers always get an object.
                // Later reads return the cached instance even if additionalPriceInformation was
                // assigned directly in the meantime.
                if (languages == null)
                    languages = KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<AdditionalPrices>(additionalPriceInformation) ?? new AdditionalPrices();
                return languages;
            }
        }

        public void setINITLanguage(AdditionalPrices val)
        {
            // The cache is set first; if val is null, the next getLanguages read deserializes from
            // the blob again.
            languages = val;
            // Compression is off. Assigning the delayed property marks the object modified, so the
            // new bytes are written on the next commit.
            additionalPriceInformation = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }

        public PaymentMethodList getPaymentMethods(byte[] databaseField)
        {
            // Falls back to an empty PaymentMethodList when deserialization yields null, so
            // callers can iterate the result without a null check.
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<PaymentMethodList>(databaseField) ?? new PaymentMethodList();
        }

        /// <summary>
        /// Zahlungsfolge des Tarifs als Tabelle (gespeichert als XML in PaymentMethodsSheet).
        /// </summary>
        public DataTable getPaymentMethodsSheetFromString()
        {
            // Parsed fresh from the stored string on every call; changes made to the returned
            // table are not written back to PaymentMethodsSheet.
            return Helpers.getDataTableFromString(PaymentMethodsSheet);
        }

        /// <summary>
        /// Art des Tarifs.
        /// </summary>
        public enum tarifArt
        {
            /// <summary>
            /// Members take implicit values in declaration order, from Kurs = 0 to Rabattkarte = 4.
            /// Because tarifDefinition stores these numbers, inserting or reordering members
            /// changes what saved tariffs mean.
            /// </summary>
            Kurs,
            Multiplikator,
            AbrechnungDurchKursdaten,
            Personalabrechnung,
            Rabattkarte
        }
    }
}
