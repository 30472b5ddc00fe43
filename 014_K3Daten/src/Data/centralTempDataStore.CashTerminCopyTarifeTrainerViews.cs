/*
 * Builds in-memory views and caches for the application's booking data: payment dates are
 * flattened into display wrappers, participant tariffs are loaded and reloaded, and trainer views
 * are filtered to the participants they share course dates or group indexes with. Other members
 * collect courses to split, parse ESR lines, gather custom data sheets, load course coordinators
 * per area, and refresh timeline entries. Most queries run on XpoDefault.Session, and results go
 * into shared instance collections that the UI reads. loadDataTarife must run before
 * loadAdditionalDataTarife, because the second call reuses the collection the first one creates.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.ComponentModel;
using DevExpress.XtraSplashScreen;
using MITETOR.classes;
using KursOrganizer;
using System.Data;
using System.Runtime;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Xpo.DB;

namespace K3Daten.Data
{
    /// <summary>
    /// Sammelt vordefinierte Ablageplätze
    /// </summary>
    public partial class centralTempDataStore: IDisposable
    {
        /// <summary>
        /// Fills the given wrapper from the payment date and its linked participant tariff, then
        /// returns that same wrapper instance. Later assignments overwrite earlier ones, so the
        /// order of the steps decides some fields, such as Kursnummer, KursOrtIDStandort and the
        /// customer names.
        /// </summary>
        public static cashTermineWrapper copyCashTerminToWrapper(cashTermineWrapper w, tblCashTermine c)
        {
            //Tarif kann verweisen auf Teilnehmer als Hauptkonto, aber auch auf einen Parent, z.B. Investor, weiss dies der Tarif?
            if (c.ReferenzTeilnehmerTarif == null) return null;{
                tblTarifeTeilnehmer t = null; t = c.ReferenzTeilnehmerTarif;
                w.Datensatz = c;
                t = c.ReferenzTeilnehmerTarif;
                w.Anmeldeart = c.Anmeldeart;
                w.AnzahlZahlungen = c.AnzahlZahlungen;
                w.AnzeigeString = c.AnzeigeString;
                w.Ausfuerungstermin = c.Ausfuehrungstermin;
                w.AutoIDCashTermin = c.AutoIDCashTermin;
                w.Buchungsvermerk = c.Buchungsvermerk1;
                w.Buchungsvermerk2 = c.Buchungsvermerk2;
                w.BuchungsvermerkLong = c.BuchungsvermerkLong;
                w.BuchungsvermerkTarif = c.ReferenzTeilnehmerTarif.Buchungsvermerk;
                w.internalNote = c.ReferenzTeilnehmerTarif.InternalNote;
                w.Barzahlung = c.Barzahlung;
                if (c.Besteller != null) w.BestellerTNID = c.Besteller.TNID;
                w.bezahltAm = c.bezahltAm.Date;
                w.Blz = c.Blz;
                w.CashBetrag = c.CashBetrag;
                w.Description = t.RefIDToTarif.Description;
                w.language = c.languageFromContract;
                w.DisplayedKursName = c.DisplayedKursName;
                w.Kursnummer = c.Kursnummer;
                w.KursBezeichung = c.KursBezeichung;
                w.Kursgruppe = c.CourseGrouping;
                w.KursOrtIDStandort = c.courseLocation;

                // Course-bound tariffs take their cost centre from the course according to the
                // BWLKostenstellen setting: kursort uses the course pool and standort uses the
                // room. Any other setting leaves Kostenstelle unset. Tariffs without a course fall
                // back to the tariff's own base cost centre.
                if (t.GuidIDFromCourse != null)
                {
                    if (publicProperties.Instance().PropertiesClass.BWLKostenstellen == CProperties.kostenstellenAnzeige.kursort)
                    {
                        w.Kostenstelle = t.GuidIDFromCourse.KursIDReftblKursPool.KostenstelleGrundumsatz;
                    }
                    else if (publicProperties.Instance().PropertiesClass.BWLKostenstellen == CProperties.kostenstellenAnzeige.standort)
                    {
                        w.Kostenstelle = t.GuidIDFromCourse.KursRaumID.CostCentre;
                    }
                    // Replaces the location set from c.courseLocation above with the room's
                    // description.
                    w.KursOrtIDStandort = t.GuidIDFromCourse.KursRaumID.KursortDescription;
                    // Any exception while building "site, room" falls back to the room description
                    // alone, for example a room without a linked site that throws
                    // NullReferenceException.
                    try{
                        w.KursRaumIDDisplayNameKomplett = String.Format("{0}, {1}", t.GuidIDFromCourse.KursRaumID.tblKursstandorte.Standortname, t.GuidIDFromCourse.KursRaumID.Raum);
                    }catch{
                        w.KursRaumIDDisplayNameKomplett = t.GuidIDFromCourse.KursRaumID.KursortDescription;
                    }
                    w.GuidIDKurs = t.GuidIDFromCourse.GuidKursID.ToString();
                }
                else{
                    w.Kostenstelle = t.RefIDToTarif.KostenstelleGrundumsatz;
                }

                if(c.VeranstalterAdresse != null){
                    w.DisplayName = c.VeranstalterAdresse.DisplayName;
                }

                // Keeps the earlier of the two creation dates, compared by day only, and uses
                // dokErstelltAm when docErstelltAm is unset. Example: dok on the 3rd and doc on
                // the 5th gives dok; doc equal to MinValue also gives dok.
                if (c.dokErstelltAm.Date < c.docErstelltAm.Date || c.docErstelltAm == DateTime.MinValue) w.docErstelltAm = c.dokErstelltAm;
                else w.docErstelltAm = c.docErstelltAm;
                w.language = c.languageFromContract;

                w.entwertet = c.entwertet;
                w.ESRCodierZeileKurz = c.ESRCodierZeileKurz;
                w.ESRCodierZeileLang = c.ESRCodierZeileLang;
                w.Expired = t.Expired;
                w.forDeletion = c.forDeletion;
                w.GroupForGutschrift = c.GroupForGutschrift;
                w.GroupForSummaryInt = c.GroupForSummaryInt;
                w.inBuchhaltungUebertragen = c.inBuchhaltungUebertragen;
                w.IsGutschrift = c.IsGutschrift;
                w.isProcessedCashTermine = c.isProcessedCashTermine;
                w.Konto = c.Konto;
                w.IBAN = c.IBANKunde;
                w.BIC = c.BICKunde;
                w.EndToEndReference = c.SEPAUsedEndToEndReference;
                w.SEPAUsedCompanyIBAN = c.SEPAUsedCompanyIBAN;
                w.usedSepaCoreVerfahren = c.usedSEPACore;
                w.isSEPAProcessed = c.isSEPAProcessed;
                w.calculatedPaymentDay = c.calculatedPaymentDay;
                w.SEPAStateAbbuchungAbfolge = c.SEPAStateAbbuchungAbfolge;
                w.isProcessedJournal = c.isProcessedJournal;
                w.reportNummer = c.reportNumber;
                w.Mahnstufe = c.Mahnstufe;
                w.Nachname = t.RefToTeilnehmer.Nachname;
                w.Vorname = t.RefToTeilnehmer.Vorname;
                w.DislplayNameKunde = t.RefToTeilnehmer.DisplayName;
                w.KontoInhaber = c.KontoInhaber;
                    
                // Names of a participant flagged as mystified are shown decrypted only when the
                // user holds the special accounting right. Otherwise the stored values are kept.
                if(t.RefToTeilnehmer.IsMystified && Benutzerrechte.Instance().UserPropertiesFile.SonderrechtBuchhaltungMitUeberschriebDesRechtAufVergessens){
                    w.Nachname = Crypto.DecryptStringAES(t.RefToTeilnehmer.Nachname, tblTeilnehmer.cryptPWD);
                    w.Vorname = Crypto.DecryptStringAES(t.RefToTeilnehmer.Vorname, tblTeilnehmer.cryptPWD);
                    w.DislplayNameKunde = w.Nachname + ", " + w.Vorname;
                    w.KontoInhaber = Crypto.DecryptStringAES(c.KontoInhaber, tblTeilnehmer.cryptPWD);
                }
                w.OriginalNetto = c.OriginalNetto;
                w.processedSpecialESR = c.processedSpecialESR;

                // Adds up every discount value in the table. An empty table gives 0.
                w.Rabatt = c.rabattCardClassFromDataTable.Sum(x => x.Value);
                w.RabattText = c.RabattText;
                w.TNID = t.RefToTeilnehmer.TNID;
                w.UmsatzsteuerWertWaehrung = c.UmsatzsteuerWertWaehrung;

                w.VeranstalterAdresseTNID = c.VeranstalterAdresseID;
                if (c.VeranstalterAdresse != null) w.DisplayNameVeranstalter = c.VeranstalterAdresse.DisplayName;
                if (c.Besteller != null){
                    w.DisplayNameBesteller = c.Besteller.DisplayName;
                    w.cityInvoiceReceiver = c.Besteller.getCity;
                    // Convert.ToInt32 throws FormatException when the postal code is not purely
                    // numeric.
                    w.postalCodeInvoiceReceiver = Convert.ToInt32(c.Besteller.getPLZ);
                    w.streetInvoiceReceiver = c.Besteller.getStreet;
                    w.Langitude = c.Besteller.getLongitude;
                    w.Latitude = c.Besteller.getLatitude;
                    // A mystified orderer with the same right replaces the customer names that
                    // were set from the participant above. The orderer's names win because this
                    // step runs later.
                    if (c.Besteller.IsMystified && Benutzerrechte.Instance().UserPropertiesFile.SonderrechtBuchhaltungMitUeberschriebDesRechtAufVergessens){
                        w.Nachname = Crypto.DecryptStringAES(c.Besteller.Nachname, tblTeilnehmer.cryptPWD);
                        w.Vorname = Crypto.DecryptStringAES(c.Besteller.Vorname, tblTeilnehmer.cryptPWD);
                        w.DislplayNameKunde = w.Nachname + ", " + w.Vorname;
                    }
                }
                if (c.Applicant != null){
                    w.ApplicantName = c.Applicant.DisplayName;
                    w.ApplicantTNID = c.Applicant.TNID;
                }

                w.ZusatzID = t.RefToTeilnehmer.ZusatzID;


                w.getGebuchteKursExtras = c.getGebuchteKursExtrasReload;
                w.gebuchtTarifExtras  = c.getGebuchteTarifExtrasReload;
                w.ProcessIDCashTermine = c.ProcessIDCashTermine;
                w.Zahungsmethode = c.Zahlart;
                w.MahngebührGesamt = c.MahngebuerGesamt;
                w.RueckLAstschriftVerarbeiten = c.RuecklastschriftVerbuchen;
                w.KontonummerKontoabgleich = c.KontonummerBankabgleich;
                w.UrsprungsIDRechnung = c.UrsprungsrechungsID;

                w.CreatorCashTermin = c.CreatorCashTermin;
                w.dateCreateCashTermine = c.dateCreateCashTermine;

                // Each detail row is filed into a fixed VAT bucket. A comma decimal such as
                // "19,00" is first turned into "19.00" so the invariant-culture parse accepts it.
                var dataTableDetails = c.getUmsatzsteuerDetailBetraegeFromString();
                foreach (DataRow dr in dataTableDetails.Rows){
                    var ust = dr["UST"].ToString().Replace(",", ".");
                    var ustBetrag = dr["USTBetrag"].ToString().Replace(",", ".");
                    var uP = Helpers.getValidUST(ust).ToString();
                    var nettoUST = dr["NettoBetrag"].ToString().Replace(",", ".");
                    decimal nettoU = Convert.ToDecimal(nettoUST, CultureInfo.InvariantCulture);
                    decimal ustB = Convert.ToDecimal(ustBetrag, CultureInfo.InvariantCulture);
                    // Rates not listed here fall to default and leave their fields untouched. Rows
                    // that map to the same bucket overwrite each other rather than add up. For
                    // example, a 6.7 row followed by a 7 row keeps only the 7 row's amounts in
                    // UST7 and Netto7.
                    switch (uP){
                        case "0":
                            w.UST0 = ustB;
                            w.Netto0 = nettoU;
                            break;
                        case "6.7":
                        case "6,7":
                        case "6.1":
                        case "6,1":
                            w.UST7 = ustB;
                            w.Netto7 = nettoU;
                            break;
                        case "7":
                            w.UST7 = ustB;
                            w.Netto7 = nettoU;
                            break;
                        case "8":
                            w.UST8 = ustB;
                            w.Netto8 = nettoU;
                            break;
                        case "19":
                            w.UST19 = ustB;
                            w.Netto19 = nettoU;
                            break;
                        default:
                            break;
                    }
                }

                // An empty origin id becomes 0. A non-numeric value throws FormatException.
                if (!String.IsNullOrEmpty(c.UrsprungsIDMahnung))w.UrsprungsIDMahnung = Convert.ToInt32(c.UrsprungsIDMahnung);
                else w.UrsprungsIDMahnung = 0;
                // payedAmount starts as the sum of the recorded payment items. When there are no
                // items, a processed payment date counts its full CashBetrag as paid; an
                // unprocessed one keeps the total from the empty list.
                var paymentAmountJson = c.getPaymentAmountStatusList(c.paymentAmountStatus);
                w.payedAmount = paymentAmountJson.totalPayedAmount;
                if (paymentAmountJson.Data.Count > 0)
                    w.hasPaymentAmountItems = true;
                else {
                    w.hasPaymentAmountItems = false;
                    if (c.isProcessedCashTermine)//use cashbetrag of bill
                        w.payedAmount = c.CashBetrag;
                }
                w.NatuerlicherRabattBetrag = c.Rabatt;
                w.NatuerlicherRabattText = c.RabattText;

                w.SEPAMandatsdatum = t.contractAndSepaConfirmedDate;
                w.SEPAMandatsreferenz = t.SEPAMandatsReference;
                w.inBuchhaltungUebertragenKasse = c.inBuchhaltungUebertragenKasse;
                w.paymentManuallyDocumented = c.paymentManuallyDocumented;

                w.GutschriftstarifVerrechnungsIDs = c.ReferenzTeilnehmerTarif.GutschriftstarifVerrechnungsIDs;
                w.GutschriftsTarifIDs = c.GutschriftsTarifIDs;

                // Only a single numeric credit tariff id is resolved. A value such as "12;15"
                // fails TryParse, leaves iD at 0 and skips the lookup. A resolved tariff with a
                // course replaces Kursnummer with that course's number.
                if(!String.IsNullOrEmpty(w.GutschriftsTarifIDs)){
                    int iD = 0;
                    int.TryParse(w.GutschriftsTarifIDs, out iD);
                    if(iD >0){
                        var theOtherTarif = dbLookUp.getTarifByID(iD);
                        if(theOtherTarif != null){
                            if(theOtherTarif.GuidIDFromCourse != null)w.Kursnummer = theOtherTarif.GuidIDFromCourse.Kursnummer;
                        }
                    }

                }
                w.isReceiptCreated = c.isReceiptCreated;
                w.receiptDocID = c.receiptDocID;
                w.lastReceiptCreationDate = c.lastCreatedReceiptDate;

                w.PercentualTotalAmountValue = (decimal)c.PercentageForAmountSplittUp;
                w.PaymentMethodChoosenByUser = c.PaymentMethodChoosenByUser;

                w.ContractStart = c.ContractStart;
                w.ContractEnd = c.ContractEnd;
                return w;
            }
        }

        /// <summary>
        /// Lädt alle Aktuellen Tarife, wenn gewünscht mit zusätzlichen Daten
        /// </summary>
        /// <param name="uow"></param>
        public void loadDataTarife(Session uow)
        {
            // A collection that exists and is loaded is reused, and it keeps the session it was
            // created with rather than the uow passed in.
            if (dataTarife == null || !dataTarife.IsLoaded) dataTarife = new XPCollection<tblTarifeTeilnehmer>(uow);
            // Restricts the load to tariffs that are not expired.
            dataTarife.Criteria= CriteriaOperator.Parse("[Expired] = false");
            dataTarife.Load();
        }

        /// <summary>
        /// Both overloads just reload the tariff's persisted state into the given session.
        /// </summary>
        public static void reloadTarif(tblTarifeTeilnehmer t, UnitOfWork uow)
        {
            uow.Reload(t);
        }
        public static void reloadTarif(tblTarifeTeilnehmer t, Session uow)
        {
            uow.Reload(t);
        }

        /// <summary>
        /// Depends on loadDataTarife having created dataTarife first. Clearing the criteria makes
        /// the reload fetch expired tariffs as well.
        /// </summary>
        public void loadAdditionalDataTarife(Session uow)
        {
            dataTarife.Criteria = CriteriaOperator.Parse(string.Empty);
            dataTarife.Reload();
        }
        /// <summary>
        /// Öffnet und schliesst Sichten auf die Teilnehmer, kann sein, dass der Trainer nur im Verbund mit anderen Schülern erscheint, Kinder datiert nur mit ihren Eltern, aber immer mit der identischen Gruppenkennung aus der Datenbank
        /// </summary>
        /// <param name="TrainerIDs"></param>
        /// <param name="kurseaufblenden"></param>
        /// <param name="kundenausblenden"></param>
        public void handleTrainerSichten(List<int> TrainerIDs, bool kurseaufblenden, bool kundenausblenden)
        {
            var trainerTimelineIDs = (from c in new DevExpress.Xpo.XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session)
                                      where TrainerIDs.Contains(c.RefIDtblTeilnehmer.TNID)  
                                      select new { c.RefIDtblKursTimeline.AutoIDKursDates, c.RefIDtblKursTimeline.GuidKursID }).Distinct().ToList();
            List<int> tTItd = new List<int>();
            foreach (var nn in trainerTimelineIDs){
                tTItd.Add(nn.AutoIDKursDates);
                if (!TrainerGuidKurse.Contains(nn.GuidKursID.GuidKursID))
                    TrainerGuidKurse.Add(nn.GuidKursID.GuidKursID);
            }

            var availableTeilnehmer = (from c in new DevExpress.Xpo.XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session)
                                       where tTItd.Contains(c.RefIDtblKursTimeline.AutoIDKursDates)
                                       select new { c.RefIDtblTeilnehmer.TNID }).Distinct().ToList();
            //listen von trainer mit shcülern erstellen
            //once availableTeilnehmer vorhanden
            //wenn teilnehmer mit gleiche gruppenkennung auftauchen, dann diese auch anzeigen und
            //die dahinterliegenden kurse
            List<int> tnIDs = new List<int>();foreach (var tnn in availableTeilnehmer) tnIDs.Add(tnn.TNID);
            tnIDs.AddRange(TrainerIDs);
            foreach (var tn in availableTeilnehmer){
                // The group lookup searches only participants already present in
                // xpTeilnehmerIntern, so people outside that collection are not pulled in by
                // group.
                var availTnInner = xpTeilnehmerIntern.Where(x => x.TNID == tn.TNID);
                var availTnInner2 = availTnInner.FirstOrDefault();
                if (availTnInner2 != null){
                    var a =  availTnInner2.GroupIndex;
                    var om = xpTeilnehmerIntern.Where(c => c.GroupIndex == a);
                    foreach (var m in om){
                        if (!tnIDs.Contains(m.TNID)) tnIDs.Add(m.TNID);
                    }
                }
            }
            // InOperator tolerates the duplicate ids that the trainer list and the participant
            // list can share.
            if (kundenausblenden)xpTeilnehmerIntern.Filter = new InOperator("TNID", tnIDs);
            return;
        }

        /// <summary>
        /// Erzeugt eine Liste vom Startup her mit der Kursstruktur zum Splitten
        /// </summary>
        public void getKurseZumSplitten()
        {
            // Selects scheduled main entries whose course pool has OnCourseFilled equal to 1 and
            // refreshes their calculated fields. ToDictionary throws ArgumentException if two
            // pools share an IDKursPool.
            XPQuery<tblKursTimelineMainEntry> a = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
            XPQuery<tblKursPool> b = new XPQuery<tblKursPool>(XpoDefault.Session);
            var toFilter= b.Where(c => c.OnCourseFilled == 1).ToDictionary(x => x.IDKursPool);
            splitList.Clear();
            var splitItem = a.Where(c => toFilter.Keys.Contains(c.KursIDReftblKursPool.IDKursPool) && c.Status== buchungsStatus.wirdStattfinden);
            foreach (var item in splitItem){
                item.updateCalculatedFields();
            }
        }

        /// <summary>
        /// Reads fixed character positions from each ESR line into esrV11Code entries. Every line
        /// needs at least 77 characters, or Substring(71, 6) throws ArgumentOutOfRangeException.
        /// </summary>
        public void createESRListeFromString(List<string> esrList)
        {
            ESRV11LeseListe.Clear();
            int i = 1;
            foreach (string s in esrList){
                esrV11Code t = new esrV11Code();
                t.esrCode = s.Substring(12, 27);
                t.Betrag = s.Substring(39, 10);
                t.Datum = s.Substring(71, 6);
                // The counter leaves the final line out of the list. With 3 lines, i is 1 and 2
                // for the first two, which are added; at i equal to 3 the check 3 > 3 fails, so
                // the third line is parsed but not added.
                if(esrList.Count>i)ESRV11LeseListe.Add(t);
                i++;
            }
        }

        /// <summary>
        /// Lade alle zusätzlichen Daten der TeilnehmerIDs zusammen mit den Settings
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="ses"></param>
        /// <returns></returns>
        public BindingList<CustomDataExtensionsWithWorkflowWithNames> allCustomDataCollections(filterCustomDataObject filter, Session ses)
        {
            BindingList<CustomDataExtensionsWithWorkflowWithNames> newList = new BindingList<CustomDataExtensionsWithWorkflowWithNames>();
            if (filter.FilterByCompanyData)
            {
                var TNID = filter.PersonTNID;
                XPQuery<tblTeilnehmer> q = new XPQuery<tblTeilnehmer>(ses);
                var selectedTN = q.FirstOrDefault(x => x.TNID == TNID);
                // An unknown person id yields an empty list.
                if (selectedTN == null) return newList;
                // Group index 0 is excluded so that people without a group are not treated as one
                // large group.
                var others = q.Where(c => c.GroupIndex == selectedTN.GroupIndex && c.GroupIndex != 0);
                XPQuery<tblTeilnehmerCommonStorages> r1 = new XPQuery<tblTeilnehmerCommonStorages>(ses);
                // Includes the selected person's sheets and those of everyone in the same group.
                var p = r1.Where(c => c.RefTotblTeilnehmer == selectedTN || others.Contains(c.RefTotblTeilnehmer));
                foreach (var r in p)
                {
                    string superiorTN = string.Empty;
                    if (r.RefTotblTeilnehmer.ParentInOrganisation != null)
                        superiorTN = r.RefTotblTeilnehmer.ParentInOrganisation.DisplayName;
                    var l = r.getClassStorage(r.ClassStorage);
                    foreach (var m in l.data)
                    {
                        // NameOf joins the sheet description, its creation date in the current
                        // culture's short format and the storage id, as in "Sheet (date-5)".
                        CustomDataExtensionsWithWorkflowWithNames entry = new CustomDataExtensionsWithWorkflowWithNames()
                        {
                            CustomerName = r.RefTotblTeilnehmer.DisplayName,
                            CustomerSuperiorDataName = superiorTN,
                            DateCreated = r.DateCreated,
                            NameOf = String.Concat(r.Description," (",r.DateCreated.ToShortDateString(),"-",r.id,")"),
                            value = m.value,
                            valueType = m.valueType,
                            Description = m.Description,
                            isMutliSelectable = m.isMutliSelectable,
                            isRequired = m.isRequired,
                            listItems = m.listItems,
                            SheetName = r.Description
                        };
                        newList.Add(entry);
                    }
                }
            }
            else if (filter.FilterBySheetName)
            {
                XPQuery<tblTeilnehmerCommonStorages> r1 = new XPQuery<tblTeilnehmerCommonStorages>(ses);
                // Sheet mode matches the description exactly, across all participants.
                var p = r1.Where(c => c.Description == filter.SheetName);
                foreach (var r in p)
                {
                    CustomDataExtensionListWithWorkFlow l = r.getClassStorage(r.ClassStorage);
                    foreach (var m in l.data)
                    {
                        string superiorTN = string.Empty;
                        if (r.RefTotblTeilnehmer.ParentInOrganisation != null)
                            superiorTN = r.RefTotblTeilnehmer.ParentInOrganisation.DisplayName;
                        CustomDataExtensionsWithWorkflowWithNames entry = new CustomDataExtensionsWithWorkflowWithNames()
                        {
                            CustomerName = r.RefTotblTeilnehmer.DisplayName,
                            CustomerSuperiorDataName = superiorTN,
                            DateCreated = r.DateCreated,
                            NameOf = String.Concat(r.Description, " (", r.DateCreated.ToShortDateString(), "-", r.id, ")"),
                            value = m.value,
                            valueType = m.valueType,
                            Description = m.Description,
                            isMutliSelectable = m.isMutliSelectable,
                            isRequired = m.isRequired,
                            listItems = m.listItems,
                            SheetName = r.Description
                        };
                        newList.Add(entry);
                    }
                }
            }
            return newList;
        }
     
        /// <summary>
        /// Läd die Kurskoordinatoren für das Aktuelle Gebiet, inkl. aktuelle Kurse, auch fehlende Kurse, für die zukünftigen Abschlüsse
        /// </summary>
        /// <param name="gebiet"></param>
        public void loadKurskoordinatoren(List<string> gebiet)
        {

            // Adds open timeline entries, meaning those neither cancelled nor finished, for each
            // area to xpKursKoordinatoren. The area string only has to be contained in
            // GebietsZuordnung, not equal to it.
            XPQuery<tblKursTimeline> xp = new XPQuery<tblKursTimeline>(XpoDefault.Session);
                foreach (var gebiet1 in gebiet)
                {
                    var valQAll = xp.Where(c => c.GebietsZuordnung.Contains(gebiet1) && c.Status != buchungsStatus.gestrichen && c.Status != buchungsStatus.erledigt);
                    // The collection is created lazily and never cleared, so repeated calls keep
                    // adding to it. With loading disabled, it holds only the entries added here.
                    if (xpKursKoordinatoren == null) xpKursKoordinatoren = new XPCollection<tblKursTimeline>();
                    xpKursKoordinatoren.LoadingEnabled = false; xpKursKoordinatoren.AddRange(valQAll.ToList());
                    var valQ = xp.Where(c => c.GebietsZuordnung.Contains(gebiet1));
                    // Course ids are taken from every matching entry, including cancelled and
                    // finished ones. They are distinct within one area but may repeat across areas
                    // and calls.
                    kursKoordinatorenKurse.AddRange(valQ.Select(c => new { c.GuidKursID }).Distinct().ToList().Select(x => x.GuidKursID.GuidKursID));
                }
        }
        /// <summary>
        /// Erzeugt eine aktuelle Liste aller Kurseinträge für die Timeline-Voransicht
        /// </summary>
        /// <param name="mang"></param>
        public void reloadAllTimeLineData(SplashScreenManager mang)
        {
            // Reloads in-memory timeline entries from the database and shows progress in the wait
            // form. The form is opened if needed but not closed here.
            if (!mang.IsSplashFormVisible) mang.ShowWaitForm();
            int c = xpKursTermineIntern.Count;
            DateTime d = DateTime.Today.Date;
            mang.SetWaitFormDescription("Aktuelle Termine im Arbeitsspeicher reorganisieren: ");
            int i = 0;
            foreach(tblKursTimeline t in xpKursTermineIntern){
                mang.SetWaitFormDescription(string.Format("Aktuelle Termine im Arbeitsspeicher reorganisieren: {0} von: {1}", i, c));
                // Only entries starting less than 30 days ago, or later, are reloaded. An entry
                // from exactly 30 days ago is skipped because the comparison is strict.
                if (t.StartTime.Date > d.AddDays(-30))XpoDefault.Session.Reload(t);
                i++;
            }
        }

        /// <summary>
        /// Forwards to the four-argument overload using the default session.
        /// </summary>
        public void loadAuslastungslist(bool mitBeendet, int days, List<Guid> guidIDItems){
            loadAuslastungslist(mitBeendet, XpoDefault.Session, days, guidIDItems);
        }
    }
}
