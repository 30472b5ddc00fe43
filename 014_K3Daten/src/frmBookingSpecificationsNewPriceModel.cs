/*
 * Prepares and then commits a course booking for one participant, keeping almost all working state
 * in static fields of BookingMethods rather than in this singleton. loadForm collects the chosen
 * course dates (without those with status gestrichen), counts the units that drive the price, and
 * gathers the course tariffs and the participant's running contracts and discount cards. It also
 * rebuilds the extra-cost table with net totals, picks a payment method and runs the price
 * calculation. simpleButton1_Click reads that state to create the contract, the instalment rows
 * (tblCashTermine) and the invoice record (tblRechnungsbetrag), so loadForm must run first for the
 * same booking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using MITETOR.classes;
using K3Daten.Data;
using KursOrganizer;
using KursOrganizer.classes;

namespace K3Daten
{
    /// <summary>
    /// A plain class with no base type, used as a singleton through Instance(); its public flags
    /// (OnlinePaymentReceived, BookingID, boolShareWithTarif) are read during simpleButton1_Click,
    /// so they must hold the wanted values before that call.
    /// </summary>
    public class frmBookingSpecificationsNewPriceModel
    {
        /// <summary>
        /// Created lazily by Instance() and then shared by every caller; because the field is
        /// public it can also be replaced or set to null from outside, which makes the next
        /// Instance() call build a new object with default field values.
        /// </summary>
        public static frmBookingSpecificationsNewPriceModel _instance = null;
        Datenbank.DBAL.CDBAL dbconnect;
        /// <summary>
        /// Instanz holen
        /// </summary>
        /// <returns></returns>
        public static frmBookingSpecificationsNewPriceModel Instance()
        {
            // Only the first call constructs. Later calls return the same object, so instance
            // state such as the tariff ID list and barGeldAbgewickelt carries over between
            // bookings unless a method resets it.
            if (_instance == null)
            {
                _instance = new frmBookingSpecificationsNewPriceModel();
            }

            return _instance;
        }
        public bool inRabattkartenListeEnthalten { get; set; }
        public bool inOrtsListeEnthalten { get; set; }
        /// <summary>
        /// Set to true at the very start of simpleButton1_Click, before the early return for an
        /// unset tariff, so it reads true even when nothing was booked.
        /// </summary>
        public bool formclose { get; set; }
        /// <summary>
        /// Static, unlike the other flags: the membership overload of ZahlungsstromBuchen copies it
        /// into AnzeigeString of each cash row, while the course overload uses
        /// BookingMethods.txtPreisAnzeige instead.
        /// </summary>
        public static string txtPreisAnzeige { get; set; }
        /// <summary>
        /// When true, the course overload of ZahlungsstromBuchen marks every instalment it writes
        /// as paid at the current time and records the registration form's Zahlart on each row.
        /// </summary>
        public bool OnlinePaymentReceived { get; set; }
        /// <summary>
        /// Key for dbLookUp.getAnmeldeformularByAutoid; only read when OnlinePaymentReceived is
        /// true, and the form it names must exist because its Zahlart is read directly.
        /// </summary>
        public int BookingID { get; set; }
        bool noRabattkartenChange = false;
        bool noCheck = false;
        /// <summary>
        /// Settings reference taken once, when the singleton is constructed. Most switches in this
        /// class (special discounts, late-start pricing, ESR, instalment rules, invoice mode) are
        /// read through it, while a few places read publicProperties or CProperties.Instance
        /// directly.
        /// </summary>
        KursOrganizer.CProperties PropertiesKO = MITETOR.classes.publicProperties.Instance().PropertiesClass;
        /// <summary>
        /// Tarife listen
        /// </summary>
        List<string> listVerfuegbareTarifeDesTeilnehmers = new List<string>();

        /// <summary>
        /// Overwritten on every loadForm from BuchungNutzeSpezialRabatte: immer gives true,
        /// je_teilnehmer asks per participant and course-number prefix, and any other mode asks
        /// with the aqua key.
        /// </summary>
        bool _SpezielleRabatte = true;
        /// <summary>
        /// Raw multiplier; the public getter maps it before use, and loadForm resets it to 1 before
        /// the discount is scaled.
        /// </summary>
        int _RabattMultiplikator = 1;
        /// <summary>
        /// Query over the course-to-tariff link table, rebuilt by loadForm for the session it
        /// receives; the active tariffs of the course's pool are read through it.
        /// </summary>
        XPQuery<tblNMKurseTarife> AktuelleTarifeOriginal = null;

        public bool SpezielleRabatte
        {
            get
            {
                return _SpezielleRabatte;
            }
            set
            {
                _SpezielleRabatte = value;
            }
        }

        /// <summary>
        /// The getter maps positive stored values instead of returning them: 1 gives 0, 2 gives 2,
        /// 3 or more gives 1, and zero or negative values come back unchanged. With the 1 that
        /// loadForm stores, BookingMethods.Rabatt is multiplied by 0 just before calculatePreis, so
        /// at that step the discount becomes 0.
        /// </summary>
        public int RabattMultiplikator
        {
            get
            {
                if (_RabattMultiplikator == 1)
                    return 0;
                else if (_RabattMultiplikator == 2)
                    return 2;
                else if (_RabattMultiplikator > 2)
                    return 1;
                else
                    return _RabattMultiplikator;
            }
            set
            {
                _RabattMultiplikator = value;
            }
        }

        /// <summary>
        /// Set by loadForm to BookingMethods.ersterKursTag, the first course day taken for the
        /// booking.
        /// </summary>
        DateTime dateEditBeginnMitgliedschaft = DateTime.MinValue;
        /// <summary>
        /// Guard for the course cash flow. It is reset at the start of each call and set once the
        /// first cash instalment is marked as received, so later instalments of the same booking
        /// stay open.
        /// </summary>
        bool barGeldAbgewickelt = false;
        /// <summary>
        /// When true, simpleButton1_Click first books BookingMethods.Mit as a membership, with its
        /// own cash rows and invoice, before the course contract; the course contract can then link
        /// to that membership through VerrechnungsID.
        /// </summary>
        public bool boolShareWithTarif = false;

        bool chkNutzeEinmalBetragChecked = false;
        bool layoutControlGroupExtraKostenVisibility = false;



        //Booking type defines if coursenr or mitgliedschaft was selected
        private enum bookingType { fromTarif, fromKurs };
        bookingType BookingType = bookingType.fromKurs;

        /// <summary>
        /// Payment methods of the booking; fillZahlart and simpleButton1_Click each reload it from
        /// the course pool, or from a tariff, before searching it.
        /// </summary>
        KursOrganizer.PaymentMethodList pList = new KursOrganizer.PaymentMethodList();

        decimal relationsRabatt = 0;
        string relationsRabattDescription = string.Empty;
        /// <summary>
        /// Lade Formular
        /// </summary>
        /// <param name="_teil"></param>
        /// <param name="_main"></param>
        /// <param name="xpTimeline"></param>
        /// <param name="session"></param>
        public void loadForm(tblTeilnehmer _teil, tblKursTimelineMainEntry _main, XPCollection<tblKursTimeline> xpTimeline, Session session)
        {
            // Resets the shared booking state, then fills it step by step: selected dates, unit
            // counts, course tariffs, running contracts and cards, extra costs, default tariff,
            // price, discount cards, payment method and finally the price calculation. Later steps
            // read earlier results: calculateCourseUnits needs xpSelectedTimeLine, the extra-cost
            // rebuild needs the unit count, and calculatePreis needs the discount and payment
            // method. The order therefore has to be kept. These three fields are cleared first so
            // no billing link or date list from a previous booking leaks into this one.
            BookingMethods.verrechnungsIDDurchAuswahlVergeben = false;
            BookingMethods.VerrechnungsID = null;
            BookingMethods.xpSelectedTimeLine = null;

            // True on every call because the field was just set to null. The collection is rebuilt
            // with LoadingEnabled off, so XPO does not fill it from the database; it holds only
            // the dates added below, in StartTime order.
            if (BookingMethods.xpSelectedTimeLine == null)
            {
                BookingMethods.xpSelectedTimeLine = new XPCollection<tblKursTimeline>(session);
                BookingMethods.xpSelectedTimeLine.LoadingEnabled = false;
                SortProperty xpSort = new SortProperty("StartTime", DevExpress.Xpo.DB.SortingDirection.Ascending);
                BookingMethods.xpSelectedTimeLine.Sorting.Add(xpSort);

                // Dates with status gestrichen are left out. A course with 10 dates, 2 of them
                // gestrichen, yields 8 selected dates, and that difference in count later triggers
                // the unit-based extra-cost rebuild.
                var xpSelectedFilter = from c in xpTimeline
                                       where c.Status != buchungsStatus.gestrichen
                                       select c;

                foreach (tblKursTimeline x in xpSelectedFilter)
                {
                    BookingMethods.xpSelectedTimeLine.Add(x);
                }
            }

            // The participant is also the orderer unless boolNutzeExterneBestellerID says an
            // external orderer was set beforehand.
            if (!BookingMethods.boolNutzeExterneBestellerID)
                BookingMethods.BestellerID = _teil;

            BookingMethods.main = _main;
            // Has to follow the date selection above, because it counts xpSelectedTimeLine. It
            // sets AnzahlKursEinheitenPreisAnpassung, which the extra-cost rebuild further down
            // uses.
            calculateCourseUnits(session);
            BookingMethods._noDates = false;
            BookingMethods.dtExtraKosten.Locale = System.Globalization.CultureInfo.InvariantCulture; ;
            BookingMethods.dtUmsatzsteuer.Rows.Clear();
            // Clone copies only the column layout of a freshly created tax table, so the tax
            // breakdown for this booking starts with no rows.
            BookingMethods.dtUmsatzsteuer = Helpers.createdtUmsatzsteuer().Clone();
            // A stored 1 maps to 0 through RabattMultiplikator, which scales BookingMethods.Rabatt
            // near the end of this method.
            _RabattMultiplikator = 1;

            if (PropertiesKO.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.immer)
                SpezielleRabatte = true;
            else
            {
                // For je_teilnehmer the first three characters of the course number are passed, so
                // a course number shorter than three characters makes Substring throw.
                if (PropertiesKO.BuchungNutzeSpezialRabatte == KursOrganizer.CProperties.spezialRabatte.je_teilnehmer)
                    SpezielleRabatte = BookingMethods.getRabattIndikator(_teil, BookingMethods.main.Kursnummer.Substring(0, 3), session);
                else
                    SpezielleRabatte = BookingMethods.getRabattIndikator(_teil, "aqua", KursOrganizer.CProperties.spezialRabatte.pro_aqua, session);
            }
            // Cleared so that only selectFirstKursReflect, called later in this method, sets the
            // tariff record for the booking.
            BookingMethods.BuchungsIDMitgliedschaft = null;

            // Built from the LCID of the current thread culture, so currency data follows the
            // culture of the thread that opens the booking.
            BookingMethods.ri = new RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);

            decimal extraNettoEB = 0;
            decimal extraNettoEBQe = 0;
            dateEditBeginnMitgliedschaft = BookingMethods.ersterKursTag;

            noCheck = true;
            BookingMethods.xpAktuelleTarifeOriginal = null;
            if (BookingMethods.xpAktuelleTarifeOriginal == null)
                BookingMethods.xpAktuelleTarifeOriginal = new XPCollection<tblNMKurseTarife>(session);
            BookingMethods.xpAktuelleTarife = null;

            if (BookingMethods.xpAktuelleTarife == null)
            {
                // Filled by hand with loading off, so it contains exactly the reloaded course
                // tariffs added in the loop below.
                BookingMethods.xpAktuelleTarife = new XPCollection<tblNMKurseTarife>(session);
                BookingMethods.xpAktuelleTarife.LoadingEnabled = false;
            }

            // Selects the tariff links of this course's pool whose tariff is active. Each link and
            // its tariff are reloaded from the database so that values changed since they were
            // cached in the session are used before prices are derived from them.
            AktuelleTarifeOriginal = new XPQuery<tblNMKurseTarife>(session);
            var ret = from c in AktuelleTarifeOriginal
                      where c.RefToKursPool.IDKursPool == _main.KursIDReftblKursPool.IDKursPool && c.RefIDToTarif.aktiv == true
                      select c;

            foreach (tblNMKurseTarife rc in ret)
            {
                session.Reload(rc,true);
                session.Reload(rc.RefIDToTarif);
                BookingMethods.xpAktuelleTarife.Add(rc);
            }



            BookingMethods.kurspool = dbLookUp.getKursPoolByID(_main.KursIDReftblKursPool.IDKursPool, session);
            BookingMethods.teil = _teil;
            long tNrefRechnung = 0;

            if (BookingMethods.teil.Payer)
            {
                tNrefRechnung = BookingMethods.teil.TNID;
            }
            else
            {
                tNrefRechnung = BookingMethods.teil.Reference;
            }

            // ktoRequired records whether the paying side has a bank account; fillZahlart offers
            // methods that need an account only when it is true.
            if (BookingMethods.teil.TeilnehmerBank.Count > 0)
            {
                BookingMethods.ktoRequired = true;
            }

            else
                BookingMethods.ktoRequired = false;
            if (BookingMethods.BestellerID != null)
            {
                // A different orderer takes over the account check, so a participant with an
                // account but an orderer without one ends with ktoRequired false, and the reverse
                // gives true.
                if (BookingMethods.BestellerID != BookingMethods.teil)
                {
                    tNrefRechnung = BookingMethods.BestellerID.TNID;



                    if (BookingMethods.BestellerID.TeilnehmerBank.Count > 0)
                    {
                        BookingMethods.ktoRequired = true;
                    }

                    else
                        BookingMethods.ktoRequired = false;
                }
            }


            List<string> excludeTarifTypes = new List<string>();

            // IDs of the tariffs the course offers, used at the end as the filter on the
            // participant's running contracts. An ID can appear more than once, which does not
            // change the filter.
            List<int> include = new List<int>();

            // Schnittmenge der Tarife, die im Kurs angeboten werden aber auch beim Teilnehmer sind.
            foreach (tblNMKurseTarife nm in BookingMethods.xpAktuelleTarife)
            {


                string tt = nm.RefIDToTarif.AutoIDMitgliedschaft.ToString();

                // This instance list is only added to in this method, so on the reused singleton
                // it keeps tariff IDs from earlier bookings as well.
                if (!listVerfuegbareTarifeDesTeilnehmers.Contains(tt))
                    listVerfuegbareTarifeDesTeilnehmers.Add(tt);
                include.Add(Convert.ToInt32(tt));



            }

            // Abgelaufene Tarife dürfen nicht zur Auswahl stehen!!!
            string strTarifeDesTeilnehmers = string.Format("(RefToTeilnehmer = {0} AND Expired = false AND RabattCard = false)  AND (GuidIDFromCourse is null OR GuidIDFromCourse == '')", BookingMethods.teil.TNID);
            string strRabattkarten = string.Format("(RefToTeilnehmer = {0} AND Expired = false AND RabattCard = true)  AND (GuidIDFromCourse is null OR GuidIDFromCourse == '')", BookingMethods.teil.TNID);



            // Both collections are recreated empty with loading off; the loop over the
            // participant's contracts decides entry by entry what goes in.
            BookingMethods.xpAktuelleTarifeTeilnehmer = null;
            if (BookingMethods.xpAktuelleTarifeTeilnehmer == null)
            {
                BookingMethods.xpAktuelleTarifeTeilnehmer = new XPCollection<tblTarifeTeilnehmer>(session);
                BookingMethods.xpAktuelleTarifeTeilnehmer.LoadingEnabled = false;
            }

            BookingMethods.xpRabattKarte = null;
            if (BookingMethods.xpRabattKarte == null)
            {
                BookingMethods.xpRabattKarte = new XPCollection<tblTarifeTeilnehmer>(session);
                BookingMethods.xpRabattKarte.LoadingEnabled = false;
            }



            // The participant is fetched again in this session and its contract list reloaded; a
            // failed reload is ignored and the list as already loaded is used.
            tblTeilnehmer Teil = dbLookUp.getTeilnehmerByID(BookingMethods.teil.TNID, session);
            try
            {
                Teil.TarifeTeilnehmer.Reload();
            }
            catch { }
            // Sorting rule for each contract: only contracts that are not expired and not tied to
            // a course (GuidIDFromCourse null) count. Ordinary ones go straight into
            // xpAktuelleTarifeTeilnehmer. Contracts whose tariff has StrikteEinmalNutzung are
            // checked for other contracts billed against them through VerrechnungsID. None at all,
            // or none still unexpired, keeps them. Exactly one unexpired keeps them only if the
            // contract ends after PeriodenwechselTermin, and two or more leave them out.
            foreach (tblTarifeTeilnehmer tt in Teil.TarifeTeilnehmer)
            {
                try
                {
                    // A reload error on one contract is ignored so the loop goes on; the checks
                    // below then use that contract's cached values.
                    Helpers.reloadTarif(tt);
                }
                catch
                {

                }

                if (!tt.Expired && !tt.RabattCard && tt.GuidIDFromCourse == null)
                {
                    if (!tt.RefIDToTarif.StrikteEinmalNutzung)
                        BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                    else
                    {
                        // In the rejecting mode the one-more-use case also needs
                        // PeridenWechselAktivieren; in the other mode the end-date test alone
                        // decides.
                        if (BookingMethods.ModusJahresWechselEindeutigeTarife == BookingMethods.eindeutigeTarifeJahreswechsel.PeriodenWechselMitEindeutigenZuordnungenAblehnen)
                        {
                            // Looks for any contract whose VerrechnungsID refers to this
                            // contract's ID; finding none means this contract has not been used to
                            // bill another booking.
                            tblTarifeTeilnehmer ttt = session.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("VerrechnungsID", tt.AutoIDNMTeilnehmerTarife));
                            if (ttt == null)
                            {
                                BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                            }
                            else
                            {
                                session.Reload(ttt);
                                var datenTeiltnehmertarife = new XPQuery<tblTarifeTeilnehmer>(session);
                                var qTT = from tarife in datenTeiltnehmertarife
                                          where tarife.VerrechnungsID == tt && tarife.Expired == false
                                          select tarife;

                                // A count of 0 means a billed contract exists but has expired.
                                // Example: one unexpired booking billed against a contract that
                                // ends after the period change date keeps that contract available
                                // for one more use.
                                if (qTT.Count() == 0)
                                    BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                                if (qTT.Count() == 1 && tt.ToDate > BookingMethods.PeriodenwechselTermin & BookingMethods.PeridenWechselAktivieren)
                                {
                                    BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                                }
                            }
                        }
                        else
                        {

                            tblTarifeTeilnehmer ttt = session.FindObject<tblTarifeTeilnehmer>(new BinaryOperator("VerrechnungsID", tt.AutoIDNMTeilnehmerTarife));
                            if (ttt == null)
                            {
                                BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                            }
                            else
                            {
                                session.Reload(ttt);
                                var datenTeiltnehmertarife = new XPQuery<tblTarifeTeilnehmer>(session);
                                var qTT = from tarife in datenTeiltnehmertarife
                                          where tarife.VerrechnungsID == tt && tarife.Expired == false
                                          select tarife;

                                if (qTT.Count() == 0)
                                    BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                                if (qTT.Count() == 1 && tt.ToDate > BookingMethods.PeriodenwechselTermin)
                                {
                                    BookingMethods.xpAktuelleTarifeTeilnehmer.Add(tt);
                                }
                            }

                        }
                    }
                }

                // Discount cards are only collected when the course pool allows discounts
                // (Rabatt); otherwise xpRabattKarte stays empty even if the participant owns
                // cards.
                if (!tt.Expired && tt.RabattCard && tt.GuidIDFromCourse == null && BookingMethods.main.KursIDReftblKursPool.Rabatt)
                    BookingMethods.xpRabattKarte.Add(tt);
            }

            // Applied after filling: contracts for tariffs the course does not offer stay in the
            // collection but are hidden when it is enumerated, including for the dictionary built
            // below. Example: with course tariffs 3 and 7, a running contract of tariff 5 is
            // filtered out.
            BookingMethods.xpAktuelleTarifeTeilnehmer.Filter = new InOperator("RefIDToTarif.AutoIDMitgliedschaft", include);

            // Cards are reloaded once more after collection, so their tariff data is current when
            // handleRabattkarten runs.
            foreach (tblTarifeTeilnehmer ttz in BookingMethods.xpRabattKarte)
            {
                Helpers.reloadTarif(ttz);
            }


            // This table is shared across bookings: its columns are added only once, while its
            // rows are cleared on every load.
            if (!BookingMethods.dtRabattkartenChangeSpeicher.Columns.Contains("RabattkartenText"))
            {
                BookingMethods.dtRabattkartenChangeSpeicher.Columns.Add("RabattkartenText", typeof(string));
                BookingMethods.dtRabattkartenChangeSpeicher.Columns.Add("RabattBetrag", typeof(decimal));
            }

            BookingMethods.dtRabattkartenChangeSpeicher.Rows.Clear();


            // Maps tariff ID text to the first visible running contract of that tariff; a second
            // contract of the same tariff is skipped. simpleButton1_Click uses the map to see that
            // the chosen tariff is already running and to take that contract as VerrechnungsID.
            BookingMethods.dictLaufendeTarife.Clear();


            foreach (tblTarifeTeilnehmer tr in BookingMethods.xpAktuelleTarifeTeilnehmer)
            {
                if (!BookingMethods.dictLaufendeTarife.ContainsKey(tr.RefIDToTarif.AutoIDMitgliedschaft.ToString()))
                {
                    BookingMethods.dictLaufendeTarife.Add(tr.RefIDToTarif.AutoIDMitgliedschaft.ToString(), tr);
                }
            }
            // Check ob Rabatt als Beitrag hinzugerechnet werden soll und ob Text durch Parameter gesetzt wurde

            string globRabatt = BookingMethods.addRabattText;

            // Wenn es 2 Buchungen gibt und der Kurs auf die Einzelstunden runtergerechnet werden soll (also Einheiten > 1) muss diese Option erzwungen werden, weil
            // Die Rechnungstellung sonst zu falschen Nettobeträgen führt!!!)
            if (PropertiesKO.kursbuchungPreisAnpassungSpaeteinstieg == KursOrganizer.CProperties.kursPreisAnpassungBeiSpaeteinstieg.Anmeldetag && BookingMethods.main.KursIDReftblKursPool.PreisBasiertAufEinzelstunden
                & BookingMethods.ersterKursTag != System.DateTime.Today)
            {
                // mit aktueller Stundenanzahl
                // Andernfalls einfach mal die Anzahlparameter prüfen und die Anzahl der Einheiten nachrechnen.

                BookingMethods.dtExtraKosten = Helpers.getExtraKostenMitAktuellerAnzahlKurseinheiten(BookingMethods.main.getExtraKostenTabelleFromString(), Convert.ToDecimal(BookingMethods.AnzahlKursEinheitenPreisAnpassung));

            }
            else
                BookingMethods.dtExtraKosten = BookingMethods.main.getExtraKostenTabelleFromString();

            //Gilt auch bei TeilBuchungen, nicht nur für Spätanmeldungen doer eine Notfall Option für alten Kunden, 
            // Die Preisberechnung aufgrund der Unterkurse nicht wollen.
            if (xpTimeline.Count != BookingMethods.xpSelectedTimeLine.Count)
                BookingMethods.dtExtraKosten = Helpers.getExtraKostenMitAktuellerAnzahlKurseinheiten(BookingMethods.main.getExtraKostenTabelleFromString(), Convert.ToDecimal(BookingMethods.AnzahlKursEinheitenPreisAnpassung));

            // Three cases rebuild the extra costs for AnzahlKursEinheitenPreisAnpassung units
            // instead of the course's stored table. They are a late start priced per unit
            // (Anmeldetag mode, per-unit pricing, first day not today), fewer selected dates than
            // the timeline passed in, and partial booking mode. All three make the same call, so
            // any one of them is enough; otherwise the table built from the course's stored string
            // is used as it is.
            if (BookingMethods.Teilbuchungsmodus == BookingMethods.kursTeilBuchungsModus.Teilbuchung)
            {
                BookingMethods.dtExtraKosten = Helpers.getExtraKostenMitAktuellerAnzahlKurseinheiten(BookingMethods.main.getExtraKostenTabelleFromString(), Convert.ToDecimal(BookingMethods.AnzahlKursEinheitenPreisAnpassung));
            }

            // Checkboxen hinzufügen zur Extrakostentabelle
            if (!BookingMethods.dtExtraKosten.Columns.Contains("Selected"))
            {
                // Rows present when the column is added are all marked selected; a table that
                // already has the column keeps its values.
                BookingMethods.dtExtraKosten.Columns.Add("Selected", typeof(bool));
                foreach (DataRow dtrow in BookingMethods.dtExtraKosten.Rows)
                {
                    dtrow["Selected"] = true;
                }
            }

            // Bestimmte Bruttoeinmalkostenpreise in Nettobeträge konvertieren, als gleiche Grundlage für alle Berechnungen
            // Jede Zeile neu aufrechnen, je nach Wert wird unterschieden, ob der Preis nicht mit der Anzahl multipliziert 
            // wird, sondern nur einmal verrechnet wird.

            // Um doppelte Berechnungen zu vermeiden wird auch hier erst der Nettopreis berechnet, damit die zweite
            // Berechnung im Code unten nicht noch einmal vorgenommen wird.

            // Erst checken, ob noch nicht existent und dann hinzufügen
            if (!BookingMethods.dtExtraKosten.Columns.Contains("NettoGesamtPreis"))
            {
                // Holds the per-row net total computed in the loop below, so later steps can read
                // it instead of computing it again.
                BookingMethods.dtExtraKosten.Columns.Add("NettoGesamtPreis", typeof(decimal));
            }

            foreach (DataRow dr in BookingMethods.dtExtraKosten.Rows)
            {
                decimal minusEins;


                // anzahlMinus1 counts as set when it is the boolean true or any text containing
                // true in any case; when set, one unit is free and the quantity drops by one.
                if (dr["anzahlMinus1"].Equals(true) | dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                    minusEins = 1;
                else
                    minusEins = 0;

                // Numbers are stored as text that may use a comma; the comma becomes a point and
                // the text is parsed with the invariant culture. An empty cell, or text holding
                // both separators such as 1.234,50, cannot be parsed and throws a FormatException
                // that ends the load.
                string value = dr["AnzahlEinheiten"].ToString().Replace(",", ".");


                string stritem = dr["Umsatzsteuer"].ToString().Replace(",", ".");
                decimal anzahlEinheiten = Convert.ToDecimal(value, CultureInfo.InvariantCulture);

                decimal addumsatz = Convert.ToDecimal(stritem, CultureInfo.InvariantCulture);

                // anzahl Einheit
                decimal xCalc;

                xCalc = 0;

                string strAnzahlEinheitenCalc = dr["AnzahlEinheiten"].ToString().Replace(",", ".");
                xCalc = Convert.ToDecimal(strAnzahlEinheitenCalc, CultureInfo.InvariantCulture);

                // Preis je Einheit
                decimal xPreisProEinheitenCalc;

                xPreisProEinheitenCalc = 0;
                string strPreisJeEinheit = dr["KostenJeEinheit"].ToString();
                strPreisJeEinheit = strPreisJeEinheit.Replace(",", ".");

                // Net total is units minus the free unit, times price per unit. For example, 3
                // units at 12,50 with anzahlMinus1 set give (3 − 1) × 12.50 = 25.00. One unit with
                // the flag set gives 0, and zero units with the flag give a negative total.
                xPreisProEinheitenCalc = Convert.ToDecimal(strPreisJeEinheit, CultureInfo.InvariantCulture);

                // Gesamtpreis berechnen:
                dr["NettoGesamtPreis"] =  (xCalc - minusEins) * xPreisProEinheitenCalc;
            }


            // Sets BookingMethods.IDMitgliedschaft and BuchungsIDMitgliedschaft before pricing,
            // from the first tariff marked AsDefinedByCourse in the whole tariff table.
            selectFirstKursReflect(session);
            // The pool's price data is handled first; only then is the price entry named
            // Normalpreis chosen as the starting price.
            BookingMethods.handlePreis(BookingMethods.main.KursIDReftblKursPool);

            // normaler Preis = Normalpreis, das wird auch als String in der A... tabelle gespeichert
            BookingMethods.getSelectedPriceItemLookupAndSetter("Normalpreis");
            // psychologischer Preis



            BookingMethods.istPsychologischerPreis = false;
            BookingMethods.PsychologischerPreisBrutto = 0;
            // A psychological price only counts for a full booking. Its brutto value is the gap
            // between list price and psychological price, for example 100 − 99 = 1, while partial
            // bookings leave both fields cleared.
            if (BookingMethods.main.hatPsychologischenPreis)
            {

                if (BookingMethods.Teilbuchungsmodus == BookingMethods.kursTeilBuchungsModus.keineTeilbuchung)
                {

                    BookingMethods.istPsychologischerPreis = true;
                    BookingMethods.PsychologischerPreisBrutto = BookingMethods.main.BruttoPreis - BookingMethods.main.PsychologischerPreis;
                }
                else
                {
                    BookingMethods.istPsychologischerPreis = false;
                    BookingMethods.PsychologischerPreisBrutto = 0;
                }

            }


            BookingMethods.handleRabattkarten(true, true);


            // Picks the default payment method from the course pool's list, honouring ktoRequired;
            // simpleButton1_Click may replace it later.
            this.fillZahlart(bookingType.fromKurs, null);



            // Runs after handleRabattkarten and fillZahlart and before calculatePreis, so the
            // scaled discount is the one calculatePreis sees.
            BookingMethods.Rabatt = BookingMethods.Rabatt * RabattMultiplikator;

            // Final price, using the course's own switches for one-off and extra costs and an
            // empty list of extra discount items.
            BookingMethods.calculatePreis(BookingMethods.main.useEinmalkostenBeiBuchung, BookingMethods.main.useExtrakostenTabelleBeiBuchung, new List<rabattItems>());

            noCheck = false;
            noRabattkartenChange = true;
        }

        /// <summary>
        /// Takes the first tblMitgliedschaft with AsDefinedByCourse set as the booking's tariff.
        /// The query has neither ordering nor a link to the current course, so the database decides
        /// which record comes first. When none exists, DefinedByCourse stays false and
        /// IDMitgliedschaft keeps whatever value it already had, and that value decides whether
        /// simpleButton1_Click books anything.
        /// </summary>
        private void selectFirstKursReflect(Session session)
        {

            noCheck = true;
            BookingMethods.DefinedByCourse = false;
            // Mitgliedschaft = Tarife direkt am Kurs
            var dbFormular = new XPQuery<tblMitgliedschaft>(session);

            //gets 1st Entry directly defined by course.. and assume as only selection
            tblMitgliedschaft finfirstreflect = (from c in dbFormular
                                                 where c.AsDefinedByCourse == true
                                                 select c).FirstOrDefault();

            if (finfirstreflect != null)
            {
                BookingMethods.DefinedByCourse = finfirstreflect.AsDefinedByCourse;
                BookingMethods.BuchungsIDMitgliedschaft = finfirstreflect;
                BookingMethods.IDMitgliedschaft = Convert.ToInt32(finfirstreflect.AutoIDMitgliedschaft);
                noCheck = false;
            }


        }


        /// <summary>
        /// Derives the unit counts for late-start pricing from the selected dates and
        /// kursbuchungPreisAnpassungSpaeteinstieg. Both counters start at 0 and stay 0 unless one
        /// of the two modes below applies, and AnzahlKurseinheitenOriginal receives the number of
        /// non-gestrichen dates stored for the course.
        /// </summary>
        void calculateCourseUnits(Session session)
        {
          

            BookingMethods.AnzahlKursEinheitenPreisAnpassung = 0;
            BookingMethods.courseUnitsForCalculation = 0;
            int bereitsStattgefunden = 0;
            foreach (tblKursTimeline kurs in BookingMethods.xpSelectedTimeLine)
            {
                // Nur wenn das KursDatum nach dem Erste Kurstermin liegt.
                if (kurs.StartTime >= BookingMethods.ersterKursTag && kurs.Status != buchungsStatus.gestrichen)
                {
                    // Counts selected dates on or after the first course day; dates before it are
                    // not counted.
                    bereitsStattgefunden++;
                }


            }

            var xpRestCallDates = new XPQuery<tblKursTimeline>(session);
            // Counts dates stored for this course in the database, independent of the selection
            // passed to loadForm.
            int AnzahlUebrigerKursEinheiten = (from c in xpRestCallDates where c.GuidKursID == BookingMethods.main && c.Status != buchungsStatus.gestrichen
                                                           select c.AutoIDKursDates).Count();

            BookingMethods.AnzahlKurseinheitenOriginal = AnzahlUebrigerKursEinheiten;

            // nicht_verwenden with a first day other than today prices every selected date; when
            // the first day is today both counters stay 0.
            if (PropertiesKO.kursbuchungPreisAnpassungSpaeteinstieg == KursOrganizer.CProperties.kursPreisAnpassungBeiSpaeteinstieg.nicht_verwenden && BookingMethods.ersterKursTag != System.DateTime.Today)
            {
                BookingMethods.AnzahlKursEinheitenPreisAnpassung = BookingMethods.xpSelectedTimeLine.Count;
                BookingMethods.courseUnitsForCalculation = BookingMethods.xpSelectedTimeLine.Count;
            }

            // Anmeldetag counts only selected dates from the first course day on, for example 10
            // selected dates with 3 before ersterKursTag give 7 for both counters. The single &
            // and | evaluate both sides but give the same result as && and ||.
            if (PropertiesKO.kursbuchungPreisAnpassungSpaeteinstieg == KursOrganizer.CProperties.kursPreisAnpassungBeiSpaeteinstieg.Anmeldetag &
                (BookingMethods.ersterKursTag != System.DateTime.Today | bereitsStattgefunden > 0))
            {

                foreach (tblKursTimeline kurs in BookingMethods.xpSelectedTimeLine)
                {
                    // Nur wenn das KursDatum nach dem Erste Kurstermin liegt.
                    if (kurs.StartTime >= BookingMethods.ersterKursTag && kurs.Status != buchungsStatus.gestrichen)
                    {
                        BookingMethods.AnzahlKursEinheitenPreisAnpassung++;
                        BookingMethods.courseUnitsForCalculation++;
                    }
                }


            }

        }


        /// <summary>
        /// Zahlungstermine erstellen
        /// </summary>
        void createZahlungstermine()
        {

            // Builds the instalment date list for the selected payment method, so selectedZahlart
            // must be set first. Rows of the stored Zahlungstermine table whose Gruppe equals the
            // method's TerminGroup go into a table of the same layout. tarifHandling.createDate
            // turns them, the course's start month and the payment count into
            // BookingMethods.Teminliste, which ZahlungsstromBuchen reads per instalment.
            DataTable Zahlungstermine = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Copy();
            DataTable dtAusfuehrung = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Clone();
            // Copy gives rows to scan and Clone an empty table with the same columns to import
            // matches into, so the stored table itself is not changed.
            foreach (DataRow row in Zahlungstermine.Rows)
                if (BookingMethods.selectedZahlart.TerminGroup.ToString() == row["Gruppe"].ToString())
                    dtAusfuehrung.ImportRow(row);

            int curmon = BookingMethods.main.StartTime.Month;
            int maxrows = dtAusfuehrung.Rows.Count;
            int iCount = BookingMethods.selectedZahlart.anzahlZahlungen;
            string iSerie = BookingMethods.selectedZahlart.TerminGroup.ToString();
            BookingMethods.Teminliste = tarifHandling.createDate(curmon, iCount, iSerie, dtAusfuehrung).Copy();
        }

        /// <summary>
        /// Datatable in Stringformat umwandeln
        /// </summary>
        /// <param name="dtSheet"></param>
        /// <returns></returns>
        public string getStringFromDataTable(DataTable dtSheet)
        {
            // WriteXml without a mode writes the rows without a schema; the table needs a
            // TableName, or WriteXml throws.
            string value;

            using (StringWriter writer = new StringWriter())
            {
                dtSheet.WriteXml(writer);
                value = writer.ToString();
            }
            return value;
        }

        /// <summary>
        /// Ausführungstermin als funktion, dort auf logische Latenzen und anfallende Steuern achten, etc.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime validateAusfuehrungstermin(DateTime dt)
        {
            // Clamps a collection date: anything before today's midnight becomes today, and any
            // date from today on is returned unchanged, including its time of day.
            if (dt < System.DateTime.Today)
                return System.DateTime.Today;
            else
                return dt;
        }

        /// <summary>
        /// Zahlungsstrom buchen
        /// </summary>
        /// <param name="tarifReferenz"></param>
        /// <param name="dtAusfuehrung"></param>
        /// <param name="main"></param>
        /// <param name="selectedZahlart"></param>
        /// <param name="session"></param>
        void ZahlungsstromBuchen(tblTarifeTeilnehmer tarifReferenz, DataTable dtAusfuehrung, tblMitgliedschaft main, KursOrganizer.paymentItem selectedZahlart, Session session)
        {

            // Writes one tblCashTermine per payment for a membership contract. The count is
            // anzahlZahlungen of the method, or 1 when no method is given or reading it throws.
            // Each row gets an even share of the total, the price base on the first row, bank or
            // cash data, texts and tax fields. It is then saved, updated with ESR and replication
            // data, and copied into a cashTermineWrapper in centralTempDataStore.
            DataTable Zahlungstermine = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Copy();
            DataTable dtAusfuehrung2 = globaleWerte.Instance().dsLegacy.Tables["Zahlungstermine"].Clone();

            DataTable dtZahlstromZahlungsfolge = main.getPaymentMethodsSheetFromString().Copy();

            int iCount;
            int curyear = System.DateTime.Today.Month;


            int maxrows = dtAusfuehrung2.Rows.Count;
            DataTable dtZahlungsmethoden = main.getPaymentMethodsSheetFromString().Copy();

            if (selectedZahlart == null)
            {
                iCount = 1;
            }
            else
            {
                try
                {
                    iCount = selectedZahlart.anzahlZahlungen;
                }
                catch
                {
                    iCount = 1;
                }
            }

            bool auszahlung = false;


            // A first linked invoice record with Rechnung false marks every row of this call as a
            // payout.
            if (tarifReferenz.gebuchteTarifeDesTeilnehmerRechnung.Count > 0)
            {
                tblRechnungsbetrag xRB = tarifReferenz.gebuchteTarifeDesTeilnehmerRechnung[0];
                if (xRB.Rechnung == false)
                    auszahlung = true;
            }


            bool sockelPreisAusgewiesen = false;

            for (int ix = 0; ix < iCount; ix++)
            {
                tblCashTermine xCash = new tblCashTermine(session);
                xCash.AnzahlZahlungen = iCount;
                xCash.zahlungsNummerTeilzahlung = ix;
                xCash.CreatorCashTermin = Datenbank.Login.frm_login.Instance().User;
                xCash.Auszahlung = auszahlung;
                xCash.isProcessedCashTermine = false;
                // All instalments share one group number here, whereas the course overload can
                // number them one by one.
                xCash.GroupForSummaryInt = BookingMethods.MehrfachbuchungCashNummer;
                xCash.dateCreateCashTermine = System.DateTime.Now;
                // A single payment is due today. With several payments the date comes from row ix
                // of dtAusfuehrung, so that table needs at least iCount rows with parsable dates,
                // otherwise the exception is rethrown.
                if (iCount == 1)
                {
                    if (iCount == 1)
                        xCash.Ausfuehrungstermin = System.DateTime.Today;
                    else
                    {
                        xCash.Ausfuehrungstermin = System.Convert.ToDateTime(dtAusfuehrung.Rows[ix][0].ToString()).AddDays(-1 * PropertiesKO.BankeinzugEinmalzahlungTageImVorraus);
                    }
                }
                else
                {
                    // falls eine Bank eingezogen werden soll, werden die erzeugten Termine nicht mehr verändert
                    try
                    {
                        xCash.Ausfuehrungstermin = System.Convert.ToDateTime(dtAusfuehrung.Rows[ix][0].ToString());
                    }
                    catch
                    {

                        throw;
                    }
                }

                // Der Preissockel im gesamtpreis ist NICHT Bestandteil der Ratenteilung, der Preissockel ist der erste Betrag  in einer Ratenzahlung enthalten.
                if (sockelPreisAusgewiesen)
                    xCash.CashBetrag = ((BookingMethods.EndBetragBrutto - BookingMethods.PreisSockelBetragBruttoNachAuswahl) / iCount);
                else xCash.CashBetrag = ((BookingMethods.EndBetragBrutto - BookingMethods.PreisSockelBetragBruttoNachAuswahl) / iCount) + BookingMethods.PreisSockelBetragBruttoNachAuswahl;

                // The amount just set carries the price base only in the first pass, before
                // sockelPreisAusgewiesen turns true. A total of 130 with base 10 over three
                // payments gives 50, 40 and 40. The discount is GesamtRabatt split evenly, e.g. 15
                // over 3 is 5 per row.
                xCash.Rabatt = BookingMethods.GesamtRabatt / iCount;

                // Bank collection reads the first account of the contract's participant, so that
                // participant needs at least one account entry.
                if (BookingMethods.Bareinnahme == false)
                {


                    tblKonto tblK = tarifReferenz.RefToTeilnehmer.TeilnehmerBank[0];
                    xCash.Bank = tblK.Bank;
                    xCash.Blz = tblK.Blz;
                    xCash.Konto = tblK.Konto;
                    xCash.KontoInhaber = tblK.KontoInhaber;
                    xCash.IBANKunde = tblK.IBANCode;
                    xCash.BICKunde = tblK.BICCode;
                    xCash.Ort = tblK.Ort;

                    // The customer number in Buchungsvermerk1 is ZusatzID or TNID, depending on
                    // SetzenDerKundennummer.
                    if (CProperties.Instance.SetzenDerKundennummer == CProperties.Kundennummersetzen.ZusatzID)
                        xCash.Buchungsvermerk1 = "KDNR " + tarifReferenz.RefToTeilnehmer.ZusatzID;
                    else
                        xCash.Buchungsvermerk1 = "KDNR " + tarifReferenz.RefToTeilnehmer.TNID;


                    // The instalment counter is zero-based, so three payments read (0/3), (1/3)
                    // and (2/3).
                    xCash.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife + " (" + ix + "/" + iCount + ")"; ;
                    xCash.Barzahlung = false;
                }
                else
                {
                    xCash.Barzahlung = true;
                    // In this overload every cash row is marked received when BarGeldErhalten is
                    // set, not just the first one.
                    if (BookingMethods.BarGeldErhalten)
                    {
                        xCash.bezahltAm = System.DateTime.Now;
                        xCash.isProcessedCashTermine = true;
                        xCash.paymentManuallyDocumented = true;
                        xCash.processedSpecialESR = true;
                        xCash.ProcessIDCashTermine = "manuell - Kasse";
                    }
                    xCash.Buchungsvermerk1 = "Barzahlung";

                }

                // Zeile anpassen, muss im cashTermin nachgezogen werden
                xCash.OriginalNetto = BookingMethods.EndBetragNetto;

                // eigentlichen Tarifbezug setzen
                xCash.ReferenzTeilnehmerTarif = tarifReferenz;
                if (xCash.Rabatt != 0)
                    xCash.RabattText = BookingMethods.addRabattText;

                xCash.AnzeigeString = txtPreisAnzeige;
                xCash.Mahnstufe = 0;
                xCash.Besteller = BookingMethods.BestellerID;
                xCash.RabattkartenSpeicher = getStringFromDataTable(BookingMethods.dtRabattkartenTabelle);
                // Runs after the conditional assignment above, so RabattText ends as addRabattText
                // on every row whatever the discount.
                xCash.RabattText = BookingMethods.addRabattText;
                // The price base is stored net, converted at the special-contribution tax rate,
                // and together with its text it appears on every row of this overload.
                xCash.SockelBetragNetto = BruttoNetto.getCalculatedNettoValue(BookingMethods.PreisSockelBetragBruttoNachAuswahl, BookingMethods.UmsatzSteuerSatzSonderBeitrag, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                xCash.SockelBetragText = BookingMethods.PreisSockelBetragBeschreibung;
                xCash.UmsatzSteuerHauptbetrag = BookingMethods.UmsatzSteuerSatz;
                xCash.UmsatzSteuerSockelBetrag = BookingMethods.UmsatzSteuerSatzSonderBeitrag;
                xCash.UmsatzsteuerWertWaehrung = BookingMethods.EndBetragEnthalteneUST;
                sockelPreisAusgewiesen = true;

                // The organiser address is copied only when multiple company accounts are enabled;
                // otherwise the row has none.
                if(PropertiesKO.BWLErlaubeMehrereFirmenKonten ==KursOrganizer.CProperties.mehrereKonten.aktiv)
                {
                    if(main.VeranstalterAdresse !=null)
                    {
                        tblTeilnehmer tempAdresse = main.VeranstalterAdresse;
                        xCash.VeranstalterAdresse = tempAdresse;
                    }
                    else
                    {
                        xCash.VeranstalterAdresse = null;
                        
                    }
                }
                else
                {
                  
                    xCash.VeranstalterAdresse = null;
                        
                }




                // Saved before ESR and replication, which then update the stored row and save it
                // again.
                xCash.Save();

                // erstmal ohne ESR Diskonto/Agio
                if (PropertiesKO.nutzeESR)
                {
                    try
                    {


                        // The organiser's own account feeds the ESR reference only when all three
                        // multi-account settings are active and the organiser has an account;
                        // otherwise the company account number is used. Errors are ignored here,
                        // leaving the row without ESR data.
                        if (PropertiesKO.BWLErlaubeMehrereFirmenKonten == KursOrganizer.CProperties.mehrereKonten.aktiv &&
                            PropertiesKO.BWLMandantenVeranstalterAdressen == KursOrganizer.CProperties.mehrerVeranstalterAdressen.aktiv &&
                            PropertiesKO.BWLNutzeVeranstalterKontoAusAdressbuch == KursOrganizer.CProperties.nutzeVeranstalterKonto.aktiv
                            )
                        {
                            tblTeilnehmer tempAdresse = dbLookUp.getTeilnehmerByID(main.VeranstalterAdresseID);
                            if (tempAdresse != null && tempAdresse.TeilnehmerBank.Count > 0)
                            {

                                xCash.ESRKontoInformation = streamHelperESR.ESREigeneReferenznummer(tempAdresse.TeilnehmerBank[0].Konto.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                                xCash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                                xCash.processedSpecialESR = false;
                                xCash.Save();
                            }
                            else
                            {
                                // aktualisieren
                                xCash.ESRKontoInformation = streamHelperESR.ESREigeneReferenznummer(PropertiesKO.KontonummerDesUnternehmens.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                                xCash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                                xCash.processedSpecialESR = false;
                                xCash.Save();
                            }

                        }
                        else
                        {
                            // aktualisieren
                            xCash.ESRKontoInformation = streamHelperESR.ESREigeneReferenznummer(PropertiesKO.KontonummerDesUnternehmens.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                            xCash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                            xCash.processedSpecialESR = false;
                            xCash.Save();
                        }






                    }
                    catch { }

                }


                // A new replication guid is registered as new, in the session passed in, and saved
                // onto the row.
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    xCash.repGuid = streamHelper.getGuid();
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.neu, xCash.repGuid, session);
                    xCash.Save();
                }
                BookingMethods.setSEPADates(xCash);  
                cashTermineWrapper cwrapper = new cashTermineWrapper();

                // Only this overload copies each row into the shared wrapper list kept by
                // centralTempDataStore.
                K3Daten.Data.centralTempDataStore.copyCashTerminToWrapper(cwrapper, xCash);
                K3Daten.Data.centralTempDataStore.Instance().cashWrapperList.Add(cwrapper);
            }

        }


        /// <summary>
        /// Zahlungsstrom erstellen
        /// </summary>
        /// <param name="tarifReferenz"></param>
        /// <param name="dtAusfuehrung"></param>
        /// <param name="main"></param>
        /// <param name="selectedZahlart"></param>
        /// <param name="session"></param>
        void ZahlungsstromBuchen(tblTarifeTeilnehmer tarifReferenz, DataTable dtAusfuehrung, tblKursTimelineMainEntry main, KursOrganizer.paymentItem selectedZahlart, Session session)
        {

            // check if marker set
            if (BookingMethods.BereitsAbgerechnet) return;
            // Writes the instalment rows for a course booking, and does nothing when the booking
            // is billed through a running tariff (BereitsAbgerechnet) or when
            // BuchungMitSpätererRechnungslegung defers billing. Otherwise it first splits the
            // extra-cost and discount tables per instalment by the configured rule. Then, per
            // instalment, it sets date, amount, bank or cash data, online-payment data, stored
            // tables, organiser and tax fields, saves the row and adds flat-rate tax, ESR and
            // replication data.
            if (BookingMethods.BuchungMitSpätererRechnungslegung) return;

            // Without contract management no contract exists, so the contract handed over by the
            // booking form is used; tarifReferenz must be non-null after this, since its invoice
            // list and dates are read below.
            if (BookingMethods.keineVertragsverwaltungErstellen && tarifReferenz == null) // no linked persontarif available
                tarifReferenz = BookingMethods.tarifToSetFromBookingFormForAvoidCreatingContract;

            int iCount;

            if (selectedZahlart == null)
            {
                iCount = 1;
            }
            else
            {
                try
                {
                    iCount = selectedZahlart.anzahlZahlungen;
                }
                catch
                {
                    iCount = 1;
                }
            }
            // Reset per call, so in a cash booking only the first instalment of this booking gets
            // marked as received.
            barGeldAbgewickelt = false;
            bool auszahlung = false;


            if (tarifReferenz.gebuchteTarifeDesTeilnehmerRechnung.Count > 0)
            {
                tblRechnungsbetrag xRB = tarifReferenz.gebuchteTarifeDesTeilnehmerRechnung[0];
                if (xRB.Rechnung == false)
                    auszahlung = true;
            }

            // Full snapshots of both tables, stored on the rows whenever the rule keeps complete
            // tables.
            DataTable dtExtrakostenDensity = BookingMethods.dtExtraKosten.Copy();
            DataTable dtRaatekartenDensity = BookingMethods.dtRabattkartenTabelle.Copy();
            List<DataTable> extrakostenSpeicher = new List<DataTable>();
            decimal repartitionSum = 0;

            List<DataTable> rabattSpeicher = new List<DataTable>();



            // Discount-card amounts are divided by iCount on a copy of the shared table, so every
            // copy taken from it holds the per-instalment share and the invoice keeps the full
            // amounts. Example: 30 over 3 payments gives 10 per row.
            if (iCount > 1 && (BookingMethods.dtExtraKosten.Rows.Count > 0 | BookingMethods.dtRabattkartenTabelle.Rows.Count > 0))
            {
                // Rabatt
                // Anteilige Raute für Rabatt
                DataTable dtRabattkartenAnteil = BookingMethods.dtRabattkartenTabelle.Copy();
                foreach (DataRow dr2 in dtRabattkartenAnteil.Rows)
                {
                    string strItem = dr2["RabattBetrag"].ToString();
                    decimal w = Convert.ToDecimal(strItem.Replace(",", "."), CultureInfo.InvariantCulture);
                    dr2["RabattBetrag"] = w / iCount;
                }


                // anzahl Zahlungen festlegen
                for (int dx = 0; dx < iCount; dx++)
                {
                    // Each instalment gets its own copy of the divided discount table.
                    rabattSpeicher.Add(dtRabattkartenAnteil.Copy());
                }


                // regel feststellen

                if (PropertiesKO.RegelZurVerteilungDerExtrakostenBeiTeilzahlung == CProperties.teilZahlungsRegelExtrakosten.alles_im_ersten_Monat)
                {
                    // Summe = Durch Anzahl iCount

                    repartitionSum = Helpers.getExtraKostenBruttoSumme(BookingMethods.dtExtraKosten) / iCount;

                    // In both rules repartitionSum is the brutto extra-cost total divided by
                    // iCount, and it is subtracted from every instalment amount below: 30 of extra
                    // costs over 3 payments takes 10 off each row.
                    for (int ix = 0; ix < iCount; ix++)
                    {
                        if (ix == 0)
                            extrakostenSpeicher.Add(BookingMethods.dtExtraKosten.Copy());
                        else
                        {
                            // first entry = carry all costs inside; the later ones get a copy
                            // with zero units, the invoice keeps the shared table.
                            DataTable dtOhneExtrakosten = BookingMethods.dtExtraKosten.Copy();
                            foreach (DataRow dr in dtOhneExtrakosten.Rows)
                            {
                                dr["AnzahlEinheiten"] = 0;
                                Helpers.getCalculatedDataRowExtrakosten(dr);
                            }

                            extrakostenSpeicher.Add(dtOhneExtrakosten);

                        }
                    }
                }
                else if (PropertiesKO.RegelZurVerteilungDerExtrakostenBeiTeilzahlung == CProperties.teilZahlungsRegelExtrakosten.acrosstheboard)
                {
                    // Summe = Durch Anzahl iCount
                    repartitionSum = Helpers.getExtraKostenBruttoSumme(BookingMethods.dtExtraKosten) / iCount;
                    // anzahl Zahlungen festlegen: each row's own unit count, on a copy that the
                    // invoice does not read
                    DataTable dtExtrakostenAnteil = BookingMethods.dtExtraKosten.Copy();
                    foreach (DataRow dr in dtExtrakostenAnteil.Rows)
                    {
                        // Units are read as text with the comma turned into a point and divided
                        // without rounding, e.g. 4 units over 3 payments give 1.333..., after
                        // which each row is recalculated.
                        string strItem = dr["AnzahlEinheiten"].ToString();
                        decimal w = Convert.ToDecimal(strItem.Replace(",", "."), CultureInfo.InvariantCulture);
                        dr["AnzahlEinheiten"] = w / iCount;
                        Helpers.getCalculatedDataRowExtrakosten(dr);
                    }

                    for (int dx = 0; dx < iCount; dx++)
                    {
                        // The same divided table object is added for every instalment and is only
                        // serialised afterwards.
                        extrakostenSpeicher.Add(dtExtrakostenAnteil);
                    }
                }
            }
            else
            {
                // With one payment, or with neither extra costs nor discount cards, there is one
                // entry each; the extra-cost entry is the shared table itself, not a copy.
                extrakostenSpeicher.Add(BookingMethods.dtExtraKosten);
                rabattSpeicher.Add(BookingMethods.dtRabattkartenTabelle.Copy());
            }

            // False only during the first pass; it decides which instalment carries the price
            // base.
            bool globalFirstDataset = false;
            for (int ix = 0; ix < iCount; ix++)
            {
                decimal TeilPreisSockelBetrag = 0;
                tblCashTermine xCash = new tblCashTermine(session);
                xCash.AnzahlZahlungen = iCount;
                xCash.zahlungsNummerTeilzahlung = ix;
                // Creator here is the participant's UserName, while the membership overload
                // records the logged-in user.
                xCash.CreatorCashTermin = BookingMethods.teil.UserName;
                xCash.Auszahlung = auszahlung;
                xCash.isProcessedCashTermine = false;
                // inkrementell gives each instalment its own group number: base 500 with three
                // payments gives 500, 501 and 502, while statisch keeps 500 on all.
                if (PropertiesKO.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.inkrementell)
                    xCash.GroupForSummaryInt = BookingMethods.MehrfachbuchungCashNummer + ix;
                else
                    xCash.GroupForSummaryInt = BookingMethods.MehrfachbuchungCashNummer;
                xCash.dateCreateCashTermine = System.DateTime.Now;
                // Course guid first; it is replaced by a fresh guid when replication is on.
                xCash.repGuid = main.GuidKursID.ToString();
                
                if (iCount == 1)
                {
                    // A single payment is collected BankeinzugEinmalzahlungTageImVorraus days
                    // before the contract start when payment is not due at once, clamped to today;
                    // otherwise it is due today. Example: 5 days before a start 3 days away lies
                    // in the past and becomes today.
                    int addDaysExtended = 0;
                    if (!PropertiesKO.FaelligkeitSofort & PropertiesKO.BankeinzugEinmalzahlungTageImVorraus != 0)
                        addDaysExtended = Convert.ToInt32(PropertiesKO.BankeinzugEinmalzahlungTageImVorraus);

                    if (addDaysExtended != 0)
                        xCash.Ausfuehrungstermin = validateAusfuehrungstermin( tarifReferenz.FromDate.AddDays(-1 * addDaysExtended));
                    else
                        xCash.Ausfuehrungstermin = System.DateTime.Today;
                }
                else
                {
                    // falls eine Bank eingezogen werden soll, werden die erzeugten Termine nicht mehr verändert
                    try
                    {
                        DateTime dtx = DateTime.MinValue;
                        int addDaysExtended = 0;
                        if (!PropertiesKO.FaelligkeitSofort & PropertiesKO.BankeinzugEinmalzahlungTageImVorraus != 0)
                            addDaysExtended = Convert.ToInt32(PropertiesKO.BankeinzugEinmalzahlungTageImVorraus);

                        if (addDaysExtended != 0)
                        {
                            // With a lead time the first instalment is the start minus the lead,
                            // and each later one moves 30 days per step. Lead 5 and ix 2 give
                            // start plus 55 days, each result clamped to today.
                            if (ix == 0)
                                dtx = validateAusfuehrungstermin(tarifReferenz.FromDate.AddDays(-1 * addDaysExtended));
                            else
                                dtx = validateAusfuehrungstermin(tarifReferenz.FromDate.AddDays(-1 * addDaysExtended + ix * 30));
                            

                            xCash.Ausfuehrungstermin = dtx;
                        }
                        else
                        {
                            dtx = System.DateTime.Today;
                            // Without a lead time, row ix of dtAusfuehrung gives the date, so the
                            // table needs at least iCount rows; parse or index errors are
                            // rethrown.
                            xCash.Ausfuehrungstermin = System.Convert.ToDateTime(dtAusfuehrung.Rows[ix][0].ToString());
                            // setze automatisch den aktuellen 
                            if (xCash.Ausfuehrungstermin.Year < dtx.Year)
                            {
                                // A date from an earlier year has its year digits replaced by the
                                // current year in the row text and is parsed again. The change is
                                // written back into the caller's table, so Teminliste keeps the
                                // corrected date.
                                dtAusfuehrung.Rows[ix][0] = dtAusfuehrung.Rows[ix][0].ToString().Replace(xCash.Ausfuehrungstermin.Year.ToString(), dtx.Year.ToString());
                                xCash.Ausfuehrungstermin = System.Convert.ToDateTime(dtAusfuehrung.Rows[ix][0].ToString());
                            }
                        }

                    }
                    catch
                    {

                        throw;
                    }
                }
                // Der Preissockel im gesamtpreis ist NICHT Bestandteil der Ratenteilung, der Preissockel ist der erste Betrag  in einer Ratenzahlung enthalten.
                if (globalFirstDataset)
                xCash.CashBetrag =
                   ((BookingMethods.EndBetragBrutto - BookingMethods.PreisSockelBetragBruttoNachAuswahl) / iCount) - repartitionSum;
                else xCash.CashBetrag =
                // erster von iCount soll immr der Preissockel sein.
                    ((BookingMethods.EndBetragBrutto - BookingMethods.PreisSockelBetragBruttoNachAuswahl) / iCount) + BookingMethods.PreisSockelBetragBruttoNachAuswahl - repartitionSum;

                // Amounts pushed to zero or below by the extra-cost share are set to 0. Example:
                // total 130, base 10, extra costs 30, three payments: the first row is 40 + 10 −
                // 10 = 40 and later rows 40 − 10 = 30.
                if (xCash.CashBetrag <= 0)
                    xCash.CashBetrag = 0;

                // Each row takes BookingMethods.Rabatt divided evenly, whereas the membership
                // overload divides GesamtRabatt.
                xCash.Rabatt = BookingMethods.Rabatt / iCount;


                if (BookingMethods.Bareinnahme == false)
                {
                    // An orderer other than the participant pays: its accounts are loaded and the
                    // first is used. If that fails, a message is shown and the row keeps no bank
                    // data, while the customer number still comes from the orderer.
                    if (BookingMethods.BestellerID != null && BookingMethods.BestellerID != BookingMethods.teil)
                    {
                        try
                        {
                            BookingMethods.BestellerID.TeilnehmerBank.Load();
                            tblKonto xKonto = BookingMethods.BestellerID.TeilnehmerBank[0];
                            xCash.Bank = xKonto.Bank;
                            xCash.Blz = xKonto.Blz;
                            xCash.Konto = xKonto.Konto;
                            xCash.KontoInhaber = xKonto.KontoInhaber;
                            xCash.Ort = xKonto.Ort;
                            xCash.IBANKunde = xKonto.IBANCode;
                            xCash.BICKunde = xKonto.BICCode;
                        }
                        catch
                        {
                            XtraMessageBox.Show("Bitte überprüfen sie nochmal die Kontodaten des Rechungsempfängers");
                        }
                        if (CProperties.Instance.SetzenDerKundennummer == CProperties.Kundennummersetzen.ZusatzID)
                            xCash.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.ZusatzID;
                        else
                            xCash.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.TNID;
                        xCash.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife + " (" + ix + "/" + iCount + ")"; ; ;
                        xCash.Barzahlung = false;
                    }
                    else
                    {

                        // An external account supplies the bank data, with the customer number
                        // taken from the orderer.
                        if (BookingMethods.boolNutzeExternesKonto)
                        {
                            tblKonto xC = BookingMethods.externesKonto;
                            xCash.Bank = xC.Bank;
                            xCash.Blz = xC.Blz;
                            xCash.Konto = xC.Konto;
                            xCash.KontoInhaber = xC.KontoInhaber;
                            xCash.Ort = xC.Ort;
                            xCash.BICKunde = xC.BICCode;
                            xCash.IBANKunde = xC.IBANCode;

                            if (CProperties.Instance.SetzenDerKundennummer == CProperties.Kundennummersetzen.ZusatzID)
                                xCash.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.ZusatzID;
                            else
                                xCash.Buchungsvermerk1 = "KDNR " + BookingMethods.BestellerID.TNID;
                            xCash.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife + " (" + ix + "/" + iCount + ")"; ; ;
                            xCash.Barzahlung = false;
                        }
                        else
                        {
                            // Default case: the first account of the contract's participant, which
                            // must exist.
                            tblKonto xC = tarifReferenz.RefToTeilnehmer.TeilnehmerBank[0];
                            xCash.Bank = xC.Bank;
                            xCash.Blz = xC.Blz;
                            xCash.Konto = xC.Konto;
                            xCash.KontoInhaber = xC.KontoInhaber;
                            xCash.Ort = xC.Ort;
                            xCash.IBANKunde = xC.IBANCode;
                            xCash.BICKunde = xC.BICCode;



                            if (CProperties.Instance.SetzenDerKundennummer == CProperties.Kundennummersetzen.ZusatzID)
                                xCash.Buchungsvermerk1 = "KDNR " + tarifReferenz.RefToTeilnehmer.ZusatzID;
                            else
                                xCash.Buchungsvermerk1 = "KDNR " + tarifReferenz.RefToTeilnehmer.TNID;

                            xCash.Buchungsvermerk2 = "BNr " + tarifReferenz.AutoIDNMTeilnehmerTarife + " (" + ix + "/" + iCount + ")"; ;
                            xCash.Barzahlung = false;
                        }

                    }
                }
                else
                {
                    xCash.Barzahlung = true;
                    // Only the first cash instalment is marked received; barGeldAbgewickelt holds
                    // back the rest.
                    if (BookingMethods.BarGeldErhalten && barGeldAbgewickelt == false)
                    {
                        barGeldAbgewickelt = true;
                        xCash.bezahltAm = System.DateTime.Now;
                        xCash.paymentManuallyDocumented = true;
                        xCash.isProcessedCashTermine = true;
                        xCash.processedSpecialESR = true;
                        xCash.ProcessIDCashTermine = "manuell - Kasse";
                    }
                    xCash.Buchungsvermerk1 = "Barzahlung";

                }

                // Bei online Buchungen




                if (OnlinePaymentReceived==true)
                {
                   
                    // Online payment marks every instalment of this call as paid now and records
                    // the form's Zahlart as method and as account for matching; the form is looked
                    // up by BookingID in this session.
                    tblAnmeldeformular tAsget = dbLookUp.getAnmeldeformularByAutoid(BookingID, session);
                    DateTime dateTimeNow = DateTime.Now;
                    xCash.BuchungsvermerkLong = " Online Payed with "+ tAsget.Zahlart + " on"+ dateTimeNow;
                    xCash.bezahltAm = dateTimeNow;
                    xCash.KontonummerBankabgleich = tAsget.Zahlart;
                    xCash.isProcessedCashTermine = true;
                    xCash.ProcessIDCashTermine = "Online payment with" + tAsget.Zahlart;
                      
                   
                }


                // Zeile anpassen, muss im cashTermin nachgezogen werden
                xCash.OriginalNetto = BookingMethods.EndBetragNetto;

                // eigentlichen Tarifbezug setzen
                xCash.ReferenzTeilnehmerTarif = tarifReferenz;
                if (xCash.Rabatt != 0)
                    xCash.RabattText = BookingMethods.addRabattText;

                // Bei Teilrechnungen in einer Anmeldung, müsste der Preissockelpreis ausgeblendet
                // werden.

                xCash.AnzeigeString = BookingMethods.txtPreisAnzeige;
                xCash.Mahnstufe = 0;

                xCash.RabattText = BookingMethods.addRabattText;
                // relevant für die Teilzahlungen, die über mehrere Monate laufen.

                // Preissockel wird beim ersten Cashtermin ausgewiesen.
                if (ix == 0)
                {
                    // The net price base and its text are stored only on the first instalment, the
                    // one whose amount includes the base.
                    xCash.SockelBetragNetto = BruttoNetto.getCalculatedNettoValue(BookingMethods.PreisSockelBetragBruttoNachAuswahl, BookingMethods.UmsatzSteuerSatzSonderBeitrag,MITETOR.classes.publicProperties.Instance().PropertiesClass);
                    xCash.SockelBetragText = BookingMethods.PreisSockelBetragBeschreibung;
                }

                xCash.UmsatzSteuerHauptbetrag = BookingMethods.UmsatzSteuerSatz;
                xCash.UmsatzSteuerSockelBetrag = BookingMethods.UmsatzSteuerSatzSonderBeitrag;
                xCash.UmsatzsteuerWertWaehrung = BookingMethods.EndBetragEnthalteneUST;
                // Chooses which tables are stored on the row. The statisch rule and any single
                // payment get the full snapshots, while inkrementell with several payments gets
                // the per-instalment tables, falling back to the first entry when the list is
                // shorter than the number of payments.
                if (PropertiesKO.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.statisch && iCount == 1)
                {
                    xCash.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtrakostenDensity);
                    xCash.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRaatekartenDensity);

                }
                else if (PropertiesKO.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.statisch && iCount > 1)
                {
                    xCash.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtrakostenDensity);
                    xCash.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRaatekartenDensity);
                   
                }
                else if (PropertiesKO.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.inkrementell && iCount == 1)
                {
                    xCash.ExtraKostenTabelle = Helpers.getStringFromTabelle(dtExtrakostenDensity);
                    xCash.RabattkartenSpeicher = Helpers.getStringFromTabelle(dtRaatekartenDensity);

                }
                else if (PropertiesKO.RegelZurTeilzahlungsErzeugung == CProperties.teilzahlungsRegelRechnungsnummerErzeugung.inkrementell && iCount > 1)
                {
                    if (ix < extrakostenSpeicher.Count)
                    {
                        xCash.ExtraKostenTabelle = Helpers.getStringFromTabelle(extrakostenSpeicher[ix]);
                        xCash.RabattkartenSpeicher = Helpers.getStringFromTabelle(rabattSpeicher[ix]);
                    }
                    else
                    {
                        xCash.ExtraKostenTabelle = Helpers.getStringFromTabelle(extrakostenSpeicher[0]);
                        xCash.RabattkartenSpeicher = Helpers.getStringFromTabelle(rabattSpeicher[0]);
                    }
                }
                // Every point in the serialised extra-cost text becomes a comma, as the contract
                // and course invoice records also do.
                if (xCash.ExtraKostenTabelle != null)
                    xCash.ExtraKostenTabelle = xCash.ExtraKostenTabelle.Replace(".", ",");

                globalFirstDataset = true;
                // The row ends with main.VeranstalterAdresse in every case: it is copied when set,
                // and both other paths store null only when the course has no address.
                if (PropertiesKO.BWLErlaubeMehrereFirmenKonten == KursOrganizer.CProperties.mehrereKonten.aktiv ||
    main.VeranstalterAdresse != null)
                {
                    if (main.VeranstalterAdresse != null)
                    {
                        tblTeilnehmer tempAdresse = main.VeranstalterAdresse;
                        xCash.VeranstalterAdresse = tempAdresse;
                    }
                    else
                    {
                        xCash.VeranstalterAdresse = null;

                    }
                }
                else
                {

                    xCash.VeranstalterAdresse = null;

                }
                xCash.UmsatzsteuerDetailBetraege = Helpers.getStringFromTabelle(BookingMethods.dtUmsatzsteuer); ;
                xCash.IsGutschrift = false;
                xCash.inBuchhaltungUebertragen = false;
                xCash.entwertet = false;
                xCash.forDeletion = false;
                xCash.Besteller = BookingMethods.BestellerID;
                // Recorded as Bar when no payment method was passed in.
                if(selectedZahlart!=null)
                xCash.Zahlart = selectedZahlart.NameDesZahlverfahrens;
                else
                xCash.Zahlart = "Bar";

                // Saved before flat-rate tax and ESR, which work on the stored row and save again.
                xCash.Save();

                // Flat-rate tax: several payments are calculated as a partial booking with iCount
                // parts, a single payment as a full booking.
                if (PropertiesKO.NutzePauschaleVersteuerungsberechnung == KursOrganizer.CProperties.pauschalVersteuerung.aktiv)
                {
                    if (iCount >= 2)
                        streamHelperCalculations.calculatePreis(xCash, streamHelperCalculations.teilbuchungsoption.Teilbuchung, iCount);
                    else
                        streamHelperCalculations.calculatePreis(xCash, streamHelperCalculations.teilbuchungsoption.keineTeilbuchung, 1);
                    xCash.Save();
                }

                // The ESR account is chosen as in the membership overload, but a failure here
                // shows a message instead of being ignored.
                if (PropertiesKO.nutzeESR)
                {
                    try
                    {
                        if (PropertiesKO.BWLErlaubeMehrereFirmenKonten == KursOrganizer.CProperties.mehrereKonten.aktiv &&
                            PropertiesKO.BWLMandantenVeranstalterAdressen == KursOrganizer.CProperties.mehrerVeranstalterAdressen.aktiv &&
                            PropertiesKO.BWLNutzeVeranstalterKontoAusAdressbuch == KursOrganizer.CProperties.nutzeVeranstalterKonto.aktiv
                            )
                        {
                            tblTeilnehmer tempAdresse = dbLookUp.getTeilnehmerByID(main.VeranstalterAdresseID);
                            if (tempAdresse != null && tempAdresse.TeilnehmerBank.Count > 0)
                            {
                                xCash.ESRKontoInformation = streamHelperESR.ESREigeneReferenznummer(tempAdresse.TeilnehmerBank[0].Konto.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                                xCash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                                xCash.processedSpecialESR = false;
                                xCash.Save();
                            }
                            else
                            {
                                xCash.ESRKontoInformation = streamHelperESR.ESREigeneReferenznummer(PropertiesKO.KontonummerDesUnternehmens.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                                xCash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                                xCash.processedSpecialESR = false;
                                xCash.Save();
                            }
                        }
                        else
                        {
                            xCash.ESRKontoInformation = streamHelperESR.ESREigeneReferenznummer(PropertiesKO.KontonummerDesUnternehmens.ToString(), PropertiesKO.AbrechnungInWaehrung, true);
                            xCash.Waehrung = ((int)PropertiesKO.AbrechnungInWaehrung).ToString();
                            xCash.processedSpecialESR = false;
                            xCash.Save();
                        }
                    }
                    catch
                    {
                        XtraMessageBox.Show("Das Speichern der ESR Codes hat leider nicht geklappt. Am wahrscheinlichsten ist es, dass die Kundennummer alphanummerisch ist. Dies ist nicht erlaubt!");
                    }
                }

                // Replication replaces the course guid set earlier with a fresh one, registered as
                // new.
                if (globaleWerte.Instance().nutzeReplikation)
                {
                    xCash.repGuid = streamHelper.getGuid();
                    streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.neu, xCash.repGuid);
                    xCash.Save();
                }
                // SEPA dates are set last, after the row has its final date and amount.
                BookingMethods.setSEPADates(xCash);

            }



        }


        /// <summary>
        /// Rechnungsdetails
        /// </summary>
        /// <param name="tarifReferenz"></param>
        /// <param name="mit"></param>
        /// <param name="session"></param>
        void rechnungsDetailsErstellen(tblTarifeTeilnehmer tarifReferenz, tblMitgliedschaft mit, Session session)
        {
            // Creates the invoice record for a membership contract. Several fields are set twice
            // and the later value wins: NettoBetrag ends as EndBetragNetto and RabattBetrag as the
            // net value of GesamtRabatt at the main tax rate. The invoice number text here comes
            // from MehrfachbuchungRechungsGruppenNummer, whereas the course overload uses a newly
            // drawn number.
            tblRechnungsbetrag xRB = new tblRechnungsbetrag(session);

            xRB.Einheiten = 1;
            xRB.NettoBetrag = BookingMethods.PreisNetto;
            xRB.Einheiten = 1;
            xRB.NettoBetrag = BookingMethods.PreisNetto;  // Korrektur Steuerberechnung
            xRB.Processed = false;
            xRB.Rabatt = BookingMethods.Rabatt;
            xRB.RabattBetrag = BookingMethods.RabattFix;
            xRB.Rechnung = true;
            xRB.ReferenzTeilnehmerTarif = tarifReferenz;
            xRB.Steuer = BookingMethods.UmsatzSteuerSatz;
            // Text built from the course name and the contract's dates in the current culture's
            // short date format.
            xRB.Buchungstextbasal = buchungstext(tarifReferenz);
            xRB.Abrechnungstag = System.DateTime.Today;
            xRB.Bareinnahme = BookingMethods.Bareinnahme;
            xRB.CreatorRE = Datenbank.Login.frm_login.Instance().User;
            xRB.dateCreateRE = System.DateTime.Today;

            // mit Zahlungstermin und Belgnummer
            xRB.Zahlungsart = BookingMethods.Zahlungsmethode;
            // The course guid is stored only for contracts tied to a course.
            if (tarifReferenz.GuidIDFromCourse != null)
            {
                if (tarifReferenz.GuidIDFromCourse.ToString().Length > 0)
                    xRB.GuidDesKurses = tarifReferenz.GuidIDFromCourse.GuidKursID.ToString();


            }

            int next = RENummernCheck(session);

            // In vor_Abrechnung mode the invoice counts as processed at once. Its ProcessID is the
            // group number, prefixed by DerTextVorRechnungsnummer when that option is active, so
            // prefix P and number 42 give P42.
            if (PropertiesKO.Rechnungsmodus == KursOrganizer.CProperties.Rechnungsstellungsmodus.vor_Abrechnung)
            {
                xRB.Processed = true;
                if (PropertiesKO.TextVorRechnungsnummer == KursOrganizer.CProperties.RechnungsnummerPlusText.aktiv)
                    xRB.ProcessID = PropertiesKO.DerTextVorRechnungsnummer + BookingMethods.MehrfachbuchungRechungsGruppenNummer.ToString();
                else
                    xRB.ProcessID = BookingMethods.MehrfachbuchungRechungsGruppenNummer.ToString();
            }

            xRB.FortlaufendeRENumb = BookingMethods.MehrfachbuchungRechungsGruppenNummer;
            xRB.UmsatzSteuerHauptbetrag = BookingMethods.UmsatzSteuerSatz;
            xRB.UmsatzSteuerSockelBetrag = BookingMethods.UmsatzSteuerSatzSonderBeitrag;
            xRB.UmsatzsteuerWertWaehrung = BookingMethods.EndBetragEnthalteneUST;
            xRB.SockelBetragText = BookingMethods.PreisSockelBetragBeschreibung;
            xRB.SockelBetragNetto = BookingMethods.PreisSockelBetrag;
            xRB.Steuer = BookingMethods.UmsatzSteuerSatz;
            xRB.RabattBetrag = BruttoNetto.getCalculatedNettoValue(BookingMethods.GesamtRabatt, BookingMethods.UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass);
             
           
            xRB.NettoBetrag = BookingMethods.EndBetragNetto;
            xRB.RabattkartenSpeicher = getStringFromDataTable(BookingMethods.dtRabattkartenTabelle);
            xRB.AnzeigeString = "";
                xRB.Besteller = BookingMethods.BestellerID;
            // Replication is registered before Save, with the guid kept on the record that is then
            // saved.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                xRB.repGuid = streamHelper.getGuid();
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblRechnungsbetrag,replikationsStatus.repStatus.neu, xRB.repGuid,session);


            }
            xRB.Save();
        }

        /// <summary>
        /// Buchungstext aus Kursname und Zeitraum
        /// </summary>
        /// <param name="tarifReferenz"></param>
        /// <returns></returns>
        private string buchungstext(tblTarifeTeilnehmer tarifReferenz)
        {
            // The name comes from BookingMethods.main, the course of the last loadForm, even when
            // the contract is a membership.
            return string.Format("Kursname: {0} - Zeitraum: {1} - {2}", BookingMethods.main.Kursname, tarifReferenz.FromDate.ToShortDateString(), tarifReferenz.ToDate.ToShortDateString());
        }

        private int RENummernCheck(Session session)
        {
            // Invoice numbers come from the same helper with the same arguments as the cash group
            // numbers.
            return Helpers.CashNummernCheck(session, 0, 0);
        }

        private int CashNummernCheck(Session session)
        {
            return Helpers.CashNummernCheck(session, 0, 0);
        }

        /// <summary>
        /// Commits the booking prepared by loadForm. It returns without booking when no tariff is
        /// set. It then settles the payment method and bank or cash collection, decides whether a
        /// running contract already covers the chosen tariff, and draws the cash and invoice group
        /// numbers. Next it creates the contract or contracts, and finally writes instalment rows
        /// and the invoice. Those last steps read ausgewaelterTarifDesTeilnehmers, which
        /// bookPersonMembership sets, so the contract is created first.
        /// </summary>
        public void simpleButton1_Click(Session session)
        {

            bool useTerminGroup = false;
            formclose = true;
            // An IDMitgliedschaft of 0 means no tariff is set, and nothing is written.
            if (BookingMethods.IDMitgliedschaft == 0)
                return;

            // Payment selection
            pList = BookingMethods.main.KursIDReftblKursPool.getPaymentMethods(BookingMethods.main.KursIDReftblKursPool.paymentMethods);

                tblMitgliedschaft selectedMitgliedschaft = dbLookUp.getMitgliedschaftByID(BookingMethods.IDMitgliedschaft, session);

                bool found = false;

            // For web bookings the method equal to the item received from the web booking is
            // taken; a method with a TerminGroup and more than one payment gets its date list
            // built now.
            if (globaleWerte.Instance().setPaymentStatusFromWebBooking)
            {
                foreach (KursOrganizer.paymentItem pi in pList.ClientConfiguration)
                {
                    if (globaleWerte.Instance().paymentItemFromWebBooking == pi)
                    {
                        BookingMethods.selectedZahlart = pi;

                        if (pi.TerminGroup.ToString() != "" & pi.anzahlZahlungen > 1)
                        {
                           
                               
                                    createZahlungstermine();
                            BookingMethods.MultipleBuchungen = true;
                        }
                        else
                        {
                            BookingMethods.MultipleBuchungen = false;
                        }

                        // useTerminGroup ends true when the chosen method needs a bank account,
                        // which selects bank collection below.
                        if (pi.KontoRequired)
                            useTerminGroup = true;
                    }
                }
            }
            else
            {
                    foreach (KursOrganizer.paymentItem pi in pList.ClientConfiguration)
                    {
                    // Outside web bookings a method is only chosen again when it was set
                    // externally by name. Otherwise the method fillZahlart chose in loadForm
                    // stays, and the date list is not rebuilt.
                    if (BookingMethods.boolZahlungsmethodeExternDefiniert)
                    {
                        if (BookingMethods.Zahlungsmethode == pi.NameDesZahlverfahrens)
                        {
                            BookingMethods.selectedZahlart = pi;

                            if (pi.TerminGroup.ToString() != "" & pi.anzahlZahlungen > 1)
                            {


                                createZahlungstermine();
                                BookingMethods.MultipleBuchungen = true;
                            }
                            else
                            {
                                BookingMethods.MultipleBuchungen = false;
                            }

                            if (pi.KontoRequired)
                                useTerminGroup = true;
                        }
                    }
                }
                
            }

            // A money flow is booked either way; only the collection type differs, bank when an
            // account is needed and cash otherwise.
            if(useTerminGroup)
            {
                BookingMethods.zahlungsstromBuchen = true;
                BookingMethods.Bareinnahme = false;

            }
            else
            {
                BookingMethods.Bareinnahme = true;
                BookingMethods.zahlungsstromBuchen = true;

            }



            // With BarGeldErhalten false, neither cash-flow overload marks cash rows as received
            // during this call.
            BookingMethods.BarGeldErhalten = false;
          



            // A running contract of the chosen tariff means it is already billed, unless that
            // tariff is defined by the course, in which case it is billed again here. The loop
            // scans all tariffs and compares IDs as text, so only the matching record decides.
            if (BookingMethods.dictLaufendeTarife.ContainsKey(BookingMethods.IDMitgliedschaft.ToString()))
            {
                BookingMethods.BereitsAbgerechnet = true;

                var dbFormular = new XPQuery<tblMitgliedschaft>(session);

                 
                var finddupes = from c1 in dbFormular
                                select c1;

             foreach ( tblMitgliedschaft dupes in finddupes)
                {
                    if(dupes.AutoIDMitgliedschaft.ToString() == BookingMethods.IDMitgliedschaft.ToString())
                    {
                        bool definedbycourse = dupes.AsDefinedByCourse;
                        if (definedbycourse == false)
                        {
                            BookingMethods.BereitsAbgerechnet = true;
                        } else
                        {
                            BookingMethods.BereitsAbgerechnet = false;
                        }
                    }
                }


                // Unless a billing link was chosen by selection, the running contract found in
                // loadForm becomes VerrechnungsID, even when the course-defined case cleared
                // BereitsAbgerechnet.
                if (BookingMethods.verrechnungsIDDurchAuswahlVergeben == false)
                {
                    BookingMethods.dictLaufendeTarife.TryGetValue(BookingMethods.IDMitgliedschaft.ToString(), out tblTarifeTeilnehmer tempTarif);
                    BookingMethods.VerrechnungsID = tempTarif;
                }
            }
            else
            {
                BookingMethods.BereitsAbgerechnet = false;
                BookingMethods.VerrechnungsID = null;
            }
      

            // In a multi-participant run both numbers are drawn once, for the first participant,
            // and reused for the others, so their cash rows and invoices share a group; a single
            // booking draws new numbers each time.
            if (BookingMethods.MehrfachBuchungTeilnehmer)
            {
                if (BookingMethods.MehrfachBuchungLaufendeNummer == 0)
                {
                    BookingMethods.MehrfachBuchungLaufendeNummer++;

                    BookingMethods.MehrfachbuchungCashNummer = Helpers.CashNummernCheck(session, 0, 0) ;
                    BookingMethods.MehrfachbuchungRechungsGruppenNummer = Helpers.CashNummernCheck(session, 0, 0) ;

                }
                else
                {
                    BookingMethods.MehrfachBuchungLaufendeNummer++;
                }
            }
            else
            {
                BookingMethods.MehrfachbuchungCashNummer = Helpers.CashNummernCheck(session, 0, 0);
                BookingMethods.MehrfachbuchungRechungsGruppenNummer = Helpers.CashNummernCheck(session, 0, 0);
            }

            // Zahlungsmethode is read from selectedZahlart, which must be set by now; fillZahlart
            // leaves it null when no method name matches.
            BookingMethods.Buchungstext = string.Empty;
            BookingMethods.Buchungsart = "div";
            BookingMethods.Zahlungsmethode = BookingMethods.selectedZahlart.NameDesZahlverfahrens;

            // hier die Buchung erfassen, es sei den ein Mitgliedstarif wurde ausgesucht
            if(boolShareWithTarif)
                bookPersonMembership(BookingMethods.Mit, BookingMethods.teil, true, session);
            // Contract creation comes before the cash flow and invoice, which read the contract it
            // stores in ausgewaelterTarifDesTeilnehmers. If a shared membership was booked just
            // before and not skipped, its contract is now VerrechnungsID and the course contract
            // links to it.
            if (BookingMethods.keineVertragsverwaltungErstellen == false)
            bookPersonMembership(BookingMethods.IDMitgliedschaft, BookingMethods.teil, BookingMethods.main, session);



           // The money flow needs more than 0.009999 brutto, or ErlaubeNULLRechnungen. With that
           // setting on, even a negative amount goes to the cash flow, so the credit branch below
           // only runs when it is off. Example: 0.005 writes no rows unless the setting is on.
           if (BookingMethods.zahlungsstromBuchen && ( BookingMethods.EndBetragBrutto > Convert.ToDecimal(0.009999) ||  MITETOR.classes.publicProperties.Instance().PropertiesClass.ErlaubeNULLRechnungen))
                ZahlungsstromBuchen(BookingMethods.ausgewaelterTarifDesTeilnehmers, BookingMethods.Teminliste, BookingMethods.main, BookingMethods.selectedZahlart, session);
            else
            {
                // Wertguthaben auffüllen bei Rückzahlung, ansonsten Buchung normal.
                if (BookingMethods.EndBetragBrutto < 0 && PropertiesKO.nutzeWertguthabenMechanismus && PropertiesKO.TarifIDWertguthabenMechanismus > 0)
                {
                    // Wertguthaben erzeugen.
                    // if user did not pay.
                    

                    // obtain valid guthabentarif
                    tblMitgliedschaft xMem = DevExpress.Xpo.XpoDefault.Session.GetObjectByKey<tblMitgliedschaft>(PropertiesKO.TarifIDWertguthabenMechanismus);
                    // A negative total, e.g. −25, becomes a discount-card contract worth 25 for
                    // the participant, valid three years from today with one use. The tariff is
                    // fetched from XpoDefault.Session and the contract is built with the
                    // parameterless constructor, not with the session passed in.
                    if (xMem != null)
                    {

                        tblTarifeTeilnehmer newRCTarif = new tblTarifeTeilnehmer();
                        newRCTarif.abweichenderRabattkartenwert = BookingMethods.EndBetragBrutto * -1;
                        newRCTarif.Anmeldeart = "automatische Erzeugung";
                        newRCTarif.Besteller = BookingMethods.ausgewaelterTarifDesTeilnehmers.RefToTeilnehmer;
                        newRCTarif.Buchungsvermerk = "Wertguthaben Store";
                        // Guthabenbuchungen immer ausziehbar.
                        newRCTarif.CountDatesLeft = 1;
                        newRCTarif.CustomerLanguage = BookingMethods.ausgewaelterTarifDesTeilnehmers.CustomerLanguage;
                        newRCTarif.dateCreate = System.DateTime.Now;
                        newRCTarif.Expired = false;
                        newRCTarif.FromDate = System.DateTime.Today;
                        newRCTarif.GutscheinCode = streamHelper.getGuid();
                        newRCTarif.RabattCard = true;
                        newRCTarif.RabattKartentext = "wertguthaben";
                        newRCTarif.RabattText = "wertguthaben";
                        newRCTarif.RefIDToTarif = xMem;
                        newRCTarif.RefToTeilnehmer = BookingMethods.ausgewaelterTarifDesTeilnehmers.RefToTeilnehmer;
                        newRCTarif.repGuid = streamHelper.getGuid();
                        newRCTarif.ToDate = System.DateTime.Today.AddYears(3);
                        newRCTarif.Save();

                        // Replication uses the guid that was set on the contract before its save.
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.neu, newRCTarif.repGuid);
                        }


                    }

                }

            }

            // An invoice record is written only for bookings not already billed and above 0.009999
            // brutto; the course overload of rechnungsDetailsErstellen is used because main is a
            // course entry.
            if (!BookingMethods.BereitsAbgerechnet)
                if(BookingMethods.EndBetragBrutto > Convert.ToDecimal(0.009999))
                rechnungsDetailsErstellen(BookingMethods.ausgewaelterTarifDesTeilnehmers, BookingMethods.main, session);
        }


        /// <summary>
        /// Book person membership
        /// </summary>
        /// <param name="tarifID"></param>
        /// <param name="teil"></param>
        /// <param name="GuidKurs"></param>
        /// <param name="session"></param>
        public void bookPersonMembership(int tarifID, tblTeilnehmer teil, tblKursTimelineMainEntry GuidKurs, Session session)
        {

            // Creates and saves the participant's contract for the course booking and stores it as
            // ausgewaelterTarifDesTeilnehmers and lastContract. Its period spans the first to the
            // last course date. Its billing link, orderer, group number, texts, tables, history
            // entry, payment method and SEPA data come from the shared booking state. It returns
            // without saving when the course has no dates or the tariff ID is unknown.
            DateTime minKursDate = DateTime.MinValue;
            DateTime maxKursDate = DateTime.MaxValue;

            var xpTimeline = new XPQuery<tblKursTimeline>(session);
            var fromKursTimeline = from c in xpTimeline
                                   where c.GuidKursID == GuidKurs
                                   select c;
            // only use selectedCourseUnits for Mininmum/Maximum selection
            if (fromKursTimeline.Count() != BookingMethods.xpSelectedTimeLine.Count())
            {
                // When some stored dates were not selected, the period is taken from the selected
                // dates; this query does not filter by status, so gestrichen dates count as
                // stored. Example: 10 stored, 1 gestrichen, 9 selected makes the counts differ, so
                // the first and last selected dates are used.
                minKursDate = BookingMethods.xpSelectedTimeLine.Min(x => x.StartTime).Date;
                maxKursDate = BookingMethods.xpSelectedTimeLine.Max(x => x.StartTime).Date; ;
            }
            else
            {
                try
                {
                    // Otherwise the period runs from ersterKursTag to the last stored date; Max on
                    // an empty query throws, and the catch then returns without a contract.
                    minKursDate = BookingMethods.ersterKursTag;
                    maxKursDate = fromKursTimeline.Max(x => x.StartTime).Date;
                }
                catch
                {
                    return;
                }

            }

            tblTarifeTeilnehmer nmTarife = new tblTarifeTeilnehmer(session);


            nmTarife.FromDate = minKursDate;
            // Remaining units start at the pool's AnzahlEinheiten, not at the number of selected
            // dates.
            nmTarife.CountDatesLeft = GuidKurs.KursIDReftblKursPool.AnzahlEinheiten;

            nmTarife.ToDate = maxKursDate;

            // Marks a contract that a running tariff already covers.
            nmTarife.DurchMitgliedschaftAbgerechnet = BookingMethods.BereitsAbgerechnet;

            nmTarife.RefToTeilnehmer = teil;

            tblMitgliedschaft mit = dbLookUp.getMitgliedschaftByID(tarifID, session);
            // An unknown tariff ends the method here, and the new object is not saved.
            if (mit == null)
                return;
            nmTarife.RefIDToTarif = mit;
            nmTarife.Besteller = BookingMethods.BestellerID;
            // GroupIndex ties the contract to the cash group number drawn in simpleButton1_Click.
            nmTarife.GroupIndex = BookingMethods.MehrfachbuchungCashNummer;
            nmTarife.Expired = false;
            nmTarife.GuidIDFromCourse = GuidKurs;
            nmTarife.VerrechnungsID = BookingMethods.VerrechnungsID;
            nmTarife.Buchungsvermerk = BookingMethods.Buchungstext;
            nmTarife.Creator = Datenbank.Login.frm_login.Instance().User;
            nmTarife.dateCreate = System.DateTime.Today;
            nmTarife.Anmeldeart = BookingMethods.Buchungsart;

            // Both tables are serialised only when present, and the extra-cost text then has its
            // points turned into commas.
            if (BookingMethods.dtRabattkartenTabelle != null)
                // Problem, leere Tabellen zu serialsieren!
                nmTarife.RabattKartentext = Helpers.getStringFromTabelle(BookingMethods.dtRabattkartenTabelle);
            nmTarife.RabattText = "abzgl. " + BookingMethods.addRabattText + " (Rabatt) " + BookingMethods.getCurVal(BookingMethods.Rabatt);

            // Teil-Rabatt-Tarifkarten
            nmTarife.verguenstigterPreis = false;
            if (BookingMethods.dtExtraKosten != null)
                nmTarife.ExtraKostenTabelle = Helpers.getStringFromTabelle(BookingMethods.dtExtraKosten);
            if (String.IsNullOrEmpty(nmTarife.ExtraKostenTabelle) == false)
                // alte komma stringbuilderinstanzen anpassen
                nmTarife.ExtraKostenTabelle = nmTarife.ExtraKostenTabelle.Replace(".", ",");
            nmTarife.CustomerLanguage = languageChoise.languages.deutsch;



            var conthistoryTransform = nmTarife.getContractHistory(nmTarife.ContractHistory);

            Contracthistory conthis = null;

            conthis = new Contracthistory();

            // wegen processmanager
            conthis.vertragStart = nmTarife.FromDate;
            conthis.vertragEnde = nmTarife.ToDate;
            // Course contracts enter their history with isKuendigung true, membership contracts
            // with false.
            conthis.isKuendigung = true; // vorerst
            conthis.letzteKuendigungDurch = String.Empty;
            conthis.letzteWiederaufnahmeDurch = String.Empty;
            conthis.verlaengertDurch = String.Empty;
            conthis.TimeStamp = System.DateTime.Now;
            conthis.angelegtDurch = Datenbank.Login.frm_login.Instance().User + " " + System.DateTime.Now.ToString();

            conthistoryTransform.Data.Add(conthis);

            nmTarife.setContractHistory(conthistoryTransform);

            nmTarife.paymentMethod = BookingMethods.selectedZahlart.NameDesZahlverfahrens;

            // With mit_Vertragsabschluss the SEPA mandate date is the booking time.
            if (PropertiesKO.SEPAMandatsdatumErzeugung == CProperties.sepaMandatsdatumErzeugung.mit_Vertragsabschluss)
            {
                nmTarife.contractAndSepaConfirmedDate = System.DateTime.Now;
            }

            // Replication is registered as new before the first save.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                nmTarife.repGuid = streamHelper.getGuid();
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.neu, nmTarife.repGuid);
            }

            nmTarife.Save();

            // The unit counter runs after the first save, on the stored contract.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.nutzeCourseUnitCounterOnBookingForm)
            {
                BookingMethods.setCourseUnitsDuringBooking(nmTarife, false);
            }

            BookingMethods.ausgewaelterTarifDesTeilnehmers = nmTarife;
            BookingMethods.setSEPAMandatsnummer(nmTarife);

            // zusätzliche Preisinformationen des Kurses übernehmen
            if (GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension.Count > 0)
            {
                // The pool's additional prices are copied item by item into a new ClassStorage on
                // the contract, which is then saved again.
                BindingList<CustomDataExtensions> extensions = GuidKurs.KursIDReftblKursPool.getAdditionalPrices(GuidKurs.KursIDReftblKursPool.additionalPriceInformation).CustomDataExtension;
                ClassStorage storage = new ClassStorage();
                foreach (CustomDataExtensions extension in extensions)
                    storage.CustomDataExtension.Add(extension);
                nmTarife.setClassStorages(storage);
            }

            nmTarife.Save();
            BookingMethods.lastContract = nmTarife;

        }

        /// <summary>
        /// Besuch Termine, 
        /// Überprüft, ob Tarif einen gültigen Tarif besitzt und ggf. die Zusatzoptionen ergänzt
        /// </summary>
        /// <param name="mit"></param>
        /// <param name="teil"></param>
        /// <param name="mitKursBuchung"></param>
        /// <param name="session"></param>
        public void bookPersonMembership(tblMitgliedschaft mit, tblTeilnehmer teil, bool mitKursBuchung, Session session)
        {





            // Books membership tariff mit for the participant unless a valid contract for it
            // already exists. The new contract starts at getStartDate and ends by the tariff's
            // rule. After it is saved, cash rows and an invoice are written through the membership
            // overloads when EndBetragBrutto is above 0. Finally it becomes VerrechnungsID, so a
            // course contract created afterwards links to it.
            int PayedmemberCount = 0;
            PayedmemberCount = procHelper.countgetValideTarifeDesTeilnehmers(teil.TNID, mit.AutoIDMitgliedschaft, session);


            // Any existing valid contract for the tariff ends the method with nothing written and
            // VerrechnungsID unchanged.
            if (PayedmemberCount > 0)
            {

                return;
            }


            tblTarifeTeilnehmer nmTarife = new tblTarifeTeilnehmer(session);

            nmTarife.FromDate = BookingMethods.getStartDate;
   
                // abo ends directly !!!
            if(mit.PaymentForSingleEvents)
            {
                // Single-event tariffs get CountSingleEvents uses and expire daysUntilExpires days
                // after the start.
                nmTarife.CountDatesLeft = mit.CountSingleEvents;
                nmTarife.ToDate = BookingMethods.getStartDate.AddDays((double)mit.daysUntilExpires);
            }
            else
            {
                nmTarife.CountDatesLeft = 0;
                // Time-based tariffs run PaymentDuration days, but 365 and 182 are read as one
                // year and six months. Across a February with 29 days, 365 days stop one day short
                // of the same calendar day, which AddYears(1) reaches.
                nmTarife.ToDate = BookingMethods.getStartDate.AddDays((double)mit.PaymentDuration);
                if(mit.PaymentDuration == 365)
                {
                    nmTarife.ToDate = BookingMethods.getStartDate.AddYears(1);
                }

                if (mit.PaymentDuration == 182)
                {
                    nmTarife.ToDate = BookingMethods.getStartDate.AddMonths(6);
                }
            }


            nmTarife.RefToTeilnehmer = teil;

            nmTarife.RefIDToTarif = mit;
            nmTarife.Expired = false;
            nmTarife.Buchungsvermerk = BookingMethods.Buchungstext;
            nmTarife.Anmeldeart = BookingMethods.Buchungsart;
            // RabattCard follows the tariff, so a discount-card tariff yields a discount-card
            // contract.
            nmTarife.RabattCard = mit.RabattkarteGet;
            nmTarife.Creator = Datenbank.Login.frm_login.Instance().User;
            nmTarife.dateCreate = System.DateTime.Today;

            if (mit.PaymentForSingleEvents)
            {
                // direkt verbuchen, cnt wird nachgehalten
                BookingMethods.AnzahlKurseinheiten = BookingMethods.xpSelectedTimeLine.Count;
            }

            nmTarife.RabattKartentext = getStringFromDataTable(BookingMethods.dtRabattkartenTabelle);

            nmTarife.RabattText = "abzgl. " + BookingMethods.addRabattText + " (Rabatt) " + BookingMethods.getCurVal(BookingMethods.Rabatt);

            // Teil-Rabatt-Tarifkarten
            nmTarife.verguenstigterPreis = false;


            nmTarife.Besteller = BookingMethods.BestellerID;
            nmTarife.GroupIndex = BookingMethods.MehrfachbuchungCashNummer;

            nmTarife.verguenstigterPreis = false;

            // A fresh guid is registered as new here, before the contract is first saved.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                nmTarife.repGuid = streamHelper.getGuid();
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.neu, nmTarife.repGuid);
            }

            var conthistoryTransformTarifeTeil = nmTarife.getContractHistory(nmTarife.ContractHistory);

            Contracthistory conthisTarifeTeil = null;

            conthisTarifeTeil = new Contracthistory();

            // wegen processmanager
            conthisTarifeTeil.vertragStart = nmTarife.FromDate;
            conthisTarifeTeil.vertragEnde = nmTarife.ToDate;
            conthisTarifeTeil.isKuendigung = false; // vorerst
            conthisTarifeTeil.letzteKuendigungDurch = String.Empty;
            conthisTarifeTeil.letzteWiederaufnahmeDurch = String.Empty;
            conthisTarifeTeil.verlaengertDurch = String.Empty;
            conthisTarifeTeil.TimeStamp = System.DateTime.Now;
            conthisTarifeTeil.angelegtDurch = Datenbank.Login.frm_login.Instance().User + " " + System.DateTime.Now.ToString();

            conthistoryTransformTarifeTeil.Data.Add(conthisTarifeTeil);

            nmTarife.setContractHistory(conthistoryTransformTarifeTeil);

            nmTarife.paymentMethod = BookingMethods.selectedZahlart.NameDesZahlverfahrens;

            // The contract keeps the replication guid of its "new" entry.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, nmTarife.repGuid);
            }
            nmTarife.Save();


            //append details
            if (BookingMethods.EndBetragBrutto > 0)
                ZahlungsstromBuchen(nmTarife, BookingMethods.Teminliste, mit, BookingMethods.selectedZahlart, session);

            // The cash rows just written and the invoice both need EndBetragBrutto above 0, the
            // booking total computed by loadForm; the membership overloads are used because mit is
            // a tariff record.
            if (BookingMethods.EndBetragBrutto > 0)
                rechnungsDetailsErstellen(nmTarife, mit, session);

            BookingMethods.setSEPAMandatsnummer(nmTarife);

            if (globaleWerte.Instance().nutzeReplikation)
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, nmTarife.repGuid, session);
            }
            nmTarife.Save();
            // Stored as VerrechnungsID, so the course contract booked next in simpleButton1_Click
            // is linked to this membership.
            BookingMethods.VerrechnungsID = nmTarife;

        }

        /// <summary>
        /// Preismodell als String zurückliefern
        /// </summary>
        /// <param name="po"></param>
        /// <param name="main"></param>
        private void fillPriceModellForm(tblKursPool po, tblKursTimelineMainEntry main)
        {

            // Bestimmten Teilnehmerpreis nutzen
            string strPreisSelektor = string.Empty;
            if (string.IsNullOrEmpty(BookingMethods.teil.MultiplikatorBeschreibung) == false)
            {
                foreach (priceDetails pi in BookingMethods.priceData)
                {
                    if (string.IsNullOrEmpty(pi.optionalPriceSelector) == false && pi.optionalPriceSelector.Contains(";"))
                    {
                        List<string> phelper = Helpers.convertToList(pi.optionalPriceSelector);
                        foreach (string ps in phelper)
                            if (string.IsNullOrEmpty(pi.optionalPriceSelector) == false && BookingMethods.teil.MultiplikatorBeschreibung.Contains(pi.optionalPriceSelector))
                            {

                            }
                    }

                    if (string.IsNullOrEmpty(pi.optionalPriceSelector) == false && BookingMethods.teil.MultiplikatorBeschreibung.Contains(pi.optionalPriceSelector))
                    {

                    }
                }

            }

            // Preisberechnungstyp einrechnen

            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.ContactMethodsToPriceSelector.Count > 0)
            {
                BindingList<KursOrganizer.contactInformationPriceMapper> mapperlist = MITETOR.classes.publicProperties.Instance().PropertiesClass.ContactMethodsToPriceSelector;

                if (BookingMethods.teil.TeilnehmerKontaktDetails.Count > 0)
                {
                    foreach (KursOrganizer.contactInformationPriceMapper sel in mapperlist)
                    {
                        tblContactDetails selectedCD = BookingMethods.teil.TeilnehmerKontaktDetails.Where(c => c.methodName == sel.ContactMethod && c.itemContent.ToLower() == sel.contactValue).FirstOrDefault();
                        if (selectedCD != null)
                        {
                            // check if available

                            foreach (priceDetails pi in BookingMethods.priceData)
                            {
                                // check entries
                                if (pi.Description.ToLower().Contains(sel.selectedPriceName))
                                {
                                   
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zahlarten ergänzen
        /// </summary>
        /// <param name="type"></param>
        /// <param name="mitgliedschaften"></param>
        private void fillZahlart(bookingType type, tblMitgliedschaft mitgliedschaften)
        {
       

            // Picks the default payment method, taking the list from the course pool, or from the
            // given tariff for the other type. Without an account on the paying side only methods
            // that need no account are listed, and an item that throws is skipped. For web
            // bookings the last name equal to the web method wins, otherwise the first name, and
            // the name is then resolved to its item. Example: methods A (needs an account) and B
            // with a payer without account leave only B, which is chosen.
            if (type == bookingType.fromKurs)
                pList = BookingMethods.main.KursIDReftblKursPool.getPaymentMethods(BookingMethods.main.KursIDReftblKursPool.paymentMethods);
            else
            {
                pList = mitgliedschaften.getPaymentMethods(mitgliedschaften.paymentMethods);
            }

            List<string> Dbnames = new List<string>();
            string tempPmethod = string.Empty;

            foreach (KursOrganizer.paymentItem pi in pList.ClientConfiguration)
            {
                if (BookingMethods.ktoRequired == false)
                {
                 
                        try
                        {
                            if (pi.KontoRequired == false)
                            {
                                Dbnames.Add( pi.NameDesZahlverfahrens);
                            }
                        }
                        catch
                        {

                        }
                    }
                
                else
                {
                    try
                    {
                        Dbnames.Add( pi.NameDesZahlverfahrens);
                    }
                    catch
                    {

                    }
                }
            }


            if (globaleWerte.Instance().setPaymentStatusFromWebBooking==true)
            {
                for (int aind = 0; aind < Dbnames.Count; aind++)
                {
                    string subitem = Dbnames[aind].ToString();

                    if (subitem == globaleWerte.Instance().paymentItemFromWebBooking.NameDesZahlverfahrens)
                    {
                        tempPmethod = subitem;
                    }
                }
            }
            else
                tempPmethod = Dbnames.FirstOrDefault();

            BookingMethods.selectedZahlart = getZahlungsmethode(tempPmethod, pList);
        }

        /// <summary>
        /// Zahlungsmethoden ermitteln
        /// </summary>
        /// <param name="item"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static KursOrganizer.paymentItem getZahlungsmethode(string item, KursOrganizer.PaymentMethodList list)
        {
            // Returns the first method whose name equals item exactly (ordinal, case-sensitive),
            // or null when none matches or the list is empty.
            KursOrganizer.paymentItem RI = null;

            foreach (KursOrganizer.paymentItem pmethod in list.ClientConfiguration)
            {
                if (pmethod.NameDesZahlverfahrens == item)
                {
                    RI = pmethod;
                    break;
                }
            }
            return RI;
        }

        private void enableTarifBuchungen()
        {

        }

        /// <summary>
        /// Rechnungsdetails erstellen
        /// </summary>
        /// <param name="tarifReferenz"></param>
        /// <param name="time"></param>
        /// <param name="session"></param>
        void rechnungsDetailsErstellen(tblTarifeTeilnehmer tarifReferenz, tblKursTimelineMainEntry time, Session session)
        {
            // Creates the invoice record for a course booking. Without contract management the
            // booking form's contract stands in, and with no contract at all it returns without
            // saving the new record. It draws a fresh number for FortlaufendeRENumb and, in
            // vor_Abrechnung mode, for ProcessID, and stores the extra-cost table with commas for
            // points. NettoBetrag and RabattBetrag are overwritten later with EndBetragNetto and
            // the net value of GesamtRabatt.
            tblRechnungsbetrag xRB = new tblRechnungsbetrag(session);

            if (tarifReferenz == null && BookingMethods.keineVertragsverwaltungErstellen)
                tarifReferenz = BookingMethods.tarifToSetFromBookingFormForAvoidCreatingContract;


            if (tarifReferenz == null)
                return;

            xRB.Einheiten = 1;
            xRB.NettoBetrag = BookingMethods.PreisNetto;
            xRB.Processed = false;
            xRB.Rabatt = BookingMethods.Rabatt;
            xRB.RabattBetrag = BookingMethods.RabattFix; ;
            xRB.Rechnung = true;
            xRB.ReferenzTeilnehmerTarif = tarifReferenz;
            xRB.Abrechnungstag = System.DateTime.Today;
            xRB.Bareinnahme = BookingMethods.Bareinnahme;
            xRB.CreatorRE = Datenbank.Login.frm_login.Instance().User;
            xRB.dateCreateRE = System.DateTime.Today;
            xRB.Zahlungsart = BookingMethods.Zahlungsmethode;

            if (tarifReferenz.GuidIDFromCourse != null)
            {
                if (tarifReferenz.GuidIDFromCourse.ToString().Length > 0)
                    xRB.GuidDesKurses = tarifReferenz.GuidIDFromCourse.GuidKursID.ToString();
            }

            // Drawn from the same helper as the cash group numbers, called once more here for this
            // invoice.
            int next = RENummernCheck(session);

            if (PropertiesKO.Rechnungsmodus == KursOrganizer.CProperties.Rechnungsstellungsmodus.vor_Abrechnung)
            {
                xRB.Processed = true;
                if (PropertiesKO.TextVorRechnungsnummer == KursOrganizer.CProperties.RechnungsnummerPlusText.aktiv)
                    xRB.ProcessID = PropertiesKO.DerTextVorRechnungsnummer + next.ToString();
                else
                    xRB.ProcessID = next.ToString();
            }

            xRB.FortlaufendeRENumb = next;
            xRB.UmsatzSteuerHauptbetrag = BookingMethods.UmsatzSteuerSatz;
            xRB.UmsatzSteuerSockelBetrag = BookingMethods.UmsatzSteuerSatzSonderBeitrag;
            xRB.UmsatzsteuerWertWaehrung = BookingMethods.EndBetragEnthalteneUST;
            xRB.SockelBetragText = BookingMethods.PreisSockelBetragBeschreibung;
            xRB.SockelBetragNetto = BookingMethods.PreisSockelBetrag;
            xRB.Steuer = BookingMethods.UmsatzSteuerSatz;
            xRB.RabattBetrag = BruttoNetto.getCalculatedNettoValue(BookingMethods.GesamtRabatt, BookingMethods.UmsatzSteuerSatz, MITETOR.classes.publicProperties.Instance().PropertiesClass);
                          
            xRB.NettoBetrag = BookingMethods.EndBetragNetto;
            xRB.RabattkartenSpeicher = getStringFromDataTable(BookingMethods.dtRabattkartenTabelle);
            xRB.AnzeigeString = "";
            xRB.ExtraKostenTabelle = Helpers.getStringFromTabelle(BookingMethods.dtExtraKosten);
            xRB.ExtraKostenTabelle = xRB.ExtraKostenTabelle.Replace(".", ",");
                xRB.Besteller = BookingMethods.BestellerID;

            // Replication is registered in this session before the record is saved.
            if (globaleWerte.Instance().nutzeReplikation)
            {
                xRB.repGuid = streamHelper.getGuid();
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblRechnungsbetrag, replikationsStatus.repStatus.neu, xRB.repGuid,session);
                

            }
            xRB.Save();
        }
    }

}
