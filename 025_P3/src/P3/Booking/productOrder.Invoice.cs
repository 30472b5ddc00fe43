/*
 * Builds or refreshes the one payment record (tblCashTermine) that invoices the shown contract's
 * order lines. The click handler takes the contract's first payment record, or creates one with a
 * new invoice number. It refuses to change a record that is already processed, SEPA-processed or
 * transferred to accounting. It then fills the amounts and VAT breakdown from internalOrderList,
 * saves the record and, when replication is on, writes a replication entry. Finally it adds or
 * refreshes the record in the CashLoaders cache lists, reloads the contract's payment collection
 * and calls checkForAlreadyProcessed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace P3.Booking
{
    public partial class productOrder
    {
        /// <summary>
        /// Fixed user-facing message texts; the two about a closed or transferred invoice are shown
        /// by btnProcessInvoice_Click.
        /// </summary>
        private static string TLS_MWSTSatzwaehlen = "Bitte wählen Sie den MwSt.-Satz";
        private static string TLS_Angebotnochmalsverarbeiten = "Das Angebot wurde bereits erstellt. Möchten Sie es nochmals verarbeiten?";
        private static string TLS_Editorladen = "Der Editor wird geladen ...";
        private static string TLS_FunktionstehtnichtzurVerfuegung = "Diese Funktion steht nicht zur Verfügung.";
        private static string TLS_Positionloeschen = "Möchten Sie die Position wirklich löschen?";
        private static string TLS_Rechnungbreitsabgeschlossen = "Die Rechnung ist bereits abgeschlossen und kann nicht mehr geändert werden.";
        private static string TLS_Rechnungbereitsuebertragen = "Die Rechnung wurde bereits in die Buchhaltung übertragen und kann nicht mehr geändert werden.";

        /// <summary>The contract whose offer is shown.</summary>
        private tblTarifeTeilnehmer internalTarifeTeilnehmer;
        /// <summary>The stored layouts of the order lines and of the products.</summary>
        private XPCollection<centralStorageEngine> cent1;
        private XPCollection<centralStorageEngine> centProducts;
        private bool kto1;
        private bool bareinnahme;

        /// <summary>
        /// Makes the invoice of the offer: the contract's payment record (tblCashTermine, the first one
        /// again if there is one and it is neither closed nor transferred to accounting) with the order
        /// lines' amounts, display text and VAT details, the chosen payment method, the run date and the
        /// invoice number; it is then in the cache lists and replication, and the offer is locked as far
        /// as the invoice's state demands.
        /// </summary>
        private void btnProcessInvoice_Click(object sender, EventArgs e)
        {
            // Without a contract or order lines there is nothing to invoice, and this return also
            // keeps the sums and the Max over VAT below from running on an empty list.
            if (internalTarifeTeilnehmer == null || internalOrderList.Count == 0) return;

            // Only the first payment record of the contract is ever reused, and its presence makes
            // this an update; that choice later selects the replication status and whether cache
            // entries are added or refreshed.
            bool update = internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine.Count > 0;
            tblCashTermine cash;
            if (update)
            {
                cash = internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine[0];
                // These checks return before any field is written, so a finished or transferred
                // invoice is left exactly as it was.
                if (cash.isProcessedCashTermine || cash.isSEPAProcessed)
                {
                    XtraMessageBox.Show(this, TLS_Rechnungbreitsabgeschlossen);
                    return;
                }
                if (cash.inBuchhaltungUebertragen || cash.inBuchhaltungUebertragenKasse)
                {
                    XtraMessageBox.Show(this, TLS_Rechnungbereitsuebertragen);
                    return;
                }
            }
            else
            {
                // The new record is created in the contract's own session, so it can reference the
                // contract and be saved alongside it.
                cash = new tblCashTermine(internalTarifeTeilnehmer.Session);
                // With extended numbering the number check gets the contract start year as two
                // digits converted to int (a leading zero drops, "07" becomes 7) and the organiser
                // address ID; otherwise it gets 0 and 0.
                cash.GroupForSummaryInt = PropertiesKO.NutzeErweiterteRechnungsnummerGenerierung
                    ? HelperClassStreamHelper.CashNummernCheck(Convert.ToInt32(internalTarifeTeilnehmer.FromDate.ToString("yy")), internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresseID, null)
                    : HelperClassStreamHelper.CashNummernCheck(0, 0, null);
            }

            // The VAT breakdown is rebuilt from an empty clone of the template on every run;
            // addRowdtUmsatzsteuer adds each line's net price and rate, and each result is copied
            // back into dtUmsatzsteuer.
            dtUmsatzsteuer = HelperClassStreamHelper.createdtUmsatzsteuer().Clone();
            foreach (tblOrders order in internalOrderList)
                dtUmsatzsteuer = Helpers.addRowdtUmsatzsteuer(dtUmsatzsteuer, order.TotalPriceNetto, order.VAT).Copy();

            // The invoice is always a single payment, numbered 1 of 1.
            cash.AnzahlZahlungen = 1;
            cash.zahlungsNummerTeilzahlung = 1;
            cash.CreatorCashTermin = Datenbank.Login.frm_login.Instance().User;
            cash.dateCreateCashTermine = DateTime.Now;
            cash.Auszahlung = false;
            cash.AnzeigeString = HelperClassStreamHelper.createOrderAnzeigeString(internalOrderList);
            cash.Besteller = internalTarifeTeilnehmer.Besteller;
            // Lead days are zero when payment is due immediately, which sends the run date to
            // today.
            int vorausTage = !PropertiesKO.FaelligkeitSofort ? Convert.ToInt32(PropertiesKO.BankeinzugEinmalzahlungTageImVorraus) : 0;
            // With lead days, the run date is that many days before the contract start and is
            // passed through validateAusfuehrungstermin; for example, a start on day 10 with 5
            // lead days proposes day 5.
            cash.Ausfuehrungstermin = vorausTage != 0
                ? MITETOR.classes.CHelperClasses.validateAusfuehrungstermin(internalTarifeTeilnehmer.FromDate.AddDays(-1 * vorausTage))
                : DateTime.Today;
            // Gross, net and discount are sums over all order lines, so the invoice always covers
            // the whole order list.
            cash.CashBetrag = internalOrderList.Sum(x => x.TotalPriceBrutto);
            cash.OriginalNetto = internalOrderList.Sum(x => x.TotalPriceNetto);
            cash.Rabatt = internalOrderList.Sum(x => x.Discount);
            cash.isProcessedCashTermine = false;
            cash.Barzahlung = Bareinnahme;
            cash.paymentManuallyDocumented = false;
            cash.processedSpecialESR = false;
            cash.ProcessIDCashTermine = "";
            cash.Buchungsvermerk1 = "";
            cash.ReferenzTeilnehmerTarif = internalTarifeTeilnehmer;
            cash.Mahnstufe = 0;
            cash.RabattkartenSpeicher = Helpers.getStringFromDataTable(new System.Data.DataTable(), "RabattkartenTabelle");
            cash.RabattText = "";
            cash.SockelBetragNetto = 0;
            cash.SockelBetragText = "";
            // Only the highest line rate, times 100, is kept as the main rate; mixed rates survive
            // only in UmsatzsteuerDetailBetraege.
            cash.UmsatzSteuerHauptbetrag = internalOrderList.Max(x => x.VAT) * 100;
            cash.UmsatzSteuerSockelBetrag = 0;
            // The VAT amount is gross minus net; for example, 107.70 − 100.00 gives 7.70.
            cash.UmsatzsteuerWertWaehrung = cash.CashBetrag - cash.OriginalNetto;
            cash.UmsatzsteuerDetailBetraege = Helpers.getStringFromTabelle(dtUmsatzsteuer);
            cash.VeranstalterAdresse = internalTarifeTeilnehmer.RefIDToTarif.VeranstalterAdresse;
            cash.IsGutschrift = false;
            cash.inBuchhaltungUebertragen = false;
            cash.entwertet = false;
            cash.forDeletion = false;
            // The combo's payment method is used only when the combo is enabled and has a value;
            // otherwise the contract's own method applies.
            cash.Zahlart = cboZahlart.Enabled && cboZahlart.EditValue != null ? cboZahlart.EditValue.ToString() : internalTarifeTeilnehmer.paymentMethod;
            cash.Save();

            if (globaleWerte.Instance().nutzeReplikation)
            {
                // A new record gets a fresh repGuid and an insert entry, while an existing one
                // keeps its repGuid and gets an update entry; the second Save stores the repGuid.
                if (!update)
                {
                    cash.repGuid = streamHelper.getGuid();
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.insert, cash.repGuid);
                }
                else
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.update, cash.repGuid);
                cash.Save();
            }

            BookingMethods.setSEPADates(cash);
            // The debtor account is checked only when the orderer is the participant of the
            // contract.
            if (cash.Besteller != null && internalTarifeTeilnehmer.RefToTeilnehmer.TNID == cash.Besteller.TNID)
                K3Daten.Data.DebitorenKontenCheck.checkDebitorenKontoAndCreateBasedOnRules(internalTarifeTeilnehmer.RefToTeilnehmer);

            // A new record goes into both cache lists, the collection and a wrapper copied from
            // it. On update, only the wrapper with the same AutoIDCashTermin is refreshed, and
            // nothing happens if none is found.
            if (!update)
            {
                K3Daten.Data.CashLoaders.Instance().xpCashTermine.Add(cash);
                K3Daten.Data.cashTermineWrapper wrapper = new K3Daten.Data.cashTermineWrapper();
                K3Daten.Data.CashLoaders.copyCashTerminToWrapper(wrapper, cash);
                K3Daten.Data.CashLoaders.Instance().cashWrapperList.Add(wrapper);
            }
            else
            {
                K3Daten.Data.cashTermineWrapper wrapper = K3Daten.Data.CashLoaders.Instance().cashWrapperList.FirstOrDefault(c => c.AutoIDCashTermin == cash.AutoIDCashTermin);
                if (wrapper != null) K3Daten.Data.CashLoaders.updateCashTerminToWrapper(wrapper, cash);
            }

            // After the reload the contract's collection holds the record, so the next click takes
            // the update path.
            internalTarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine.Reload();
            checkForAlreadyProcessed();
        }
    }
}
