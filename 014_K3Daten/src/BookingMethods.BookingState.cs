/*
 * Keeps the state of the booking in progress in static properties, so every caller reads and
 * writes the same participant, course, tariffs, prices and amounts. Setting them for a new booking
 * overwrites what the previous one left, and only usedSession belongs to an instance.
 * SetAllDataForPriceCalculations fills this state without a dialog. It sets participant and
 * course, counts course units with calculateCourseUnits, prepares the extra costs, resets the
 * price option to the normal price, collects discount cards and then calculates the price. Gross
 * prices and the total discount are computed on each read from the stored net values, tax rates
 * and tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.Xpo;
using KursOrganizer;
using KursOrganizer.classes;
using MITETOR.classes;

namespace K3Daten
{
    /// <summary>
    /// Der Zustand einer Buchung: Teilnehmer, Kurs, Tarife, Preise und Beträge, die die übrigen Teile von
    /// BookingMethods, die Massenbuchung und der Buchungsdialog lesen und setzen.
    /// </summary>
    public partial class BookingMethods
    {
        #region Fields and Properties
        /// <summary>
        /// The only per-instance member; every other value in this part is static and shared by all
        /// instances.
        /// </summary>
        public Session usedSession { get; set; }

        public static Session SessionToUse { get; set; }
        public static RegionInfo ri;

        public static tblTeilnehmer teil { get; set; }
        /// <summary>
        /// Set by SetAllDataForPriceCalculations; calculateCourseUnits uses this entry and its
        /// Session to count the course's dates.
        /// </summary>
        public static tblKursTimelineMainEntry main { get; set; }
        public static tblKursPool kurspool { get; set; }
        public static tblTeilnehmer BestellerID { get; set; }
        public static tblTeilnehmer Applicant { get; set; }
        public static bool boolNutzeExterneBestellerID { get; set; }
        public static bool boolNutzeExternesKonto { get; set; }
        public static tblKonto externesKonto { get; set; }

        /// <summary>
        /// The course dates chosen for the booking; calculateCourseUnits counts them, so this must
        /// be set before it runs.
        /// </summary>
        public static XPCollection<tblKursTimeline> xpSelectedTimeLine { get; set; }
        public static XPCollection<tblNMKurseTarife> xpAktuelleTarife { get; set; }
        public static XPCollection<tblNMKurseTarife> xpAktuelleTarifeOriginal { get; set; }
        public static XPCollection<tblTarifeTeilnehmer> xpAktuelleTarifeTeilnehmer { get; set; }
        public static XPCollection<tblTarifeTeilnehmer> xpRabattKarte { get; set; }

        /// <summary>
        /// First course day of the booking; calculateCourseUnits compares it with today and counts
        /// dates from it, and getStartDate returns it.
        /// </summary>
        public static DateTime ersterKursTag { get; set; }
        public static bool _noDates { get; set; }
        /// <summary>
        /// calculateCourseUnits sets this and AnzahlKursEinheitenPreisAnpassung to the same value,
        /// and both stay 0 when no late-entry rule applies.
        /// </summary>
        public static int courseUnitsForCalculation { get; set; }
        public static int AnzahlKursEinheitenPreisAnpassung { get; set; }
        /// <summary>
        /// All non-cancelled dates of the course, whether selected or not.
        /// </summary>
        public static int AnzahlKurseinheitenOriginal { get; set; }

        public static Decimal AnzahlKurseinheiten
        {
            get { return fAnzahlKurseinheiten; }
            set { fAnzahlKurseinheiten = value; }
        }

        /// <summary>
        /// Beginn einer Mitgliedschaft, die mit der Buchung entsteht: der erste Kurstag.
        /// </summary>
        public static DateTime getStartDate
        {
            get { return ersterKursTag; }
        }

        public static tblMitgliedschaft Mit
        {
            get { return fMit; }
            set { fMit = value; }
        }

        public static tblMitgliedschaft BuchungsIDMitgliedschaft { get; set; }
        public static int IDMitgliedschaft { get; set; }
        public static bool DefinedByCourse { get; set; }
        public static tblTarifeTeilnehmer VerrechnungsID { get; set; }
        public static tblTarifeTeilnehmer ausgewaelterTarifDesTeilnehmers { get; set; }
        public static tblTarifeTeilnehmer lastContract { get; set; }
        public static tblCashTermine SelectedCashTermineForRedoInvoicing { get; set; }

        public static bool BereitsAbgerechnet { get; set; }
        public static bool BuchungMitSpätererRechnungslegung { get; set; }
        public static bool zahlungsstromBuchen { get; set; }
        public static bool Bareinnahme { get; set; }
        public static bool SetRabattOptionsAndTarifOptions { get; set; }
        public static string Buchungstext { get; set; }
        public static string Buchungsart { get; set; }

        public static int MehrfachbuchungCashNummer { get; set; }
        public static int MehrfachbuchungRechungsGruppenNummer { get; set; }
        public static int MehrfachBuchungLaufendeNummer { get; set; }

        public static bool MehrfachBuchungTeilnehmer
        {
            get { return _MehrfachBuchungTeilnehmer; }
            set { _MehrfachBuchungTeilnehmer = value; }
        }

        public static bool MultipleBuchungen
        {
            get { return fmultipleBuchungen; }
            set { fmultipleBuchungen = value; }
        }

        public static paymentItem selectedZahlart { get; set; }
        public static string Zahlungsmethode { get; set; }
        public static bool boolZahlungsmethodeExternDefiniert { get; set; }
        /// <summary>
        /// Both start as empty tables without columns, so they are not null before first being
        /// filled, and GesamtRabatt sums nothing over the empty discount card table.
        /// </summary>
        public static DataTable Teminliste { get; set; } = new DataTable();
        public static DataTable dtRabattkartenTabelle { get; set; } = new DataTable();

        public static bool BarGeldErhalten
        {
            get { return _BarGeldErhalten; }
            set { _BarGeldErhalten = value; }
        }

        public static kursTeilBuchungsModus Teilbuchungsmodus
        {
            get { return _Teilbuchungsmodus; }
            set { _Teilbuchungsmodus = value; }
        }

        public static eindeutigeTarifeJahreswechsel ModusJahresWechselEindeutigeTarife
        {
            get { return _ModusJahresWechselEindeutigeTarife; }
            set { _ModusJahresWechselEindeutigeTarife = value; }
        }

        public static bool PeridenWechselAktivieren
        {
            get { return _PeridenWechselAktivieren; }
            set { _PeridenWechselAktivieren = value; }
        }

        public static DateTime PeriodenwechselTermin
        {
            get { return _PeriodenwechselTermin; }
            set { _PeriodenwechselTermin = value; }
        }

        public static Decimal PreisNetto { get; set; }
        public static Decimal PreisNettoReduzierterBetrag { get; set; }
        public static bool PreisBasiertAufEinzelStunden { get; set; }
        public static Decimal PreisEinzelStundenNetto { get; set; }
        public static Decimal PreisEinzelStundeNettoReduziert { get; set; }
        public static bool PreisNutzeSonderBetrag { get; set; }
        public static Decimal PreisSockelBetrag { get; set; }
        public static Decimal PreisSockelBetragReduziert { get; set; }
        public static Decimal PreisSockelBetragBruttoNachAuswahl { get; set; }
        public static Decimal PreisSockelBetragNettoNachAuswahl { get; set; }

        public static string PreisSockelBetragBeschreibung
        {
            get { return _PreisSockelBetragBeschreibung; }
            set { _PreisSockelBetragBeschreibung = value; }
        }

        public static Decimal UmsatzSteuerSatz { get; set; }
        public static Decimal UmsatzSteuerSatzSonderBeitrag { get; set; }
        public static Decimal UmsatzSteuerSatzReduzierterHauptBetrag { get; set; }

        /// <summary>
        /// Der Nettopreis mit dem Umsatzsteuersatz des Hauptbetrags.
        /// </summary>
        public static Decimal PreisBrutto
        {
            // Computed on each read, so it follows later changes of PreisNetto or UmsatzSteuerSatz
            // without being stored.
            get { return BruttoNetto.getCalculatedBruttoValue(PreisNetto, UmsatzSteuerSatz, publicProperties.Instance().PropertiesClass); }
        }

        /// <summary>
        /// Die Einmalkosten mit dem Umsatzsteuersatz des Sonderbeitrags.
        /// </summary>
        public static Decimal PreisSockelBetragBrutto
        {
            // Uses the special contribution rate rather than the main one, so one-off costs can
            // carry a different tax rate from the course price.
            get { return BruttoNetto.getCalculatedBruttoValue(PreisSockelBetrag, UmsatzSteuerSatzSonderBeitrag, publicProperties.Instance().PropertiesClass); }
        }

        public static bool istPsychologischerPreis { get; set; }
        public static Decimal PsychologischerPreisBrutto { get; set; }

        public static Decimal ExtraKostenGesamtBrutto
        {
            get { return _ExtraKostenGesamtBrutto; }
            set { _ExtraKostenGesamtBrutto = value; }
        }

        public static Decimal ExtraKostenGesamtNetto
        {
            get { return _ExtraKostenGesamtNetto; }
            set { _ExtraKostenGesamtNetto = value; }
        }

        public static Decimal Rabatt { get; set; }
        public static Decimal RabattFix { get; set; }

        public static string addRabattText
        {
            get { return faddRabattText; }
            set { faddRabattText = value; }
        }

        /// <summary>
        /// Der Rabatt und die Summe der angerechneten Rabattkarten.
        /// </summary>
        public static Decimal GesamtRabatt
        {
            // Converts and sums each row's RabattBetrag. With Rabatt 10 and cards of 5 and 7.50
            // this gives 22.50, and with no rows it is just Rabatt. Any row present needs that
            // column, which the table does not have when it is created.
            get { return Rabatt + dtRabattkartenTabelle.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["RabattBetrag"])); }
        }

        public static string RabattkartenAnzeigeText { get; set; }
        public static bool rabattKArteVorhanden { get; set; }

        public static bool mehrAlsEineRabattkarte
        {
            get { return _MehrAlsEineRabattkarte; }
            set { _MehrAlsEineRabattkarte = value; }
        }

        public static Decimal EndBetragBrutto { get; set; }
        public static Decimal EndBetragNetto { get; set; }
        public static Decimal EndBetragEnthalteneUST { get; set; }

        /// <summary>
        /// Key into priceData by Description; it starts as the normal price and is changed only by
        /// getSelectedPriceItemLookupAndSetter.
        /// </summary>
        private static string _SelectedPriceDescription = "Normalpreis";

        /// <summary>
        /// Die ausgewählte Preisoption aus priceData (anfangs der Normalpreis).
        /// </summary>
        public static priceDetails getSelectedPriceItem
        {
            // Returns the first option whose Description matches, or null when priceData has none
            // with that name.
            get { return priceData.Where(c => c.Description == _SelectedPriceDescription).FirstOrDefault(); }
        }
        #endregion

        #region MethodDefinitions
        /// <summary>
        /// Only stores the name; the option itself is looked up in priceData on each read of
        /// getSelectedPriceItem.
        /// </summary>
        public static void getSelectedPriceItemLookupAndSetter(string Description)
        {
            _SelectedPriceDescription = Description;
        }

        public static string getCurVal(decimal Preis)
        {
            return streamHelper.getCurVal(Preis);
        }

        /// <summary>
        /// Zählt die berechneten Kurseinheiten. Bei "nicht_verwenden" zählen bei späterer Buchung alle
        /// ausgewählten Termine, bei "Anmeldetag" nur die nicht gestrichenen ab dem ersten Kurstag.
        /// </summary>
        public static void calculateCourseUnits()
        {
            // Both counters are reset first, so a setting that matches neither case below leaves
            // them at 0 rather than at a previous booking's value.
            AnzahlKursEinheitenPreisAnpassung = 0;
            courseUnitsForCalculation = 0;
            // Counts the selected dates on or after the first course day that are not cancelled.
            // For example, 10 selected dates, of which 3 are earlier and 1 later one is cancelled,
            // give 6.
            int bereitsStattgefunden = xpSelectedTimeLine.Count(kurs => kurs.StartTime >= ersterKursTag && kurs.Status != buchungsStatus.gestrichen);

            // Counts through main's session all non-cancelled dates of the course, so main must be
            // set.
            AnzahlKurseinheitenOriginal = new XPQuery<tblKursTimeline>(main.Session).Count(c => c.GuidKursID == main && c.Status != buchungsStatus.gestrichen);

            CProperties prop = publicProperties.Instance().PropertiesClass;
            // Without late-entry adjustment, a booking whose first day is not today is priced on
            // every selected date, including cancelled ones.
            if (prop.kursbuchungPreisAnpassungSpaeteinstieg == CProperties.kursPreisAnpassungBeiSpaeteinstieg.nicht_verwenden && ersterKursTag != DateTime.Today)
            {
                AnzahlKursEinheitenPreisAnpassung = xpSelectedTimeLine.Count;
                courseUnitsForCalculation = xpSelectedTimeLine.Count;
            }

            // With the registration-day rule, both counters take the count of non-cancelled dates
            // from the first course day on, also when that day is today as long as such dates
            // exist. The single & and | evaluate every operand, which here only reads values.
            if (prop.kursbuchungPreisAnpassungSpaeteinstieg == CProperties.kursPreisAnpassungBeiSpaeteinstieg.Anmeldetag & (ersterKursTag != DateTime.Today | bereitsStattgefunden > 0))
            {
                AnzahlKursEinheitenPreisAnpassung = bereitsStattgefunden;
                courseUnitsForCalculation = bereitsStattgefunden;
            }
        }

        /// <summary>
        /// Setzt ohne Dialog alles, was die Preisberechnung für die Buchung von _teil in _main braucht
        /// (Kurseinheiten, Extrakosten, Preisoptionen, Rabattkarten), und berechnet den Preis.
        /// </summary>
        public static void SetAllDataForPriceCalculations(tblTeilnehmer _teil, tblKursTimelineMainEntry _main)
        {
            // Overwrites the shared participant and course. The caller must already have set
            // xpSelectedTimeLine and ersterKursTag, which calculateCourseUnits reads right after.
            teil = _teil;
            main = _main;
            calculateCourseUnits();

            dtExtraKosten = main.getExtraKostenTabelleFromString();
            // The table is parsed from the course's stored string; if it lacks a Selected column,
            // one is added with every row selected.
            if (!dtExtraKosten.Columns.Contains("Selected"))
            {
                dtExtraKosten.Columns.Add("Selected", typeof(bool));
                foreach (DataRow item in dtExtraKosten.Rows)
                    item["Selected"] = true;
            }
            if (!dtExtraKosten.Columns.Contains("NettoGesamtPreis"))
                dtExtraKosten.Columns.Add("NettoGesamtPreis", typeof(decimal));
            // NettoGesamtPreis is recomputed for every row, even when the column already existed.
            foreach (DataRow drExtraKosten in dtExtraKosten.Rows)
            {
                decimal minusEinheiten = 0;
                // The minus-one flag counts when the cell is boolean true or text containing
                // "true" in any letter case, so both typed and text-built tables work.
                if (drExtraKosten["anzahlMinus1"].Equals(true) | drExtraKosten["anzahlMinus1"].ToString().ToLower().Contains("true"))
                    minusEinheiten = 1;
                // Commas become dots before invariant parsing, so "2,50" and "2.50" both read as
                // 2.50.
                decimal anzahlEinheiten = Convert.ToDecimal(drExtraKosten["AnzahlEinheiten"].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                decimal kostenJeEinheit = Convert.ToDecimal(drExtraKosten["KostenJeEinheit"].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                // For example, 10 units at 2,50 with the flag set give (10 - 1) * 2.50 = 22.50.
                drExtraKosten["NettoGesamtPreis"] = (anzahlEinheiten - minusEinheiten) * kostenJeEinheit;
            }

            handlePreis(main.KursIDReftblKursPool);
            // The option is reset after handlePreis, so a choice left from an earlier booking does
            // not carry into calculatePreis.
            getSelectedPriceItemLookupAndSetter("Normalpreis");

            xpRabattKarte = new XPCollection<tblTarifeTeilnehmer>(teil.Session);
            // With loading off, the collection holds only what is added here: the participant's
            // unexpired discount cards that are not bound to a course, and none when the course
            // pool does not allow discounts.
            xpRabattKarte.LoadingEnabled = false;
            xpRabattKarte.AddRange(teil.TarifeTeilnehmer.Where(tt => !tt.Expired && tt.RabattCard && tt.GuidIDFromCourse == null && main.KursIDReftblKursPool.Rabatt));

            handleRabattkarten(true, false);
            // Runs last, once units, extra costs, price option and discount cards are in place. It
            // receives the course's flags for one-off and extra costs and a new list built from
            // discountData.
            calculatePreis(main.useEinmalkostenBeiBuchung, main.useExtrakostenTabelleBeiBuchung, discountData.ToList());
        }

        /// <summary>
        /// Gibt dem Vertrag für die Lastschrift eine SEPA-Mandatsreferenz (Rechnungsempfänger und Vertrag),
        /// wenn er noch keine hat.
        /// </summary>
        public static void setSEPAMandatsnummer(tblTarifeTeilnehmer vertrag)
        {
            // An existing reference is kept, so a mandate once issued is not renumbered.
            if (!string.IsNullOrEmpty(vertrag.SEPAMandatsReference)) return;
            // The orderer is the payer when set; otherwise the participant is.
            tblTeilnehmer zahler = vertrag.Besteller ?? vertrag.RefToTeilnehmer;
            // The payer's TNID, a dash and the contract's auto ID; for example, TNID 1042 and
            // contract 77 give "1042-77".
            vertrag.SEPAMandatsReference = string.Format("{0}-{1}", zahler.TNID, vertrag.AutoIDNMTeilnehmerTarife);
            vertrag.Save();
        }
        #endregion
    }
}
