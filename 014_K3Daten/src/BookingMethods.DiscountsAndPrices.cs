/*
 * Builds the discount state of a course booking in static fields that the partial BookingMethods
 * class shares. handleRabattkarten first purges stale entries from discountData. It then turns
 * each discount-card record of the participant in xpRabattKarte into a rabattItems entry and a
 * display row in dtRabattkartenChangeSpeicher. Depending on configuration it also adds
 * credited-hour, special-price and group discounts. It reads booking state such as teil, main,
 * PreisBrutto and courseUnitsForCalculation, so these must be set before the call, and it writes
 * PreisNetto, several flags and the third-party billing list. The getRabattIndikator overloads
 * decide group and every-fifth-lesson discounts, and handlePreis and
 * handlePreisEinzelStundenRegeln copy membership and course pool pricing into the same static
 * price fields.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;
using Itenso.TimePeriod;

using System.ServiceModel;

using System.Linq;
using System.Data;


using System.Collections.Generic;
using KursOrganizer;
using MITETOR.classes;

using K3Daten;
using System.ComponentModel;
namespace K3Daten
{
    public partial class BookingMethods
    {
        /// <summary>
        /// Rebuilds discountData for the current participant teil and booking main.
        /// NutzeKursPoolDaten gates the special-price handling, which relies on course pool prices.
        /// With withMessageBoxes false, no dialog is shown when a card holds more units than the
        /// booking. An entry that already exists for a card is not added a second time, so the
        /// method can run again after each booking change.
        /// </summary>
        public static void handleRabattkarten(bool NutzeKursPoolDaten, bool withMessageBoxes = true)
        {
            // Third-party billing records are rebuilt on every call, and they are only re-added in
            // the fixed-amount duration branch and in the percentage branch below.
            RabattKartenMitWeiterberechnung.Clear();
            string RabattkartenAnzeigeText_DiscountOutput = string.Empty;
            rabattKArteVorhanden = false;

            // With this setting every run starts from an empty discountData. The duplicate check
            // further down then never finds an existing entry, and all items are rebuilt.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.clearAllDiscountItemsOnEachBookingEvent) discountData.Clear();
            bool restart;
            // Removing an item inside foreach invalidates the enumerator. Each removal therefore
            // breaks out and restarts the scan, until a pass removes nothing.
            do
            {
                restart = false;
                if (discountData.Count > 0)
                {
                    foreach (var item in discountData)
                    {
                        // An entry tied to a card of another participant means the list belongs to
                        // an earlier booking. The whole list is dropped, and because restart stays
                        // false the purge ends here.
                        if ((item.discountItem != null) && (item.discountItem.RefToTeilnehmer.TNID != teil.TNID))
                        {
                            discountData.Clear();
                            break;
                        }

                        // Expired card entries are dropped, so they are neither counted nor found
                        // by the duplicate check below.
                        if ((item.discountItem != null) && (item.discountItem.Expired))
                        {
                            discountData.Remove(item);
                            restart = true;
                            break;
                        }
                        // Card-less entries whose description contains "sonderrab"
                        // (case-insensitive) are dropped when the course has no special price. The
                        // special-price block near the end re-adds one only when its own
                        // conditions hold.
                        if ((item.discountItem == null) && (main.hatPsychologischenPreis == false) && (item.Description.ToLower().Contains("sonderrab") == true))
                        {
                            discountData.Remove(item);
                            restart = true;
                            break;
                        }

                        // Card-less "familien" entries are always dropped here. The group discount
                        // at the end of the method adds a fresh one when it still applies, so its
                        // amount follows the current multiplier.
                        if ((item.discountItem == null) && (item.Description.ToLower().Contains("familien") == true))
                        {
                            discountData.Remove(item);
                            restart = true;
                            break;
                        }
                    }
                }
            } while (restart);
            // Reset on every call. It only holds the special price when pool data is used, the
            // course has a special price and the unit count is unchanged from the original. The
            // percentage branch subtracts it from its base price.
            sonderRabattBerechnung = decimal.Zero;
            if ((NutzeKursPoolDaten == true) && (main.hatPsychologischenPreis == true) && (courseUnitsForCalculation == AnzahlKurseinheitenOriginal))
            {
                sonderRabattBerechnung = main.PsychologischerPreis;
            }
            // Set to true at the end of the card block whenever xpRabattKarte has at least one
            // record, however many records there are.
            mehrAlsEineRabattkarte = false;
            if (xpRabattKarte.Count > 0)
            {
                RabattkartenAnzeigeText = string.Empty;
                dtRabattkartenChangeSpeicher.Rows.Clear();
                // Cards that grant general course-unit credits are skipped here and handled by the
                // credited-hours block after this loop.
                foreach (tblTarifeTeilnehmer mt in xpRabattKarte.Where(x => x.RefIDToTarif.useGeneralCourseUnitCredits == false))
                {
                    // Reloads the card record from the default session, so the deviating value and
                    // the expiry reflect the stored state rather than cached values.
                    DevExpress.Xpo.XpoDefault.Session.Reload(mt);
                    bool invalidDataSet = false;
                    bool expired = false;

                    // An existing entry for this card blocks re-adding it (invalidDataSet), so
                    // repeated calls do not stack the same discount. If that entry is expired, it
                    // is removed after the branch has run.
                    var eItem = discountData.Where(c1 => c1.discountItem == mt).FirstOrDefault();

                    if (eItem != null)
                    {
                        invalidDataSet = true;
                        if (eItem.discountItem.Expired) expired = true;
                    }

                    // A card with a voucher code and a positive deviating value becomes a fixed
                    // discount of that value, whatever its tariff type.
                    if (string.IsNullOrEmpty(mt.GutscheinCode) == false && mt.abweichenderRabattkartenwert > decimal.Zero)
                    {
                        RabattkartenAnzeigeText_DiscountOutput = getCurVal(mt.abweichenderRabattkartenwert);
                        RabattkartenAnzeigeText = string.Format("{0}\t{1}{2}", mt.Description, RabattkartenAnzeigeText_DiscountOutput, System.Environment.NewLine);
                        var newRow = dtRabattkartenChangeSpeicher.NewRow();
                        newRow[0] = mt.Description;
                        newRow[1] = mt.abweichenderRabattkartenwert;

                        dtRabattkartenChangeSpeicher.Rows.Add(newRow);
                        if (invalidDataSet == false)
                        {
                            rabattItems dr = new rabattItems() { Description = mt.Description, discountType = rabattItems.discountCalculationBase.discountIsFixedValue, fixedDiscount = mt.abweichenderRabattkartenwert, Selected = true, discountItem = mt };
                            discountData.Add(dr);
                        }
                        if (expired)
                        {
                            try
                            {
                                discountData.Remove(eItem);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // Applies to single-event tariffs with no base price that are not
                        // percentage based. A currency amount above 0.1 or a deviating value gives
                        // a fixed discount; otherwise the card credits course units.
                        if ((mt.RefIDToTarif.PaymentForSingleEvents == true) && (mt.RefIDToTarif.BasePrice == decimal.Zero) && (mt.RefIDToTarif.RabattkarteProzent == false))
                        {
                            RabattkartenAnzeigeText_DiscountOutput = string.Empty;
                            if ((mt.RefIDToTarif.RabattInWaehrung > Convert.ToDecimal(0.1)) || (mt.abweichenderRabattkartenwert > decimal.Zero))
                            {
                                decimal rabattKartenbetrag;
                                // The deviating value wins over the currency amount of the tariff.
                                // For example, a deviating value of 25 and a tariff amount of 20
                                // give 25.
                                if (mt.abweichenderRabattkartenwert > decimal.Zero) rabattKartenbetrag = mt.abweichenderRabattkartenwert; else rabattKartenbetrag = mt.RefIDToTarif.RabattInWaehrung;
                                RabattkartenAnzeigeText_DiscountOutput = getCurVal(rabattKartenbetrag);
                                RabattkartenAnzeigeText = string.Format("{0}\t{1}", mt.RefIDToTarif.Description, RabattkartenAnzeigeText_DiscountOutput);
                                var newRow = dtRabattkartenChangeSpeicher.NewRow();
                                newRow[0] = mt.RefIDToTarif.Description;
                                newRow[1] = rabattKartenbetrag;

                                dtRabattkartenChangeSpeicher.Rows.Add(newRow);

                                if (invalidDataSet == false)
                                {
                                    rabattItems dr = new rabattItems() { Selected = true, fixedDiscount = rabattKartenbetrag, discountType = rabattItems.discountCalculationBase.discountIsFixedValue, Description = mt.RefIDToTarif.Description, discountItem = mt };
                                    discountData.Add(dr);
                                }
                                if (expired)
                                {
                                    try
                                    {
                                        discountData.Remove(eItem);
                                    }
                                    catch { }
                                }

                            }
                            else
                            {
                                priceDetails prx = getSelectedPriceItem;
                                RabattkartenAnzeigeText = string.Format("{0}\t{1}{2}", mt.RefIDToTarif.Description, RabattkartenAnzeigeText_DiscountOutput, System.Environment.NewLine);
                                var newRow = dtRabattkartenChangeSpeicher.NewRow();
                                // The display value is the net unit price of the selected price
                                // item times the unit count of the card, e.g. 12 × 10 = 120.
                                newRow[1] = prx.baseAmountNetto * Convert.ToDecimal(mt.RefIDToTarif.CountSingleEvents);
                                dtRabattkartenChangeSpeicher.Rows.Add(newRow);
                                if (invalidDataSet == false)
                                {
                                    rabattItems dr = new rabattItems() { basePriceCourse = PreisBrutto, courseUnits = courseUnitsForCalculation, Description = mt.RefIDToTarif.Description, discountType = rabattItems.discountCalculationBase.discountIsCourseUnitBased, Selected = true, discountItem = mt };
                                    // A card can only cover as many units as the booking has. With
                                    // 8 units booked and a 10-unit card, courseUnitsForDiscount is
                                    // 8, and if enabled a message says that 8 instead of 10 can be
                                    // credited.
                                    if (courseUnitsForCalculation < Convert.ToDecimal(mt.RefIDToTarif.CountSingleEvents))
                                    {
                                        dr.courseUnitsForDiscount = courseUnitsForCalculation;
                                        if (withMessageBoxes==true) DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Für die Rabattkarte: {0} können nur {1} statt {2} angerechnet werden", mt.RefIDToTarif.Description, courseUnitsForCalculation, mt.RefIDToTarif.CountSingleEvents));

                                    }
                                    else dr.courseUnitsForDiscount = Convert.ToDecimal(mt.RefIDToTarif.CountSingleEvents);

                                    discountData.Add(dr);
                                }
                                if (expired)
                                {
                                    try
                                    {
                                        discountData.Remove(eItem);
                                    }
                                    catch { }
                                }
                            }
                        }
                        else if ((mt.RefIDToTarif.PaymentForDuration == true) && (mt.RefIDToTarif.BasePrice == decimal.Zero) && (mt.RefIDToTarif.RabattkarteProzent == false))
                        {

                            // Duration tariffs follow the same rules as single-event tariffs, with
                            // two differences. A fixed amount may also create a third-party
                            // billing record, and course-unit credit is not capped to the booked
                            // units.
                            RabattkartenAnzeigeText_DiscountOutput = string.Empty;
                            if ((mt.RefIDToTarif.RabattInWaehrung > Convert.ToDecimal(0.1)) || (mt.abweichenderRabattkartenwert > decimal.Zero))
                            {
                                decimal rmAmount;
                                if (mt.abweichenderRabattkartenwert > decimal.Zero) rmAmount = mt.abweichenderRabattkartenwert; else rmAmount = mt.RefIDToTarif.RabattInWaehrung;
                                RabattkartenAnzeigeText_DiscountOutput = getCurVal(rmAmount);
                                RabattkartenAnzeigeText = string.Format("{0}\t{1}", mt.RefIDToTarif.Description, RabattkartenAnzeigeText_DiscountOutput);
                                var newRow = dtRabattkartenChangeSpeicher.NewRow();
                                newRow[0] = mt.RefIDToTarif.Description;
                                newRow[1] = rmAmount;
                                dtRabattkartenChangeSpeicher.Rows.Add(newRow);
                                // For cards billed to a third party, the fixed gross third-party
                                // amount of the tariff is recorded, independent of the discount
                                // amount rmAmount.
                                if (mt.RefIDToTarif.nutze3rdParty)
                                {
                                    var abrr = new AbrechnungAnDritteParteiRabattkarte() { Amount = mt.RefIDToTarif.Betrag3rdPartyBrutto, Datensatz = mt, Description = RabattkartenAnzeigeText };
                                    RabattKartenMitWeiterberechnung.Add(abrr);
                                }
                                if (invalidDataSet == false)
                                {
                                    rabattItems dr = new rabattItems() { Selected = true, fixedDiscount = rmAmount, discountType = rabattItems.discountCalculationBase.discountIsFixedValue, Description = mt.RefIDToTarif.Description, discountItem = mt };
                                    discountData.Add(dr);
                                }
                                if (expired)
                                {
                                    try
                                    {
                                        discountData.Remove(eItem);
                                    }
                                    catch { }
                                }

                            }
                            else
                            {
                                priceDetails mpr = getSelectedPriceItem;
                                RabattkartenAnzeigeText = string.Format("{0}\t{1}{2}", mt.RefIDToTarif.Description, RabattkartenAnzeigeText_DiscountOutput, System.Environment.NewLine);
                                var newRow = dtRabattkartenChangeSpeicher.NewRow();
                                newRow[1] = mpr.baseAmountNetto * Convert.ToDecimal(mt.RefIDToTarif.CountSingleEvents);
                                dtRabattkartenChangeSpeicher.Rows.Add(newRow);
                                if (invalidDataSet == false)
                                {
                                    // Unlike the single-event branch, the full CountSingleEvents
                                    // is credited even when the booking has fewer units.
                                    rabattItems dr = new rabattItems() { basePriceCourse = PreisBrutto, courseUnits = courseUnitsForCalculation, courseUnitsForDiscount = Convert.ToDecimal(mt.RefIDToTarif.CountSingleEvents), Description = mt.RefIDToTarif.Description, discountType = rabattItems.discountCalculationBase.discountIsCourseUnitBased, Selected = true, discountItem = mt };
                                    discountData.Add(dr);
                                }
                                if (expired)
                                {
                                    try
                                    {
                                        discountData.Remove(eItem);
                                    }
                                    catch { }
                                }
                            }
                        }
                        else
                        {
                            //variiert bei jedem Kurs
                            string rbtxt;
                            // RabattInProzent is a fraction, so 0.1 is shown as "10 %" after
                            // multiplying by 100. Tariffs that are not percentage based show no
                            // value.
                            if (mt.RefIDToTarif.RabattkarteProzent) rbtxt = (mt.RefIDToTarif.RabattInProzent * 100) + " %"; else rbtxt = string.Empty;
                            RabattkartenAnzeigeText = string.Format("{0} \t{1}", mt.RefIDToTarif.Description, rbtxt);
                            decimal discounOutput = decimal.Zero;
                            var newRow = dtRabattkartenChangeSpeicher.NewRow();
                            newRow[0] = RabattkartenAnzeigeText;
                            // With a special price, the base is PsychologischerPreis minus
                            // (BruttoPreis minus sonderRabattBerechnung); otherwise it is
                            // PreisBrutto minus sonderRabattBerechnung. For example, PreisBrutto
                            // 200, no special price and 0.1 give 20.
                            if (main.hatPsychologischenPreis) discounOutput = (main.PsychologischerPreis - (main.BruttoPreis - sonderRabattBerechnung)) * mt.RefIDToTarif.RabattInProzent; else discounOutput = (PreisBrutto - sonderRabattBerechnung) * mt.RefIDToTarif.RabattInProzent;
                            newRow[1] = discounOutput;
                            // The cap is applied after the display row already holds its value, so
                            // only the third-party amount is limited. A discount of 20 with a cap
                            // of 15 shows 20 in the table and bills 15.
                            if (mt.RefIDToTarif.nutze3rdParty && mt.RefIDToTarif.MaxAmountForThirdPartyAmountOnRabattcard > decimal.Zero)
                            {
                                if (discounOutput > mt.RefIDToTarif.MaxAmountForThirdPartyAmountOnRabattcard) discounOutput = mt.RefIDToTarif.MaxAmountForThirdPartyAmountOnRabattcard;
                            }

                            if (mt.RefIDToTarif.nutze3rdParty)
                            {
                                var abrr = new AbrechnungAnDritteParteiRabattkarte() { Amount = discounOutput, Datensatz = mt, Description = RabattkartenAnzeigeText };
                                RabattKartenMitWeiterberechnung.Add(abrr);
                            }

                            if (invalidDataSet == false)
                            {
                                rabattItems dr = new rabattItems() { Selected = true, percentDiscount = mt.RefIDToTarif.RabattInProzent, discountType = rabattItems.discountCalculationBase.discountIsPercentageBased, Description = mt.RefIDToTarif.Description };
                                // The base price of the item uses the same condition as
                                // sonderRabattBerechnung. Otherwise the gross amount of the
                                // selected price item is taken.
                                if ((main.hatPsychologischenPreis == true) && (courseUnitsForCalculation == AnzahlKurseinheitenOriginal)) dr.basePriceCourse = PreisBrutto - (main.BruttoPreis - sonderRabattBerechnung);
                                else
                                {
                                    var prx2 = getSelectedPriceItem;
                                    dr.basePriceCourse = prx2.baseAmountBrutto;
                                }
                                dr.discountItem = mt;
                                discountData.Add(dr);
                            }
                            if (expired)
                            {
                                try
                                {
                                    discountData.Remove(eItem);
                                }
                                catch { }
                            }

                            // The row is added after the item, and its text column holds the full
                            // display text including the percentage.
                            dtRabattkartenChangeSpeicher.Rows.Add(newRow);
                        }
                    }
                }
                // Credited-hours discount: cards with general course-unit credits turn the
                // remaining billable hours of the participant into a fixed discount.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.nutzeGutschriftsgewährungAufVerrechnungsstunden)
                {
                    var gscq = new DevExpress.Xpo.XPQuery<tblTarifeTeilnehmer>(DevExpress.Xpo.XpoDefault.Session);
                    // Only unexpired general-credit cards of the current participant are
                    // considered, and the query runs against the default session.
                    var gsc = gscq.Where(c => c.RefIDToTarif.useGeneralCourseUnitCredits && c.Expired == false && c.RefToTeilnehmer == teil);
                    foreach (var gav in gsc)
                    {
                        BindingList<PauseTimes> gse = gav.getPauseStorage(gav.PauseTimeStorage).Data;
                        // A pause period covering the course start ends the whole loop, so later
                        // credit cards are not processed either.
                        var gst = gse.Where(c => c.PauseStart <= main.StartTime && c.PauseEnd >= main.StartTime);
                        if (gst.Count() > 0)
                        {
                            break;
                        }
                        decimal gsgAnzahlGutgeschriebeneKurseinheiten = default(decimal);

                        // The unit count of the course comes from DifferentCourseUnits or, when
                        // that is empty, from the sum of the per-lesson credit points. An empty
                        // result or "0" ends the loop.
                        var gsl = main.KursIDReftblKursPool.DifferentCourseUnits;
                        if (string.IsNullOrEmpty(gsl))
                        {
                            var cpl = main.KursIDReftblKursPool.getCreditPointInformationPerLesson(main.KursIDReftblKursPool.CreditPointInformationPerLesson);
                            gsl = cpl.CreditPointsList.Sum(x => x.CreditPoints).ToString();
                        }
                        if (string.IsNullOrEmpty(gsl) || gsl == "0")
                        {
                            break;
                        }
                        decimal gslres = default(decimal);
                        // A leading "Gesamt: " label is stripped before parsing; if parsing fails
                        // or yields 0, the loop ends.
                        if (gsl.Contains("Gesamt")) gsl = gsl.Replace("Gesamt: ", "");
                        if (!decimal.TryParse(gsl, out gslres) || gslres == decimal.Zero)
                        {
                            break;
                        }
                        // Remaining billable hours in the year of the course start; with none
                        // left, the loop ends.
                        decimal bla = teil.getCourseUnitCounters().RestValueVerrechnungThisYearWithYear(main.StartTime.Year);
                        if (bla <= decimal.Zero)
                        {
                            break;
                        }
                        // The credited units are the smaller of the course units and the remaining
                        // hours. For example, 10 course units and 4 remaining hours credit 4.
                        if (bla > gslres) gsgAnzahlGutgeschriebeneKurseinheiten = gslres;
                        else gsgAnzahlGutgeschriebeneKurseinheiten = bla;


                        decimal discounOutputGs = default(decimal);

                        priceDetails gspd = getSelectedPriceItem;
                        // Side effect: PreisNetto is overwritten with the net amount of the
                        // selected price item.
                        PreisNetto = gspd.baseAmountNetto;

                        int AnzahlGutgeschrieben = Convert.ToInt32(gsgAnzahlGutgeschriebeneKurseinheiten);

                        // When other discounts exist, their total decides how many units the
                        // credit still has to cover.
                        if (discountData.Count > 0)
                        {
                            rabattItems rabItem1 = null;
                            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeUeberschreibmodusFuerRabattkartenTyp)
                            {
                                rabItem1 = discountData.Where(c => c.Description.Contains(MITETOR.classes.publicProperties.Instance().PropertiesClass.BeschreibungUeberschreibmodusFuerRabattkartenTyp)).FirstOrDefault();
                            }
                            // "orga" entries and the overwrite-mode entry are left out of this
                            // total.
                            decimal sAmount = discountData.Where(x1 => x1.Description.ToLower().Contains("orga") == false && x1 != rabItem1).Sum(x => x.DiscountOutput) ;
                            // Convert.ToInt32 rounds to the nearest integer, with halves to even.
                            // Example: PreisBrutto 100, 10 course units and other discounts of 10
                            // give 100 / 10 = 10, and 10 − 10 = 0 units already covered. A total
                            // that is not positive also gives 0.
                            if (sAmount > decimal.Zero) AnzahlGutgeschrieben = Convert.ToInt32(gslres - (PreisBrutto / sAmount)); else AnzahlGutgeschrieben = 0;

                            discounOutputGs = (PreisBrutto / gslres) * (gsgAnzahlGutgeschriebeneKurseinheiten - AnzahlGutgeschrieben);
                            // If fewer units are covered than credited and the price stays
                            // positive after all discounts, the full credit applies. In the
                            // example, 100 / 10 × 4 = 40 and 100 − 40 − 10 = 50, so the discount
                            // is 40. Otherwise the credited count is first reduced by the covered
                            // units.
                            if (AnzahlGutgeschrieben < gsgAnzahlGutgeschriebeneKurseinheiten && (PreisBrutto - discounOutputGs - sAmount) > decimal.Zero) discounOutputGs = (PreisBrutto / gslres) * gsgAnzahlGutgeschriebeneKurseinheiten;
                            else
                            {
                                gsgAnzahlGutgeschriebeneKurseinheiten -= AnzahlGutgeschrieben;
                                discounOutputGs = (PreisBrutto / gslres) * gsgAnzahlGutgeschriebeneKurseinheiten;
                            }
                        }
                        else discounOutputGs = (PreisBrutto / gslres) * gsgAnzahlGutgeschriebeneKurseinheiten;
                        // An unexpired "orga" card of the participant scales both the credited
                        // units and the amount by 1 minus its percentage.
                        var gau = gscq.Where(c => c.Expired == false && c.RefToTeilnehmer.TNID == teil.TNID && c.RefIDToTarif.Description.ToLower().Contains("orga"));
                        if (gau.Count() > 0)
                        {
                            tblTarifeTeilnehmer gex = gau.FirstOrDefault();
                            decimal ers = gex.RefIDToTarif.RabattInProzent;
                            // Subtracting 0.002 before Convert.ToInt32 makes exact halves round
                            // down. For example, 3 units at 0.5 give 1.5 − 0.002 = 1.498, so 1
                            // unit rather than the 2 that half-to-even would give.
                            gsgAnzahlGutgeschriebeneKurseinheiten = Convert.ToInt32((gsgAnzahlGutgeschriebeneKurseinheiten * (1 - ers)) - Convert.ToDecimal(0.002));
                            discounOutputGs = discounOutputGs * (1 - ers);
                        }
                        // Each processed credit card becomes a fixed-value entry that carries the
                        // credited unit count and the booking's gross price.
                        rabattItems dr = new rabattItems()
                        {
                            fixedDiscount = discounOutputGs,
                            basePriceCourse = PreisBrutto,
                            courseUnits = courseUnitsForCalculation,
                            courseUnitsForDiscount = gsgAnzahlGutgeschriebeneKurseinheiten,
                            Description = gav.RefIDToTarif.Description,
                            discountType = rabattItems.discountCalculationBase.discountIsFixedValue,
                            Selected = true,
                            discountItem = gav
                        };

                        discountData.Add(dr);

                    }

                }
                // Overwrite mode: the entry whose description contains the configured text takes
                // whatever price remains after all other discounts.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.NutzeUeberschreibmodusFuerRabattkartenTyp)
                {
                    var rabItem = discountData.Where(c => c.Description.Contains(MITETOR.classes.publicProperties.Instance().PropertiesClass.BeschreibungUeberschreibmodusFuerRabattkartenTyp)).FirstOrDefault();
                    if (rabItem != null)
                    {
                        decimal sAmount = discountData.Where(c => c != rabItem).Sum(x => x.DiscountOutput);
                        // Both sides are rounded to cents only for this comparison. For example,
                        // 100.00 − 70.00 = 30 sets the base price of the entry to 30, while other
                        // discounts of 100 or more remove it.
                        decimal dff = Math.Round(PreisBrutto, 2) - Math.Round(sAmount, 2);
                        if (dff > decimal.Zero)
                        {
                            rabItem.basePriceCourse = dff;
                            rabItem.basePriceCourse = PreisBrutto - sAmount;
                        }
                        else
                        {
                            discountData.Remove(rabItem);
                        }
                    }
                }

                mehrAlsEineRabattkarte = true;
            }

            // The special price applies only with pool data, a special price, an unchanged unit
            // count and SetRabattOptionsAndTarifOptions. rabattKArteVorhanden is set here only
            // when the participant has no cards.
            if ((NutzeKursPoolDaten == true) && (main.hatPsychologischenPreis == true) && (courseUnitsForCalculation == AnzahlKurseinheitenOriginal) && (SetRabattOptionsAndTarifOptions == true))
            {
                if (xpRabattKarte.Count == 0)
                {
                    rabattKArteVorhanden = true;
                }
                var newRow = dtRabattkartenChangeSpeicher.NewRow();
                newRow[0] = "Sonderrabatt";
                newRow[1] = PsychologischerPreisBrutto;

                dtRabattkartenChangeSpeicher.Rows.Add(newRow);
                // A lookup by the exact description "Sonderrabatt" keeps this to a single entry.
                // Its amount is BruttoPreis minus PsychologischerPreis, e.g. 120 − 99 = 21.
                var sonderRaate = discountData.Where(c => c.Description == "Sonderrabatt").FirstOrDefault();
                if (sonderRaate == null)
                {
                    rabattItems dr1 = new rabattItems() { Description = "Sonderrabatt", discountType = rabattItems.discountCalculationBase.discountIsFixedValue, fixedDiscount = main.BruttoPreis - main.PsychologischerPreis, Selected = true };

                    discountData.Add(dr1);
                }
            }
            else if ((NutzeKursPoolDaten == true) && (main.hatPsychologischenPreis == true) && (courseUnitsForCalculation < AnzahlKurseinheitenOriginal))
            {
                // When fewer units are booked than originally, the special-price entry is removed,
                // and any failure of the removal is ignored.
                var sonderRaate = discountData.Where(c => c.Description == "Sonderrabatt").FirstOrDefault();
                try
                {
                    discountData.Remove(sonderRaate);
                }
                catch { }
            }
            // getRabattIndikator runs first, so it sets the multiplier even when the customer-name
            // check fails. Kursnummer needs at least three characters for Substring. The family
            // discount is only added for one specific configured customer name.
            if (getRabattIndikator(teil, main.Kursnummer.Substring(0, 3)) && (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass.NameDesKunden) == false) && (MITETOR.classes.publicProperties.Instance().PropertiesClass.NameDesKunden.ToLower().Contains("quabetec")))
            {
                // The fixed discount is 15 times the mapped multiplier: one matching group booking
                // gives 30, and two or more give 15.
                rabattItems drg = new rabattItems() { basePriceCourse = PreisBrutto, courseUnits = AnzahlKurseinheiten, courseUnitsForDiscount = courseUnitsForCalculation, Description = "Familienrabatt", discountType = rabattItems.discountCalculationBase.discountIsFixedValue, fixedDiscount = 15 * RabattMultiplikator, Selected = true };

                discountData.Add(drg);
            }
        }
        /// <summary>
        /// Left-pads values of length 8 to 11 up to 11 characters; any other length is used as it
        /// is.
        /// </summary>
        public static string getFormattedPreisLabel(string txt1, string val, string sign)
        {
            string aString = string.Empty;
            switch (val.Length)
            {
                case 8:
                    aString = "   " + val;
                    break;
                case 9:
                    aString = "  " + val;
                    break;
                case 10:
                    aString = " " + val;
                    break;
                case 11:
                    aString = val;
                    break;
                default:
                    aString = val;
                    break;
            }

            // For example, "Summe", "1.234,56" (8 characters) and "EUR" give "Summe:    1.234,56
            // EUR": three padding spaces plus the space from the format.
            return string.Format("{0}: {1} {2}", txt1, aString, sign);
        }

        /// <summary>
        /// Group discount check: over every participant who shares the GroupIndex of teil, it
        /// counts the tariff records linked to a course whose number starts with kursnummer. It
        /// returns whether any exist and leaves the count plus one in _RabattMultiplikator.
        /// </summary>
        public static bool getRabattIndikator(tblTeilnehmer teil, string kursnummer)
        {
            // GroupIndex 0 means no group. The multiplier is reset to 1, which reads back as 0,
            // and no discount applies.
            if (teil.GroupIndex == 0)
            {
                RabattMultiplikator = 1;
                return false;
            }
            bool gibtEs = false;
            _RabattMultiplikator = 1;
            // With special discounts switched off, the method still returns true, but with the
            // multiplier at 1. RabattMultiplikator then reads 0, and a discount computed from it
            // is zero.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.kein) return true;
            var tq = new DevExpress.Xpo.XPQuery<tblTeilnehmer>(DevExpress.Xpo.XpoDefault.Session);
            var tQuery = tq.Where(c => c.GroupIndex == teil.GroupIndex);
            foreach (tblTeilnehmer tr in tQuery)
            {
                // The tariff collection is reloaded, so bookings stored after it was first loaded
                // are counted.
                tr.TarifeTeilnehmer.Reload();
                foreach (tblTarifeTeilnehmer trt in tr.TarifeTeilnehmer)
                {
                    tblKursTimelineMainEntry trtq = null;
                    if (trt.GuidIDFromCourse != null) trtq = trt.GuidIDFromCourse;
                    tblKursTimelineMainEntry eKlaus = trtq;
                    if (eKlaus != null)
                    {
                        if (eKlaus.Kursnummer.StartsWith(kursnummer))
                        {
                            gibtEs = true;
                            _RabattMultiplikator++;
                        }
                    }
                }
            }

            return gibtEs;
        }
        /// <summary>
        /// Variant that queries the group members through the given session.
        /// </summary>
        public static bool getRabattIndikator(tblTeilnehmer teil, string kursnummer, DevExpress.Xpo.Session session)
        {
            if (teil.GroupIndex == 0)
            {
                RabattMultiplikator = 1;
                return false;
            }
            bool gibtEs = false;
            _RabattMultiplikator = 1;
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.kein) return true;
            var tq = new DevExpress.Xpo.XPQuery<tblTeilnehmer>(session);
            var tQuery = tq.Where(c => c.GroupIndex == teil.GroupIndex);
            foreach (tblTeilnehmer tr in tQuery)
            {
                tr.TarifeTeilnehmer.Reload();
                foreach (tblTarifeTeilnehmer trt in tr.TarifeTeilnehmer)
                {
                    tblKursTimelineMainEntry trtq = null;
                    if (trt.GuidIDFromCourse != null) trtq = trt.GuidIDFromCourse;
                    tblKursTimelineMainEntry eKlaus = trtq;
                    if (eKlaus != null)
                    {
                        if (eKlaus.Kursnummer.StartsWith(kursnummer))
                        {
                            gibtEs = true;
                            _RabattMultiplikator++;
                        }
                    }
                }
            }

            return gibtEs;
        }
        /// <summary>
        /// Maps the raw count to the factor used by the family discount: 1 gives 0, 2 gives 2 and
        /// anything above 2 gives 1, while zero or negative values pass through unchanged. The
        /// setter writes the raw value, so setting 1 reads back 0.
        /// </summary>
        public static int RabattMultiplikator
        {
            get
            {
                if (_RabattMultiplikator == 1) return 0;
                else if (_RabattMultiplikator == 2) return 2;
                else if (_RabattMultiplikator > 2) return 1;
                else return _RabattMultiplikator;
            }
            set
            {
                _RabattMultiplikator = value;
            }
        }
        /// <summary>
        /// Every-fifth-lesson rule: counts the tariff records of the participant linked to a course
        /// whose pool description contains "aqua" (case-insensitive). If the next lesson is a
        /// multiple of five, Rabatt is set to half of PreisBrutto and false is returned; otherwise
        /// it returns true. For example, 4 earlier lessons make the next one the 5th, and 5 % 5 = 0
        /// grants 50 %.
        /// </summary>
        public static bool getRabattIndikator(tblTeilnehmer teil, string kursnummer, KursOrganizer.CProperties.spezialRabatte rabattee)
        {
            _RabattMultiplikator = 1;
            // As in the group overloads, disabled special discounts return true without touching
            // Rabatt.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.kein) return true;
            //count number of lessons already assigned to customer.
            var tq = new DevExpress.Xpo.XPQuery<tblTarifeTeilnehmer>(DevExpress.Xpo.XpoDefault.Session);
            var tQuery = tq.Where(c => c.RefToTeilnehmer == teil);

            int amountLessonsAlreadyGranted = 0;

            foreach (tblTarifeTeilnehmer tr in tQuery)
            {
                if (tr.GuidIDFromCourse != null)
                {
                    tblKursTimelineMainEntry wx = tr.GuidIDFromCourse;
                    if (wx.KursIDReftblKursPool.KursBezeichung.ToLower().Contains("aqua")) amountLessonsAlreadyGranted++;
                }
            }
            if ((amountLessonsAlreadyGranted + 1) % 5 == 0)
            {
                Rabatt = PreisBrutto * Convert.ToDecimal(0.5);
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Same rule as the previous overload, with the tariff records queried through the given
        /// session.
        /// </summary>
        public static bool getRabattIndikator(tblTeilnehmer teil, string kursnummer, KursOrganizer.CProperties.spezialRabatte rabattee, DevExpress.Xpo.Session session)
        {
            _RabattMultiplikator = 1;
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.kein) return true;
            //count number of lessons already assigned to customer.
            var tq = new DevExpress.Xpo.XPQuery<tblTarifeTeilnehmer>(session);
            var tQuery = tq.Where(c => c.RefToTeilnehmer == teil);

            int amountLessonsAlreadyGranted = 0;

            foreach (tblTarifeTeilnehmer tr in tQuery)
            {
                if (tr.GuidIDFromCourse != null)
                {
                    tblKursTimelineMainEntry wx = tr.GuidIDFromCourse;
                    if (wx.KursIDReftblKursPool.KursBezeichung.ToLower().Contains("aqua")) amountLessonsAlreadyGranted++;
                }
            }
            if ((amountLessonsAlreadyGranted + 1) % 5 == 0)
            {
                Rabatt = PreisBrutto * Convert.ToDecimal(0.5);
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Only the flag of po is read. The prices are taken from main.KursIDReftblKursPool, not
        /// from po.
        /// </summary>
        public static void handlePreisEinzelStundenRegeln(tblKursPool po)
        {
            if (po.PreisBasiertAufEinzelstunden)
            {
                PreisEinzelStundeNettoReduziert = main.KursIDReftblKursPool.ReduzierterBetragEinzelstunden;
                PreisEinzelStundenNetto = main.KursIDReftblKursPool.BasispreisEinheit;
                PreisBasiertAufEinzelStunden = true;
                // The unit count is the number of selected timeline entries, e.g. 6 selected dates
                // give 6.
                AnzahlKurseinheiten = Convert.ToDecimal(xpSelectedTimeLine.Count);
            }
            else
            {
                // Without per-unit pricing, the unit count and both per-unit prices are zeroed, so
                // later calculations see no leftover values.
                PreisBasiertAufEinzelStunden = false;
                AnzahlKurseinheiten = decimal.Zero;

                PreisEinzelStundeNettoReduziert = decimal.Zero;
                PreisEinzelStundenNetto = decimal.Zero;
            }
        }

        /// <summary>
        /// Copies the prices, one-off amount and VAT rates of a membership into the static booking
        /// price fields. PreisSockelBetragReduziert is always reset to 0.
        /// </summary>
        public static void handlePreis(tblMitgliedschaft mit)
        {

            PreisNetto = mit.BasePrice;
            PreisBasiertAufEinzelStunden = false;
            PreisSockelBetrag = mit.EinmalBetragNetto;
            PreisSockelBetragBeschreibung = mit.EinmalBetragText;
            PreisSockelBetragReduziert = 0;
            PreisNettoReduzierterBetrag = mit.BasePriceReduziert;
            UmsatzSteuerSatz = mit.UmsatzsteuerWert;
            UmsatzSteuerSatzSonderBeitrag = mit.UmsatzsteuerWertSonderbeitrag;
            UmsatzSteuerSatzReduzierterHauptBetrag = mit.UmsatzsteuerWertReduzierterHauptBetrag;
            PreisNutzeSonderBetrag = mit.nutzeSonderBeitrag;

            // The one-off amount is only kept when the special contribution is used; otherwise
            // both the amount and its text are cleared.
            if (mit.nutzeSonderBeitrag)
            {
                PreisSockelBetrag = mit.EinmalBetragNetto;
                PreisSockelBetragBeschreibung = mit.EinmalBetragText;

                // Errors from this helper call are written to the console and swallowed, so the
                // price setup finishes even when the call fails.
                try
                {
                    procHelper.countgetValideTarifeDesTeilnehmers(teil.TNID, mit.AutoIDMitgliedschaft);
                }
                catch (Exception err)
                {
                    Console.WriteLine(err.Message);
                }
            }
            else
            {
                PreisSockelBetrag = decimal.Zero;
                PreisSockelBetragBeschreibung = string.Empty;
            }
        }
    }
}
