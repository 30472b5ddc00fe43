/*
 * Maps stored course-participant entries and cash records (tblCashTermine) onto the wrapper
 * objects of this partial centralTempDataStore. Each method fills the wrapper passed in and
 * returns that same instance. The two copyAbrechnungsWrapper overloads build course-leader billing
 * wrappers: one derives a fee from creditor and course-pool rates when none is stored, and the
 * other shows the stored commission for the area-manager side. copyCashTerminToWrapper does the
 * full first mapping of a cash record and reads the instance address dictionary dictAdress, while
 * the static updateCashTerminToWrapper refreshes an existing wrapper with a narrower set of
 * fields. Both billing overloads read the shared not-billed list from the store singleton, and
 * both cash methods decrypt anonymised names only for users who hold a specific accounting right.
 */
using DevExpress.Xpo;
using MITETOR;
using MITETOR.classes;
using KursOrganizer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {
        /// <summary>
        /// Fills a course-leader billing wrapper from one course-participant entry. Rates come from
        /// the creditor dictionary, keyed by the participant's TNID, and from the course-pool
        /// dictionary, keyed by the course's pool ID; a missing key sets the matching rates to 0.
        /// The fee is computed only when the entry has no stored course-leader amount; otherwise
        /// the stored amount and commission are taken over.
        /// </summary>
        public static abrechnungsWrapper copyAbrechnungsWrapper(abrechnungsWrapper a, tblNMKurseTeilnehmer eintrag, Dictionary<int, tblKursPool> dictKurspool, Dictionary<int, tblDebitorenKreditorenManagement> dictKreditoren, bool RueckwirkendeAbrechnung)
        {
            a.Datensatz = eintrag;
            a.Abrechnungsnummer = eintrag.AbrechnungsID;
            a.Anwesend = eintrag.Anwesend;
            a.DatensatzNMKursTeilnehmer = eintrag.AutoIDNMKursTeilnehmer;
            a.DisplayName = eintrag.RefIDtblTeilnehmer.DisplayName;
            a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
            // genutzerGesamtBetrag is the stored base plus the surcharge, so 100 + 15 gives 115.
            // It is not recomputed further down, even when genutzerBetrag is.
            a.genutzerGesamtBetrag = eintrag.AbrechnungsbetragKursleiter + eintrag.AbrechnungsBetragKursleiterZuschlag;
            a.inAbrechnungEingetragen = eintrag.InAbrechnungEingetragen;
            a.AbrechnungsnummerGebietsleiter = eintrag.AbrechnungsIDBroker;
            a.isAssistent = eintrag.Assistent;
            // A reason of three or more characters marks the entry as a sick day. Null, empty, or
            // a one- or two-character code such as "ab" does not.
            if (!String.IsNullOrEmpty(eintrag.AbwesenheitsGrund) && eintrag.AbwesenheitsGrund.Length > 2)
                a.isKrankheitstag = true;
            else a.isKrankheitstag = false;
            a.isTeamleiter = eintrag.Teamleiter;
            a.KrankheitsText = eintrag.AbwesenheitsGrund;
            a.Kursname = eintrag.RefIDtblKursTimeline.DisplayedKursName;
            a.Kursnummer = eintrag.RefIDtblKursTimeline.Kursnummer;
            a.Nachname = eintrag.RefIDtblTeilnehmer.Nachname;
            a.StartTime = eintrag.RefIDtblKursTimeline.StartTime;
            a.AnzahlValiderTeilnehmer = eintrag.billedParticipants;
            a.kursStatus = eintrag.RefIDtblKursTimeline.Status;
            // Scans the shared not-billed list for a record whose Data is this same entry. Without
            // a match, AnzahlNichtBezahlterTeilnehmer keeps whatever value the wrapper already
            // held.
            terminNichtAbrechnung nA = centralTempDataStore.Instance().NichtAbgerechnetList.Where(c => c.Data == eintrag).FirstOrDefault();
            if (nA != null)
                a.AnzahlNichtBezahlterTeilnehmer = nA.nichtAbgerechnet;
            //Basispreisinformation den Kursen entnehmen
            var hasValidPrice = eintrag.RefIDtblKursTimeline.getPriceInformation(eintrag.RefIDtblKursTimeline.PriceInformation).Data.Where(c => c.BasePriceDescription == "Basispreis").FirstOrDefault();
            decimal basePriceCourse;
            // Without such a line the base price is 0, so the percentage-based team-leader amounts
            // further down also come out as 0.
            if (hasValidPrice != null)
                basePriceCourse = hasValidPrice.basePriceNetto;
            else
                basePriceCourse = 0;

            // Creditor settings are looked up by the participant's TNID, so the course leader must
            // exist in the creditor dictionary to get any non-zero rate.
            if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID))
            {
                a.prozentAnteil = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].KursleiterHonorarInProzent;
                a.prozentAnzteilVorgesetzter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].KursleiterverwaltungInProzent;
                // VAT is carried only for creditors entitled to input-tax deduction; all others
                // get 0.
                if (dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].Vorsteuerabzug)
                    a.Umsatzsteuer = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].VATCourseleader;
                else a.Umsatzsteuer = 0;
                a.StundensatzAssistent = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].AssistentenHonorarJeStunde;
                a.StundensatzTeamleiter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
                // provisionsBetrag is the calculation fee minus the team-leader hourly rate, so 80
                // - 50 gives 30.
                a.provisionsBetrag = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].HonorarKalkulation - dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
            }
            else
            {
                a.prozentAnteil = 0;
                a.StundensatzTeamleiter = 0;
                a.StundensatzAssistent = 0;
                a.provisionsBetrag = 0;
                a.Umsatzsteuer = 0;
            }
            // The course-pool hourly rates are stored next to the creditor rates set above, not in
            // place of them.
            if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool))
            {
                a.StundensatzAssistentVonKursGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AssistentenHonorarJeStunde;
                a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleaderHonorarJeStunde;
            }
            else
            {
                a.StundensatzTeamleiterVonKrusGrundlagen = 0;
                a.StundensatzAssistentVonKursGrundlagen = 0;
            }

            // The location-specific extra amounts start at 0 and stay 0 unless the course pool
            // defines an override for the course room's location.
            decimal Assistentbetrag = 0;
            decimal Kursleiterbetrag = 0;

            //Prüfe, ob eine Standortspezifische Abrechung beinhaltet ist. 
            if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool))
            {
                // The pool's AbweichendeHonorareJeLocation value is turned into a configuration
                // whose entries are matched by location ID against the course room's location. The
                // first match supplies both extra amounts.
                abweichendeAbrechnungJeLocation abJKLLocation = globaleWerteZentral.Instance().AbweichenderBetragJeLocation(dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AbweichendeHonorareJeLocation);
                var locabrechnung = abJKLLocation.ClientConfiguration.Where(c => c.locID == eintrag.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails);
                if (locabrechnung.Count() > 0)
                {
                    var direktabweichung = locabrechnung.FirstOrDefault();
                    Assistentbetrag = direktabweichung.BetragAssistent;
                    Kursleiterbetrag = direktabweichung.BetragKL;
                }
            }

            a.TNIDTeilnehmer = eintrag.RefIDtblTeilnehmer.TNID;
            a.Vorname = eintrag.RefIDtblTeilnehmer.Vorname;
            // The course GUID is stored on the wrapper as text.
            a.GuidIDKurs = eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString();
            //Neue Computation des Abrechnungsbetrages für den Referenten. Dieser errechnet sich je Teilnehmer.
            if (eintrag.AbrechnungsbetragKursleiter == 0)
            {
                if (eintrag.Teamleiter)
                {
                    // The stored percentage is used as a direct factor: prozentAnteil 0.3 with 8
                    // billed participants at a base price of 50 gives 0.3 × 400 = 120.
                    a.genutzerBetrag = a.prozentAnteil * (a.AnzahlValiderTeilnehmer * basePriceCourse);
                    a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterAkte;
                    // The superior's share uses the same revenue base, so 0.05 × 400 gives 20.
                    a.Provisionsbetrag = a.prozentAnzteilVorgesetzter * (a.AnzahlValiderTeilnehmer * basePriceCourse);
                }
                else
                {
                    // An assistant rate of 40 plus a location extra of 10 gives 50 for this entry.
                    a.genutzerBetrag = a.StundensatzAssistent + Assistentbetrag;
                    a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.AssistentAkte;
                }
            }
            else
            {
                // With a stored amount, both values come from the entry, and Abrechungssatz keeps
                // whatever value the wrapper already had.
                a.Provisionsbetrag = eintrag.ProvisionsGebuehr;
                a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
            }
            return a;
        }


        /// <summary>
        /// Fills a billing wrapper for the area-manager (broker) view of an entry. The amount shown
        /// is the stored commission fee rather than the course-leader fee, and no creditor rates,
        /// course-pool rates or location overrides are looked up.
        /// </summary>
        public static abrechnungsWrapper copyAbrechnungsWrapper(abrechnungsWrapper a, tblNMKurseTeilnehmer eintrag, Dictionary<int, tblKursPool> dictKurspool, Dictionary<int, tblDebitorenKreditorenManagement> dictKreditoren, int Gebietsleiter)
        {
            a.Datensatz = eintrag;
            a.Abrechnungsnummer = eintrag.AbrechnungsID;
            a.Anwesend = eintrag.Anwesend;
            a.DatensatzNMKursTeilnehmer = eintrag.AutoIDNMKursTeilnehmer;
            a.DisplayName = eintrag.RefIDtblTeilnehmer.DisplayName;
            // genutzerBetrag ends as ProvisionsGebuehr whichever branch runs below.
            a.genutzerBetrag = eintrag.ProvisionsGebuehr;
            a.genutzerGesamtBetrag = eintrag.AbrechnungsbetragKursleiter + eintrag.AbrechnungsBetragKursleiterZuschlag;
            a.inAbrechnungEingetragen = eintrag.InAbrechnungEingetragen;
            a.isAssistent = eintrag.Assistent;
            if (!String.IsNullOrEmpty(eintrag.AbwesenheitsGrund) && eintrag.AbwesenheitsGrund.Length > 2)
                a.isKrankheitstag = true;
            else a.isKrankheitstag = false;
            a.isTeamleiter = eintrag.Teamleiter;
            a.KrankheitsText = eintrag.AbwesenheitsGrund;
            a.Kursname = eintrag.RefIDtblKursTimeline.DisplayedKursName;
            a.Kursnummer = eintrag.RefIDtblKursTimeline.Kursnummer;
            a.Nachname = eintrag.RefIDtblTeilnehmer.Nachname;
            a.StartTime = eintrag.RefIDtblKursTimeline.StartTime;
            a.AnzahlValiderTeilnehmer = eintrag.billedParticipants;
            // The same not-billed lookup as in the other overload: without a match, the wrapper's
            // earlier count remains.
            terminNichtAbrechnung nA = centralTempDataStore.Instance().NichtAbgerechnetList.Where(c => c.Data == eintrag).FirstOrDefault();
            if (nA != null)
                a.AnzahlNichtBezahlterTeilnehmer = nA.nichtAbgerechnet;
            a.kursStatus = eintrag.RefIDtblKursTimeline.Status;

            a.TNIDTeilnehmer = eintrag.RefIDtblTeilnehmer.TNID;
            a.Vorname = eintrag.RefIDtblTeilnehmer.Vorname;
            a.GuidIDKurs = eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString();
            // Only entries not yet processed with the broker are tagged with the course-leader
            // billing rate; processed entries keep their previous Abrechungssatz.
            if (eintrag.isProcessedWithBroker == false)
            {
                a.genutzerBetrag = eintrag.ProvisionsGebuehr;
                a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterAkte;
            }
            else a.genutzerBetrag = eintrag.ProvisionsGebuehr;

            a.AbrechnungsnummerGebietsleiter = eintrag.AbrechnungsIDBroker;
            return a;
        }

        /// <summary>
        /// Builds the full display wrapper for one cash record. It is an instance method because it
        /// reads the address dictionary dictAdress. Besides copying fields, it decrypts anonymised
        /// names for entitled users, fills the invoice receiver's address and coordinates, parses
        /// the extras and VAT detail strings, and derives the paid amount. When dtFromInvoice is
        /// set, it caps the document creation date shown.
        /// </summary>
        public cashTermineWrapper copyCashTerminToWrapper(cashTermineWrapper w, tblCashTermine c, DateTime dtFromInvoice)
        {
            w.Datensatz = c;
            w.Anmeldeart = c.Anmeldeart;
            w.AnzahlZahlungen = c.AnzahlZahlungen;
            w.AnzeigeString = c.AnzeigeString;
            w.Ausfuerungstermin = c.Ausfuehrungstermin;
            w.AutoIDCashTermin = c.AutoIDCashTermin;
            w.Buchungsvermerk2 = c.Buchungsvermerk2;
            w.BuchungsvermerkLong = c.BuchungsvermerkLong;
            w.Barzahlung = c.Barzahlung;

            // A missing orderer gives TNID 0 at this point; the orderer block further down
            // replaces it with the participant ID.
            if (c.Besteller != null)
                w.BestellerTNID = c.Besteller.TNID;
            else w.BestellerTNID = 0;

            // Only the date part of the payment date is kept; the time of day is dropped.
            w.bezahltAm = c.bezahltAm.Date;
            w.Blz = c.Blz;
            w.CashBetrag = c.CashBetrag;
            w.Description = c.tarifDescription;
            w.language = c.languageFromContract;
            w.DisplayedKursName = c.DisplayedKursName;

            w.Kursnummer = c.Kursnummer;

            w.KursBezeichung = c.KursBezeichung;
            w.Kursgruppe = c.CourseGrouping;
            w.KursOrtIDStandort = c.courseLocation;
            w.courseCategory = c.CourseCategory;
            w.courseDetailGroup = c.CourseGroupingDetailed;

            w.GuidIDKurs = c.GuidKursID;
            // For records with a document, a given invoice date caps the creation date shown: a
            // document created after dtFromInvoice is shown with dtFromInvoice. Without an invoice
            // date (DateTime.MinValue), the document date is taken as it is. Without a document
            // (docID 0 or less), docErstelltAm is not touched.
            if (c.docID > 0 && dtFromInvoice > DateTime.MinValue)
            {

                if (c.dokErstelltAm.Date <= dtFromInvoice || c.docErstelltAm == DateTime.MinValue)
                    w.docErstelltAm = c.dokErstelltAm;
                else w.docErstelltAm = dtFromInvoice;
            }
            else if (c.docID > 0 && dtFromInvoice == DateTime.MinValue)
            {
                w.docErstelltAm = c.dokErstelltAm;
            }
            w.entwertet = c.entwertet;
            w.ESRCodierZeileKurz = c.ESRCodierZeileKurz;
            w.ESRCodierZeileLang = c.ESRCodierZeileLang;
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
            w.KontoInhaber = c.KontoInhaber;

            // The default customer name is the stored participant name; it is replaced below only
            // when decryption succeeds.
            w.DislplayNameKunde = c.participantName;
            // The record's tariff reference and that tariff's participant are dereferenced without
            // null checks, so each record needs both.
            w.BuchungsvermerkTarif = c.ReferenzTeilnehmerTarif.Buchungsvermerk;
            w.internalNote = c.ReferenzTeilnehmerTarif.InternalNote;
            // Anonymised participants have encrypted names. They are decrypted only when the
            // current user holds the accounting special right that overrides the right to be
            // forgotten.
            if (c.ReferenzTeilnehmerTarif.RefToTeilnehmer.IsMystified && Benutzerrechte.Instance().UserPropertiesFile.SonderrechtBuchhaltungMitUeberschriebDesRechtAufVergessens)
            {
                try
                {
                    // If decrypting either name throws, the outer catch swallows the exception,
                    // and the display name and account holder keep the values assigned above.
                    // Nachname may already be set when decrypting Vorname fails.
                    w.Nachname = Crypto.DecryptStringAES(c.ReferenzTeilnehmerTarif.RefToTeilnehmer.Nachname, tblTeilnehmer.cryptPWD);
                    w.Vorname = Crypto.DecryptStringAES(c.ReferenzTeilnehmerTarif.RefToTeilnehmer.Vorname, tblTeilnehmer.cryptPWD);
                    w.DislplayNameKunde = w.Nachname + ", " + w.Vorname;
                    try
                    {
                        // Account-holder decryption has its own handler. A failure whose message
                        // mentions "array" keeps the stored value; any other failure is swallowed
                        // too, leaving the value set earlier.
                        w.KontoInhaber = Crypto.DecryptStringAES(c.KontoInhaber, tblTeilnehmer.cryptPWD);
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Contains("array"))
                            w.KontoInhaber = c.KontoInhaber;
                    }
                }
                catch (Exception)
                {

                }

            }
            w.Mahnstufe = c.Mahnstufe;
            w.OriginalNetto = c.OriginalNetto;
            w.processedSpecialESR = c.processedSpecialESR;
            // Rabatt is the sum of all discount-card values, so 5 and 10 give 15; an empty set
            // gives 0.
            w.Rabatt = c.rabattCardClassFromDataTable.Sum(x => x.Value);
            w.RabattText = c.RabattText;
            w.UmsatzsteuerWertWaehrung = c.UmsatzsteuerWertWaehrung;
            // The organiser name is set only when an organiser address exists; otherwise the
            // wrapper's earlier value remains.
            if (c.VeranstalterAdresse != null)
                w.DisplayNameVeranstalter = c.companyName;

            if (c.Besteller != null)
            {
                w.DisplayNameBesteller = c.Besteller.DisplayName;
                // Address data comes from the instance dictionary dictAdress, keyed by the
                // orderer's TNID. An orderer without an entry gets "unknown" for street and city,
                // and zero for postal code and coordinates.
                if (dictAdress.ContainsKey(c.Besteller.TNID))
                {
                    var a = dictAdress[c.Besteller.TNID];
                    w.cityInvoiceReceiver = a.Ort;
                    int WertInt;

                    // A non-numeric postal code leaves postalCodeInvoiceReceiver unchanged instead
                    // of throwing; a numeric one such as "8001" becomes 8001.
                    var convert = Int32.TryParse(a.PLZ, out WertInt);
                    if (convert)
                        w.postalCodeInvoiceReceiver = Convert.ToInt32(a.PLZ);
                    w.streetInvoiceReceiver = a.Strasse;
                    var geolongitude = a.geoLongitude;
                    if (string.IsNullOrEmpty(geolongitude))
                        w.Langitude = 0;
                    else
                    {
                        geolongitude = geolongitude.Replace(",", ".");
                        w.Langitude = Convert.ToDouble(geolongitude, CultureInfo.InvariantCulture);
                    }
                    // The same variable is reused for the latitude, which is parsed the same way.
                    geolongitude = a.geoLatitude;
                    if (string.IsNullOrEmpty(geolongitude))
                        w.Latitude = 0;
                    else
                    {
                        geolongitude = geolongitude.Replace(",", ".");
                        w.Latitude = Convert.ToDouble(geolongitude, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    w.cityInvoiceReceiver = "unknown";
                    w.postalCodeInvoiceReceiver = 0;
                    w.streetInvoiceReceiver = "unknown";
                    w.Langitude = 0;
                    w.Latitude = 0;
                }
            }
            else
            {
                // Without an orderer, the participant's name and ID fill the orderer fields, and
                // the address fields are left untouched.
                w.DisplayNameBesteller = c.participantName;
                w.BestellerTNID = c.participantID;
            }

            // Applicant fields are set only when an applicant exists; otherwise their earlier
            // values remain.
            if (c.Applicant != null)
            {
                w.ApplicantName = c.Applicant.DisplayName;
                w.ApplicantTNID = c.Applicant.TNID;
            }


            w.TNID = c.participantID;
            try
            {
                // Course extras are parsed from the stored string. A parse failure only shows the
                // exception message in a DevExpress message box, and mapping then continues with
                // the previous extras values.
                w.ExtrakostenClass = Helpers.getExtrakostenFromSTring(c.ExtraKostenTabelle);
                w.getGebuchteKursExtras = Helpers.getExtrasFromCourses(w.ExtrakostenClass);
            }
            catch (Exception ex)
            {

                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }



            // Tariff extras are parsed without a handler, so a failure here propagates to the
            // caller.
            w.gebuchtTarifExtras = Helpers.getExtrasFromTarife(Helpers.getExtraTarifeFromSTring(c.preisDetailsTarife));
            w.ProcessIDCashTermine = c.ProcessIDCashTermine;
            w.Zahungsmethode = c.Zahlart;
            w.MahngebührGesamt = c.MahngebuerGesamt;
            w.RueckLAstschriftVerarbeiten = c.RuecklastschriftVerbuchen;
            w.CreatorCashTermin = c.CreatorCashTermin;
            w.dateCreateCashTermine = c.dateCreateCashTermine;
            try
            {
                // A failure parsing the VAT details is reported the same way. UmsatzsteuerClass
                // then keeps its earlier value, which may be null; the checks below handle that.
                w.UmsatzsteuerClass = Helpers.getUSTDetailsFromSTring(c.UmsatzsteuerDetailBetraege);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }

            if (w.UmsatzsteuerClass != null)
            {
                if (w.UmsatzsteuerClass.UmsatzsteuerDetails != null)
                {
                    foreach (var elem in w.UmsatzsteuerClass.UmsatzsteuerDetails)
                    {
                        // Each detail line is sorted into a bucket by the text of its rate. Both
                        // "6.7" and "6,7" are listed because that text depends on how the rate is
                        // formatted. Unrecognised rates fall into the 7 bucket by default. A later
                        // line for the same bucket overwrites an earlier one rather than adding to
                        // it.
                        switch (elem.UST.ToString())
                        {
                            case "0":
                                w.UST0 = elem.USTBetrag;
                                w.Netto0 = elem.NettoBetrag;
                                break;
                            case "6.7":
                            case "6,7":
                                w.UST7 = elem.USTBetrag;
                                w.Netto7 = elem.NettoBetrag;
                                break;

                            case "7":
                                w.UST7 = elem.USTBetrag;
                                w.Netto7 = elem.NettoBetrag;
                                break;
                            case "8":
                                w.UST8 = elem.USTBetrag;
                                w.Netto8 = elem.NettoBetrag;
                                break;
                            case "19":
                                w.UST19 = elem.USTBetrag;
                                w.Netto19 = elem.NettoBetrag;
                                break;
                            default: w.UST7 = elem.USTBetrag; w.Netto7 = elem.NettoBetrag; break;
                        }
                    }
                }
            }
            w.KontonummerKontoabgleich = c.KontonummerBankabgleich;
            w.UrsprungsIDRechnung = c.UrsprungsrechungsID;
            // A non-empty reminder origin ID must be numeric, because Convert.ToInt32 throws on
            // any other text; null or empty gives 0.
            if (!String.IsNullOrEmpty(c.UrsprungsIDMahnung))
                w.UrsprungsIDMahnung = Convert.ToInt32(c.UrsprungsIDMahnung);
            else w.UrsprungsIDMahnung = 0;

            // The paid amount starts as the total of the payment status entries stored on the
            // record.
            var payedList = c.getPaymentAmountStatusList(c.paymentAmountStatus);
            w.payedAmount = payedList.totalPayedAmount;
            // Without any payment entries, a processed record counts as fully paid: CashBetrag 120
            // gives payedAmount 120. An unprocessed record keeps the list total.
            if (payedList.Data.Count > 0)
                w.hasPaymentAmountItems = true;
            else
            {
                w.hasPaymentAmountItems = false;
                if (c.isProcessedCashTermine)
                    w.payedAmount = c.CashBetrag;

            }
            w.NatuerlicherRabattBetrag = c.Rabatt;
            w.NatuerlicherRabattText = c.RabattText;
            w.SEPAMandatsdatum = c.contractAndSepaConfirmedDate;
            w.SEPAMandatsreferenz = c.SEPAMandatsReference;
            w.inBuchhaltungUebertragenKasse = c.inBuchhaltungUebertragenKasse;
            w.paymentManuallyDocumented = c.paymentManuallyDocumented;
            w.GutschriftstarifVerrechnungsIDs = c.ReferenzTeilnehmerTarif.GutschriftstarifVerrechnungsIDs;
            w.GutschriftsTarifIDs = c.GutschriftsTarifIDs;
            // A credit tariff ID that parses to a positive number replaces Kursnummer with the
            // course number of that tariff's course. Text that does not parse as a single integer,
            // such as "12;15", leaves wert at 0 and Kursnummer unchanged.
            if (!string.IsNullOrEmpty(w.GutschriftsTarifIDs))
            {
                int wert = 0;
                int.TryParse(w.GutschriftsTarifIDs, out wert);
                if (wert > 0)
                {
                    var tarif = dbLookUp.getTarifByID1(wert);
                    if (tarif != null)
                    {
                        if (tarif.GuidIDFromCourse != null)
                            w.Kursnummer = tarif.GuidIDFromCourse.Kursnummer;
                    }
                }
            }
            w.isReceiptCreated = c.isReceiptCreated;
            w.receiptDocID = c.receiptDocID;
            w.lastReceiptCreationDate = c.lastCreatedReceiptDate;
            // The split percentage is cast to decimal for the wrapper.
            w.PercentualTotalAmountValue = (decimal)c.PercentageForAmountSplittUp;
            w.PaymentMethodChoosenByUser = c.PaymentMethodChoosenByUser;
            w.ContractStart = c.ContractStart;
            w.ContractEnd = c.ContractEnd;


            return w;

        }


        /// <summary>
        /// Refreshes an existing wrapper from a cash record without any address lookup or message
        /// boxes. Unlike the full copy, DisplayNameBesteller comes from invoiceReceiver, extras
        /// come from the record's ready-made properties, and VAT lines come from a DataTable. Any
        /// exception raised, including one from decryption, propagates to the caller. The method is
        /// static, so it needs no store instance.
        /// </summary>
        public static cashTermineWrapper updateCashTerminToWrapper(cashTermineWrapper w, tblCashTermine c)
        {
            w.Datensatz = c;
            w.AnzahlZahlungen = c.AnzahlZahlungen;
            w.AnzeigeString = c.AnzeigeString;
            w.Ausfuerungstermin = c.Ausfuehrungstermin;
            w.AutoIDCashTermin = c.AutoIDCashTermin;
            w.BuchungsvermerkLong = c.BuchungsvermerkLong;
            w.Buchungsvermerk2 = c.Buchungsvermerk2;
            w.BuchungsvermerkTarif = c.ReferenzTeilnehmerTarif.Buchungsvermerk;
            w.Barzahlung = c.Barzahlung;

            if (c.Besteller != null)
                w.BestellerTNID = c.Besteller.TNID;
            else w.BestellerTNID = 0;

            w.bezahltAm = c.bezahltAm.Date;
            w.Blz = c.Blz;
            w.CashBetrag = c.CashBetrag;
            w.entwertet = c.entwertet;
            w.ESRCodierZeileKurz = c.ESRCodierZeileKurz;
            w.ESRCodierZeileLang = c.ESRCodierZeileLang;
            w.forDeletion = c.forDeletion;
            w.GroupForGutschrift = c.GroupForGutschrift;
            w.GroupForSummaryInt = c.GroupForSummaryInt;

            w.inBuchhaltungUebertragen = c.inBuchhaltungUebertragen;
            w.IsGutschrift = c.IsGutschrift;
            w.isProcessedCashTermine = c.isProcessedCashTermine;
            w.Konto = c.Konto;
            // The account holder is copied raw first and is replaced below only for anonymised
            // participants.
            w.KontoInhaber = c.KontoInhaber;
            w.IBAN = c.IBANKunde;
            w.BIC = c.BICKunde;
            w.EndToEndReference = c.SEPAUsedEndToEndReference;
            w.SEPAUsedCompanyIBAN = c.SEPAUsedCompanyIBAN;
            w.usedSepaCoreVerfahren = c.usedSEPACore;
            w.isSEPAProcessed = c.isSEPAProcessed;
            w.calculatedPaymentDay = c.calculatedPaymentDay;
            w.SEPAStateAbbuchungAbfolge = c.SEPAStateAbbuchungAbfolge;
            w.isProcessedJournal = c.isProcessedJournal;
            w.Mahnstufe = c.Mahnstufe;
            w.reportNummer = c.reportNumber;
            w.OriginalNetto = c.OriginalNetto;
            w.processedSpecialESR = c.processedSpecialESR;
            w.Rabatt = c.rabattCardClassFromDataTable.Sum(x => x.Value);
            w.RabattText = c.RabattText;
            w.internalNote = c.ReferenzTeilnehmerTarif.InternalNote;
            w.UmsatzsteuerWertWaehrung = c.UmsatzsteuerWertWaehrung;
            w.DisplayNameVeranstalter = c.companyName;
            w.DisplayNameBesteller = c.invoiceReceiver;
            // Applies the same rule as the full copy for anonymised participants, but without
            // exception handling; KontoInhaber is overwritten with its decrypted value.
            if (c.ReferenzTeilnehmerTarif.RefToTeilnehmer.IsMystified && MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile.SonderrechtBuchhaltungMitUeberschriebDesRechtAufVergessens)
            {
                w.Nachname = Crypto.DecryptStringAES(c.ReferenzTeilnehmerTarif.RefToTeilnehmer.Nachname, tblTeilnehmer.cryptPWD);
                w.Vorname = Crypto.DecryptStringAES(c.ReferenzTeilnehmerTarif.RefToTeilnehmer.Vorname, tblTeilnehmer.cryptPWD);
                w.DislplayNameKunde = w.Nachname + ", " + w.Vorname;
                w.KontoInhaber = Crypto.DecryptStringAES(c.KontoInhaber, tblTeilnehmer.cryptPWD);
            }
            if (c.Applicant != null)
            {
                w.ApplicantName = c.Applicant.DisplayName;
                w.ApplicantTNID = c.Applicant.TNID;
            }
            w.getGebuchteKursExtras = c.getGebuchteKursExtras;
            w.gebuchtTarifExtras = c.getGebuchteTarifExtras;
            w.ProcessIDCashTermine = c.ProcessIDCashTermine;
            w.Zahungsmethode = c.Zahlart;
            w.MahngebührGesamt = c.MahngebuerGesamt;
            w.RueckLAstschriftVerarbeiten = c.RuecklastschriftVerbuchen;
            w.KontonummerKontoabgleich = c.KontonummerBankabgleich;
            w.UrsprungsIDRechnung = c.UrsprungsrechungsID;
            w.CreatorCashTermin = c.CreatorCashTermin;
            w.dateCreateCashTermine = c.dateCreateCashTermine;
            if (!String.IsNullOrEmpty(c.UrsprungsIDMahnung))
                w.UrsprungsIDMahnung = Convert.ToInt32(c.UrsprungsIDMahnung);
            else w.UrsprungsIDMahnung = 0;

            // payedAmount is corrected after the VAT loop when the payment list turns out to be
            // empty.
            var payedList = c.getPaymentAmountStatusList(c.paymentAmountStatus);
            w.payedAmount = payedList.totalPayedAmount;

            // In each VAT row, the rate, VAT and net texts have commas turned into dots and are
            // parsed with the invariant culture, so "12,50" yields 12.50. A non-numeric amount
            // makes Convert.ToDecimal throw.
            DataTable dtUSTDetails = c.getUmsatzsteuerDetailBetraegeFromString();
            foreach (DataRow dr in dtUSTDetails.Rows)
            {
                string ustwert = dr["UST"].ToString().Replace(",", ".");
                string ustBetrag = dr["USTBetrag"].ToString().Replace(",", ".");

                // The rate passes through Helpers.getValidUST before bucketing, and the switch
                // compares its string form.
                string ust = Helpers.getValidUST(ustwert).ToString();

                string nettowert = dr["NettoBetrag"].ToString().Replace(",", ".");
                var _Netto = Convert.ToDecimal(nettowert, CultureInfo.InvariantCulture);
                var _UST = Convert.ToDecimal(ustBetrag, CultureInfo.InvariantCulture);
                // Rates "6.7", "6,7", "6.1" and "6,1" go into the 7 bucket along with "7". There
                // is no default, so any other rate is dropped, and a second row for the same
                // bucket overwrites the first.
                switch (ust)
                {
                    case "0":
                        w.UST0 = _UST;
                        w.Netto0 = _Netto;

                        break;
                    case "6.7":
                    case "6,7":
                    case "6.1":
                    case "6,1":
                        w.UST7 = _UST;
                        w.Netto7 = _Netto;
                        break;


                    case "7":
                        w.UST7 = _UST;
                        w.Netto7 = _Netto;
                        break;
                    case "8":
                        w.UST8 = _UST;
                        w.Netto8 = _Netto;
                        break;
                    case "19":
                        w.UST19 = _UST;
                        w.Netto19 = _Netto;
                        break;

                }
            }

            // Applies the same paid-amount rule as the full copy: with no payment entries, a
            // processed record counts its full CashBetrag as paid.
            if (payedList.Data.Count > 0)
                w.hasPaymentAmountItems = true;
            else
            {
                w.hasPaymentAmountItems = false;
                if (c.isProcessedCashTermine)
                    w.payedAmount = c.CashBetrag;

            }

            w.SEPAMandatsdatum = c.contractAndSepaConfirmedDate;
            w.SEPAMandatsreferenz = c.SEPAMandatsReference;
            w.inBuchhaltungUebertragenKasse = c.inBuchhaltungUebertragenKasse;
            w.GutschriftstarifVerrechnungsIDs = c.ReferenzTeilnehmerTarif.GutschriftstarifVerrechnungsIDs;
            w.GutschriftsTarifIDs = c.GutschriftsTarifIDs;
            // Applies the same credit-tariff rule as the full copy, resolved through
            // dbLookUp.getTarifByID.
            if (!string.IsNullOrEmpty(w.GutschriftsTarifIDs))
            {
                int wert = 0;
                int.TryParse(w.GutschriftsTarifIDs, out wert);
                if (wert > 0)
                {
                    var tarif = dbLookUp.getTarifByID(wert);
                    if (tarif != null)
                    {
                        if (tarif.GuidIDFromCourse != null)
                            w.Kursnummer = tarif.GuidIDFromCourse.Kursnummer;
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
}
