/*
 * Builds the in-memory lists that the screens bind to: payment-term wrappers, attendance wrappers,
 * a postcode map, an e-mail map and contact-type name lists. The payment-term loaders share
 * _xpCashTermine, cashWrapperList, anzCashTermine and xpNotizen. loadCashTermine does the first
 * full build. loadTarifAssociatedCashTermine and loadAdditionalCashTermine then add only wrappers
 * whose AutoIDCashTermin is not yet listed, and they re-apply the note and dunning flags. The
 * lookups in this file read xpNotizen but loadCashTermine is the only one that calls loadNotizen,
 * so the others rely on an earlier call having filled it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.XtraSplashScreen;
using MITETOR.classes;
using KursOrganizer;
using System.IO;
using System.Linq;


namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {
        /// <summary>
        /// Recreates _xpCashTermine on the given session and sets anzCashTermine to the highest
        /// AutoIDCashTermin, or 0 if there are none. It then adds a wrapper for each term not yet
        /// in cashWrapperList, and finally marks each wrapper with its note state, dunning flag and
        /// credit-note course data. List-change events are off during the whole build, so bound
        /// controls get no notification for each single item.
        /// </summary>
        public void loadCashTermine(Session session)
        {
            IEnumerable<tblCashTermine> liste = null;

            if (_xpCashTermine == null)
                _xpCashTermine = new XPCollection<tblCashTermine>(session);
            else
                _xpCashTermine = new XPCollection<tblCashTermine>(session);

            if (_xpCashTermine.Count > 0)
                anzCashTermine = _xpCashTermine.Max(x => x.AutoIDCashTermin);
            else
                anzCashTermine = 0;

            // All document IDs and dates are read into memory once, so matching a term to its
            // document below does not need a database query for each term.
            var erzeugteDokumente = new XPQuery<centralGeneratedDocuments>(session).Select(c => new { id = c.centralStorageID, date = c.docDate }).AsEnumerable().ToList();

            cashWrapperList.RaiseListChangedEvents = false;

            liste = _xpCashTermine.Select(c => c).ToList().ToArray();
            foreach (tblCashTermine item in liste)
            {
                // Takes the date of the first document whose centralStorageID equals the term's
                // docID, or the default value when no document matches.
                var doc = erzeugteDokumente.Where(c => c.id == item.docID).Select(c => c.date).FirstOrDefault();

                cashTermineWrapper neuCashWrapper = new cashTermineWrapper();
                
                // Wrappers already in the list are left as they are, so calling this again does
                // not duplicate entries.
                var vorhandenWrapper = cashWrapperList.Where(c11 => c11.AutoIDCashTermin == item.AutoIDCashTermin).FirstOrDefault();

                if (vorhandenWrapper == null)
                {
                    if (nutzePersonalAbrechnungsdaten == true)
                    {
                        copyCashTerminToWrapper(neuCashWrapper, item, doc);

                        cashWrapperList.Add(neuCashWrapper);
                    }
                    else
                    {
                        // When personal billing data is not in use, terms whose tariff has
                        // isPersonalabrechnung set get no wrapper.
                        if (item.ReferenzTeilnehmerTarif.RefIDToTarif.isPersonalabrechnung == false)
                        {
                            copyCashTerminToWrapper(neuCashWrapper, item, doc);
                            cashWrapperList.Add(neuCashWrapper);
                        }
                    }
                }
            }


            // Refreshes xpNotizen before the loop below reads the invoice notes from it.
            loadNotizen(session);

            foreach (cashTermineWrapper item2 in this.cashWrapperList)
            {
                // Only notes with source Rechnung that belong to this term's AutoIDCashTermin are
                // used. Hinweis becomes 2 if the chosen note is done and 1 if it is open, and
                // stays unchanged if there is no note.
                var foundRepetitions = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Rechnung && c.datensatzID == item2.AutoIDCashTermin).OrderBy(c=>c.datensatzID).LastOrDefault();
                if (foundRepetitions!= null)
                {
                    if (foundRepetitions.notizErledigt)
                    {
                        item2.Hinweis = 2;
                    }
                    else
                        item2.Hinweis = 1;
                }

                // A wrapper is in dunning if any wrapper in the same GroupForSummaryInt has
                // Mahnstufe above 0. That includes the wrapper itself, so a group with one
                // reminder at level 1 flags every member.
                int mahndIdentifikation = this.cashWrapperList.Where(c => c.GroupForSummaryInt == item2.GroupForSummaryInt && c.Mahnstufe > 0).Count();

                if (mahndIdentifikation > 0)
                {
                    item2.imMahnverfahren = true;
                }

                // GutschriftstarifVerrechnungsIDs is compared as text with the other wrapper's ID.
                // For example, "57" matches the wrapper whose AutoIDCashTermin is 57, and that
                // wrapper's course number and name are copied here.
                if (!String.IsNullOrEmpty(item2.GutschriftstarifVerrechnungsIDs))
                {
                    var gutschriftKnoten = this.cashWrapperList.Where(c => c.AutoIDCashTermin.ToString() == item2.GutschriftstarifVerrechnungsIDs).FirstOrDefault();
                    if (gutschriftKnoten != null)
                    {
                        item2.Kursnummer = gutschriftKnoten.Kursnummer;
                        item2.KursBezeichung = gutschriftKnoten.KursBezeichung;
                    }
                }
            }

            cashWrapperList.RaiseListChangedEvents = true;
        }
        /// <summary>
        /// Indexes the wrappers from the list returned by Instance() by AutoIDCashTermin. When an
        /// ID appears twice, the first wrapper is kept. The index is then passed to the overload
        /// below.
        /// </summary>
        public void loadTarifAssociatedCashTermine(tblTarifeTeilnehmer tarifeTeilnehmer)
        {
            Dictionary<int, cashTermineWrapper> dCWL = new Dictionary<int, cashTermineWrapper>();

            foreach (cashTermineWrapper item in Instance().cashWrapperList)
            {
                if (!dCWL.ContainsKey(item.AutoIDCashTermin))
                    dCWL.Add(item.AutoIDCashTermin, item);
            }

            loadTarifAssociatedCashTermine(tarifeTeilnehmer, dCWL);
        }
        /// <summary>
        /// Does nothing for a null participant tariff or one with no booked terms. Otherwise it
        /// adds those terms to _xpCashTermine and creates wrappers only for IDs missing from dCWL.
        /// The caller's dictionary is updated along the way.
        /// </summary>
        public void loadTarifAssociatedCashTermine(tblTarifeTeilnehmer tarifeTeilnehmer, Dictionary<int, cashTermineWrapper> dCWL)
        {
            if (tarifeTeilnehmer != null && tarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine.Count > 0)
            {
                this.cashWrapperList.RaiseListChangedEvents = false;

                // Changed events are held back while the terms are appended in one batch.
                _xpCashTermine.SuspendChangedEvents();

                _xpCashTermine.AddRange(tarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine);

                _xpCashTermine.ResumeChangedEvents();

                // The document dates come from the default session, not the session that
                // _xpCashTermine was built on.
                var erzeugteDokumente = new XPQuery<centralGeneratedDocuments>(DevExpress.Xpo.XpoDefault.Session).Select(c => new { id = c.centralStorageID, date = c.docDate }).AsEnumerable().ToList();


                foreach (tblCashTermine item in tarifeTeilnehmer.gebuchteTarifeDesTeilnehmerCashTermine)
                {
                    if (dCWL.ContainsKey(item.AutoIDCashTermin) == false)
                    {
                        var doc = erzeugteDokumente.Where(c => c.id == item.docID).Select(c => c.date).FirstOrDefault();

                        cashTermineWrapper neuCashWrapper = new cashTermineWrapper();

                        if (nutzePersonalAbrechnungsdaten == true)
                        {
                            copyCashTerminToWrapper(neuCashWrapper, item, doc);
                            cashWrapperList.Add(neuCashWrapper);
                        }
                        else
                        {
                            if (item.ReferenzTeilnehmerTarif.RefIDToTarif.isPersonalabrechnung == false)
                            {
                                copyCashTerminToWrapper(neuCashWrapper, item, doc);
                                cashWrapperList.Add(neuCashWrapper);
                            }
                        }

                        // The ID is recorded even when the filter above created no list entry for
                        // it, so a later call with the same dictionary skips that term.
                        dCWL.Add(item.AutoIDCashTermin, neuCashWrapper);
                    }


                }

                // The collection has just received at least one term, so Max always has an element
                // here.
                this.anzCashTermine = _xpCashTermine.Max(x => x.AutoIDCashTermin);

                // For each wrapper with Mahnstufe above 0, the members of its GroupForSummaryInt
                // that are still at Mahnstufe 0 are flagged as in dunning. The wrappers that carry
                // the reminder themselves are not flagged by this loop.
                foreach (cashTermineWrapper item in this.cashWrapperList.Where(x => x.Mahnstufe > 0).ToList())
                {
                    foreach (cashTermineWrapper wrapperItem in this.cashWrapperList.Where(c => c.GroupForSummaryInt == item.GroupForSummaryInt && c.Mahnstufe == 0).ToList())
                        wrapperItem.imMahnverfahren = true;
                }

                // Every invoice note is applied, including notes for wrappers that existed before
                // this call. When a term has several notes, the one enumerated last decides
                // Hinweis.
                var activeNotizen = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Rechnung);

                foreach (tblNotizen notiz in activeNotizen)
                {
                    var suchnotizVorhanden = this.cashWrapperList.Where(c => notiz.datensatzID == c.AutoIDCashTermin).FirstOrDefault();
                    if (suchnotizVorhanden != null)
                    {
                        if (notiz.notizErledigt)
                            suchnotizVorhanden.Hinweis = 2;
                        else
                            suchnotizVorhanden.Hinweis = 1;
                    }
                }

                this.cashWrapperList.RaiseListChangedEvents = true;
            }

        }
        /// <summary>
        /// Creates and loads _xpCashTermine on first use and otherwise reloads it from the
        /// database. It then appends wrappers only for terms not yet in cashWrapperList, so
        /// existing wrappers and their flags stay untouched.
        /// </summary>
        public void loadAdditionalCashTermine()
        {
            if (this._xpCashTermine == null)
            {
                this._xpCashTermine = new XPCollection<tblCashTermine>();
                _xpCashTermine.Load();
            }
            else
                _xpCashTermine.Reload();


            // The same maximum is computed again after the wrapper step below, but only when the
            // collection is not empty.
            if (_xpCashTermine.Count > 0)
                this.anzCashTermine = _xpCashTermine.Max(x => x.AutoIDCashTermin);
            else
                anzCashTermine = 0;


            // An exception thrown while building wrappers ends this step. Wrappers added before it
            // stay in the list, and the note step still runs.
            try
            {
                Dictionary<int, cashTermineWrapper> dCWL = new Dictionary<int, cashTermineWrapper>();
                XPQuery<centralGeneratedDocuments> documentsource;

                foreach (cashTermineWrapper item in cashWrapperList)
                {
                    if (!dCWL.ContainsKey(item.AutoIDCashTermin))
                        dCWL.Add(item.AutoIDCashTermin, item);
                }

                documentsource = new XPQuery<centralGeneratedDocuments>(DevExpress.Xpo.XpoDefault.Session);

                // All document dates are taken into a list once, so the lookup for each term below
                // runs in memory.
                var erzeugteDokumente = documentsource.Select(c => new { id = c.centralStorageID, date = c.docDate }).AsEnumerable().ToList();

                foreach (tblCashTermine item in _xpCashTermine)
                {
                    if (dCWL.ContainsKey(item.AutoIDCashTermin) == false)
                    {
                        var doc = erzeugteDokumente.Where(c => c.id == item.docID).Select(c => c.date).FirstOrDefault();

                        cashTermineWrapper neuCashWrapper = new cashTermineWrapper();

                        if (nutzePersonalAbrechnungsdaten == true)
                        {
                            copyCashTerminToWrapper(neuCashWrapper, item, doc);
                            cashWrapperList.Add(neuCashWrapper);
                        }
                        else
                        {
                            if (item.ReferenzTeilnehmerTarif.RefIDToTarif.isPersonalabrechnung == false)
                            {
                                copyCashTerminToWrapper(neuCashWrapper, item, doc);
                                cashWrapperList.Add(neuCashWrapper);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            if (_xpCashTermine.Count > 0)
                this.anzCashTermine = _xpCashTermine.Max(x => x.AutoIDCashTermin);

            // Applies the invoice notes and sets the dunning flag, but only on wrappers that have
            // a matching note. Any exception ends this step without being reported.
            try
            {
                var notizenGesamt = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Rechnung);

                foreach (tblNotizen notizRech in notizenGesamt)
                {
                    cashTermineWrapper suchnotizVorhanden = this.cashWrapperList.Where(c => notizRech.datensatzID == c.AutoIDCashTermin).FirstOrDefault();

                    if (suchnotizVorhanden != null)
                    {
                        if (notizRech.notizErledigt)
                        {
                            suchnotizVorhanden.Hinweis = 2;
                        }
                        else
                            suchnotizVorhanden.Hinweis = 1;
                    }

                    // Without a matching wrapper there is no group to check, so the dunning count
                    // is skipped.
                    if (suchnotizVorhanden == null)
                        continue;

                    int foundRepetitions = this.cashWrapperList.Where(c => c.GroupForSummaryInt == suchnotizVorhanden.GroupForSummaryInt && c.Mahnstufe > 0).Count();

                    if (foundRepetitions > 0)
                    {
                        suchnotizVorhanden.imMahnverfahren = true;
                    }

                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds AnwesenheitsList from every tblNMKurseTeilnehmer row in a new UnitOfWork. It
        /// first builds lookups for tariffs by AutoIDNMTeilnehmerTarife, participants by TNID and
        /// courses by GuidKursID, and a table of per-location maximum participant numbers for
        /// active course pools. The wait form shows the progress and is closed at the end.
        /// </summary>
        public void loadAnwesenheiten(SplashScreenManager mang)
        {
            var uow = new DevExpress.Xpo.UnitOfWork();
            // This is turned off again at the end of the method, after the wait form is closed.
            DevExpress.Xpo.SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck = true;

            var tempDictContainerTech = new XPQuery<tblTarifeTeilnehmer>(uow);
            // ToDictionary throws if two rows share a key, and that stops the whole load.
            dictTarif = tempDictContainerTech.ToDictionary(x => x.AutoIDNMTeilnehmerTarife, x => x);

            dictT = this.xpTeilnehmerIntern.ToDictionary(x => x.TNID, x => x);

            var tempList = new XPQuery<tblKursTimelineMainEntry>(uow);
            mainKursliste = tempList.ToDictionary(x => x.GuidKursID, x => x);

            xpAnwesenheiten = new XPCollection<tblNMKurseTeilnehmer>(uow);
            xpAnwesenheiten.Load();


            if (!mang.IsSplashFormVisible)
                mang.ShowWaitForm();

            this.AnwesenheitsList.RaiseListChangedEvents = false;

            AnwesenheitsList.Clear();


            int menge = xpAnwesenheiten.Count;

            KursOrganizer.tnListAbweichendeLocaitons tnListAbwLoc = new tnListAbweichendeLocaitons();

            // Only active pools are read. Each pool's AbweichendeMaxTeilnehmer value is converted
            // into location data and stored under its IDKursPool.
            var arr = new XPQuery<tblKursPool>(DevExpress.Xpo.XpoDefault.Session).Where(c=>c.Aktiv);

            foreach (tblKursPool item in arr)
            {
                var poID = item.IDKursPool;
                var abweichendeTN = item.AbweichendeMaxTeilnehmer;
                var abwTN = KursOrganizer.globaleWerteZentral.Instance().AbweichendeMaxTNLocations(abweichendeTN);

                KursOrganizer.abwweichendeTNJeLocation abwTNJLoc = new KursOrganizer.abwweichendeTNJeLocation();

                abwTNJLoc.classData = abwTN;
                abwTNJLoc.poID = poID;

                tnListAbwLoc.poTNJeLocaitonList.Add(abwTNJLoc);
            }
            int cnt = 0;
            foreach (tblNMKurseTeilnehmer tmpA in xpAnwesenheiten)
            {
                // Refreshes the wait text on every hundredth record, before the counter is
                // increased. With 250 records it shows "0 von: 250 geladen", then 100 and 200.
                if (cnt % 100 == 0)
                    mang.SetWaitFormDescription(string.Format("{0} von: {1} geladen", cnt, menge));

                cnt++;

                try
                {
                    anwesenheitsWrapper newWrapp = new anwesenheitsWrapper();

                    // A record whose conversion throws is left out, and loading continues with the
                    // next record.
                    KursOrganizer.globaleWerteZentral.copyAnwesenheitsTermineWrapper(newWrapp, tmpA, dictT, mainKursliste, dictTarif, 0, tnListAbwLoc);

                    AnwesenheitsList.Add(newWrapp);

                }
                catch { }
            }

            this.AnwesenheitsList.RaiseListChangedEvents = true;

            mang.CloseWaitForm();

            DevExpress.Xpo.SimpleDataLayer.SuppressReentrancyAndThreadSafetyCheck = false;
        }
        /// <summary>
        /// Maps each participant reference to one postcode, skipping addresses with an empty PLZ.
        /// Addresses are sorted by PLZ as text, and the first one seen for a participant wins, so a
        /// participant with 80331 and 10115 gets 10115. Existing entries in mailingListPLZ are
        /// kept, because the map is not cleared first.
        /// </summary>
        public void loadPLZs()
        {
            XPQuery<tblAdresse> testArr = new XPQuery<tblAdresse>(DevExpress.Xpo.XpoDefault.Session);

            var sortedAddressCollection = testArr.Where(c => !String.IsNullOrEmpty(c.PLZ)).OrderBy(x => x.PLZ);

            foreach (tblAdresse item in sortedAddressCollection)
            {
                if (!mailingListPLZ.ContainsKey(item.RefToTblTeilnehmerAd))
                    mailingListPLZ.Add(item.RefToTblTeilnehmerAd, item.PLZ);
            }
        }
        /// <summary>
        /// Runs the load with no owner window.
        /// </summary>
        public void loadMails() => loadMails((IWin32Window)null);

        /// <summary>
        /// Rebuilds mailingList with one trimmed, valid e-mail address per participant, taken from
        /// contact details whose methodName is in vergleichsListeEmails. The first valid address
        /// found for a participant wins. Invalid addresses are collected for an optional report.
        /// </summary>
        public void loadMails(IWin32Window window)
        {
            mailingList.Clear();

            List<string> errorReport = new List<string>();

            XPQuery<tblContactDetails> testArr = new XPQuery<tblContactDetails>(DevExpress.Xpo.XpoDefault.Session);

            var AlleKontaktdetailsGefiltertNachEmail = testArr.Where(c => globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName));

            foreach (tblContactDetails item in AlleKontaktdetailsGefiltertNachEmail)
            {
                // Only entries with at least 6 characters, a linked participant and IsMystified
                // false are checked. Any exception while checking one entry skips just that entry.
                if (!String.IsNullOrEmpty(item.itemContent) && item.itemContent.Length > 5 && item.RefTotblTeilnehmerCD != null && item.RefTotblTeilnehmerCD.IsMystified == false)
                {
                    try
                    {
                        bool emailValid = Validator.EmailIsValid(item.itemContent.Trim());

                        if (emailValid)
                        {
                            if (!mailingList.ContainsKey(item.RefTotblTeilnehmerCD))
                                mailingList.Add(item.RefTotblTeilnehmerCD, item.itemContent.Trim());
                        }
                        else
                        {
                            // Each line of the report has the form "DisplayName - KDNR: ZusatzID".
                            errorReport.Add(string.Format("{0} - KDNR: {1}", item.RefTotblTeilnehmerCD.DisplayName,item.RefTotblTeilnehmerCD.ZusatzID));
                        }
                    }
                    catch { }
                }
            }

            // The report appears only when there are invalid addresses and the startup validation
            // setting is on.
            if (errorReport.Count > 0 &&publicProperties.Instance().PropertiesClass.useEmailValidationCheckOnStartup)
            {
                string errorMeldung = "Bitte kontrollieren Sie bei folgenden Adressbucheinträgen die eMail Adresse - möchten Sie die Ergebnisse speichern?" + Environment.NewLine;

                foreach (string item in errorReport)
                    errorMeldung += item + Environment.NewLine;

                if (XtraMessageBox.Show(errorMeldung, "FRAGE", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Writes the same text that was shown, including its question line, to the
                    // documents subfolder of the startup path. Each save overwrites the file.
                    File.WriteAllText(Path.Combine(Application.StartupPath, @"documents\invalideEmailAdressen.txt"), errorMeldung);
                    XtraMessageBox.Show(window, "Die Datei wurde im documents Ordner Ihrer Anwendung gespeichert");
                }
            }
        }
        /// <summary>
        /// Rebuilds eMailMethodames from the first column of the Kontaktart table, keeping each
        /// name that contains any term from vergleichsListeEmailsGlobal as a substring. A name that
        /// contains two terms is added twice.
        /// </summary>
        public void loadEMailMethodNamesFromConfig()
        {
            eMailMethodames.Clear();

            foreach (DataRow dt in globaleWerte.Instance().dsLegacy.Tables["Kontaktart"].Rows)
            {
                foreach (string sucheEmail in globaleWerte.Instance().vergleichsListeEmailsGlobal)
                {
                    if (dt[0].ToString().Contains(sucheEmail))
                    {
                        eMailMethodames.Add(dt[0].ToString());
                    }
                }
            }

        }
        public void loadContactdetails()
        {
            // contactDetails is cleared first, so each call rebuilds it from the contact types.
            contactDetails.Clear();

            foreach (DataRow dt in globaleWerte.Instance().dsLegacy.Tables["Kontaktart"].Rows)
            {
                contactDetails.Add(dt[0].ToString());
            }

        }
        /// <summary>
        /// Runs the lowercase overload with no owner window.
        /// </summary>
        public void LoadContactDetailsList() => loadContactDetailsList(null);

        /// <summary>
        /// Refreshes contactDetails from the contact types, then makes sure
        /// GlobalContactDetailsCollectorList holds an entry for each type name before
        /// loadContactDetailsToCollection fills it.
        /// </summary>
        public void loadContactDetailsList(IWin32Window window)
        {
            loadContactdetails();

            List<string> errorReport = new List<string>();

            foreach (string contactDetailSearch in contactDetails)
            {
                // Looks up the mailingList of the first collector with this name. When the lookup
                // yields null, a new collector with this name is added.
                var checkGloablList = GlobalContactDetailsCollectorList.internalList.Where(c => c.CollectionNameOfEmailIdentifier == contactDetailSearch).Select(c => c.mailingList).FirstOrDefault();

                if(checkGloablList == null)
                {
                    var newGlobalElement = new GlobalContactDetailsCollector();
                    newGlobalElement.CollectionNameOfEmailIdentifier = contactDetailSearch;
                    GlobalContactDetailsCollectorList.internalList.Add(newGlobalElement);
                }


                loadContactDetailsToCollection(window, contactDetailSearch);
            }            
        }
    }
}
