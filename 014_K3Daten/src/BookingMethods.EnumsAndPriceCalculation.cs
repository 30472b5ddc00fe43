/*
 * Holds the static booking state and the two-step price logic used while a course booking is
 * entered. handlePreis copies a course pool entry's net prices, VAT rates and one-time fee into
 * shared static properties, then calls fillPriceModell, which rebuilds priceData as the list of
 * selectable price variants. calculatePreis then works on the variant returned by
 * getSelectedPriceItem. It adds the one-time fee and the checked extra costs, subtracts the
 * discounts, and writes the gross, net and contained VAT totals, a VAT table and the display text
 * back into static members. All of this state is static, so one calculation's results stay visible
 * to later readers until the next call replaces them.
 */
#region classesUsing
using KursOrganizer;
using KursOrganizer.classes;
#endregion
using MITETOR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace K3Daten
{
    /// <summary>
    /// Diese Klasse enthält Eigenschaften und Methoden, welche bei der Buchungserfassung und -bearbeitung Anwendung finden.
    /// Die Inhalte werden über die globale, supportive Methodenklasse bereitgestellt. Globale Buchungs-Merkmale wie "Umsatzsteuer", "Mehrfachbuchungen",
    /// "BuchungMitSpätererRechnungslegung" u.Ä. finden direkten Eingang in die Ausstellung der zu erzeugenden Buchung.
    /// </summary>
    public partial class BookingMethods
    {
        /// <summary>
        /// Instance field, unlike most members below, which are static and shared across all
        /// instances.
        /// </summary>
        private PaymentMethodList pList = new PaymentMethodList();

        public enum abschlussDerBuchung
        {
            erfolgt = 0,
            nichtErfolgt = 1
        }
        #region Fields and Properties
        /// <summary>
        /// Starts at zero and is an instance member, so each BookingMethods object keeps its own
        /// value.
        /// </summary>
        public Decimal RabattKarteFix = Convert.ToDecimal(0.00000);

        /// <summary>
        /// Rebuilt on every calculatePreis call: its rows are cleared first, then each
        /// addRowdtUmsatzsteuer result is copied back in, so it ends up holding only the last
        /// calculation's VAT rows.
        /// </summary>
        public static DataTable dtUmsatzsteuer = new DataTable();
        /// <summary>
        /// calculatePreis reads these rows and expects the columns Selected, Umsatzsteuer,
        /// Beschreibung, Gesamtkosten, AnzahlEinheiten, anzahlMinus1 and NettoGesamtPreis.
        /// </summary>
        public static DataTable dtExtraKosten = new DataTable();
        public static bool SpezielleRabatte { get; set; }
        public static Decimal relationsRabatt = Convert.ToDecimal("0.00");
        public static string relationsRabattDescription { get; set; }
        /// <summary>
        /// Fallback source for calculatePreis: when handling a selected discount item throws, rows
        /// here whose first column contains "sonderrabatt" in any casing are used instead, with
        /// their second column read as the amount.
        /// </summary>
        public static DataTable dtRabattkartenChangeSpeicher = new DataTable();

        public static Dictionary<string, tblTarifeTeilnehmer> dictLaufendeTarife =
            new Dictionary<string, tblTarifeTeilnehmer>();

        public static bool keineVertragsverwaltungErstellen = false;

        public static tblTarifeTeilnehmer tarifToSetFromBookingFormForAvoidCreatingContract = null;

        public static bool verrechnungsIDDurchAuswahlVergeben = false;

        public enum eindeutigeTarifeJahreswechsel
        {
            PeriodenWechselMitEindeutigenZuordnungenAblehnen = 0,
            PeriodenWechselMitEindeutigenZuordnungenAnnehmen = 1
        }

        public static bool bookOnLaterDates = false;

        public enum kursTeilBuchungsModus
        {
            keineTeilbuchung = 0,
            Teilbuchung = 1,
        }

        public enum predecessorCheckState
        {
            FoundPredecessor = 0,
            foundNothing = 1,
            NothingDefiened = 2,
            visitedButNoExamFound = 3
        }

        private static kursTeilBuchungsModus _Teilbuchungsmodus = kursTeilBuchungsModus.keineTeilbuchung;

        private static eindeutigeTarifeJahreswechsel _ModusJahresWechselEindeutigeTarife =
            eindeutigeTarifeJahreswechsel.PeriodenWechselMitEindeutigenZuordnungenAblehnen;

        private static bool _PeridenWechselAktivieren = false;
        private static bool _BarGeldErhalten = false;
        private static DateTime _PeriodenwechselTermin = System.DateTime.MinValue;
        private static bool _MehrfachBuchungTeilnehmer = false;
        private static bool _MehrfachBuchung = false;

        #endregion

        private static Decimal _ExtraKostenGesamtBrutto = Convert.ToDecimal(0.000);
        private static Decimal _ExtraKostenGesamtNetto = Convert.ToDecimal(0.000);
        public static bool mitBarGeldAbfrage = true;
        private static Decimal sonderRabattBerechnung = Convert.ToDecimal(0.0);
        private static string faddRabattText = string.Empty;
        private static string fRabattBeschreibung = string.Empty;
        private static decimal RemainingDiscount = Convert.ToDecimal(0.0);
        public static PaymentMethodList dtZahlart = new PaymentMethodList();
        private static bool fboolRabattFix = false;
        private static string _PreisSockelBetragBeschreibung = string.Empty;
        private static bool fmultipleBuchungen = false;
        public static bool ktoRequired = false;

        #region MethodDefinitions

        /// <summary>
        /// A unit-based pool entry is handed to handlePreisEinzelStundenRegeln; otherwise the flat
        /// total becomes the net price. The reduced net price is only overwritten when it is above
        /// zero, so a zero keeps whatever value was set before. The VAT rates and the extra-fee
        /// flag are then copied for both cases. The reduced main amount reuses the main VAT rate.
        /// </summary>
        public static void handlePreis(tblKursPool po)
        {
            if (po.PreisBasiertAufEinzelstunden == true)
            {
                handlePreisEinzelStundenRegeln(po);
            }
            else
            {
                PreisBasiertAufEinzelStunden = false;
                PreisNetto = po.GesamtPreis;
                if (po.ReduzierterBetragNetto > Convert.ToDecimal(0.00))
                {
                    PreisNettoReduzierterBetrag = po.ReduzierterBetragNetto;
                }
            }

            UmsatzSteuerSatz = po.UmsatzsteuerWert;
            UmsatzSteuerSatzSonderBeitrag = po.UmsatzsteuerWertSonderbeitrag;
            PreisNutzeSonderBetrag = po.nutzeZusatzbeitrag;
            UmsatzSteuerSatzReduzierterHauptBetrag = po.UmsatzsteuerWert;
            // The one-time fee is taken only when it is positive and the main entry enables
            // one-time costs; in every other case fee and description are reset, so nothing from
            // an earlier course carries over.
            if (po.EinmalBetragNetto > Convert.ToDecimal(0.00) && main.useEinmalkostenBeiBuchung == true)
            {
                PreisSockelBetrag = po.EinmalBetragNetto;
                PreisSockelBetragBeschreibung = po.EinmalBetragText;
            }
            else
            {
                PreisSockelBetrag = Convert.ToDecimal(0.0);
                PreisSockelBetragBeschreibung = string.Empty;
            }

            // Must run last, because fillPriceModell reads courseUnitsForCalculation, which the
            // unit-based branch above may have set.
            fillPriceModell(po, main);

        }

        /// <summary>
        /// Clears priceData and refills it in a fixed order. The normal price comes first, then an
        /// optional reduced price, then one entry per configured additional cost factor. Unit-based
        /// entries carry the per-unit amount plus courseUnitsForCalculation. Flat entries carry the
        /// full amount.
        /// </summary>
        public static void fillPriceModell(tblKursPool po, tblKursTimelineMainEntry main)
        {
            #region Preisinformationen füllen
            priceData.Clear();
            priceDetails obj = new priceDetails();
            // Sollten weitere Preistabellen hinzukommen, so muss eine dynamische Ausgabe implementiert werden.
            obj.VAT = po.UmsatzsteuerWert;
            if (po.PreisBasiertAufEinzelstunden)
            {
                obj.courseUnits = courseUnitsForCalculation;
                obj.isCourseUnitBased = true;
                obj.baseAmountNetto = po.BasispreisEinheit;
            }
            else
            {
                obj.baseAmountNetto = po.GesamtPreis;
                obj.isCourseUnitBased = false;
            }
            // A psychological price overrides the choice above. Example: BasispreisEinheit 12.50
            // with 8 units equal to the original 8 gives a flat 100.00. With only 6 units, the
            // entry becomes unit-based at 12.50 per unit for 6 units.
            if (main.hatPsychologischenPreis)
            {
                if (courseUnitsForCalculation == AnzahlKurseinheitenOriginal)
                {
                    var preis = po.BasispreisEinheit * courseUnitsForCalculation;
                    obj.baseAmountNetto = preis;
                    obj.isCourseUnitBased = false;
                }
                else
                {
                    obj.courseUnits = courseUnitsForCalculation;
                    obj.isCourseUnitBased = true;
                    obj.baseAmountNetto = po.BasispreisEinheit;
                }
            }

            obj.Description = "Normalpreis";
            priceData.Add(obj);
            // The non-short-circuit | evaluates both comparisons; either positive reduced amount
            // adds the entry. The branch below then decides which of the two amounts is used.
            if (po.ReduzierterBetragNetto > Convert.ToDecimal(0.00) |
                po.ReduzierterBetragEinzelstunden > Convert.ToDecimal(0.00))
            {
                obj = new priceDetails();
                obj.VAT = po.UmsatzsteuerWert;

                if (po.PreisBasiertAufEinzelstunden)
                {
                    obj.courseUnits = courseUnitsForCalculation;
                    obj.isCourseUnitBased = true;
                    obj.baseAmountNetto = po.ReduzierterBetragEinzelstunden;
                }
                else
                {
                    obj.baseAmountNetto = po.ReduzierterBetragNetto;
                    // Flat entries get one unit here, whereas the normal-price entry above leaves
                    // courseUnits unset in its flat branch.
                    obj.courseUnits = Convert.ToDecimal(1.0);
                    obj.isCourseUnitBased = false;
                }

                obj.Description = "reduzierter Preis";
                priceData.Add(obj);
            }

            // getAdditionalPrices is called twice on the same information, once for the count
            // check and once for the loop. Each cost factor keeps its own VAT rate and its
            // MappingToCharacteristikaExtension selector.
            if (po.getAdditionalPrices(po.additionalPriceInformation).ClientConfiguration.Count > 0)
            {
                foreach (var kostenfaktor in
                    po.getAdditionalPrices(po.additionalPriceInformation).ClientConfiguration)
                {
                    obj = new priceDetails();
                    obj.VAT = kostenfaktor.VAT;
                    if (po.PreisBasiertAufEinzelstunden)
                    {
                        obj.courseUnits = courseUnitsForCalculation;
                        obj.isCourseUnitBased = true;
                        obj.baseAmountNetto = kostenfaktor.nettoValue;
                        obj.optionalPriceSelector = kostenfaktor.MappingToCharacteristikaExtension;
                    }
                    else
                    {
                        obj.courseUnits = Convert.ToDecimal(1.0);
                        obj.baseAmountNetto = kostenfaktor.nettoValue;
                        obj.isCourseUnitBased = false;
                        obj.optionalPriceSelector = kostenfaktor.MappingToCharacteristikaExtension;
                    }

                    obj.Description = kostenfaktor.Description;
                    priceData.Add(obj);
                }
            }

            #endregion
        }
        public static string txtPreisAnzeige { get; set; }
        /// <summary>
        /// Produces EndBetragBrutto, EndBetragNetto, EndBetragEnthalteneUST, dtUmsatzsteuer,
        /// dtRabattkartenTabelle and txtPreisAnzeige from the currently selected price variant.
        /// fillPriceModell therefore has to have run first, so that a variant can be selected.
        /// </summary>
        public static void calculatePreis(bool oneTimeFeeActivated, bool ExtraKostenVisible, List<rabattItems> selectedDiscountItems)
        {

            // Local table, created fresh on every call, so the test below always finds the columns
            // missing and adds them. Position 0 holds the text and position 1 the amount, matching
            // the dr[0]/dr[1] writes further down.
            DataTable dtRabattkarten = new DataTable();

            dtUmsatzsteuer.Rows.Clear();
           

            if (!dtRabattkarten.Columns.Contains("RabattkartenText"))
            {
                dtRabattkarten.Columns.Add("RabattkartenText", typeof(string));
                dtRabattkarten.Columns.Add("RabattBetrag", typeof(Decimal));
            }

            dtRabattkarten.TableName = "RabattkartenTabelle";
            // Both extra-cost totals are reset before the early return below, so they read zero
            // when no price item is selected.
            ExtraKostenGesamtBrutto = Convert.ToDecimal(0.00);
            ExtraKostenGesamtNetto = Convert.ToDecimal(0.00);

            priceDetails selectedOneTimePrice = getSelectedPriceItem;
            // With no selected price, the method stops with an emptied VAT table and zeroed extra
            // costs. EndBetrag values and txtPreisAnzeige keep their earlier contents.
            if (selectedOneTimePrice == null) return;

            string txtPreis = string.Empty;
            // Grundsätzlich ist der Grundpreis Bestandteil der Preiszusammenstellung in der Detailansicht.
            txtPreis = txtPreis + getFormattedPreisLabel("Grundpreis", getCurVal(selectedOneTimePrice.baseAmountBrutto), "+") + Environment.NewLine;
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, selectedOneTimePrice.AmountNetto, selectedOneTimePrice.VAT).Copy();

            // The fee counts only when it is positive and the caller activated it. Its net part is
            // derived from the gross value with the special-contribution VAT rate, not with the
            // main rate.
            if (PreisSockelBetrag > Convert.ToDecimal(0.00) && oneTimeFeeActivated == true)
            {
                txtPreis = txtPreis + getFormattedPreisLabel(PreisSockelBetragBeschreibung, getCurVal(PreisSockelBetragBrutto), "+") + Environment.NewLine;
                PreisSockelBetragBruttoNachAuswahl = PreisSockelBetragBrutto;
                PreisSockelBetragNettoNachAuswahl = KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(PreisSockelBetragBruttoNachAuswahl,
                    UmsatzSteuerSatzSonderBeitrag, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, PreisSockelBetragNettoNachAuswahl
                   , UmsatzSteuerSatzSonderBeitrag).Copy();
            }
            else
            {
                PreisSockelBetragBruttoNachAuswahl = Convert.ToDecimal(0.00);
                PreisSockelBetragNettoNachAuswahl = Convert.ToDecimal(0.00);
            }

            // Extrakosten enthält die markierten Extrakosten
            if (ExtraKostenVisible)
            {
                foreach (DataRow r in dtExtraKosten.Rows)
                {
                    // A row counts as selected if the cell equals boolean true or its text
                    // contains "true" in any casing.
                    if (r["Selected"].Equals(true) | r["Selected"].ToString().ToLower().Contains("true"))
                    {
                        var x = r["Umsatzsteuer"].ToString();
                        // Commas become dots before parsing with the invariant culture, so "19,00"
                        // is read as 19.00.
                        x = x.Replace(",", ".");
                        var umsatzSteuerSatz = Convert.ToDecimal(x, System.Globalization.CultureInfo.InvariantCulture);
                        // The label is appended for every selected row, including rows that the
                        // checks below leave out of the totals, such as rows with AnzahlEinheiten
                        // "0".
                        txtPreis = txtPreis + getFormattedPreisLabel(r["Beschreibung"].ToString(), getCurVal(Convert.ToDecimal(r["Gesamtkosten"])), "+") + Environment.NewLine;
                        // Rows with a non-zero unit count and anzahlMinus1 "False" or "false" are
                        // added in full. Other selected rows go to the else branch, where only
                        // unit counts above 1 are added.
                        if (r["AnzahlEinheiten"].ToString() != "0" &&
                            (r["anzahlMinus1"].ToString() == "False" || r["anzahlMinus1"].ToString() == "false"))
                        {
                            ExtraKostenGesamtBrutto += Convert.ToDecimal(r["Gesamtkosten"]);
                            var xs = r["NettoGesamtPreis"].ToString();
                            xs = xs.Replace(",", ".");
                            var netOtMoney = Convert.ToDecimal(xs, System.Globalization.CultureInfo.InvariantCulture);
                            ExtraKostenGesamtNetto += netOtMoney;
                            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, netOtMoney, Helpers.getValidUST(umsatzSteuerSatz)).Copy();
                            // Die Analyse, welche USt-Sätze als Entsprechund verwendet werden müssen, kann nur in globalem Kontext erfolgen. Zu unterscheiden sind 8,12 und 16. Kleinere Werte enthalten immer die gleichenStellenwerte.
                        }
                        else
                        {
                            if (r["AnzahlEinheiten"].ToString() == "1" && r["anzahlMinus1"].Equals("true"))
                                continue;
                            if (Convert.ToInt32(r["AnzahlEinheiten"].ToString()) > 1)
                            {
                                ExtraKostenGesamtBrutto += Convert.ToDecimal(r["Gesamtkosten"]);
                                ExtraKostenGesamtNetto += Convert.ToDecimal(r["NettoGesamtPreis"].ToString());
                                dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer,
                                    Convert.ToDecimal(r["NettoGesamtPreis"].ToString()),
                                    Helpers.getValidUST(umsatzSteuerSatz)).Copy();
                            }
                        }
                    }
                }
            }

            // The general discount Rabatt is always listed, even when it is zero.
            txtPreis = txtPreis + getFormattedPreisLabel(addRabattText + " (Rabatt)", getCurVal(Rabatt), "-") + Environment.NewLine;

            // Rabatt Karten selected aus datatable
            if (selectedDiscountItems.Count > 0) txtPreis = $"{txtPreis}Rabattkarten:              {Environment.NewLine}";
            // default(Decimal) is 0; this accumulates the gross total of all selected discount
            // cards.
            decimal countDiscounteditems = default(Decimal);

            foreach (rabattItems rD in selectedDiscountItems)
            {
                if (rD.Selected == true)
                {
                    try
                    {
                        var rI = rD;
                        countDiscounteditems = countDiscounteditems + rI.DiscountOutput;
                        txtPreis = txtPreis + getFormattedPreisLabel(rI.Description, getCurVal(rI.DiscountOutput),
                                "-") +
                            Environment.NewLine;

                        var dr = dtRabattkarten.NewRow();
                        dr[0] = rI.Description;
                        dr[1] = rI.DiscountOutput;
                        dtRabattkarten.Rows.Add(dr);
                    }
                    catch
                    {
                        // Runs for each item that threw, so several failing items add the matching
                        // special-discount rows more than once.
                        if (dtRabattkartenChangeSpeicher.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtRabattkartenChangeSpeicher.Rows)
                            {
                                if (dr[0].ToString().ToLower().Contains("sonderrabatt"))
                                {
                                    txtPreis = txtPreis + getFormattedPreisLabel("Sonderrabatt", getCurVal(Convert.ToDecimal(dr[1].ToString())), "-") + Environment.NewLine;
                                    countDiscounteditems = countDiscounteditems + Convert.ToDecimal(dr[1].ToString());

                                    var dr2 = dtRabattkarten.NewRow();
                                    dr2[0] = "Sonderrabatt";
                                    dr2[1] = Convert.ToDecimal(dr[1].ToString());
                                    dtRabattkarten.Rows.Add(dr2);
                                }
                            }
                        }
                    }
                }
            }
            #region Umsatzsteuerung berechnung nach Ausschluss Steuerpflicht der Rabattkarten

            // The summed card discounts are turned into a net value at the selected price's VAT
            // rate and recorded under that rate in the VAT table.
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer,
                KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(countDiscounteditems, selectedOneTimePrice.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass),
                        selectedOneTimePrice.VAT, false).Copy();


            #endregion


            // Example: base gross 119.00 plus fee 11.90 plus extras 23.80, minus Rabatt 10.00 and
            // cards 5.00, gives 139.70.
            EndBetragBrutto = selectedOneTimePrice.baseAmountBrutto + PreisSockelBetragBruttoNachAuswahl + ExtraKostenGesamtBrutto - Rabatt -
                              countDiscounteditems;

            // Mirrors the gross formula with net parts. Rabatt and card discounts are converted to
            // net at the selected price's VAT rate, because both are held as gross amounts.
            EndBetragNetto = selectedOneTimePrice.AmountNetto + PreisSockelBetragNettoNachAuswahl +
                  ExtraKostenGesamtNetto -
                          KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(Rabatt, selectedOneTimePrice.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass) -
                          KursOrganizer.classes.BruttoNetto.getCalculatedNettoValue(countDiscounteditems, selectedOneTimePrice.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);

            // The contained VAT is the difference of the two totals, not a sum of the VAT table
            // rows.
            EndBetragEnthalteneUST = EndBetragBrutto - EndBetragNetto;
            txtPreis = txtPreis + getFormattedPreisLabel("Gesamtbetrag", getCurVal(EndBetragBrutto).ToString(), "=") + Environment.NewLine;
            txtPreis = txtPreis + getFormattedPreisLabel("enthaltene USt.", getCurVal(EndBetragEnthalteneUST), " ");
           
            dtRabattkartenTabelle = dtRabattkarten.Copy();

           
            txtPreisAnzeige = txtPreis;
            // With later invoicing, only the display text is replaced; the totals and tables above
            // are still computed and kept.
            if (BuchungMitSpätererRechnungslegung) txtPreisAnzeige = "Preisberechnung bei späterer Rechnungslegung";

        }

        #endregion
        public static tblMitgliedschaft fMit = null;
        /// <summary>
        /// Der Prozentuale Wert der Rabattkarte.
        /// </summary>
        public static Decimal RabattKarteProzent = Convert.ToDecimal(0.00000);
        public static bool boolRabattKarte = false;

        private static Decimal fAnzahlKurseinheiten = Convert.ToDecimal(0.0);

        private static bool _MehrAlsEineRabattkarte = false;

        public static List<AbrechnungAnDritteParteiRabattkarte> RabattKartenMitWeiterberechnung =
            new List<AbrechnungAnDritteParteiRabattkarte>();
        /// <summary>
        /// Filled by fillPriceModell, normal price first; the entries are priceDetails objects
        /// describing the selectable price variants.
        /// </summary>
        public static BindingList<priceDetails> priceData = new BindingList<priceDetails>();
        public static BindingList<rabattItems> discountData = new BindingList<rabattItems>();

        // Hier geht's um das Feld Ausgabe Rabattkarten   der BuchungsVorausBerechnung im Frontend
        private static int _RabattMultiplikator = 1;

        /// <summary>
        /// Each value equals how many such periods fit into one year: one year, four quarters,
        /// twelve months.
        /// </summary>
        private enum zahlungstermine
        {
            year = 1,
            quarter = 4,
            month = 12
        }

    }
}
