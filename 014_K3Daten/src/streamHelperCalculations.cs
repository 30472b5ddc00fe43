/*
 * Recalculates the price of a stored payment entry (tblCashTermine) from its saved parts, then
 * rewrites its display text, totals, tax breakdown and extras table before saving it.
 * calculatePreis reads the gross base amount back from the first line of the entry's own display
 * string and adds a base fee. It then adds the selected extra costs (course bookings) or the
 * selected products (tariff bookings), subtracts a discount and discount-card amounts, and nets
 * each part through BruttoNetto. calculatePreisVATChanger runs the same pipeline but forces a new
 * VAT rate onto the main amount, base fee, extras and products. Both methods keep intermediate
 * results in static tables and properties shared by the whole class, so calls must run one at a
 * time, and the properties hold the last call's figures. Entries with an empty display string are
 * set aside unsaved; any other entry is saved unless an ESR amount can be read from it and differs
 * from the new total.
 */
using DevExpress.Xpo;
using KursOrganizer.classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace K3Daten
{
    public class streamHelperCalculations
    {
        /// <summary>
        /// Per-rate tax breakdown built during one calculation: recreated empty at the start of
        /// each call, given one row per priced part, and finally serialized into the entry's
        /// UmsatzsteuerDetailBetraege.
        /// </summary>
        static DataTable dtUmsatzsteuer = new DataTable();
        /// <summary>
        /// Extra-cost rows of a course booking. They are loaded from the entry, normalized (boolean
        /// flags, dots as decimal separators), repriced and written back as the entry's
        /// ExtraKostenTabelle.
        /// </summary>
        static DataTable dtExtraKosten = new DataTable();
        /// <summary>
        /// Tariff price rows loaded from preisDetailsTarife; only calculatePreisVATChanger fills
        /// and reads this table.
        /// </summary>
        static DataTable dtExtrakostenTarif = new DataTable();
        /// <summary>
        /// Discount-card rows read from the entry's RabattkartenSpeicher; column 1 holds the amount
        /// and RabattkartenText holds the label shown in the display string.
        /// </summary>
        static DataTable dtRabattkartenTabelle = new DataTable();

        /// <summary>
        /// Region of the current thread culture. getCurValWithCurrency takes the ISO currency code
        /// from it, so it has to be set before any display line is formatted, which both calculate
        /// methods do at their start.
        /// </summary>
        static System.Globalization.RegionInfo ri;
        /// <summary>
        /// Booking type of the entry being processed: a course booking when the tariff references a
        /// course, a tariff booking otherwise.
        /// </summary>
        static ladenFuerBuchungsart _buchungsart;
        /// <summary>
        /// Entries skipped because their display string was empty; they accumulate across calls.
        /// </summary>
        static List<tblCashTermine> cashToDel = new List<tblCashTermine>();
        /// <summary>
        /// Report of entries whose stored cash amount or ESR amount differs from the newly
        /// calculated total, one line per entry, accumulating across calls.
        /// </summary>
        static string output = string.Empty;
        /// <summary>
        /// Report of only those entries whose ESR amount differs from the new total; these entries
        /// are not saved.
        /// </summary>
        static string output1 = string.Empty;
        /// <summary>
        /// Decides which extras are priced: extra-cost table rows for course bookings, product and
        /// tariff price lists for tariff bookings.
        /// </summary>
        public enum ladenFuerBuchungsart
        {
            KursBuchung,
            TarifBuchung
        }
        /// <summary>
        /// The aliases share values: nein and Pauschalmodus equal keineTeilbuchung (0), and
        /// nutzeNettewertDurch equals Teilbuchung (1). A comparison with keineTeilbuchung therefore
        /// also matches nein and Pauschalmodus.
        /// </summary>
        public enum teilbuchungsoption
        {
            keineTeilbuchung,
            Teilbuchung,
            nein = keineTeilbuchung,
            nutzeNettewertDurch = Teilbuchung,
            Pauschalmodus = keineTeilbuchung,
        }
        /// <summary>
        /// Gross base price read from the display string; for a partial booking it is the share of
        /// one payment.
        /// </summary>
        public static decimal PreisBrutto { get; set; }
        public static decimal PreisNetto { get; set; }
        public static decimal UmsatzSteuerSatz { get; set; }
        public static string PreisSockelBetragBeschreibung { get; set; }
        public static decimal PreisSockelBetragBrutto { get; set; }
        public static decimal PreisSockelBetrag { get; set; }
        /// <summary>
        /// Base fee amounts that actually enter the totals: copies of the base fee values when its
        /// net value is above zero, otherwise zero.
        /// </summary>
        public static decimal PreisSockelBetragBruttoNachAuswahl { get; set; }
        public static decimal UmsatzSteuerSatzSockelBeitrag { get; set; }
        public static decimal PreisSockelBetragNettoNachAuswahl { get; set; }
        /// <summary>
        /// Discount subtracted from the totals; both calculate methods reset it to zero before use.
        /// </summary>
        public static decimal Rabatt { get; set; }
        /// <summary>
        /// Label put in front of " (Rabatt)" on the discount line. Neither calculate method assigns
        /// it, so the line carries whatever value it last received.
        /// </summary>
        public static string addRabattText { get; set; }

        /// <summary>
        /// Rounds to two places, then formats with the current culture's separator. The methods
        /// compare amounts through these strings, so values that differ only beyond the second
        /// decimal count as equal. Math.Round without a mode rounds half to even: 2.345 becomes
        /// "2.34", 2.355 becomes "2.36".
        /// </summary>
        private static string getCurVal(decimal Preis)
        {
            return string.Format("{0:F2}", Math.Round(Preis, 2));
        }

        /// <summary>
        /// Results of the last calculation: gross total, net total, and their difference as
        /// contained VAT.
        /// </summary>
        public static decimal EndBetragEnthalteneUST { get; set; }
        public static decimal EndBetragNetto { get; set; }
        public static decimal EndBetragBrutto { get; set; }
        /// <summary>
        /// Recomputes one entry in this order: read the base price from the display string and net
        /// it, add the base fee, add extras or products, then subtract discount and cards. It then
        /// builds the new display string and tax breakdown, checks the total against the ESR
        /// amount, writes the values back and saves. With a partial booking option the base price
        /// is divided by countZahlungen, which must be at least 1, since a decimal division by zero
        /// throws.
        /// </summary>
        public static void calculatePreis(tblCashTermine c, teilbuchungsoption option, int countZahlungen = 1)
        {
            // An entry without a display string has no base price to read, so it is queued in
            // cashToDel and left unchanged.
            if (string.IsNullOrEmpty(c.AnzeigeString))
            {
                cashToDel.Add(c);
                return;
            }
            // Set before any formatting, because getCurValWithCurrency reads the currency code
            // from ri.
            ri = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
            // A tariff without a course reference is priced from its product list; one with a
            // course reference is priced from the extra-cost table.
            if (c.ReferenzTeilnehmerTarif.GuidIDFromCourse == null)
                _buchungsart = ladenFuerBuchungsart.TarifBuchung;
            else
                _buchungsart = ladenFuerBuchungsart.KursBuchung;
            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                dtExtraKosten = c.getExtraKostenTabelleFromString();
                // The stored table may hold Selected as text. The block rebuilds it as a bool
                // column through the temporary Selected1 column: any value containing "true" in
                // any letter case becomes true, everything else, including an empty cell, becomes
                // false.
                if (dtExtraKosten.Columns.Contains("Selected"))
                {
                    dtExtraKosten.Columns.Add("Selected1", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["Selected"].ToString().ToLower().Contains("true"))
                            dr["Selected1"] = true;
                        else
                            dr["Selected1"] = false;
                    }
                    // Removing and re-adding the column moves Selected to the last position; the
                    // index-based accesses further down (dr[1] to dr[6], dr[8]) count columns
                    // after this move.
                    dtExtraKosten.Columns.Remove("Selected");
                    dtExtraKosten.Columns.Add("Selected", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["Selected1"].ToString().ToLower().Contains("true"))
                            dr["Selected"] = true;
                        else
                            dr["Selected"] = false;
                    }
                    dtExtraKosten.Columns.Remove("Selected1");

                    if (c.ReferenzTeilnehmerTarif.GuidIDFromCourse != null)
                    {
                        // When the course does not use its extra-cost table at booking time, every
                        // row is deselected and those extras drop out of the price. The exception
                        // is a stored table text containing "mahng" in any letter case. This
                        // happens only when the table has a Selected column.
                        if (!c.ReferenzTeilnehmerTarif.GuidIDFromCourse.useExtrakostenTabelleBeiBuchung && !c.ExtraKostenTabelle.ToLower().Contains("mahng"))
                        {
                            foreach (DataRow dr in dtExtraKosten.Rows)
                            {
                                dr["Selected"] = false;
                            }
                        }
                    }
                }


                // anzahlMinus1 gets the same text-to-bool rebuild and ends up as the last column;
                // a true value later reduces that row's unit count by one.
                if (dtExtraKosten.Columns.Contains("anzahlMinus1"))
                {
                    dtExtraKosten.Columns.Add("anzahlMinus12", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                            dr["anzahlMinus12"] = true;
                        else
                            dr["anzahlMinus12"] = false;
                    }
                    dtExtraKosten.Columns.Remove("anzahlMinus1");
                    dtExtraKosten.Columns.Add("anzahlMinus1", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["anzahlMinus12"].ToString().ToLower().Contains("true"))
                            dr["anzahlMinus1"] = true;
                        else
                            dr["anzahlMinus1"] = false;
                    }
                    dtExtraKosten.Columns.Remove("anzahlMinus12");
                }
            }
            
            // Clone copies only the schema, so the tax table starts without rows.
            dtUmsatzsteuer = Helpers.createdtUmsatzsteuer().Clone();
            
            // The static tax table is emptied here; the table declared by this using block is a
            // local that shadows the static dtRabattkartenTabelle, which is loaded from the entry
            // further down.
            using (var dtRabattkartenTabelle = new DataTable())
            {
                dtUmsatzsteuer.Rows.Clear();
                if (!dtRabattkartenTabelle.Columns.Contains("RabattkartenText"))
                {
                    dtRabattkartenTabelle.Columns.Add("RabattkartenText", typeof(string));
                    dtRabattkartenTabelle.Columns.Add("RabattBetrag", typeof(decimal));
                }
                dtRabattkartenTabelle.TableName = "RabattkartenTabelle";
            }

            // Running sums of the extras, gross and net, starting at zero on every call.
            decimal preisAdditionalProducts = 0;
            decimal preisAdditionalProductsNetto = 0;

            // Discount cards are read from the entry's saved string on every call, so earlier
            // calls leave nothing behind in this table.
            dtRabattkartenTabelle = Helpers.getRabattkartenFromString(c.RabattkartenSpeicher);

            // keineTeilbuchung (and its aliases nein and Pauschalmodus) reads the full base price.
            // Any other option reads it through the overload that also rewrites the display
            // string, then divides PreisBrutto. Example: a base of 300.00 with countZahlungen 3
            // yields PreisBrutto 100.00.
            if (option == teilbuchungsoption.keineTeilbuchung)
                getGrundbetragVomAnzeigeString(c.AnzeigeString);
            else
            {
                getGrundbetragVomAnzeigeString(c.AnzeigeString, countZahlungen, c);
                // The division comes after the overload has already written the per-payment amount
                // into the entry's display string.
                PreisBrutto = PreisBrutto / countZahlungen;
                
            }
            // Rates come from the entry; the net base price is derived from the gross one by
            // BruttoNetto under the current property settings.
            UmsatzSteuerSatz = c.UmsatzSteuerHauptbetrag;
            UmsatzSteuerSatzSockelBeitrag = c.UmsatzSteuerSockelBetrag;
            PreisNetto = BruttoNetto.getCalculatedNettoValue(PreisBrutto, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            // Base fee net and gross values are taken as stored on the entry and not recomputed
            // from the rate here.
            PreisSockelBetrag = c.SockelBetragNetto;
            PreisSockelBetragBrutto = c.SockeBetragBrutto;
            PreisSockelBetragBeschreibung = c.SockelBetragText;
            // The discount is zero on every run, so the discount line shows 0.00 and subtracts
            // nothing.
            Rabatt = Convert.ToDecimal(0.0);

            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                // Columns 1 to 6 of every extra-cost row are rewritten with dots as decimal
                // separators so the InvariantCulture conversions below can parse them; selected
                // rows are normalized again in the next loop.
                foreach (DataRow dr in dtExtraKosten.Rows)
                {
                    dr[1] = dr[1].ToString().Replace(",", ".");
                    dr[2] = dr[2].ToString().Replace(",", ".");
                    dr[3] = dr[3].ToString().Replace(",", ".");
                    dr[4] = dr[4].ToString().Replace(",", ".");
                    dr[6] = dr[6].ToString().Replace(",", ".");
                    dr[5] = dr[5].ToString().Replace(",", ".");
                }
            }

            string anzeige = string.Empty;

            // The base price line must stay first: the next run of either calculate method reads
            // PreisBrutto back from the price part of the first line.
            anzeige = anzeige + getFormattedPreisLabel("Grundpreis", getCurValWithCurrency(PreisBrutto), "+") + System.Environment.NewLine;
            // Each priced part adds a row with its net amount and rate;
            // Helpers.addRowdtUmsatzsteuer returns the table, and Copy replaces the static
            // reference with a copy of it.
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, PreisNetto, UmsatzSteuerSatz, true).Copy();
            // The base fee is shown and taxed only when its stored net value is above zero; the
            // line shows its gross value.
            if (PreisSockelBetrag > 0M)
            {
                anzeige = anzeige + getFormattedPreisLabel(PreisSockelBetragBeschreibung, getCurValWithCurrency(PreisSockelBetragBrutto), "+") + System.Environment.NewLine;

                PreisSockelBetragBruttoNachAuswahl = PreisSockelBetragBrutto;
                PreisSockelBetragNettoNachAuswahl = PreisSockelBetrag;
                dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, PreisSockelBetrag, UmsatzSteuerSatzSockelBeitrag).Copy();
            }
            else
            {
                // Zeroing these keeps a missing base fee out of the end totals.
                PreisSockelBetragBruttoNachAuswahl = 0M;
                PreisSockelBetragNettoNachAuswahl = 0M;
            }

            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                // | is the non-short-circuiting or, so both tests run; a row counts as selected
                // whether the cell holds a bool true or text containing "true".
                foreach (DataRow dr in dtExtraKosten.Rows)
                    if (dr["Selected"].Equals(true) | dr["Selected"].ToString().ToLower().Contains("true"))
                    {
                        dr[1] = dr[1].ToString().Replace(",", ".");
                        dr[2] = dr[2].ToString().Replace(",", ".");
                        dr[3] = dr[3].ToString().Replace(",", ".");
                        dr[4] = dr[4].ToString().Replace(",", ".");
                        dr[6] = dr[6].ToString().Replace(",", ".");
                        dr[5] = dr[5].ToString().Replace(",", ".");
                        // With more than nine columns, column 8 gets the same dot normalization.
                        if (dtExtraKosten.Columns.Count > 9)
                            dr[8] = dr[8].ToString().Replace(",", ".");

                        // A set anzahlMinus1 flag removes one unit from the net amount recomputed
                        // below; it does not change the Gesamtkosten value that is shown and
                        // summed.
                        int minus1 = 0;
                        if (dr["anzahlMinus1"].Equals(true) | dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                            minus1 = 1;
                        decimal Umsatzsteuer;
                        decimal BruttoKosten = 0M;
                        string umatzsteuerString = dr["Umsatzsteuer"].ToString().Replace(",", ".");
                        Umsatzsteuer = Convert.ToDecimal(umatzsteuerString, CultureInfo.InvariantCulture);
                        // An unparsable BruttoKosten leaves the value at zero here, but the same
                        // cell is converted again below without a try, where a bad value throws.
                        try
                        {
                            string bruttokostenstring = dr["BruttoKosten"].ToString().Replace(",", ".");
                            BruttoKosten = Convert.ToDecimal(bruttokostenstring, CultureInfo.InvariantCulture);
                        }
                        catch { }

                        var iAnzahlEinheiten = dr["AnzahlEinheiten"].ToString().Replace(",", ".");
                        var iUmsatzsteuer = dr["Umsatzsteuer"].ToString().Replace(",", ".");
                        var iPreisJeEinheit = dr["KostenJeEinheit"].ToString().Replace(",", ".");
                        var iBruttoKosten = dr["BruttoKosten"].ToString().Replace(",", ".");

                        // These conversions are outside any try, so an empty or non-numeric cell
                        // stops the whole calculation with an exception before the entry is saved.
                        var iAnzahlEinheitenDec = Convert.ToDecimal(iAnzahlEinheiten, CultureInfo.InvariantCulture);
                        var iUmsatzsteuerDec = Convert.ToDecimal(iUmsatzsteuer, CultureInfo.InvariantCulture);
                        var iPreisJeEinheitDec = Convert.ToDecimal(iPreisJeEinheit, CultureInfo.InvariantCulture);
                        var iBruttoKostenDec = Convert.ToDecimal(iBruttoKosten, CultureInfo.InvariantCulture);

                        string iG = dr["Gesamtkosten"].ToString().Replace(",", ".");
                        decimal iGDec = Convert.ToDecimal(iG, CultureInfo.InvariantCulture);

                        string iGNetto = dr["NettoGesamtPreis"].ToString().Replace(",", ".");

                        // The shown and summed gross amount is the row's stored Gesamtkosten, not
                        // a value recomputed from units and unit price.
                        anzeige = anzeige + getFormattedPreisLabel(dr["Beschreibung"].ToString(),
                            getCurValWithCurrency(Convert.ToDecimal(iGDec, CultureInfo.InvariantCulture)), "+") + System.Environment.NewLine;


                        // The net sum takes NettoGesamtPreis as stored before the recomputation
                        // just below; the tax table receives the recomputed value.
                        preisAdditionalProducts = preisAdditionalProducts + Convert.ToDecimal(iG, CultureInfo.InvariantCulture);
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + Convert.ToDecimal(iGNetto, CultureInfo.InvariantCulture);

                        // Nets (units minus the flag) times BruttoKosten at the row's rate.
                        // Example: 3 units with anzahlMinus1 set and BruttoKosten 20.00 give 2 ×
                        // 20.00 = 40.00 gross to be netted.
                        dr["NettoGesamtPreis"] = enSureKomma(BruttoNetto.getCalculatedNettoValue((Convert.ToDecimal(iAnzahlEinheitenDec - minus1)) * 
                            BruttoKosten, Umsatzsteuer, MITETOR.classes.publicProperties.Instance().PropertiesClass));

                        var iNettoGesamtPreis = dr["NettoGesamtPreis"].ToString().Replace(",", ".");

                        // Helpers.getValidUST is applied to the row's rate before it goes into the
                        // tax row.
                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, Convert.ToDecimal(iNettoGesamtPreis,
                            CultureInfo.InvariantCulture), Helpers.getValidUST(iUmsatzsteuerDec), true).Copy();
                    }
            }
            else
            {
                // Tariff bookings price the entry's product list instead of an extra-cost table;
                // only products with Selected set count.
                AdditionalPricesPerProducts curAPPs = c.GetAdditionalPricesPerProduct();
                foreach (PreisDetailsOnTarifsAndProducts APP in curAPPs.PricesList)
                {
                    if (APP.Selected)
                    {
                        // A product with more than one unit is shown as "n * Description" with
                        // PriceBruttoTotalWithUnits; otherwise its single PreisBrutto is shown.
                        if (APP.UnitsInItem > 1)
                            anzeige = anzeige + getFormattedPreisLabel(APP.UnitsInItem.ToString() + " * " + APP.Description, getCurValWithCurrency(APP.PriceBruttoTotalWithUnits), "+") + System.Environment.NewLine;
                        else
                            anzeige = anzeige + getFormattedPreisLabel(APP.Description, getCurValWithCurrency(APP.PreisBrutto), "+") + System.Environment.NewLine;
                    }
                }

                // This loop uses the same selection and unit rule as the display loop, so every
                // shown product also enters the sums and the tax table at its own VAT.
                foreach (var APP in curAPPs.PricesList.Where(x => x.Selected == true))
                {
                    if (APP.UnitsInItem > 1)
                    {
                        decimal iPreisVK = APP.PriceBruttoTotalWithUnits;
                        decimal iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, APP.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);

                        if (APP.Description == "Eintritt")
                        {
                            decimal newUst;
                            newUst = APP.VAT;
                            iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, newUst, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                        }

                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, iPreisEK, APP.VAT).Copy();
                        preisAdditionalProducts = preisAdditionalProducts + iPreisVK;
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + iPreisEK;
                    }
                    else
                    {
                        decimal iPreisVK = APP.PreisBrutto;
                        decimal iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, APP.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);

                        if (APP.Description == "Eintritt")
                        {
                            decimal newUst;
                            newUst = APP.VAT;
                            iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, newUst, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                        }

                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, iPreisEK, APP.VAT).Copy();
                        preisAdditionalProducts = preisAdditionalProducts + iPreisVK;
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + iPreisEK;
                    }

                }
            }


            // The discount line is written even at zero; its tax row is added with the flag false,
            // while the base price and extra-cost rows pass true.
            anzeige = anzeige + getFormattedPreisLabel(addRabattText + " (Rabatt)", getCurValWithCurrency(Rabatt), "-") + System.Environment.NewLine;
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, BruttoNetto.getCalculatedNettoValue(Rabatt, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass), UmsatzSteuerSatz, false).Copy();

            // The header line appears only when there is at least one discount card.
            if (dtRabattkartenTabelle.Rows.Count > 0)
                anzeige = string.Format("{0}Rabattkarten:              {1}", anzeige, System.Environment.NewLine);
            decimal RabattkarteentabelleSumme = 0;

            // A card row whose amount cannot be parsed throws inside the try and is skipped: it is
            // neither shown nor summed.
            for (int i = 0; i < dtRabattkartenTabelle.Rows.Count; i++)
            {
                try
                {
                    DataRow dr = dtRabattkartenTabelle.Rows[i];
                    dr[1] = dr[1].ToString().Replace(",", ".");
                    string drSTR = dr[1].ToString().Replace(",", ".");
                    decimal drDec = Convert.ToDecimal(drSTR, CultureInfo.InvariantCulture);
                    RabattkarteentabelleSumme = RabattkarteentabelleSumme + drDec;

                    anzeige = anzeige + getFormattedPreisLabel(dr["RabattkartenText"].ToString(),
                        getCurValWithCurrency(drDec), "-") + System.Environment.NewLine;

                }
                catch { }
            }

            // The card amounts are netted as one sum at the main rate UmsatzSteuerSatz.
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, BruttoNetto.getCalculatedNettoValue(RabattkarteentabelleSumme, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass), UmsatzSteuerSatz, false).Copy();

            // Example: base 100.00, base fee 20.00, extras 30.00, discount 0 and cards 10.00 give
            // a gross total of 140.00. The net total subtracts the discount and the card sum after
            // netting them at the main rate.
            EndBetragBrutto = PreisBrutto + PreisSockelBetragBruttoNachAuswahl + preisAdditionalProducts - Rabatt - RabattkarteentabelleSumme;
            EndBetragNetto = PreisNetto + PreisSockelBetragNettoNachAuswahl + preisAdditionalProductsNetto - BruttoNetto.getCalculatedNettoValue(Rabatt, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass) - BruttoNetto.getCalculatedNettoValue(RabattkarteentabelleSumme, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass);

            // The contained VAT is the gross total minus the net total, not a sum over the tax
            // table rows.
            EndBetragEnthalteneUST = EndBetragBrutto - EndBetragNetto;
            anzeige = anzeige + getFormattedPreisLabel("Gesamtbetrag", getCurValWithCurrency(EndBetragBrutto), "=") + System.Environment.NewLine;
            anzeige += getFormattedPreisLabel("enthaltene USt.", getCurValWithCurrency(EndBetragEnthalteneUST), " ");

            // Written before the ESR check, so the entry in memory carries the new text even when
            // it is not saved.
            c.AnzeigeString = anzeige;
            // Cleared only when an ESR amount can be read and differs from the new total.
            bool writeChanges = true;
            try
            {
                // Six characters from index 6 of the long ESR line are read as a whole number of
                // hundredths: "012345" gives 123.45. A missing or short line, or non-digit
                // characters, throw and are caught; the check is then skipped and writeChanges
                // stays true.
                string ESRBetrag = c.ESRCodierZeileLang.Substring(6, 6);
                decimal ESRBetragDec = Convert.ToDecimal(ESRBetrag) / 100;

                // Runs before CashBetrag is overwritten below, so c1 is the old stored amount and
                // c2 the new total. A difference to either the old amount or the ESR amount adds a
                // line to output.
                if ((getCurVal(c.CashBetrag) != getCurVal(EndBetragBrutto)) | (getCurVal(ESRBetragDec) != getCurVal(EndBetragBrutto)))
                    output = output + string.Format("{0} c1: {1}    c2: {2} Differenz: {3} ESR BETRAG: {4} ESR DIFFERENZ: {5}{6}", c.AutoIDCashTermin,
                        getCurVal(c.CashBetrag), getCurVal(EndBetragBrutto),
                        getCurVal((EndBetragBrutto - c.CashBetrag)), getCurVal(ESRBetragDec), getCurVal(ESRBetragDec - EndBetragBrutto), System.Environment.NewLine);

            }
            catch { }

            try
            {
                // The ESR amount is read again inside its own try; a failure here also leaves
                // writeChanges true, while a mismatch both logs to output1 and prevents the save.
                string ESRBetrag = c.ESRCodierZeileLang.Substring(6, 6);
                decimal ESRBetragDec = Convert.ToDecimal(ESRBetrag) / 100;

                if (getCurVal(ESRBetragDec) != getCurVal(EndBetragBrutto))
                {
                    writeChanges = false;
                    output1 = output1 + string.Format("{0} c1: {1}    c2: {2} Differenz: {3} ESR BETRAG: {4} ESR DIFFERENZ: {5}{6}", c.AutoIDCashTermin,
                        getCurVal(c.CashBetrag), getCurVal(EndBetragBrutto),
                        getCurVal((EndBetragBrutto - c.CashBetrag)), getCurVal(ESRBetragDec), getCurVal(ESRBetragDec - EndBetragBrutto), System.Environment.NewLine);

                }
            }
            catch { }

            // These values are set on the entry whether or not it is saved afterwards.
            c.OriginalNetto = PreisNetto;
            c.CashBetrag = EndBetragBrutto;

            // Same difference as EndBetragEnthalteneUST.
            c.UmsatzsteuerWertWaehrung = EndBetragBrutto - EndBetragNetto;

            c.UmsatzSteuerHauptbetrag = UmsatzSteuerSatz;
            c.UmsatzSteuerSockelBetrag = UmsatzSteuerSatzSockelBeitrag;
            // Serialized tax breakdown with one row per priced part.
            c.UmsatzsteuerDetailBetraege = Helpers.getStringFromTabelle(dtUmsatzsteuer);

            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                c.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtraKosten);
                // Every dot in the serialized text becomes a comma, reversing the comma-to-dot
                // normalization done while the table was loaded and priced.
                c.ExtraKostenTabelle = c.ExtraKostenTabelle.Replace(".", ",");
            }

            try
            {
                // If serializing the cards fails, the previously stored string stays.
                c.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRabattkartenTabelle);
            }
            catch (Exception) { }

            // Saving happens only when the ESR check passed or could not run; with replication
            // enabled the entry is then marked as edited.
            if (writeChanges)
            {
                c.Save();
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.bearbeitet, c.repGuid, null);
                }
            }
        }

        /// <summary>
        /// Reprices an entry with NewVat as the rate for the main amount, the base fee, every
        /// selected extra-cost row, every selected tariff price row and every selected product.
        /// Unlike calculatePreis, it derives the base fee's net value from its gross value. It also
        /// writes the new rate and net values into the extra-cost rows, tariff rows and products,
        /// and nets the extras from the recomputed values. Gross amounts of the base price, base
        /// fee and extra-cost rows are taken as stored, so for these only the net values and
        /// contained VAT change.
        /// </summary>
        public static void calculatePreisVATChanger(tblCashTermine c, decimal oldVAT, decimal NewVat)
        {
            // The option is fixed to keineTeilbuchung, so the full base price from the display
            // string is used.
            teilbuchungsoption option = teilbuchungsoption.keineTeilbuchung;
            int countZahlungen = 1;
            // The taxation mode is captured here because it is switched temporarily while product
            // prices are read further down.
            var vorherigeVersteuerung = MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzePauschaleVersteuerungsberechnung;
            if (string.IsNullOrEmpty(c.AnzeigeString))
            {
                cashToDel.Add(c);
                return;
            }
            ri = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
            if (c.ReferenzTeilnehmerTarif.GuidIDFromCourse == null)
                _buchungsart = ladenFuerBuchungsart.TarifBuchung;
            else
                _buchungsart = ladenFuerBuchungsart.KursBuchung;
            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                dtExtraKosten = c.getExtraKostenTabelleFromString();
                if (dtExtraKosten.Columns.Contains("Selected"))
                {
                    dtExtraKosten.Columns.Add("Selected1", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["Selected"].ToString().ToLower().Contains("true"))
                            dr["Selected1"] = true;
                        else
                            dr["Selected1"] = false;
                    }
                    dtExtraKosten.Columns.Remove("Selected");
                    dtExtraKosten.Columns.Add("Selected", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["Selected1"].ToString().ToLower().Contains("true"))
                            dr["Selected"] = true;
                        else
                            dr["Selected"] = false;
                    }
                    dtExtraKosten.Columns.Remove("Selected1");

                    if (c.ReferenzTeilnehmerTarif.GuidIDFromCourse != null)
                    {
                        if (!c.ReferenzTeilnehmerTarif.GuidIDFromCourse.useExtrakostenTabelleBeiBuchung && !c.ExtraKostenTabelle.ToLower().Contains("mahng"))
                        {
                            foreach (DataRow dr in dtExtraKosten.Rows)
                            {
                                dr["Selected"] = false;
                            }
                        }
                    }
                }


                if (dtExtraKosten.Columns.Contains("anzahlMinus1"))
                {
                    dtExtraKosten.Columns.Add("anzahlMinus12", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                            dr["anzahlMinus12"] = true;
                        else
                            dr["anzahlMinus12"] = false;
                    }
                    dtExtraKosten.Columns.Remove("anzahlMinus1");
                    dtExtraKosten.Columns.Add("anzahlMinus1", typeof(bool));
                    foreach (DataRow dr in dtExtraKosten.Rows)
                    {
                        if (dr["anzahlMinus12"].ToString().ToLower().Contains("true"))
                            dr["anzahlMinus1"] = true;
                        else
                            dr["anzahlMinus1"] = false;
                    }
                    dtExtraKosten.Columns.Remove("anzahlMinus12");
                }
            }
            else //TarifBuchung
            {
                // Tariff bookings also load the tariff price rows; getPreisDetailsFromString
                // already turns Selected into a bool column, and the block below repeats the
                // rebuild on the returned table.
                dtExtrakostenTarif = getPreisDetailsFromString(c.preisDetailsTarife);



                if (dtExtrakostenTarif.Columns.Contains("Selected"))
                {
                    dtExtrakostenTarif.Columns.Add("Selected1", typeof(bool));
                    foreach (DataRow dr in dtExtrakostenTarif.Rows)
                    {
                        if (dr["Selected"].ToString().ToLower().Contains("true"))
                            dr["Selected1"] = true;
                        else
                            dr["Selected1"] = false;
                    }
                    dtExtrakostenTarif.Columns.Remove("Selected");
                    dtExtrakostenTarif.Columns.Add("Selected", typeof(bool));
                    foreach (DataRow dr in dtExtrakostenTarif.Rows)
                    {
                        if (dr["Selected1"].ToString().ToLower().Contains("true"))
                            dr["Selected"] = true;
                        else
                            dr["Selected"] = false;
                    }
                    dtExtrakostenTarif.Columns.Remove("Selected1");
                }
            }
            dtUmsatzsteuer = Helpers.createdtUmsatzsteuer().Clone();
            using (var dtRabattkartenTabelle = new DataTable())
            {
                dtUmsatzsteuer.Rows.Clear();
                if (!dtRabattkartenTabelle.Columns.Contains("RabattkartenText"))
                {
                    dtRabattkartenTabelle.Columns.Add("RabattkartenText", typeof(string));
                    dtRabattkartenTabelle.Columns.Add("RabattBetrag", typeof(decimal));
                }
                dtRabattkartenTabelle.TableName = "RabattkartenTabelle";
            }

            decimal preisAdditionalProducts = 0;
            decimal preisAdditionalProductsNetto = 0;

            dtRabattkartenTabelle = Helpers.getRabattkartenFromString(c.RabattkartenSpeicher);

            if (option == teilbuchungsoption.keineTeilbuchung)
                getGrundbetragVomAnzeigeString(c.AnzeigeString);
            else
            {
                getGrundbetragVomAnzeigeString(c.AnzeigeString, countZahlungen, c);
                PreisBrutto = PreisBrutto / countZahlungen;

            }
            // The new rate replaces both stored rates, and the discount and card amounts are later
            // netted at it as well.
            UmsatzSteuerSatz = NewVat;
            UmsatzSteuerSatzSockelBeitrag = NewVat;
            PreisNetto = BruttoNetto.getCalculatedNettoValue(PreisBrutto, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            // The base fee's net value is recomputed from its stored gross value at the new rate
            // and later stored back in SockelBetragNetto.
            PreisSockelBetrag = BruttoNetto.getCalculatedNettoValue(c.SockeBetragBrutto, UmsatzSteuerSatzSockelBeitrag, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            PreisSockelBetragBrutto = c.SockeBetragBrutto;
            PreisSockelBetragBeschreibung = c.SockelBetragText;
            Rabatt = Convert.ToDecimal(0.0);

            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                foreach (DataRow dr in dtExtraKosten.Rows)
                {
                    dr[1] = dr[1].ToString().Replace(",", ".");
                    dr[2] = dr[2].ToString().Replace(",", ".");
                    dr[3] = dr[3].ToString().Replace(",", ".");
                    dr[4] = dr[4].ToString().Replace(",", ".");
                    dr[6] = dr[6].ToString().Replace(",", ".");
                    dr[5] = dr[5].ToString().Replace(",", ".");
                }
            }


            string anzeige = string.Empty;

            anzeige = anzeige + getFormattedPreisLabel("Grundpreis", getCurValWithCurrency(PreisBrutto), "+") + System.Environment.NewLine;
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, PreisNetto, UmsatzSteuerSatz, true).Copy();
            if (PreisSockelBetrag > 0M)
            {
                anzeige = anzeige + getFormattedPreisLabel(PreisSockelBetragBeschreibung, getCurValWithCurrency(PreisSockelBetragBrutto), "+") + System.Environment.NewLine;

                PreisSockelBetragBruttoNachAuswahl = PreisSockelBetragBrutto;
                PreisSockelBetragNettoNachAuswahl = PreisSockelBetrag;
                dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, PreisSockelBetrag, UmsatzSteuerSatzSockelBeitrag).Copy();
            }
            else
            {
                PreisSockelBetragBruttoNachAuswahl = 0M;
                PreisSockelBetragNettoNachAuswahl = 0M;
            }

            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                foreach (DataRow dr in dtExtraKosten.Rows)
                    if (dr["Selected"].Equals(true) | dr["Selected"].ToString().ToLower().Contains("true"))
                    {
                        dr[1] = dr[1].ToString().Replace(",", ".");
                        dr[2] = dr[2].ToString().Replace(",", ".");
                        dr[3] = dr[3].ToString().Replace(",", ".");
                        dr[4] = dr[4].ToString().Replace(",", ".");
                        dr[6] = dr[6].ToString().Replace(",", ".");
                        dr[5] = dr[5].ToString().Replace(",", ".");
                        if (dtExtraKosten.Columns.Count > 9)
                            dr[8] = dr[8].ToString().Replace(",", ".");

                        int minus1 = 0;
                        if (dr["anzahlMinus1"].Equals(true) | dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                            minus1 = 1;
                        decimal Umsatzsteuer;
                        decimal BruttoKosten = 0M;
                        string umatzsteuerString = dr["Umsatzsteuer"].ToString().Replace(",", ".");
                        Umsatzsteuer = Convert.ToDecimal(umatzsteuerString, CultureInfo.InvariantCulture);
                        try
                        {
                            string bruttokostenstring = dr["BruttoKosten"].ToString().Replace(",", ".");
                            BruttoKosten = Convert.ToDecimal(bruttokostenstring, CultureInfo.InvariantCulture);
                        }
                        catch { }

                        // The row's parsed rate is replaced by NewVat, but the parse above still
                        // has to succeed or the calculation throws.
                        Umsatzsteuer = NewVat;

                        var iAnzahlEinheiten = dr["AnzahlEinheiten"].ToString().Replace(",", ".");
                        var iUmsatzsteuer = dr["Umsatzsteuer"].ToString().Replace(",", ".");
                        var iPreisJeEinheit = dr["KostenJeEinheit"].ToString().Replace(",", ".");
                        var iBruttoKosten = dr["BruttoKosten"].ToString().Replace(",", ".");

                        var iAnzahlEinheitenDec = Convert.ToDecimal(iAnzahlEinheiten, CultureInfo.InvariantCulture);
                        var iUmsatzsteuerDec = Umsatzsteuer;
                        var iPreisJeEinheitDec = Convert.ToDecimal(iPreisJeEinheit, CultureInfo.InvariantCulture);
                        var iBruttoKostenDec = Convert.ToDecimal(iBruttoKosten, CultureInfo.InvariantCulture);

                        string iG = dr["Gesamtkosten"].ToString().Replace(",", ".");
                        decimal iGDec = Convert.ToDecimal(iG, CultureInfo.InvariantCulture);

                        anzeige = anzeige + getFormattedPreisLabel(dr["Beschreibung"].ToString(),
                            getCurValWithCurrency(Convert.ToDecimal(iGDec, CultureInfo.InvariantCulture)), "+") + System.Environment.NewLine;


                        // The gross contribution stays the stored Gesamtkosten; the row's rate is
                        // then overwritten with NewVat.
                        preisAdditionalProducts = preisAdditionalProducts + Convert.ToDecimal(iG, CultureInfo.InvariantCulture);

                        dr["Umsatzsteuer"] = Umsatzsteuer;

                        dr["NettoGesamtPreis"] = enSureKomma(BruttoNetto.getCalculatedNettoValue((Convert.ToDecimal(iAnzahlEinheitenDec - minus1)) *
                            BruttoKosten, Umsatzsteuer, MITETOR.classes.publicProperties.Instance().PropertiesClass));

                        // Here the net sum uses the value recomputed at NewVat, so the net total
                        // and the tax table agree for the extras.
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + enSureKomma(BruttoNetto.getCalculatedNettoValue((Convert.ToDecimal(iAnzahlEinheitenDec - minus1)) *
                            BruttoKosten, Umsatzsteuer, MITETOR.classes.publicProperties.Instance().PropertiesClass));


                        var iNettoGesamtPreis = dr["NettoGesamtPreis"].ToString().Replace(",", ".");

                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, 
                            Convert.ToDecimal(iNettoGesamtPreis, CultureInfo.InvariantCulture), 
                            Helpers.getValidUST(iUmsatzsteuerDec), true).Copy();

                        // KostenJeEinheit is overwritten with the net of one unit's BruttoKosten
                        // at NewVat.
                        dr["KostenJeEinheit"] = enSureKomma(BruttoNetto.getCalculatedNettoValue(BruttoKosten, Umsatzsteuer, MITETOR.classes.publicProperties.Instance().PropertiesClass));


                    }


            }
            else
            {
                AdditionalPricesPerProducts curAPPs = c.GetAdditionalPricesPerProduct();
                foreach (PreisDetailsOnTarifsAndProducts APP in curAPPs.PricesList)
                {
                    if (APP.Selected)
                    {
                        // The taxation mode is switched while PreisBrutto is read and then set
                        // back to the mode it had before.
                        MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzePauschaleVersteuerungsberechnung = KursOrganizer.CProperties.pauschalVersteuerung.nichtVerwendenBruttoNachNettoNachBrutto;
                        decimal PreisBruttoNachUVA = APP.PreisBrutto;
                        MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzePauschaleVersteuerungsberechnung = vorherigeVersteuerung;
                        // The gross price read above stays; only the product's rate and net price
                        // change.
                        APP.VAT = NewVat;

                        APP.PreisNetto = BruttoNetto.getCalculatedNettoValue(PreisBruttoNachUVA, NewVat, MITETOR.classes.publicProperties.Instance().PropertiesClass);

                        if (APP.UnitsInItem > 1)
                            anzeige = anzeige + getFormattedPreisLabel(APP.UnitsInItem.ToString() + " * " + APP.Description, getCurValWithCurrency(APP.PriceBruttoTotalWithUnits), "+") + System.Environment.NewLine;
                        else
                            anzeige = anzeige + getFormattedPreisLabel(APP.Description, getCurValWithCurrency(APP.PreisBrutto), "+") + System.Environment.NewLine;

                        // The whole list is serialized after each selected product, so the stored
                        // string reflects every change made so far.
                        c.SerializeAdditionalPricesPerProduct(curAPPs);
                    }
                }

                // Selection uses the same bool-or-text test as the extra-cost rows; the shown and
                // summed gross value is the row's PreisBrutto.
                foreach (DataRow dr in dtExtrakostenTarif.Rows)
                {
                    if (dr["Selected"].Equals(true) | dr["Selected"].ToString().ToLower().Contains("true"))
                    {
                        string PreisBruttoString = dr["PreisBrutto"].ToString().Replace(",", ".");
                        anzeige = anzeige + getFormattedPreisLabel(
                            dr["Beschreibung"].ToString(),
                            getCurValWithCurrency(Convert.ToDecimal(PreisBruttoString, CultureInfo.InvariantCulture)), 
                            "+") + Environment.NewLine;

                        var dvtPreisNetto = dr["PreisNetto"].ToString();
                        dvtPreisNetto = dvtPreisNetto.Replace(",", ".");
                        var dvtUmsatzsteuer = dr["Umsatzsteuer"].ToString();
                        dvtUmsatzsteuer = dvtUmsatzsteuer.Replace(",", ".");
                        decimal dvtUmsatzsteuerDec = Convert.ToDecimal(dvtUmsatzsteuer, CultureInfo.InvariantCulture);

                        var dvtPreisBrutto = dr["PreisBrutto"].ToString();
                        dvtPreisBrutto = dvtPreisBrutto.Replace(",", ".");
                        decimal dvtPreisBruttoDec = Convert.ToDecimal(dvtPreisBrutto, CultureInfo.InvariantCulture);

                        // Every selected tariff price row is netted at NewVat and gets its rate
                        // and net amount updated.
                        decimal newPreisNetto = BruttoNetto.getCalculatedNettoValue(dvtPreisBruttoDec, NewVat, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                        dvtUmsatzsteuerDec = NewVat;
                        dr["Umsatzsteuer"] = NewVat;
                        dr["PreisNetto"] = newPreisNetto;

                        if (dr["Beschreibung"].ToString() == "Eintritt")
                        {
                            dvtUmsatzsteuerDec = NewVat;
                            newPreisNetto = BruttoNetto.getCalculatedNettoValue(dvtPreisBruttoDec, NewVat, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                            dr["Umsatzsteuer"] = NewVat;
                            dr["PreisNetto"] = newPreisNetto;
                        }

                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, newPreisNetto, dvtUmsatzsteuerDec).Copy();


                        preisAdditionalProducts = preisAdditionalProducts + dvtPreisBruttoDec;
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + newPreisNetto;
                    }
                }

                // The sums read APP.VAT after it was set to NewVat above, so the selected products
                // are netted at the new rate.
                foreach (var APP in curAPPs.PricesList.Where(x => x.Selected == true))
                {
                    if (APP.UnitsInItem > 1)
                    {
                        decimal iPreisVK = APP.PriceBruttoTotalWithUnits;
                        decimal iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, APP.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);

                        if (APP.Description == "Eintritt")
                        {
                            decimal newUst;
                            newUst = APP.VAT;
                            iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, newUst, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                        }

                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, iPreisEK, APP.VAT).Copy();
                        preisAdditionalProducts = preisAdditionalProducts + iPreisVK;
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + iPreisEK;
                    }
                    else
                    {
                        decimal iPreisVK = APP.PreisBrutto;
                        decimal iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, APP.VAT, MITETOR.classes.publicProperties.Instance().PropertiesClass);

                        if (APP.Description == "Eintritt")
                        {
                            decimal newUst;
                            newUst = APP.VAT;
                            iPreisEK = BruttoNetto.getCalculatedNettoValue(iPreisVK, newUst, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                        }

                        dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, iPreisEK, APP.VAT).Copy();
                        preisAdditionalProducts = preisAdditionalProducts + iPreisVK;
                        preisAdditionalProductsNetto = preisAdditionalProductsNetto + iPreisEK;
                    }

                }
            }

            // From here on the steps match calculatePreis, including the ESR check that decides
            // whether the entry is saved.
            anzeige = anzeige + getFormattedPreisLabel(addRabattText + " (Rabatt)", getCurValWithCurrency(Rabatt), "-") + System.Environment.NewLine;
            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, BruttoNetto.getCalculatedNettoValue(Rabatt, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass), UmsatzSteuerSatz, false).Copy();

            if (dtRabattkartenTabelle.Rows.Count > 0)
                anzeige = string.Format("{0}Rabattkarten:              {1}", anzeige, System.Environment.NewLine);
            decimal RabattkarteentabelleSumme = 0;

            for (int i = 0; i < dtRabattkartenTabelle.Rows.Count; i++)
            {
                try
                {
                    DataRow dr = dtRabattkartenTabelle.Rows[i];
                    dr[1] = dr[1].ToString().Replace(",", ".");
                    string drSTR = dr[1].ToString().Replace(",", ".");
                    decimal drDec = Convert.ToDecimal(drSTR, CultureInfo.InvariantCulture);
                    RabattkarteentabelleSumme = RabattkarteentabelleSumme + drDec;

                    anzeige = anzeige + getFormattedPreisLabel(dr["RabattkartenText"].ToString(),
                        getCurValWithCurrency(drDec), "-") + System.Environment.NewLine;

                }
                catch { }
            }

            dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, BruttoNetto.getCalculatedNettoValue(RabattkarteentabelleSumme, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass), UmsatzSteuerSatz, false).Copy();

            EndBetragBrutto = PreisBrutto + PreisSockelBetragBruttoNachAuswahl + preisAdditionalProducts - Rabatt - RabattkarteentabelleSumme;
            EndBetragNetto = PreisNetto + PreisSockelBetragNettoNachAuswahl + preisAdditionalProductsNetto - BruttoNetto.getCalculatedNettoValue(Rabatt, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass) - BruttoNetto.getCalculatedNettoValue(RabattkarteentabelleSumme, UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass);

            EndBetragEnthalteneUST = EndBetragBrutto - EndBetragNetto;
            anzeige = anzeige + getFormattedPreisLabel("Gesamtbetrag", getCurValWithCurrency(EndBetragBrutto), "=") + System.Environment.NewLine;
            anzeige += getFormattedPreisLabel("enthaltene USt.", getCurValWithCurrency(EndBetragEnthalteneUST), " ");

            c.AnzeigeString = anzeige;
            bool writeChanges = true;
            try
            {
                string ESRBetrag = c.ESRCodierZeileLang.Substring(6, 6);
                decimal ESRBetragDec = Convert.ToDecimal(ESRBetrag) / 100;

                if ((getCurVal(c.CashBetrag) != getCurVal(EndBetragBrutto)) | (getCurVal(ESRBetragDec) != getCurVal(EndBetragBrutto)))
                    output = output + string.Format("{0} c1: {1}    c2: {2} Differenz: {3} ESR BETRAG: {4} ESR DIFFERENZ: {5}{6}", c.AutoIDCashTermin,
                        getCurVal(c.CashBetrag), getCurVal(EndBetragBrutto),
                        getCurVal((EndBetragBrutto - c.CashBetrag)), getCurVal(ESRBetragDec), getCurVal(ESRBetragDec - EndBetragBrutto), System.Environment.NewLine);

            }
            catch { }

            try
            {
                string ESRBetrag = c.ESRCodierZeileLang.Substring(6, 6);
                decimal ESRBetragDec = Convert.ToDecimal(ESRBetrag) / 100;

                if (getCurVal(ESRBetragDec) != getCurVal(EndBetragBrutto))
                {
                    writeChanges = false;
                    output1 = output1 + string.Format("{0} c1: {1}    c2: {2} Differenz: {3} ESR BETRAG: {4} ESR DIFFERENZ: {5}{6}", c.AutoIDCashTermin,
                        getCurVal(c.CashBetrag), getCurVal(EndBetragBrutto),
                        getCurVal((EndBetragBrutto - c.CashBetrag)), getCurVal(ESRBetragDec), getCurVal(ESRBetragDec - EndBetragBrutto), System.Environment.NewLine);

                }
            }
            catch { }

            c.OriginalNetto = PreisNetto;
            c.CashBetrag = EndBetragBrutto;

            c.UmsatzsteuerWertWaehrung = EndBetragBrutto - EndBetragNetto;

            c.UmsatzSteuerHauptbetrag = UmsatzSteuerSatz;
            c.UmsatzSteuerSockelBetrag = UmsatzSteuerSatzSockelBeitrag;
            // Unlike calculatePreis, this method also stores the recomputed net value of the base
            // fee.
            c.SockelBetragNetto = PreisSockelBetrag;
            c.UmsatzsteuerDetailBetraege = Helpers.getStringFromTabelle(dtUmsatzsteuer);

            if (_buchungsart == ladenFuerBuchungsart.KursBuchung)
            {
                c.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtraKosten);
                c.ExtraKostenTabelle = c.ExtraKostenTabelle.Replace(".", ",");
            }

            try
            {
                c.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRabattkartenTabelle);
            }
            catch (Exception) { }
            
            if (writeChanges)
            {
                c.Save();
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.bearbeitet, c.repGuid, null);
                }
            }

            
        }

        /// <summary>
        /// Builds one display line "text: amount sign". The colon and the trailing " +", " -" or "
        /// =" are what getGrundbetragVomAnzeigeString splits on and strips when the line is read
        /// back.
        /// </summary>
        static string getFormattedPreisLabel(string txt1, string val, string sign)
        {
            string valFormatted = string.Empty;
            // Values are padded to 11 characters so that the amounts line up in a column. Example:
            // "12.50 CHF" is 9 characters and gets two spaces. Any other length is used as it is,
            // only left unaligned.
            switch (val.Length)
            {
                case 8:
                    valFormatted = "   " + val;
                    break;
                case 9:
                    valFormatted = "  " + val;
                    break;
                case 10:
                    valFormatted = " " + val;
                    break;
                case 11:
                    valFormatted = val;
                    break;
                default:
                    valFormatted = val;
                    break;
            }
            // Example: txt1 "Grundpreis", val "12.50 CHF" and sign "+" give "Grundpreis:   12.50
            // CHF +".
            return $"{txt1}: {valFormatted} {sign}";
        }
        /// <summary>
        /// Converting a decimal to decimal returns the same value, and the format provider takes no
        /// part in it, so the result equals the input.
        /// </summary>
        static decimal enSureKomma(decimal val)
        {
            try
            {
                return Convert.ToDecimal(val, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return val;
            }
            
        }

        /// <summary>
        /// Formats with two decimals in the current culture and appends the ISO currency code from
        /// ri; unlike getCurVal there is no Math.Round beforehand, so the format does the rounding.
        /// </summary>
        private static string getCurValWithCurrency(decimal Preis)
        {
            return string.Format("{0} {1}", string.Format("{0:F2}", Preis), ri.ISOCurrencySymbol);
        }

        /// <summary>
        /// Splits the display string into lines and each line at ':' into a text part and a price
        /// part, strips the sign markers, then parses the price part of the first line into
        /// PreisBrutto.
        /// </summary>
        private static void getGrundbetragVomAnzeigeString(string anzeige)
        {
            char[] splitter = { ':' };

            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Preis", typeof(string));

            // Each line may contain at most one colon: a third part would be written to column
            // index 2, which the two-column table lacks, and the write would throw.
            foreach (string s in anzeige.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None))
            {
                int i = 0;
                DataRow dr = dt.NewRow();
                foreach (var a in s.Split(splitter))
                {
                    string b = a;
                    b = b.Replace(" +", "");
                    // A trailing " -" marks a subtraction: " 5.00 CHF -" loses the marker, then
                    // its leading space, and becomes "-5.00 CHF".
                    if (b.Contains(" -"))
                    {
                        b = b.Replace(" -", "");
                        b = b.Remove(0, 1);
                        b = "-" + b;

                    }
                    b = b.Replace(" =", "");
                    dr[i] = b;
                    i++;
                }
                dt.Rows.Add(dr);
            }
            // Only the first line's price is read. A first line without a colon leaves the price
            // cell empty, and parsing it throws.
            PreisBrutto = getCurrencyFromString(dt.Rows[0][1].ToString());
        }

        /// <summary>
        /// Reads a table of price details from an XML string, converting columns 1 to 3 to
        /// invariant decimals and Selected to bool. Any failure during reading or conversion yields
        /// Helpers.createPreisDetails(false); a result without columns yields
        /// Helpers.createPreisDetails(true).
        /// </summary>
        public static DataTable getPreisDetailsFromString(string preisDetails)
        {
            // This Locale belongs to the initial empty table; on success dt is replaced by the
            // table read from the XML.
            DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

            DataSet dsStringTable = new DataSet();
            try
            {
                System.IO.StringReader reader = new System.IO.StringReader(preisDetails);
                // DTDs are ignored and no XmlResolver is set, so the reader does not resolve
                // external resources.
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    dsStringTable.ReadXml(xmlReader);
                }
                // Only the first table of the data set is used; an input that produced no table
                // makes this index throw, which leads to the fallback below.
                dt = dsStringTable.Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    // Columns 1 to 3 are converted by position; a missing or non-numeric cell
                    // throws, and the whole result falls back to the default table.
                    dr[1] = Convert.ToDecimal(dr[1].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    dr[2] = Convert.ToDecimal(dr[2].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    dr[3] = Convert.ToDecimal(dr[3].ToString().Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                }

                // Selected becomes a bool column in the last position. Without such a column an
                // empty one is added, which ADO.NET types as string; its cells then never contain
                // "true".
                if (dt.Columns.Contains("Selected"))
                {
                    dt.Columns.Add("Selected1", typeof(bool));
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["Selected"].ToString().ToLower().Contains("true"))
                            dr["Selected1"] = true;
                        else
                            dr["Selected1"] = false;
                    }
                    dt.Columns.Remove("Selected");
                    dt.Columns.Add("Selected", typeof(bool));
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["Selected1"].ToString().ToLower().Contains("true"))
                            dr["Selected"] = true;
                        else
                            dr["Selected"] = false;
                    }
                    dt.Columns.Remove("Selected1");
                }
                else
                    dt.Columns.Add("Selected");
            }
            catch (Exception)
            {
                // Covers unreadable XML, an empty string and failed conversions alike.
                dt = Helpers.createPreisDetails(false);
            }
            // Covers a table that was read without any columns.
            if (dt.Columns.Count == 0)
                dt = Helpers.createPreisDetails(true);

            return dt;
        }

        /// <summary>
        /// Reads PreisBrutto like the single-argument overload, then rewrites the entry's display
        /// string so the base amount shows one payment's share.
        /// </summary>
        private static void getGrundbetragVomAnzeigeString(string anzeige, int AnzahlZahlungen, tblCashTermine c)
        {
            char[] splitter = { ':' };

            DataTable dt = new DataTable();
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Preis", typeof(string));

            foreach (string s in anzeige.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None))
            {
                int i = 0;
                DataRow dr = dt.NewRow();
                foreach (var a in s.Split(splitter))
                {
                    string b = a;
                    b = b.Replace(" +", "");
                    if (b.Contains(" -"))
                    {
                        b = b.Replace(" -", "");
                        b = b.Remove(0, 1);
                        b = "-" + b;

                    }
                    b = b.Replace(" =", "");
                    dr[i] = b;
                    i++;
                }
                dt.Rows.Add(dr);
            }
            PreisBrutto = getCurrencyFromString(dt.Rows[0][1].ToString());

            string anzeigeNew;

            // Every occurrence of the full amount's text is replaced, not only the one on the
            // first line. Example: "300.00" becomes "100.00" for AnzahlZahlungen 3; an
            // AnzahlZahlungen of 0 makes the decimal division throw.
            anzeigeNew = anzeige.Replace(getCurVal(PreisBrutto), getCurVal(PreisBrutto / AnzahlZahlungen));
            c.AnzeigeString = anzeigeNew;
        }

        /// <summary>
        /// Keeps only the digits and reads them as hundredths, so two decimals are assumed: "120.50
        /// CHF" becomes "12050" and then 120.50, while "12.5 CHF" would give 1.25. A minus sign is
        /// dropped as well, and text without digits makes the conversion throw.
        /// </summary>
        private static decimal getCurrencyFromString(string s)
        {
            s = s.Trim();
            // Regex.Split on every non-digit leaves the digit runs, which Join glues together with
            // no separator.
            var decPart = string.Join(null, System.Text.RegularExpressions.Regex.Split(s, "[^\\d]"));
            return Convert.ToDecimal(Convert.ToDecimal(decPart) / Convert.ToDecimal(100));
        }
    }
}
