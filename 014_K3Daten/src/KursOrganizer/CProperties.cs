/*
 * Gathers the program's settings into one [Serializable] object. Because the object is stored as a
 * whole, its set of fields and the numbers of its enum members make up the stored format. The
 * static Instance property forwards to publicProperties and keeps no copy of its own. Almost all
 * members are auto-properties without checks, grouped by region, and enum members that share a
 * number are aliases. The only logic is in the two per-language web price labels, which read
 * private dictionaries and fall back to an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using K3Daten;

namespace KursOrganizer
{
    /// <summary>
    /// The program settings (xml\pro.pop), written and read whole with BinaryFormatter.
    /// Callers from several versions name the same setting value differently (ja, Ja, aktiv ...):
    /// such names stand for one value here, so a stored setting answers all of them alike.
    /// </summary>
    [Serializable]
    public class CProperties
    {
        /// <summary>
        /// The settings that the program has loaded (publicProperties).
        /// </summary>
        public static CProperties Instance
        {
            // Not cached here: each read returns publicProperties.Instance().PropertiesClass as it
            // is at that moment, so if that holder's object is replaced, the next read returns the
            // new one.
            get { return MITETOR.classes.publicProperties.Instance().PropertiesClass; }
        }

        #region enums
        /// <summary>
        /// Members take their number from their position unless set, so boolFalse is 0 and boolTrue
        /// is 1, and ja is set to boolTrue, so it is also 1. A property of an enum type that was
        /// never set holds 0, the first member. Stored settings hold these numbers, so inserting or
        /// reordering members in any enum here shifts the meaning of files already stored.
        /// </summary>
        public enum boolVal { boolFalse, boolTrue, ja = boolTrue }
        /// <summary>
        /// New objects start at keine (0).
        /// </summary>
        public enum replikationsmodus { keine, standard }
        public enum finanzdatenEntwertungenLaden { FinanzdatenEntwertungenNichtAnzeigen, FinanzdatenEntwertungenAnzeigen }
        public enum finanzdatenLadenMitJahresverhalten { Gesamt, ladenNachJahr }
        public enum routingMethods { oldMethod, forIIS, amAnfang, attributesRouting, Routing }
        public enum sortierungRaeume { Name, nachLocation, Reihenfolge, nachStandort }
        public enum KursOrtanzeige { Kurz, Lang }
        public enum kostenstellenAnzeige { standort, kursort }
        public enum webPreisAnzeigeBeiEinzelStundenKalkulation { normalKalkulation, ignoriereAnzahlEinheiten }
        public enum kurstitelAnzeigenQuelle { aus_kursbasisdaten, aus_kursdaten }
        /// <summary>
        /// nein is 0 and ja is 1; aktiv and Ja both equal ja, so Enum.Parse of "aktiv", "Ja" or
        /// "ja" gives 1. Enum.ToString for 1 may return any of the three names, because .NET does
        /// not fix which alias it picks, so compare values, not names.
        /// </summary>
        public enum mehrereKonten { nein, ja, aktiv = ja, Ja = ja }
        /// <summary>
        /// Ja = aktiv makes Ja 1, and einePraefixKonfiguration follows Ja without a value of its
        /// own, so it takes Ja + 1 = 2, not 3. The values are: nein 0, aktiv 1, Ja 1,
        /// einePraefixKonfiguration 2.
        /// </summary>
        public enum mehrerVeranstalterAdressen { nein, aktiv, Ja = aktiv, einePraefixKonfiguration }
        /// <summary>
        /// nein 0, aktiv 1, and Ja an alias of 1.
        /// </summary>
        public enum nutzeVeranstalterKonto { nein, aktiv, Ja = aktiv }
        /// <summary>
        /// nichtVerwendenBruttoNachNettoNachBrutto is 0, nutzePauschaleVersteuerung 1 and
        /// AlwaysNetto 2. Ja and aktiv come last and are set explicitly to 1, so AlwaysNetto keeps
        /// 2.
        /// </summary>
        public enum pauschalVersteuerung { nichtVerwendenBruttoNachNettoNachBrutto, nutzePauschaleVersteuerung, AlwaysNetto, Ja = nutzePauschaleVersteuerung, aktiv = nutzePauschaleVersteuerung }
        /// <summary>
        /// kein 0 through pro_aqua 5, in order; keine is an alias of kein, so a new object (0)
        /// answers to both names.
        /// </summary>
        public enum spezialRabatte { kein, immer, je_teilnehmer, Nummernkreis, Fakultät, pro_aqua, keine = kein }
        /// <summary>
        /// alle is 0 and ab is 1; both long names are aliases of alle (0), which is also the value
        /// of a setting never set.
        /// </summary>
        public enum kursbuchungTerminBuchungBeiSpaetEinstieg { alle, ab, alleTerminebeiBeginn = alle, Buche_alle_beim_Buchungsdatum = alle }
        /// <summary>
        /// nicht_verwenden 0, aktiv 1, with Anmeldetag an alias of 1.
        /// </summary>
        public enum kursPreisAnpassungBeiSpaeteinstieg { nicht_verwenden, aktiv, Anmeldetag = aktiv }
        public enum kursbuchungStatusAenderung { aktiv, inAktiv }
        /// <summary>
        /// manuell (0) is the default. buchungstag and its three aliases all equal 1, so a test
        /// against buchungstag also matches a value written under any alias name.
        /// </summary>
        public enum sepaMandatsdatumErzeugung { manuell, buchungstag, bei_Vertragserstellung = buchungstag, mit_Vertragsabschluss = buchungstag, buchungsdatumUndAgbAnlegeDatum = buchungstag }
        public enum sepaCore { CORE, COR1 }
        /// <summary>
        /// The values are _false 0 and _true 1; the leading underscores are needed because false
        /// and true are C# keywords.
        /// </summary>
        public enum sepaDatumsBerechnung { _false, _true }
        /// <summary>
        /// statisch is 0 with alias alleinAufErsterZahlung, and inkrementell is 1 with alias
        /// neueCashnummerFuerJedenZahlungstermin.
        /// </summary>
        public enum teilzahlungsRegelRechnungsnummerErzeugung { statisch, inkrementell, alleinAufErsterZahlung = statisch, neueCashnummerFuerJedenZahlungstermin = inkrementell }
        /// <summary>
        /// alles_im_ersten_Monat is 0 with alias bruttoBetragUmlageUndAddieren, and acrosstheboard
        /// is 1 with alias netANzahlEinheitVorDesGesamtBetrages.
        /// </summary>
        public enum teilZahlungsRegelExtrakosten { alles_im_ersten_Monat, acrosstheboard, bruttoBetragUmlageUndAddieren = alles_im_ersten_Monat, netANzahlEinheitVorDesGesamtBetrages = acrosstheboard }
        public enum Kundennummersetzen { Kundennummer, ZusatzID }
        public enum Rechnungsstellungsmodus { nach_Abrechnung, vor_Abrechnung }
        public enum RechnungsnummerPlusText { inaktiv, aktiv }
        public enum rechnungsnummernErzeugungsMechanismus { einfachesHochzaehlen, mitPraefix }
        public enum gutschriftsnummernvergabe { gemeinsamerNummernKreis, getrennteNummernKreise }
        public enum imapAuthService { imapAuthRegular, imapAuthOAuth2 }
        public enum nutzeEWVSchnittstelle { nein, ja }
        public enum Teilnehmerlistensortierung { Name, FirmenKursgruppe, Participantslist_id, contractTable_id }
        public enum TeilnehmerlistenMitStornosAnzeigen { nein, ja }
        public enum wartelistenOptionAnzeigeGlobaleWarteliste { nein, ja, kursArt, kursArtAndLocation }
        public enum DateiAnhaengeAusKursPool { NachKursID, keine_Anhnge_immer_auswhlen_mglich }
        #endregion

        #region Allgemein
        public string NameDesKunden { get; set; }
        public string K3InternalPWD { get; set; }
        public bool K3InternalUse { get; set; }
        public replikationsmodus Replikationsmodus { get; set; }
        public string GuidInternalCourses { get; set; }
        public string GuidIDProjectsToProducts { get; set; }
        public string GoogleTranslateAPIKey { get; set; }
        public string DefaultFontFmaily { get; set; }
        public string DefaultFontSize { get; set; }
        public int UpdateIntervallMultiUser { get; set; }
        public bool NutzeP3Indizierungsservice { get; set; }
        public bool ReplaceDotsAndOthersFromWebpublish { get; set; }
        public string StandardDomain { get; set; }
        public bool UseKundennummerOnRandomEmailGenerator { get; set; }
        /// <summary>
        /// The empty list is created for objects made with new; an object read back from storage
        /// takes the list it was saved with. Each entry is one BaseValidationForParticipantsData
        /// rule.
        /// </summary>
        public List<BaseValidationForParticipantsData> UserDataToValidate { get; set; } = new List<BaseValidationForParticipantsData>();
        #endregion

        #region Kontaktdetails
        public string StandardCustom1 { get; set; }
        public string StandardCustom2 { get; set; }
        public string StandardCustom3 { get; set; }
        public string StandardCustom4 { get; set; }
        public string StandardEMailMethodeFuerDenVersand { get; set; }
        public string StandardKostenstelleKontaktdetails { get; set; }
        /// <summary>
        /// A BindingList raises ListChanged on additions and removals, so controls bound to it see
        /// edits without being reloaded.
        /// </summary>
        public BindingList<contactInformationPriceMapper> ContactMethodsToPriceSelector { get; set; } = new BindingList<contactInformationPriceMapper>();
        #endregion

        #region Kursplanung und Teilnehmerlisten
        /// <summary>
        /// A count of days; 0 when unset.
        /// </summary>
        public int KursPlanungRueckblickendeAnzeigeAbgelaufenerTerminInTagen { get; set; }
        public sortierungRaeume RaumSortierungInDerKursplanung { get; set; }
        public KursOrtanzeige KursplanungAnzeigeDerLocation { get; set; }
        public Teilnehmerlistensortierung TeilnehmerListenSortierung { get; set; }
        public bool TeilnehmerlistenAbGewaehltemDatumErstellen { get; set; }
        public bool TeilnehmerlistenAssitentenInDerListe { get; set; }
        public TeilnehmerlistenMitStornosAnzeigen TeilnehmerlistenBuchungsmaskeMitStornosAnzeigen { get; set; }
        public wartelistenOptionAnzeigeGlobaleWarteliste TeilnehmerlistenMitGlobalenWartelistenEintraegenAnzeigen { get; set; }
        #endregion

        #region Buchung
        public kursbuchungTerminBuchungBeiSpaetEinstieg KursBuchungsOptionSpaeteinstiegTermineBelegen { get; set; }
        public kursPreisAnpassungBeiSpaeteinstieg kursbuchungPreisAnpassungSpaeteinstieg { get; set; }
        public kursbuchungStatusAenderung KursBuchungStatusAenderungBeiWirdStattfinden { get; set; }
        public int AnmeldeschlussBerechnungInTagen { get; set; }
        /// <summary>
        /// Typed as boolVal rather than bool, so a value given as ja (1) reads as boolTrue.
        /// </summary>
        public boolVal TarifBuchungBuchungsmaskeAnzeigeLetzterPreis { get; set; }
        public string SchluesselwortFuerKundensperrung { get; set; }
        public spezialRabatte BuchungNutzeSpezialRabatte { get; set; }
        public bool NutzeUeberschreibmodusFuerRabattkartenTyp { get; set; }
        public string BeschreibungUeberschreibmodusFuerRabattkartenTyp { get; set; }
        public bool clearAllDiscountItemsOnEachBookingEvent { get; set; }
        public bool nutzeCourseUnitCounterOnBookingForm { get; set; }
        public bool nutzeGutschriftsgewährungAufVerrechnungsstunden { get; set; }
        public bool KurseinheitenZählerDarfNichtNegativWerden { get; set; }
        public bool nutzeWertguthabenMechanismus { get; set; }
        public int TarifIDWertguthabenMechanismus { get; set; }
        public nutzeEWVSchnittstelle NutzeEWVSchnittstelle { get; set; }
        public int LotteryPriorDataPercentage { get; set; }
        public int LotterySecondaryDataPercentage { get; set; }
        public int TimeSpanInDaysToCheckBookingsInPast { get; set; }
        public int TimeSpanInDaysForSameCoursTypeInThePast { get; set; }
        public int IncidencesOfBookingEventsInPastRelatedToTimeSpan { get; set; }
        #endregion

        #region Web
        public routingMethods routingSettings { get; set; }
        public webPreisAnzeigeBeiEinzelStundenKalkulation WebPreisAnzeigeBeiEinzelStundenPreis { get; set; }
        public kurstitelAnzeigenQuelle nutzeUeberschreibmodusFuerKurstitelImWeb { get; set; }
        public bool verlängerungsfähigeKurseAlsDauerangebotDarstellen { get; set; }
        public bool zeigeNurKursleiterDesErstenKursTerminsImWeb { get; set; }
        public string EMailMarketingWebSiteZiel { get; set; }
        public string WebContentValidierungsBasisAdresse { get; set; }
        public bool NutzeMoodle { get; set; }
        public string MoodleHostURI { get; set; }
        public bool HasVideoContentSourceAPI { get; set; }
        public string VideoContentSourceAPIUrl { get; set; }
        public decimal PricePerVideoMinute { get; set; }

        /// <summary>
        /// Keys are language names compared with the default comparer, which is case-sensitive, so
        /// "Deutsch" and "deutsch" would be separate entries.
        /// </summary>
        private Dictionary<string, string> _WebBeschriftungNormalPreis = new Dictionary<string, string>();
        private Dictionary<string, string> _WebBeschriftungReduzierterPreis = new Dictionary<string, string>();

        /// <summary>
        /// The label of the normal price on the web, in the given language (languageChoise.languages name); empty if none is set.
        /// </summary>
        public string WebBeschriftungNormalPreis(string sprache)
        {
            string text;
            // Dictionary.TryGetValue throws on a null key, so a null language is looked up as the
            // empty string. A language with no entry gets an empty string, never null, so callers
            // can use the result directly.
            return _WebBeschriftungNormalPreis.TryGetValue(sprache ?? string.Empty, out text) ? text : string.Empty;
        }

        /// <summary>
        /// The label of the reduced price on the web, in the given language; empty if none is set.
        /// </summary>
        public string WebBeschriftungReduzierterPreis(string sprache)
        {
            string text;
            // Same lookup as the normal price label, but against its own dictionary, so the two
            // labels can differ in which languages they have.
            return _WebBeschriftungReduzierterPreis.TryGetValue(sprache ?? string.Empty, out text) ? text : string.Empty;
        }
        #endregion

        #region E-Mail
        public bool NutzeImmerAnforderungEinerEmailBestätigung { get; set; }
        /// <summary>
        /// New objects start at MailPriority.Normal.
        /// </summary>
        public MailPriority EMailPrioritätStandard { get; set; } = MailPriority.Normal;
        public DateiAnhaengeAusKursPool VersandRegelDateiAnhaengeAusKursPool { get; set; }
        public bool NutzeErweiterteEmailAuswahlBeiVersand { get; set; }
        public bool useEmailValidationCheckOnStartup { get; set; }
        public bool NutzeIMAPeMailAbholungBeiProgrammstart { get; set; }
        public string IMAPServer { get; set; }
        public string IMAPUserName { get; set; }
        public string IMAPUserPassword { get; set; }
        public imapAuthService IMAPAuthMethod { get; set; }
        public string SIPclientUserName { get; set; }
        public string SIPserverIP { get; set; }
        public string SIPclientPwd { get; set; }
        #endregion

        #region Betriebswirtschaft
        /// <summary>
        /// New objects start at Waehrung.Euro.
        /// </summary>
        public Waehrung AbrechnungInWaehrung { get; set; } = Waehrung.Euro;
        public string KontonummerDesUnternehmens { get; set; }
        public bool nutzeESR { get; set; }
        /// <summary>
        /// boolVal like the booking setting above, so ja and boolTrue mean the same stored value.
        /// </summary>
        public boolVal ESRNutzeKontenrahmenAbacusSchnittstelle { get; set; }
        public mehrereKonten BWLErlaubeMehrereFirmenKonten { get; set; }
        public mehrerVeranstalterAdressen BWLMandantenVeranstalterAdressen { get; set; }
        public nutzeVeranstalterKonto BWLNutzeVeranstalterKontoAusAdressbuch { get; set; }
        public kostenstellenAnzeige BWLKostenstellen { get; set; }
        public pauschalVersteuerung NutzePauschaleVersteuerungsberechnung { get; set; }
        /// <summary>
        /// Created empty for new objects, like the other lists in this class; a stored object keeps
        /// its saved list.
        /// </summary>
        public List<VATRulerForOrganisations> VATOverWriteRulesForOrganisations { get; set; } = new List<VATRulerForOrganisations>();
        public bool ErlaubeNULLRechnungen { get; set; }
        public bool FaelligkeitSofort { get; set; }
        public int BankeinzugEinmalzahlungTageImVorraus { get; set; }
        public int ZahlungseingangInTagenErwartetNachAusfuehrungstermin { get; set; }
        public Rechnungsstellungsmodus Rechnungsmodus { get; set; }
        public RechnungsnummerPlusText TextVorRechnungsnummer { get; set; }
        public string DerTextVorRechnungsnummer { get; set; }
        public rechnungsnummernErzeugungsMechanismus RechnungsNummerMechanismus { get; set; }
        public bool NutzeErweiterteRechnungsnummerGenerierung { get; set; }
        public int PraefixRechnungsnummerGenerator { get; set; }
        public List<RechnungsnummerPraefixJeVeranstalter> PraefixRechnungsnummerGeneratorVeranstalterKontext { get; set; } = new List<RechnungsnummerPraefixJeVeranstalter>();
        public gutschriftsnummernvergabe VergabeDerNummernKreiseGutschriftenUndPersonalAbrechnung { get; set; }
        public teilzahlungsRegelRechnungsnummerErzeugung RegelZurTeilzahlungsErzeugung { get; set; }
        public teilZahlungsRegelExtrakosten RegelZurVerteilungDerExtrakostenBeiTeilzahlung { get; set; }
        public Kundennummersetzen SetzenDerKundennummer { get; set; }
        public int PKundennummererzeugung { get; set; }
        public string TextBeiKundennummer { get; set; }
        public bool NutzeDebitorenKontenErzeugungMitMapper { get; set; }
        public List<DebitorenKontenMapper> DebitorenKontenErzeugungMitMapper { get; set; } = new List<DebitorenKontenMapper>();
        public bool NutzeRabattProduktInProduktVerwaltung { get; set; }
        public string RabattProduktInProduktVerwaltung { get; set; }
        public string RabattCardCourseAbrechnungZumÜberschreiben { get; set; }
        /// <summary>
        /// A new object defaults to the first members of both enums:
        /// FinanzdatenEntwertungenNichtAnzeigen (0) and Gesamt (0).
        /// </summary>
        public finanzdatenEntwertungenLaden FinanzdatenEntwertungenAnzeigen { get; set; }
        public finanzdatenLadenMitJahresverhalten FinanzdatenPerJahrAlsStandardLaden { get; set; }
        #endregion

        #region SEPA
        public string SEPAGlaeubigerID { get; set; }
        public sepaMandatsdatumErzeugung SEPAMandatsdatumErzeugung { get; set; }
        public sepaCore SEPAAuswahlStandardVerfahrenBasislastschrift { get; set; }
        public sepaDatumsBerechnung SEPADatumLastschriftEinzugErmittlung { get; set; }
        /// <summary>
        /// When unset, this holds DateTime.MinValue, the default of the struct, which lies before
        /// any real date.
        /// </summary>
        public DateTime SEPADatumUmstellung { get; set; }
        public int SEPAVorlaufzeitRECURRENT { get; set; }
        public int SEPAVorlaufzeitTypFIRST { get; set; }
        #endregion

        #region ZUGFeRD
        public string zugferdSteuernummer { get; set; }
        public string zugferdSteuernummerFinanzamt { get; set; }
        public bool zugferdSteuerUSTBefreit { get; set; }
        public string zugferdSteuerBefreiungstext { get; set; }
        public string zugferdSteuerBefreiungstextDrittlandSchweiz { get; set; }
        public string zugferdSteuerBefreiungstextInnergemeinschaftlich { get; set; }
        #endregion
    }

    /// <summary>
    /// Prefix (or middle part) of invoice numbers for one organiser (Veranstalter).
    /// </summary>
    [Serializable]
    public class RechnungsnummerPraefixJeVeranstalter
    {
        /// <summary>
        /// Holds the organiser's id as an int, not a reference to an organiser object.
        /// </summary>
        public int VeranstalterID { get; set; }
        /// <summary>
        /// An int, so a prefix with leading zeros such as 007 is kept as 7.
        /// </summary>
        public int RechnungsPraeOderMiddleFix { get; set; }
    }

    /// <summary>
    /// Debtor accounts of persons whose characteristics contain the mapping text are numbered from
    /// the lower bound of this account range on.
    /// </summary>
    [Serializable]
    public class DebitorenKontenMapper
    {
        public string MappingTextZusätzlicheCharakteristika { get; set; }
        /// <summary>
        /// For example, 20000 here means matching persons' debtor accounts start at 20000; each
        /// mapper entry defines one such range.
        /// </summary>
        public int UntergrenzeKontenrahmen { get; set; }
    }
}
