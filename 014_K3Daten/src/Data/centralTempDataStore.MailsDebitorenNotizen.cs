/*
 * Fills cached lookups from XPO queries and builds billing records for course staff. The contact
 * and email loaders query tblContactDetails by method name and keep the first trimmed value per
 * participant, either in the instance's mailingList or in a list held by a global collector. The
 * email loaders add a value only after it passes validation, and some of them can list rejected
 * addresses in a Yes/No dialog and a text file. loadDebitoren and the loadNotizen overloads
 * refresh DebitorenDictionary, the notes collection and its count. copyAbrechnungsWrapper copies a
 * course participant entry into a wrapper, picks an hourly rate from creditor and course pool data
 * plus a location surcharge, and, when per-participant pay is on, scales the rate by each
 * participant's net payment against the course gross price.
 */
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using MITETOR.classes;
using KursOrganizer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {
        /// <summary>
        /// Refills the list of the GlobalContactDetailsCollectorList entry whose
        /// CollectionNameOfEmailIdentifier matches the given name, using rows of that methodName
        /// read through the default session. An entry with that name must already exist; otherwise
        /// allItems is null and Clear throws a NullReferenceException. The window parameter is not
        /// read.
        /// </summary>
        public void loadContactDetailsToCollection(IWin32Window window, string contactDetialsMethodName)
        {
            var allItems = GlobalContactDetailsCollectorList.internalList.Where(c => c.CollectionNameOfEmailIdentifier == contactDetialsMethodName).Select(c => c.mailingList).FirstOrDefault();
            // The list is cleared first, so afterwards it holds only what the current query
            // returns.
            allItems.Clear();
            XPQuery<tblContactDetails> qe = new XPQuery<tblContactDetails>(DevExpress.Xpo.XpoDefault.Session);
            // Rows with null or empty itemContent never reach the list; all other contents are
            // taken without any format check.
            var queryResult = from c in qe where c.methodName == contactDetialsMethodName && !string.IsNullOrEmpty(c.itemContent) select c;
            foreach (var anInfo in queryResult)
            {
                // Keeps one value per participant: if a participant has several rows for this
                // method, the first row returned wins and later rows are ignored rather than
                // causing a duplicate-key error.
                if (!allItems.ContainsKey(anInfo.RefTotblTeilnehmerCD))
                    allItems.Add(anInfo.RefTotblTeilnehmerCD, anInfo.itemContent.Trim());
            }
        }

        /// <summary>
        /// Passes null as the owner window for any message boxes.
        /// </summary>
        public void loadMailsForDifferentEMailMethodNames() => loadMailsForDifferentEMailMethodNames(null);

        /// <summary>
        /// Reads the configured method names into eMailMethodames, then loads the addresses for
        /// each name into its own global collector. Any code that reads GlobalEMailCollectorList
        /// entries needs this to have run first.
        /// </summary>
        public void loadMailsForDifferentEMailMethodNames(IWin32Window window)
        {
            loadEMailMethodNamesFromConfig();
            foreach (var aMethode in eMailMethodames)
            {
                var allEMail = GlobalEMailCollectorList.allEMailsList.Where(c => c.CollectionNameOfEmailIdentifier == aMethode).Select(c => c.mailingList).FirstOrDefault();
                // Registers a collector for a name that has none, because the two-argument
                // loadMails looks the entry up by name and clears it.
                if (allEMail == null)
                {
                    GlobalEMailCollector helper = new GlobalEMailCollector();
                    helper.CollectionNameOfEmailIdentifier = aMethode;
                    GlobalEMailCollectorList.allEMailsList.Add(helper);
                }
                // Each method name gets its own validation pass, so several dialogs can appear in
                // a row.
                this.loadMails(window, aMethode);
            }

        }
        /// <summary>
        /// Passes null as the owner window for the confirmation message.
        /// </summary>
        public void loadMails(string eMailMethodName, bool withDefinedStandardMethod) => loadMails(null, eMailMethodName, withDefinedStandardMethod);

        /// <summary>
        /// Fills the instance's mailingList, not a global collector, from rows of one methodName.
        /// The withDefinedStandardMethod flag is not read. Valid addresses are stored, and failing
        /// ones are listed by participant DisplayName and ZusatzID.
        /// </summary>
        public void loadMails(IWin32Window window, string eMailMethodName, bool withDefinedStandardMethod)
        {
            mailingList.Clear();
            List<string> invalidMailList = new List<string>();
            XPQuery<tblContactDetails> qe = new XPQuery<tblContactDetails>(DevExpress.Xpo.XpoDefault.Session);
            var queryResult = from c in qe where c.methodName == eMailMethodName select c;
            foreach (var anInfo in queryResult)
            {
                if (!string.IsNullOrEmpty(anInfo.itemContent) && anInfo.itemContent.Length > 5)
                {
                    // Any exception from the validator or from reading the participant reference
                    // is swallowed. That row is then neither added nor reported, and the loop
                    // continues.
                    try
                    {
                        // The content is trimmed before it is validated and before it is stored,
                        // so surrounding spaces do not cause a rejection.
                        var hok = Validator.EmailIsValid(anInfo.itemContent.Trim());
                        if (hok)
                        {
                            // The first valid address per participant is kept; later valid
                            // addresses for the same participant are ignored.
                            if (!mailingList.ContainsKey(anInfo.RefTotblTeilnehmerCD))
                                mailingList.Add(anInfo.RefTotblTeilnehmerCD, anInfo.itemContent.Trim());
                        }
                        else
                        {
                            invalidMailList.Add(String.Format("{0} - KDNR: {1}", anInfo.RefTotblTeilnehmerCD.DisplayName, anInfo.RefTotblTeilnehmerCD.ZusatzID));
                        }

                    }
                    catch { }
                }
            }

            // The report appears only when at least one address failed and the
            // useEmailValidationCheckOnStartup setting is on. Otherwise the collected rejects are
            // discarded when the method returns.
            if (invalidMailList.Count > 0 && MITETOR.classes.publicProperties.Instance().PropertiesClass.useEmailValidationCheckOnStartup)
            {
                // Builds a heading followed by one line per rejected entry; the same text is both
                // shown and saved.
                string resulting = "Bitte kontrollieren Sie bei folgenden Adressbucheinträgen die eMail Adresse - möchten Sie die Ergebnisse speichern?" + Environment.NewLine;
                foreach (var aValue in invalidMailList)
                    resulting += aValue + Environment.NewLine;

                // This question box is shown without an owner; only the confirmation after saving
                // uses window.
                if (XtraMessageBox.Show(resulting, "FRAGE", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // WriteAllText replaces any earlier file with the same name, and it throws if
                    // the documents folder under Application.StartupPath does not exist.
                    System.IO.File.WriteAllText(System.IO.Path.Combine(Application.StartupPath, @"documents\invalideEmailAdressen.txt"), resulting);
                    XtraMessageBox.Show(window, "Die Datei wurde im documents Ordner Ihrer Anwendung gespeichert");
                }

            }


        }

        /// <summary>
        /// Uses the same filtering, validation and reporting as the three-argument overload, but
        /// writes into the global collector's list for this name. The collector must already be
        /// registered, as loadMailsForDifferentEMailMethodNames ensures; otherwise allEMail is
        /// null.
        /// </summary>
        public void loadMails(IWin32Window window, string eMailMethodName)
        {
            var allEMail = GlobalEMailCollectorList.allEMailsList.Where(c => c.CollectionNameOfEmailIdentifier == eMailMethodName).Select(c => c.mailingList).FirstOrDefault();
            // Clearing the list first drops addresses from an earlier load that no longer exist in
            // the database.
            allEMail.Clear();
            List<string> invalidMailList = new List<string>();
            XPQuery<tblContactDetails> qe = new XPQuery<tblContactDetails>(DevExpress.Xpo.XpoDefault.Session);
            var queryResult = from c in qe where c.methodName == eMailMethodName select c;
            foreach (var anInfo in queryResult)
            {
                if (!string.IsNullOrEmpty(anInfo.itemContent) && anInfo.itemContent.Length > 5)
                {
                    try
                    {
                        var hok = Validator.EmailIsValid(anInfo.itemContent.Trim());
                        if (hok)
                        {
                            // The first valid address per participant wins, as in the overload
                            // above.
                            if (!allEMail.ContainsKey(anInfo.RefTotblTeilnehmerCD))
                                allEMail.Add(anInfo.RefTotblTeilnehmerCD, anInfo.itemContent.Trim());
                        }
                        else
                        {
                            invalidMailList.Add(String.Format("{0} - KDNR: {1}", anInfo.RefTotblTeilnehmerCD.DisplayName, anInfo.RefTotblTeilnehmerCD.ZusatzID));
                        }

                    }
                    catch { }
                }
            }

            // The report works like the one above, so running
            // loadMailsForDifferentEMailMethodNames can produce one report per method name.
            if (invalidMailList.Count > 0 && MITETOR.classes.publicProperties.Instance().PropertiesClass.useEmailValidationCheckOnStartup)
            {
                string resulting = "Bitte kontrollieren Sie bei folgenden Adressbucheinträgen die eMail Adresse - möchten Sie die Ergebnisse speichern?" + Environment.NewLine;
                foreach (var aValue in invalidMailList)
                    resulting += aValue + Environment.NewLine;

                if (XtraMessageBox.Show(resulting, "FRAGE", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    System.IO.File.WriteAllText(System.IO.Path.Combine(Application.StartupPath, @"documents\invalideEmailAdressen.txt"), resulting);
                    XtraMessageBox.Show(window, "Die Datei wurde im documents Ordner Ihrer Anwendung gespeichert");
                }

            }


        }
        /// <summary>
        /// Fills mailingList from rows whose methodName appears in vergleichsListeEmails, read
        /// through the given session, so several method names are merged into one list. If a
        /// participant has valid addresses under more than one name, the row returned first wins.
        /// Rejected entries are collected, but no dialog or file follows.
        /// </summary>
        public void loadMails(Session session)
        {
            mailingList.Clear();
            List<string> invalidMailList = new List<string>();
            XPQuery<tblContactDetails> qe = new XPQuery<tblContactDetails>(session);
            // The query reads vergleichsListeEmails when it is enumerated in the loop below, not
            // when this line runs.
            var queryResult = from c in qe where globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName) select c;
            foreach (var anInfo in queryResult)
            {
                if (!string.IsNullOrEmpty(anInfo.itemContent) && anInfo.itemContent.Length > 5)
                {
                    try
                    {
                        // The validation and the skipping of contents of 5 chars or fewer work as
                        // in the other email loaders.
                        var hok = Validator.EmailIsValid(anInfo.itemContent.Trim());
                        if (hok)
                        {
                            if (!mailingList.ContainsKey(anInfo.RefTotblTeilnehmerCD))
                                mailingList.Add(anInfo.RefTotblTeilnehmerCD, anInfo.itemContent.Trim());
                        }
                        else
                        {
                            invalidMailList.Add(String.Format("{0} - KDNR: {1}", anInfo.RefTotblTeilnehmerCD.DisplayName, anInfo.RefTotblTeilnehmerCD.ZusatzID));
                        }

                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Rebuilds DebitorenDictionary from rows with a non-empty Debitorennummer1, keyed by
        /// RefTotblTeilnehmerDeKr. If a participant has several such rows, the first one returned
        /// is kept.
        /// </summary>
        public void loadDebitoren(Session session)
        {
            DebitorenDictionary.Clear();
            List<string> invalidMailList = new List<string>();
            XPQuery<tblDebitorenKreditorenManagement> qe = new XPQuery<tblDebitorenKreditorenManagement>(session);
            var queryResult = from c in qe where !string.IsNullOrEmpty(c.Debitorennummer1) select c;
            foreach (var anInfo in queryResult)
            {
                // Any exception while adding a row is swallowed, so that row is skipped and the
                // remaining rows still load.
                try
                {

                    if (!DebitorenDictionary.ContainsKey(anInfo.RefTotblTeilnehmerDeKr))
                        DebitorenDictionary.Add(anInfo.RefTotblTeilnehmerDeKr, anInfo.Debitorennummer1);
                }
                catch { }
            }
        }

        /// <summary>
        /// Exposes the notes collection that the loadNotizen overloads create or reload. Assigning
        /// a new collection replaces it without loading it and without updating anzNotizen.
        /// </summary>
        public XPCollection<tblNotizen> xpNotizen
        {
            get
            {
                try
                {
                    return _xpNotizen;
                }
                catch
                {
                    _xpNotizen.Reload();
                    return _xpNotizen;
                }
            }
            set
            {
                _xpNotizen = value;
            }
        }
        /// <summary>
        /// On the first call, creates the collection on the default session and loads it. Later
        /// calls Reload it, so notes added or removed in the database since then show up. Both
        /// paths end by storing the count.
        /// </summary>
        public void loadNotizen()
        {
            if (_xpNotizen == null)
            {
                _xpNotizen = new XPCollection<tblNotizen>(XpoDefault.Session);
                _xpNotizen.Load();
            }
            else 
                _xpNotizen.Reload();

            try
            {
                // If reading Count throws, anzNotizen keeps its previous value.
                anzNotizen = _xpNotizen.Count;
            }
            catch { }
        }

        /// <summary>
        /// Creates the collection on the given session only when none exists yet; an existing
        /// collection is neither reloaded nor moved to the new session.
        /// </summary>
        public void loadNotizen(Session session)
        {
            if (_xpNotizen == null)
            {
                _xpNotizen = new XPCollection<tblNotizen>(session);
            }
            

            try
            {
                // The count is taken from whichever collection is held at this point, which may be
                // one created earlier on another session.
                anzNotizen = _xpNotizen.Count;
            }
            catch { }
        }

        /// <summary>
        /// Writes into the wrapper passed in as a and returns that same instance. Creditor rates
        /// are looked up in dictKreditoren by the participant's TNID, and course rates in
        /// dictKurspool by the course pool's IDKursPool. Without either entry, the matching rates
        /// are 0.
        /// </summary>
        public abrechnungsWrapper copyAbrechnungsWrapper(abrechnungsWrapper a, tblNMKurseTeilnehmer eintrag, Dictionary<int, tblKursPool> dictKurspool, Dictionary<int, tblDebitorenKreditorenManagement> dictKreditoren)
        {
            // This is a deferred query over cashWrapperList filtered by the course GUID string. It
            // is enumerated in the loops further down, so it reflects cashWrapperList at that
            // time.
            var cashbetrag = cashWrapperList.Where(c => c.GuidIDKurs == eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString());
            XPQuery<tblKursTimelineMainEntry> xp = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
            // The gross price comes from the timeline main entry with the same GuidKursID, or is 0
            // when there is none. It is the divisor in the payment-share calculation below.
            var timelineEntry = (from c in xp where c.GuidKursID == eintrag.GuidIDKurs select c).FirstOrDefault();
            decimal bruttoPreis;
            if (timelineEntry != null)
                bruttoPreis = timelineEntry.BruttoPreis;
            else
                bruttoPreis = 0;
            a.Datensatz = eintrag;
            a.Abrechnungsnummer = eintrag.AbrechnungsID;
            a.Anwesend = eintrag.Anwesend;
            a.DatensatzNMKursTeilnehmer = eintrag.AutoIDNMKursTeilnehmer;
            a.DisplayName = eintrag.RefIDtblTeilnehmer.DisplayName;
            // This value is provisional: the check on AbrechnungsbetragKursleiter further down
            // assigns genutzerBetrag again in both of its branches.
            a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
            a.genutzerGesamtBetrag = eintrag.AbrechnungsbetragKursleiter + eintrag.AbrechnungsBetragKursleiterZuschlag;
            a.inAbrechnungEingetragen = eintrag.InAbrechnungEingetragen;
            a.isAssistent = eintrag.Assistent;
            // Only an absence reason longer than 2 characters marks a sick day. For example, "ab"
            // gives false and "abc" gives true.
            if (!String.IsNullOrEmpty(eintrag.AbwesenheitsGrund) && eintrag.AbwesenheitsGrund.Length > 2)
                a.isKrankheitstag = true;
            else
                a.isKrankheitstag = false;
            a.isTeamleiter = eintrag.Teamleiter;
            a.KrankheitsText = eintrag.AbwesenheitsGrund;
            a.Kursname = eintrag.RefIDtblKursTimeline.DisplayedKursName;
            a.Kursnummer = eintrag.RefIDtblKursTimeline.Kursnummer;
            a.Nachname = eintrag.RefIDtblTeilnehmer.Nachname;
            a.StartTime = eintrag.RefIDtblKursTimeline.StartTime;
            a.kursStatus = eintrag.RefIDtblKursTimeline.Status;
            bool usesKursTemplate = false;
            bool usesLeaderOverride = false;
            bool takesNoPayment = false;
            // Copies the creditor's own rates. provisionsBetrag is HonorarKalkulation minus
            // TeamleaderHonorarJeStunde; for example, 50 - 35 gives 15. Without a creditor record,
            // all three flags stay false.
            if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID))
            {
                a.StundensatzAssistent = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].AssistentenHonorarJeStunde;
                a.StundensatzTeamleiter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
                a.provisionsBetrag = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].HonorarKalkulation - dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
                usesKursTemplate = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeReduziertenHonorarbetragAusKursPool;
                usesLeaderOverride = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].UseOverrideRuleCourseLeaderPament;
                takesNoPayment = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeKeineHonorarAbrechnung;
            }
            else
            {
                a.StundensatzTeamleiter = 0;
                a.StundensatzAssistent = 0;
                a.provisionsBetrag = 0;
            }

            // The course pool's assistant rate is always used. The creditor's
            // nutzeReduziertenHonorarbetragAusKursPool flag chooses between the reduced and the
            // normal team leader rate.
            if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool))
            {
                a.StundensatzAssistentVonKursGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AssistentenHonorarJeStunde;
                if (usesKursTemplate)
                    a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleiterHonorarJeStundeReduziert;
                else
                    a.StundensatzTeamleiterVonKrusGrundlagen = dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].TeamleaderHonorarJeStunde;

                bool takesNoPayMentFromKursTemplate = false;

                // When the creditor's nutzeKeineHonorarAbrechnung flag is set, the course team
                // leader rate is zeroed, so in the comparison below only the creditor's own rate
                // can apply.
                if (dictKreditoren.ContainsKey(eintrag.RefIDtblTeilnehmer.TNID))
                {
                    takesNoPayMentFromKursTemplate = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].nutzeKeineHonorarAbrechnung;
                    if (takesNoPayMentFromKursTemplate)
                    {
                        a.StundensatzTeamleiterVonKrusGrundlagen = 0;
                    }
                }
            }
            else
            {
                a.StundensatzTeamleiterVonKrusGrundlagen = 0;
                a.StundensatzAssistentVonKursGrundlagen = 0;
            }

            // usesLeaderOverride can only be true when a creditor record was found above, so the
            // indexer finds the key.
            if (usesLeaderOverride && !takesNoPayment)
            {
                a.StundensatzTeamleiter = dictKreditoren[eintrag.RefIDtblTeilnehmer.TNID].TeamleaderHonorarJeStunde;
            }

            decimal genAssistent = 0;
            decimal genTeamleiter = 0;

            // Location surcharge: the course pool's AbweichendeHonorareJeLocation is passed to
            // AbweichenderBetragJeLocation, and the first ClientConfiguration entry whose locID
            // matches the course room's location supplies BetragAssistent and BetragKL. Both
            // surcharges stay 0 if nothing matches.
            if (dictKurspool.ContainsKey(eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool))
            {
                var abweichenderBetrag = KursOrganizer.globaleWerteZentral.Instance().AbweichenderBetragJeLocation(dictKurspool[eintrag.RefIDtblKursTimeline.KursIDReftblKursPool.IDKursPool].AbweichendeHonorareJeLocation);
                var abweichenderBetragLocations = abweichenderBetrag.ClientConfiguration.Where(c => c.locID == eintrag.RefIDtblKursTimeline.KursRaumID.IDtblStandortDetails);
                if (abweichenderBetragLocations.Count() > 0)
                {
                    var standortWert = abweichenderBetragLocations.FirstOrDefault();
                    genAssistent = standortWert.BetragAssistent;
                    genTeamleiter = standortWert.BetragKL;
                }
            }

            a.TNIDTeilnehmer = eintrag.RefIDtblTeilnehmer.TNID;
            a.Vorname = eintrag.RefIDtblTeilnehmer.Vorname;
            a.GuidIDKurs = eintrag.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString();
            // With no fixed amount (0), the higher of the creditor rate and the course rate is
            // used, plus the surcharge, and a tie goes to the course rate. For example, team
            // leader 35 against course 30 gives 35 + genTeamleiter and KursleiterAkte, while 30
            // against 30 gives the course rate and KursleiterKurs. A fixed amount is used as it
            // is, with no surcharge, and Abrechungssatz is left unchanged.
            if (eintrag.AbrechnungsbetragKursleiter == 0)
            {
                if (eintrag.Teamleiter)
                {
                    if (a.StundensatzTeamleiter > a.StundensatzTeamleiterVonKrusGrundlagen)
                    {
                        a.genutzerBetrag = a.StundensatzTeamleiter + genTeamleiter;
                        a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterAkte;
                    }
                    else
                    {
                        a.genutzerBetrag = a.StundensatzTeamleiterVonKrusGrundlagen + genTeamleiter;
                        a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.KursleiterKurs;
                    }
                }
                else
                {
                    if (a.StundensatzAssistent > a.StundensatzAssistentVonKursGrundlagen)
                    {
                        a.genutzerBetrag = a.StundensatzAssistent + genAssistent;
                        a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.AssistentAkte;
                    }
                    else
                    {
                        a.genutzerBetrag = a.StundensatzAssistentVonKursGrundlagen + genAssistent;
                        a.Abrechungssatz = abrechnungsWrapper.AbrechungsBetrag.AssistentKurs;
                    }
                }
            }
            else
                a.genutzerBetrag = eintrag.AbrechnungsbetragKursleiter;
            // In per-participant mode, the rate chosen above becomes the amount per paying
            // participant, and the final amount depends on how many participants attended and what
            // they paid.
            if (nutzeTrainerHonorarJeTeilnehmer)
            {
                // Any exception in this block reaches the caller, so no fee is returned that was
                // only partly worked out.
                try
                {
                    // In this block the load entry is only checked for null, and only in the
                    // branch without a quota.
                    auslastungsWrapper auslastungsWrapperItem = this.AuslastungsList.Where(x => x.AutoIDKursdates == eintrag.RefIDtblKursTimeline.AutoIDKursDates).FirstOrDefault();
                    // Reloads the timeline entry from the database so that countParticipants and
                    // countNachholer are current before they are added up.
                    DevExpress.Xpo.XpoDefault.Session.Reload(eintrag.RefIDtblKursTimeline);
                    int wertTeilnehmer = eintrag.RefIDtblKursTimeline.countParticipants + eintrag.RefIDtblKursTimeline.countNachholer;

                    // In quota mode without a leader override, no participants or fewer than
                    // minParticipantsNeededForThisCourse result in an amount of 0. With the
                    // override, the flat team leader rate is paid.
                    if (kursleiterAbrechnungMitQuote)
                    {
                        if (!usesLeaderOverride)
                        {
                            if (wertTeilnehmer > 0)
                            {
                                a.AnzahlValiderTeilnehmer = wertTeilnehmer;
                                // For example, with a minimum of 4 and 3 counted, the amount
                                // becomes 0 and the reason text is set.
                                if (eintrag.RefIDtblKursTimeline.minParticipantsNeededForThisCourse > wertTeilnehmer)
                                {
                                    a.genutzerBetrag = 0;
                                    a.KrankheitsText = "zu wenig Teilnehmer";
                                }
                                else
                                {
                                    //wenn keine direkte Berechnungsbasis hinterlegt ist, Berechnung bei Kursleiter
                                    if (eintrag.AbrechnungsbetragKursleiter == 0)
                                    {
                                        //bei Rechnung mit total discount Überarbeitung der Gesamtbetrags Logik - Berücksichtigung Bruttopreis
                                        XPQuery<tblNMKurseTeilnehmer> results = new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session);
                                        // Selects the rows marked as participants for the same
                                        // course GUID and the same timeline entry.
                                        var qResults = from c in results where c.GuidIDKurs == eintrag.GuidIDKurs && c.Teilnehmer == true && c.RefIDtblKursTimeline == eintrag.RefIDtblKursTimeline select c;
                                        decimal allValues = 0;

                                        foreach (var einzelDaten in qResults)
                                        {
                                            // Net cash per person: payments add and credit notes
                                            // (IsGutschrift) subtract. For example, 100 paid and
                                            // 20 credited gives 80.
                                            var perPersonCash = cashbetrag.Where(c => c.TNID == einzelDaten.RefIDtblTeilnehmer.TNID);
                                            decimal actPersonCash = 0;
                                            foreach (var cBetrag in perPersonCash)
                                            {
                                                if (!cBetrag.IsGutschrift)
                                                    actPersonCash = actPersonCash + cBetrag.CashBetrag;
                                                else
                                                    actPersonCash = actPersonCash - cBetrag.CashBetrag;

                                            }
                                            // Participants with no cash record at all are skipped
                                            // and add nothing.
                                            if (perPersonCash.Count() == 0)
                                                continue;
                                            // The rate is scaled by the share of the gross price
                                            // paid. With a rate of 10 and a gross price of 100,
                                            // payments of 100, 80 and 50 give 10 + 8 + 5 = 23. If
                                            // the gross price is 0 and the net cash is negative,
                                            // the division throws, the error is swallowed, and
                                            // that participant adds nothing.
                                            if (bruttoPreis > actPersonCash)
                                            {
                                                try
                                                {
                                                    decimal weitererBetrag = actPersonCash / bruttoPreis;
                                                    allValues = allValues + a.genutzerBetrag * weitererBetrag;
                                                }
                                                catch { }
                                            }
                                            else
                                            {
                                                allValues = allValues + a.genutzerBetrag;
                                            }
                                        }
                                        // The loop uses the unscaled rate throughout, because
                                        // genutzerBetrag is replaced by the total only after the
                                        // loop.
                                        a.genutzerBetrag = allValues;

                                    }
                                }
                            }
                            else
                                a.genutzerBetrag = 0;
                        }
                        else
                        {
                            a.AnzahlValiderTeilnehmer = wertTeilnehmer;
                            // The override ignores both the minimum participant count and the
                            // payment scaling.
                            a.genutzerBetrag = a.StundensatzTeamleiter;
                        }
                    }
                    else
                    {
                        // Without a quota there is no minimum check; the only requirement is an
                        // AuslastungsList entry with a matching AutoIDKursdates, and without one
                        // the amount is 0.
                        if (auslastungsWrapperItem != null)
                        {
                            a.AnzahlValiderTeilnehmer = wertTeilnehmer;
                            //wenn keine direkte Berechnungsbasis hinterlegt ist, Berechnung bei Kursleiter
                            if (eintrag.AbrechnungsbetragKursleiter == 0)
                            {
                                //bei Rechnung mit total discount Überarbeitung der Gesamtbetrags Logik - Berücksichtigung Bruttopreis
                                XPQuery<tblNMKurseTeilnehmer> results = new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session);
                                // Uses the same net-cash scaling as the quota branch, with the
                                // same handling of a missing cash record and of a zero gross
                                // price.
                                var qResults = from c in results where c.GuidIDKurs == eintrag.GuidIDKurs && c.Teilnehmer == true && c.RefIDtblKursTimeline == eintrag.RefIDtblKursTimeline select c;
                                decimal allValues = 0;

                                foreach (var einzelDaten in qResults)
                                {
                                    var perPersonCash = cashbetrag.Where(c => c.TNID == einzelDaten.RefIDtblTeilnehmer.TNID);
                                    decimal actPersonCash = 0;
                                    foreach (var cBetrag in perPersonCash)
                                    {
                                        if (!cBetrag.IsGutschrift)
                                            actPersonCash = actPersonCash + cBetrag.CashBetrag;
                                        else
                                            actPersonCash = actPersonCash - cBetrag.CashBetrag;

                                    }
                                    if (perPersonCash.Count() == 0)
                                        continue;
                                    if (bruttoPreis > actPersonCash)
                                    {
                                        try
                                        {
                                            decimal weitererBetrag = actPersonCash / bruttoPreis;
                                            allValues = allValues + a.genutzerBetrag * weitererBetrag;
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        allValues = allValues + a.genutzerBetrag;
                                    }
                                }
                                a.genutzerBetrag = allValues;

                            }
                        }
                        else
                            a.genutzerBetrag = 0;
                    }

                    
                }
                catch { throw; }

            }
            



            // Returns the same wrapper that was passed in, now filled.
            return a;
        }
    }
}
