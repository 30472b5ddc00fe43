/*
 * Copies one scheduled course entry from the main course database into its matching row in the web
 * database, filling in prices, display texts, course leaders, address, schedule HTML and sort
 * orders. The async wrapper checks settings and status, then runs the synchronous copy on a worker
 * thread. That copy opens a web unit of work, finds the web row by the course GUID, maps every
 * field, saves and commits. Sort orders and RTF descriptions for course groups, detailed groupings
 * and categories come from three static lists. These lists are loaded once, when the class is
 * first used, and every call shares them. When the caller passes in a web row, it is filled and
 * saved, but the commit is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Xpo;
using KursOrganizer;
using KursOrganizer.classes;

namespace K3Daten
{
    /// <summary>
    /// Static helper with no instance state; all shared data lives in the three cached lookup lists
    /// below.
    /// </summary>
    public class KursDetailsProcHelperCopy
    {
        /// <summary>
        /// Loaded once, on first use of the class, from a fresh session of the main connection.
        /// Every later call matches against this snapshot, so course groups added or renamed
        /// afterwards are not found until the process restarts. The objects stay bound to that
        /// session, and the repGuid backfill further down saves them through it.
        /// </summary>
        private static List<tblKursGruppen> xpGruppen = new XPQuery<tblKursGruppen>(globaleWerte.Instance().dbConnect.GetNewSession()).ToList();

        /// <summary>
        /// Cached category rows, matched by Beschreibung against the pool's CourseCategory text;
        /// same load-once lifetime as the group list.
        /// </summary>
        private static List<tblCourseCategory> xpCategory =
            new XPQuery<tblCourseCategory>(globaleWerte.Instance().dbConnect.GetNewSession()).ToList();

        /// <summary>
        /// Cached detailed-grouping rows, matched by Beschreibung against the pool's
        /// CourseGroupingDetail text; same load-once lifetime as the group list.
        /// </summary>
        private static List<tblCoursGroupingDetailed> xpDetailed =
            new XPQuery<tblCoursGroupingDetailed>(globaleWerte.Instance().dbConnect.GetNewSession()).ToList();

        /// <summary>
        /// Fire-and-forget style entry point: the returned task completes when the background copy
        /// finishes, or at once when the guard below skips the copy. The tblkursdet argument is not
        /// forwarded.
        /// </summary>
        public static async Task copyEintragWebListeAsync(tblKursTimelineMainEntry dr, tblKursDetailsProc tblkursdet, bool updateTeilnehmerZahlen)
        {
            // The copy runs only if the startup skip flag is off, the web shop is enabled and the
            // entry is not in status geplant. Otherwise the method returns a completed task
            // without touching the web database.
            if (!XPOExtensions.SkipChangesOnStartup && globaleWerte.Instance().NutzeWebShop && dr.Status != buchungsStatus.geplant)
                await Task.Run(
                    () =>
                        {
                            // Passing null makes the synchronous copy open its own web unit of
                            // work, look up the web row itself and commit at the end.
                            copyEintragWebListe(dr, null, updateTeilnehmerZahlen);
                        });
        }


        /// <summary>
        /// Formats a price with two decimals, followed by the ISO currency code of the current
        /// thread's region. For example, 12.5 under de-DE gives "12,50 EUR".
        /// </summary>
        public static string getCurVal(decimal Preis)
        {
            // The region is built from the current culture's LCID, so the thread culture must be a
            // specific culture with a region. RegionInfo rejects neutral-culture identifiers.
            var currData = new System.Globalization.RegionInfo(Thread.CurrentThread.CurrentCulture.LCID);
            // F2 rounds to two decimals using the current culture's decimal separator, and the
            // currency code follows after a single space.
            var ret = String.Format("{0} {1}", String.Format("{0:F2}", Preis), currData.ISOCurrencySymbol);

            return ret;
        }

        /// <summary>
        /// Hauptfunktion zum kopieren in die Web-Datenbank
        /// </summary>
        /// <param name="drOriginal">Zeiger auf Kurseintrag</param>
        /// <param name="tblkursdet">wenn nicht null, werden die daten in den vorhandenen Datensatz rein kopiert, ohne neuanlage einer Zeile. Nur im Wartemodus verwenden</param>
        public static void copyEintragWebListe(tblKursTimelineMainEntry drOriginal, tblKursDetailsProc tblkursdet, bool updateTeilnehmerZahlen)
        {
            // Stays null when the caller supplies the web row. The commit at the end of the method
            // depends on this.
            UnitOfWork webConnection = null;
            if (tblkursdet == null)
            {
                webConnection = globaleWerte.Instance().WebConnect.GetNewUnitOfWork();
                // Looks up the web row by the course GUID string in the new web unit of work, so
                // the save at the end goes into that unit of work.
                tblkursdet = dbLookUp.getWebKursByGuid(drOriginal.GuidKursID.ToString(),webConnection);
            }

            // No web row for this course, either passed in or found, means there is nothing to
            // update.
            if (tblkursdet == null) return;

            // Entries with an attached customer are never copied to the web.
            if (drOriginal.AttachedCustomer != null) return;

            // Reloads the entry by key in a new session, so all reads below use the stored state
            // rather than the caller's in-memory object.
            var dr = globaleWerte.Instance().dbConnect.GetNewSession()
                .GetObjectByKey<tblKursTimelineMainEntry>(drOriginal.GuidKursID);

            // Separate unit of work on the same data layer. The tariff, pool, timeline, course
            // leader, participant and booking group queries below run through it. Nothing in this
            // method commits it.
            UnitOfWork session = new UnitOfWork(dr.Session.DataLayer);

            // The return values are discarded; the calls only load the course pool and room into
            // the entry's session. The pool is requested with alwaysGetFromStore set to true, so
            // it is read from the database again.
            dr.Session.GetObjectByKey<tblKursPool>(dr.KursIDReftblKursPool.IDKursPool, true);
            dr.Session.GetObjectByKey<tblKursortDetails>(dr.KursRaumID.IDtblStandortDetails);

            tblkursdet.AnmeldungErfoderlich = dr.KursIDReftblKursPool.AnmeldungErfoderlich;
            tblkursdet.AutoIDKursDates = dr.AutoIDKursDates;
            // A zero gross price is written as an explicit zero; any other value is copied
            // unchanged.
            if (dr.BruttoPreis == decimal.Zero)
            {
                tblkursdet.BruttoPreis = Convert.ToDecimal(0);
            }
            else
            {
                tblkursdet.BruttoPreis = dr.BruttoPreis;
            }

            // Start and end dates joined by " - ", in the current culture's short date format.
            // CourseUnitTranslation reuses this text further down.
            tblkursdet.Datum = dr.StartTimePersistent.ToShortDateString() + " - " +
                               dr.EndTimePersistent.ToShortDateString();

            // A setting picks the web title source: with aus_kursbasisdaten the pool title is
            // used, otherwise the entry's own displayed title. Either one is passed through
            // replaceUnSupportedSignsForWeb.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass
                    .nutzeUeberschreibmodusFuerKurstitelImWeb == CProperties.kurstitelAnzeigenQuelle.aus_kursbasisdaten)
                tblkursdet.DisplayedKursName = dr.KursIDReftblKursPool.KursBezeichung.replaceUnSupportedSignsForWeb();
            else
                tblkursdet.DisplayedKursName = dr.DisplayedKursName.replaceUnSupportedSignsForWeb();

            tblkursdet.DisplayedName = dr.courseLeaderName;
            tblkursdet.EndTime = dr.EndTimePersistent;
            // These unit count and display price values are defaults. The tariff loop below can
            // replace both.
            tblkursdet.getKursStunden = dr.anzEinheiten;
            tblkursdet.getRealLastDate = dr.EndTimePersistent;
            tblkursdet.GuidKursID = dr.GuidKursID.ToString();
            tblkursdet.IDKursPool = dr.KursIDReftblKursPool.IDKursPool;
            tblkursdet.istSonderPreis = dr.hatPsychologischenPreis;
            tblkursdet.AnzeigePreis = dr.displayPrice;
            tblkursdet.KursBezeichung = dr.KursIDReftblKursPool.KursBezeichung.replaceUnSupportedSignsForWeb();
            tblkursdet.KursFarbe = dr.KursIDReftblKursPool.KursFarbe;
            tblkursdet.Kursgruppe = dr.KursIDReftblKursPool.Kursgruppe.replaceUnSupportedSignsForWeb();

            tblkursdet.CourseGroupingDetail = dr.KursIDReftblKursPool.CourseGroupingDetail.replaceUnSupportedSignsForWeb();
            tblkursdet.courseCategory = dr.KursIDReftblKursPool.CourseCategory.replaceUnSupportedSignsForWeb();

            tblkursdet.Kursnummer = dr.Kursnummer;
            // This location block navigates room to location without null checks, so it needs a
            // room with a linked location.
            tblkursdet.KursOrtID = dr.KursRaumID.refTotblKurstandorte.KursStandortID;
            tblkursdet.locationsRepGuid = dr.KursRaumID.refTotblKurstandorte.repGuid;
            tblkursdet.RoomsRepGuid = dr.KursRaumID.repGuid;
            tblkursdet.Ort = dr.KursRaumID.refTotblKurstandorte.Standortname;
            tblkursdet.MetaDescription = dr.KursIDReftblKursPool.MetaDescription;
            tblkursdet.Keywords = dr.KursIDReftblKursPool.Keywords;
            tblkursdet.KursForm = dr.KursForm;
            tblkursdet.Raum = dr.KursRaumID.Raum;
            tblkursdet.RaumFarbe = dr.KursRaumID.RaumFarbe;
            tblkursdet.Sonderpreis = dr.PsychologischerPreis;
            tblkursdet.Standort = dr.KursRaumID.refTotblKurstandorte.Standort;
            tblkursdet.Standortname = dr.KursRaumID.refTotblKurstandorte.Standortname;
            tblkursdet.StartTime = dr.StartTimePersistent;
            // The status is stored twice, as its numeric enum value and as its enum name.
            tblkursdet.Status = (int) dr.Status;
            tblkursdet.StatusName = dr.Status.ToString();
            tblkursdet.StundenEinzelbeschreibungen = dr.KursIDReftblKursPool.StundenEinzelbeschreibungen;
            tblkursdet.TeilnehmerLimit = dr.MaxParticipantPersistent;
            tblkursdet.TeilnehmerMin = dr.MinParticipantPersistent;
            tblkursdet.TeilnehmerUnlimited = dr.KursIDReftblKursPool.TeilnehmerUnlimited;
            tblkursdet.IsScholarCourse = dr.KursIDReftblKursPool.IsScholarCourse;
            tblkursdet.GuidCourseRoom = dr.KursRaumID.repGuid;
            tblkursdet.GuidKursPool = dr.KursIDReftblKursPool.repGuid;
            tblkursdet.HiddenField1 = dr.KursIDReftblKursPool.HiddenField1;

            // Without a specific web course leader, TNID is set to 0 and GuidCourseleader keeps
            // whatever the web row already held.
            if (dr.WebSpezielleKursleiterID == null)
            {
                tblkursdet.TNID = Convert.ToInt32(0);
            }
            else
            {
                tblkursdet.TNID = dr.WebSpezielleKursleiterID.TNID;
                tblkursdet.DisplayedName = dr.courseLeaderName;
                tblkursdet.GuidCourseleader = dr.WebSpezielleKursleiterID.repGuid;
            }

            // ToDisplay always uses the entry's own title, regardless of the title-source setting
            // applied above.
            tblkursdet.ToDisplay = dr.Kursnummer + " - " + dr.DisplayedKursName;
            tblkursdet.Trainer = dr.courseLeaderName;
            tblkursdet.useExtrakostenTabelleBeiBuchung = dr.useExtrakostenTabelleBeiBuchung;
            tblkursdet.ShortURLName = dr.KursIDReftblKursPool.ShortURLName;
            tblkursdet.IsScholarCourse = dr.KursIDReftblKursPool.IsScholarCourse;
            // Any exception while reading VeranstalterAdresse is swallowed, and the web field then
            // keeps its previous value.
            try
            {
                if (dr.VeranstalterAdresse != null)
                    tblkursdet.VeranstalterAdresse = dr.VeranstalterAdresse.TNID;
            }
            catch
            {
                // ignored
            }

            // Participant figures change only when the caller asks for it; otherwise the web row
            // keeps its current counts.
            if (updateTeilnehmerZahlen)
            {
                // A course whose EndTime is at or before today's midnight reports its total
                // participant count. A course that ends later reports only the count from today
                // on.
                if (dr.EndTime <= DateTime.Today)
                    tblkursdet.TeilnehmerAnzahl = dr.maxParticipantsInCourse;
                else
                    tblkursdet.TeilnehmerAnzahl = dr.maxParticipantsInCourseFromTodayOn;

                tblkursdet.Warteliste = dr.maxWaitingListCandidatesInCourse;
                tblkursdet.NachholerAnzahl = dr.maxNachholerInCourse;
            }

            tblkursdet.Zielgruppen = dr.Zielgruppen;

            //link
            tblkursdet.UseExternalLinkForBooking = dr.KursIDReftblKursPool.UseExternalLinkForBooking;
            tblkursdet.ExternalLinkForBooking = dr.KursIDReftblKursPool.ExternalLinkForBooking;


            // Tariff use is recalculated on every copy: the flag is reset first, and only a
            // matching tariff row sets it again.
            tblkursdet.NutzeTarife = false;
            var queryKurs = new XPQuery<tblNMKurseTarife>(session);
            var kursTarife =
                queryKurs.Where(c => c.RefToKursPool.IDKursPool == tblkursdet.IDKursPool);
            // Stops at the first tariff linked to this pool that is neither AsDefinedByCourse nor
            // RabattkarteGet, in the order the query returns them. Later tariffs are ignored.
            foreach (var velem in kursTarife)
            {
                if (!velem.RefIDToTarif.AsDefinedByCourse && !velem.RefIDToTarif.RabattkarteGet)
                {
                    tblkursdet.NutzeTarife = true;
                    // Price and unit count come from the tariff row that the loop matched.
                    var nmKurseTarife = velem;


                    if (!nmKurseTarife.RefIDToTarif.AsDefinedByCourse && !nmKurseTarife.RefIDToTarif.RabattkarteGet)
                    {
                        // In both cases the unit count comes from the tariff's CountSingleEvents.
                        // The display price is the entry's BruttoPreis when
                        // hatUeberarbeitetenAnzeigePreisImWeb is set, and the tariff's gross price
                        // otherwise.
                        if (dr.hatUeberarbeitetenAnzeigePreisImWeb)
                        {
                            tblkursdet.getKursStunden = nmKurseTarife.RefIDToTarif.CountSingleEvents;
                            tblkursdet.AnzeigePreis = dr.BruttoPreis;
                        }
                        else
                        {
                            tblkursdet.getKursStunden = nmKurseTarife.RefIDToTarif.CountSingleEvents;
                            tblkursdet.AnzeigePreis = nmKurseTarife.RefIDToTarif.getBruttoPreis;
                        }
                    }

                    break;
                }
            }

            // Web visibility, remark and bookability are copied unchanged from the entry.
            tblkursdet.isWebPublished = dr.IsWebPublished;
            tblkursdet.WebBemerkung = dr.spezielleWebBemerkung;
            tblkursdet.isNotBookable = dr.isNotBookable;

            // Booking options and the sort order come from the pool lookup, and any failure there
            // is swallowed.
            try
            {
                var kurspoolContainer = dbLookUp.getKursPoolByID(tblkursdet.IDKursPool, session);
                if (kurspoolContainer != null)
                {
                    tblkursdet.courseBookingOptionsGeneral = kurspoolContainer.courseBookingOptionsGeneral;
                    tblkursdet.webMultiBookingMechanism = kurspoolContainer.webMultiBookingMechanism;
                }

                // This read sits outside the null check. With no pool found it throws, and the
                // catch leaves KursPoolSortOrder unchanged.
                tblkursdet.KursPoolSortOrder = kurspoolContainer.sortierung;

            }
            catch
            {
            }

            // && binds tighter than ||, so this reads as NutzeTarife || (setting &&
            // isVerlaengerbar). Tariff courses always take the Dauerangebot branch, whatever the
            // setting says.
            if (tblkursdet.NutzeTarife || MITETOR.classes.publicProperties.Instance().PropertiesClass
                    .verlängerungsfähigeKurseAlsDauerangebotDarstellen &&
                dr.KursIDReftblKursPool.isVerlaengerbar)
            {
                tblkursdet.CourseUnitTranslation = "Dauerangebot".setMultiLingualValue();
                var drKurse = new XPQuery<tblKursTimeline>(session);

                // Finds a timeline row of this course by comparing GUID strings. With no match,
                // PricePerUnitForDisplay keeps its old value.
                var kursContainer = drKurse.Where(c => c.GuidKursID.GuidKursID.ToString() == tblkursdet.GuidKursID.ToString()).FirstOrDefault();

                if (kursContainer != null)
                {
                    CBasePriceCourseUnit curContainer = null;
                    curContainer = kursContainer.getPriceInformation(kursContainer.PriceInformation);
                    decimal gesamt = 0;

                    // Sums basePriceBrutto over all price entries of that row. For example,
                    // entries of 10 and 5 give 15, shown as "15,00 EUR" plus a new line and the
                    // passed-through "je Einheit" label.
                    if (curContainer.Data.Count > 0)
                    {
                        foreach (var d in curContainer.Data)
                        {
                            gesamt = gesamt + d.basePriceBrutto;
                        }
                    }

                    tblkursdet.PricePerUnitForDisplay = getCurVal(gesamt) + Environment.NewLine +
                                                        "je Einheit".setMultiLingualValue();
                }

                // Both branches fill StartTimeForDifferentCourseTypes from the web row's
                // WochentagKurz.
                tblkursdet.StartTimeForDifferentCourseTypes = tblkursdet.WochentagKurz;
            }
            else
            {
                // Built from the unit count, which may come from a tariff, and Datum. For example,
                // 8 units gives "8 x im Zeitraum: " followed by the start-end date text, with the
                // middle part passed through setMultiLingualValue.
                tblkursdet.CourseUnitTranslation = tblkursdet.getKursStunden.ToString() + " " +
                                                   "x im Zeitraum".setMultiLingualValue() + ": " + tblkursdet.Datum;

                // The display price, possibly replaced by a tariff, formatted by getCurVal and
                // labelled as the total price on a new line.
                tblkursdet.PricePerUnitForDisplay = getCurVal(tblkursdet.AnzeigePreis) + Environment.NewLine +
                                                    "Gesamtpreis".setMultiLingualValue();
                tblkursdet.StartTimeForDifferentCourseTypes = tblkursdet.WochentagKurz;
            }

            // This field and the following text fields are copied only when non-empty; null or
            // empty source values are written as empty strings.
            if (!string.IsNullOrEmpty(dr.KursIDReftblKursPool.creditPoints))
            {
                tblkursdet.CreditPoints =
                    dr.KursIDReftblKursPool.creditPoints; //as it is a static value on not require a translation
            }
            else
                tblkursdet.CreditPoints = string.Empty;


            if (!string.IsNullOrEmpty(dr.KursIDReftblKursPool.Zulassungsvoraussetzung))
            {
                tblkursdet.customersPreRequisits = dr.KursIDReftblKursPool.Zulassungsvoraussetzung;
            }
            else
                tblkursdet.customersPreRequisits = string.Empty;

            if (!string.IsNullOrEmpty(dr.KursIDReftblKursPool.TextBaustein1))
            {
                tblkursdet.TextBaustein1 = dr.KursIDReftblKursPool.TextBaustein1;
            }
            else
                tblkursdet.TextBaustein1 = string.Empty;

            if (!string.IsNullOrEmpty(dr.KursIDReftblKursPool.TextBaustein2))
            {
                tblkursdet.TextBaustein2 = dr.KursIDReftblKursPool.TextBaustein2;
            }
            else
            {
                tblkursdet.TextBaustein2 = string.Empty;
            }

            if (!string.IsNullOrEmpty(dr.KursIDReftblKursPool.TextBaustein3))
            {
                tblkursdet.TextBaustein3 = dr.KursIDReftblKursPool.TextBaustein3;
            }
            else
                tblkursdet.TextBaustein3 = string.Empty;

            if (!string.IsNullOrEmpty(dr.KursIDReftblKursPool.TextBaustein4))
            {
                tblkursdet.TextBaustein4 = dr.KursIDReftblKursPool.TextBaustein4;
            }
            else
                tblkursdet.TextBaustein4 = string.Empty;

            // Collects a comma-separated price summary. For example: "Normalpreis: 100,00 EUR,
            // Reduzierter Preis 80,00 EUR, Material 5,00 EUR".
            string priceInformation = string.Empty;
            // Per-unit priced pools compute their gross prices here from the unit price, with the
            // VAT value from vatTranslator for VeranstalterAdresse.
            if (dr.KursIDReftblKursPool.PreisBasiertAufEinzelstunden)
            {
                decimal preis = 0;
                decimal reduPreis = 0;

                // With ignoriereAnzahlEinheiten only the single-unit price is shown. Otherwise the
                // unit price is multiplied by AnzahlEinheiten: for example, 20 per unit times 5
                // units passes 100 to the gross calculation.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.WebPreisAnzeigeBeiEinzelStundenPreis ==
                    CProperties.webPreisAnzeigeBeiEinzelStundenKalkulation.ignoriereAnzahlEinheiten)
                {
                    preis = BruttoNetto.getCalculatedBruttoValue(dr.KursIDReftblKursPool.BasispreisEinheit, dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(dr.VeranstalterAdresse),
                        MITETOR.classes.publicProperties.Instance().PropertiesClass);
                    reduPreis = BruttoNetto.getCalculatedBruttoValue(
                        dr.KursIDReftblKursPool.ReduzierterBetragEinzelstunden, dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(dr.VeranstalterAdresse),
                        MITETOR.classes.publicProperties.Instance().PropertiesClass);
                }
                else
                {
                    preis = BruttoNetto.getCalculatedBruttoValue(
                        dr.KursIDReftblKursPool.BasispreisEinheit * dr.KursIDReftblKursPool.AnzahlEinheiten, dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(dr.VeranstalterAdresse),
                        MITETOR.classes.publicProperties.Instance().PropertiesClass);
                    reduPreis = BruttoNetto.getCalculatedBruttoValue(
                        dr.KursIDReftblKursPool.ReduzierterBetragEinzelstunden *
                        dr.KursIDReftblKursPool.AnzahlEinheiten, dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(dr.VeranstalterAdresse),
                        MITETOR.classes.publicProperties.Instance().PropertiesClass);
                }

                // A configured label for the default language replaces the built-in Normalpreis
                // text. In this branch the label and amount are separated by a space, without a
                // colon.
                if (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass
                        .WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString())))
                    priceInformation = priceInformation + "Normalpreis".setMultiLingualValue() + " " + getCurVal(preis);
                else
                    priceInformation = priceInformation + MITETOR.classes.publicProperties.Instance().PropertiesClass
                        .WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString()) +
                                       " " + getCurVal(preis);


                // The reduced price is added only when ReduzierterBetragNetto is above zero. The
                // amount shown is reduPreis, which was computed from
                // ReduzierterBetragEinzelstunden.
                if (dr.KursIDReftblKursPool.ReduzierterBetragNetto > 0)
                {
                    if (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass
                            .WebBeschriftungReduzierterPreis(
                                languageChoise.ChoosenLanguageDefault.ToString())))
                        priceInformation = priceInformation + ", " + "Reduzierter Preis".setMultiLingualValue() +
                                           " " + getCurVal(reduPreis);
                    else
                        priceInformation = priceInformation + ", " + MITETOR.classes.publicProperties.Instance()
                            .PropertiesClass.WebBeschriftungReduzierterPreis(
                                languageChoise.ChoosenLanguageDefault.ToString()) + " " +
                                           getCurVal(reduPreis);
                }

                // Each client-configured extra price is appended as "Description: amount". The
                // same unit-count mode decides whether the amount is multiplied by
                // AnzahlEinheiten.
                AdditionalPrices addPrices =
                    dr.KursIDReftblKursPool.getAdditionalPrices(dr.KursIDReftblKursPool.additionalPriceInformation);
                if (addPrices.ClientConfiguration.Count > 0)
                {
                    foreach (additionalPrice price in addPrices.ClientConfiguration)
                    {
                        if (MITETOR.classes.publicProperties.Instance().PropertiesClass
                                .WebPreisAnzeigeBeiEinzelStundenPreis ==
                            CProperties.webPreisAnzeigeBeiEinzelStundenKalkulation.ignoriereAnzahlEinheiten)
                        {
                            priceInformation = priceInformation + ", " + price.Description + ": " +
                                               getCurVal(price.BruttoValueExtension(dr.VeranstalterAdresse));
                        }
                        else
                            priceInformation = priceInformation + ", " + price.Description + ": " +
                                               getCurVal(price.BruttoValueExtension(dr.VeranstalterAdresse) *
                                                         dr.KursIDReftblKursPool.AnzahlEinheiten);
                    }
                }
            }
            else
            {
                // Pools without per-unit pricing show the pool's gross price for
                // VeranstalterAdresse. The built-in label is followed by a colon; a configured
                // label is followed only by a space.
                if (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass.WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString())))
                    priceInformation = priceInformation + "Normalpreis".setMultiLingualValue() + ": " +
                                       getCurVal(dr.KursIDReftblKursPool.getBruttoPreis(dr.VeranstalterAdresse));
                else
                    priceInformation = priceInformation + MITETOR.classes.publicProperties.Instance().PropertiesClass
                        .WebBeschriftungNormalPreis(
                            languageChoise.ChoosenLanguageDefault.ToString()) + " " +
                                       getCurVal(dr.KursIDReftblKursPool.getBruttoPreis(dr.VeranstalterAdresse));

                // The reduced amount here is the gross value of ReduzierterBetragNetto, again with
                // the VAT value from vatTranslator.
                if (dr.KursIDReftblKursPool.ReduzierterBetragNetto > 0)
                    if (string.IsNullOrEmpty(MITETOR.classes.publicProperties.Instance().PropertiesClass
                            .WebBeschriftungReduzierterPreis(
                                languageChoise.ChoosenLanguageDefault.ToString())))
                        priceInformation = priceInformation + ", " + "Reduzierter Preis".setMultiLingualValue() +
                                           " " + getCurVal(BruttoNetto.getCalculatedBruttoValue(
                                               dr.KursIDReftblKursPool.ReduzierterBetragNetto,
                                               dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(
                                                   dr.VeranstalterAdresse),
                                               MITETOR.classes.publicProperties.Instance().PropertiesClass));
                    else
                        priceInformation = priceInformation + ", " + MITETOR.classes.publicProperties.Instance()
                            .PropertiesClass
                            .WebBeschriftungReduzierterPreis(
                                languageChoise.ChoosenLanguageDefault.ToString()) + " " +
                                           getCurVal(BruttoNetto.getCalculatedBruttoValue(
                                               dr.KursIDReftblKursPool.ReduzierterBetragNetto,
                                               dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(
                                                   dr.VeranstalterAdresse),
                                               MITETOR.classes.publicProperties.Instance().PropertiesClass));


                // Extra prices in this branch are never multiplied by the unit count and are
                // joined as "Description amount", without a colon.
                AdditionalPrices addPrices =
                    dr.KursIDReftblKursPool.getAdditionalPrices(
                        dr.KursIDReftblKursPool.additionalPriceInformation);
                if (addPrices.ClientConfiguration.Count > 0)
                {
                    foreach (additionalPrice price in addPrices.ClientConfiguration)
                    {
                        priceInformation = priceInformation + ", " + price.Description + " " +
                                           getCurVal(price.BruttoValueExtension(dr.VeranstalterAdresse));
                    }
                }
            }

            // The text is replaced on every copy; it is not appended to the old value.
            tblkursdet.extendedPriceInformation = priceInformation;

            // This setting limits the plain name list and the link and GUID lists to leaders of
            // the first course date. The "all days" variants always use every date.
            var takeFirstDateOnly = MITETOR.classes.publicProperties.Instance().PropertiesClass.zeigeNurKursleiterDesErstenKursTerminsImWeb;

            var curCoursleaderList = dr.GuidKursID.getCourseleaderNamesOfOneCourse(takeFirstDateOnly, session);
            var curCourseleadersNameText = string.Empty;

            // Each name is followed by ", ", so the text keeps a trailing separator. For example,
            // two leaders give "A, B, ".
            foreach (var curTeilnehmerName in curCoursleaderList)
            {
                curCourseleadersNameText = curCourseleadersNameText + curTeilnehmerName + ", ";
            }

            var curCoursleaderAllList = dr.GuidKursID.getCourseleaderNamesOfOneCourse(false, session);
            var curCourseleadersNameAllText = string.Empty;

            foreach (var curTeilnehmerName in curCoursleaderAllList)
            {
                // The all-days name list uses ";" as its separator, again with a trailing one.
                curCourseleadersNameAllText = curCourseleadersNameAllText + curTeilnehmerName + ";";
            }

            tblkursdet.allCourseLeadersOfAllDays = curCourseleadersNameAllText;

            //als Link gestalten

            var curCoursleaderIds = dr.GuidKursID.getCourseleaderIDsOfOneCourse(takeFirstDateOnly, session);
            // Link and GUID texts for the leader IDs selected by the first-date setting.
            var curCourseleadersNameLinkText = string.Empty;
            var curCourseleadersGuidText = string.Empty;

            foreach (var curTNId in curCoursleaderIds)
            {
                // Loads each leader by ID in the query unit of work; the loop relies on the lookup
                // returning an object.
                var teilnehmer = session.GetObjectByKey<tblTeilnehmer>(curTNId);

                // Leaders not active on the web are left out of both the link and the GUID text.
                if (teilnehmer.imWebAktiv == false)
                    continue;

                // Each leader becomes an HTML anchor to trainer.aspx carrying TNID and repGuid,
                // followed by ", ". The repGuid is also appended to the GUID text with ";".
                curCourseleadersNameLinkText = curCourseleadersNameLinkText + "<a href=\"/trainer.aspx?lcli=1&TNID=" +
                                               teilnehmer.TNID.ToString() + "&TNrepGuid=" + teilnehmer.repGuid + "\">" +
                                               teilnehmer.DisplayName + "</a>" + ", ";

                curCourseleadersGuidText = curCourseleadersGuidText + teilnehmer.repGuid + ";";
            }

            // Same as above, but over all course dates regardless of the first-date setting.
            var curCoursleaderIdsAll = dr.GuidKursID.getCourseleaderIDsOfOneCourse(false, session);
            var curCourseleadersNameLinkAllText = string.Empty;
            var curCourseleadersGuidAllText = string.Empty;

            foreach (var curTNId in curCoursleaderIdsAll)
            {
                var teilnehmer = session.GetObjectByKey<tblTeilnehmer>(curTNId);

                if (teilnehmer.imWebAktiv == false)
                    continue;

                curCourseleadersNameLinkAllText =
                    curCourseleadersNameLinkAllText + "<a href=\"/trainer.aspx?lcli=1&TNID=" +
                    teilnehmer.TNID.ToString() + "&TNrepGuid=" + teilnehmer.repGuid + "\">" +
                    teilnehmer.DisplayName + "</a>" + ", ";

                curCourseleadersGuidAllText = curCourseleadersGuidAllText + teilnehmer.repGuid + ";";
            }

            // The AllDays fields come from the full leader lists, while
            // allCourseLeadersNamesAsLink, allCourseLeadersAsGuid and allCourseleadersNames follow
            // the first-date setting.
            tblkursdet.allCourseLeadersOfAllDaysAsLink = curCourseleadersNameLinkAllText;
            tblkursdet.allCourseleadersGuidsAllDays = curCourseleadersGuidAllText;
            tblkursdet.allCourseLeadersNamesAsLink = curCourseleadersNameLinkText;
            tblkursdet.unscheduledCourseRepGuidFromKursPool = Guid.Empty.ToString();
            tblkursdet.allCourseLeadersAsGuid = curCourseleadersGuidText;
            tblkursdet.allCourseleadersNames = curCourseleadersNameText;

            var curAdressText = string.Empty;
            // Format: "PLZ - Standort, Strasse STHausnummer - Location", combining the location's
            // address parts with the entry's own Location text.
            curAdressText = dr.KursRaumID.refTotblKurstandorte.PLZ + " - " + dr.KursRaumID.refTotblKurstandorte.Standort + ", " + dr.KursRaumID.refTotblKurstandorte.Strasse + " " + dr.KursRaumID.refTotblKurstandorte.STHausnummer + " - " + dr.Location;
            tblkursdet.adressLocation = curAdressText;
            tblkursdet.adressLocationCity = dr.KursRaumID.refTotblKurstandorte.Standort;
            tblkursdet.adressLocationPostalCode = dr.KursRaumID.refTotblKurstandorte.PLZ;
            tblkursdet.adressLocationStreet = dr.KursRaumID.refTotblKurstandorte.Strasse + " " + dr.KursRaumID.refTotblKurstandorte.STHausnummer;

            var curAdressTextRev = string.Empty;
            // Reverse order puts the location name and room first: "Standortname, Raum in: PLZ -
            // Standort, Strasse STHausnummer".
            curAdressTextRev = dr.KursRaumID.refTotblKurstandorte.Standortname + ", " + dr.KursRaumID.Raum + " in: " + dr.KursRaumID.refTotblKurstandorte.PLZ + " - " + dr.KursRaumID.refTotblKurstandorte.Standort + ", " + dr.KursRaumID.refTotblKurstandorte.Strasse + " " + dr.KursRaumID.refTotblKurstandorte.STHausnummer;

            tblkursdet.adressLocationReverse = curAdressTextRev;

            tblkursdet.isPromotedCourse = dr.isPromotedCourse;
            // For example, with a helper value of 3 the last booking date is three days before
            // getRealFirstDate. A value of 0 uses the global AnmeldeschlussBerechnungInTagen.
            if (dr.KursIDReftblKursPool.lastBookingDateCalculationHelper == 0)
            //die Option bietet an, DIESEN Wert aus den publicProperties Werten zu belegen.
            //Bei neuer Anlage wird dieser Wert aus den puplicProperties belegt. Man kann aber auch noch mal für ein einzelnes Objekt dierse Wert anpassen.
            {
                tblkursdet.lastCalculatedBookingDate =
                    dr.getRealFirstDate.AddDays(-1 * MITETOR.classes.publicProperties.Instance().PropertiesClass
                        .AnmeldeschlussBerechnungInTagen);
            }
            else
            {
                tblkursdet.lastCalculatedBookingDate =
                    dr.getRealFirstDate.AddDays(-1 * dr.KursIDReftblKursPool.lastBookingDateCalculationHelper);
            }

            // The web field receives the weekday text built from the entry's weekday series.
            var wochentage = dr.getWochentageKursserie();
            tblkursdet.allUniqueWeekdays = wochentage.wochentageEinerTerminserie();


            // The language is stored only when multi-language support is on; otherwise the web row
            // keeps its previous language.
            if (languageChoise.useMultiLanguageSupport)
            {
                tblkursdet.language = languageChoise.ChoosenLanguageDefault;
            }


            tblkursdet.customOrderKurspool = dr.KursIDReftblKursPool.sortierung;

            // Matches the cached group list by description text and takes the first hit. With no
            // match, the group sort order, RTF description and repGuid fields on the web row keep
            // their old values.
            var kursgruppenSortierOrder = xpGruppen.Where(c => c.Beschreibung == dr.KursIDReftblKursPool.Kursgruppe)
                .FirstOrDefault();
            if (kursgruppenSortierOrder != null)
            {
                tblkursdet.customOrderKursgruppen = kursgruppenSortierOrder.order;
                tblkursdet.DescriptionTblKursgruppenRTF = kursgruppenSortierOrder.BeschreibungsTextFormatiert;

                // A group without a replication GUID gets one here. It is saved and a replication
                // entry is recorded, so later copies find the GUID already set on the cached
                // object.
                if (string.IsNullOrEmpty(kursgruppenSortierOrder.repGuid))
                {
                    //replikation setzen
                    kursgruppenSortierOrder.repGuid = streamHelper.getGuid();
                    kursgruppenSortierOrder.Save();
                    streamHelper.setReplikationsEintraege(
                        replikationsStatus.propClass.tblKursGruppen,
                        replikationsStatus.repStatus.bearbeitet,
                        kursgruppenSortierOrder.repGuid, null);
                }

                // Written in both cases, so the web row always carries the group's current
                // replication GUID.
                tblkursdet.repGuidKursgruppe = kursgruppenSortierOrder.repGuid;
            }

            // Same matching and GUID backfill as for course groups, using the detailed-grouping
            // cache and the pool's CourseGroupingDetail.
            var cgSortierOrder = xpDetailed.Where(c => c.Beschreibung == dr.KursIDReftblKursPool.CourseGroupingDetail)
                .FirstOrDefault();
            if (cgSortierOrder != null)
            {
                tblkursdet.customOrderCourseDetailedGrouping = cgSortierOrder.order;
                tblkursdet.DescriptionTblCourseDetailedGroupingRTF = cgSortierOrder.BeschreibungsTextFormatiert;

                if (string.IsNullOrEmpty(cgSortierOrder.repGuid))
                {
                    //replikation setzen
                    cgSortierOrder.repGuid = streamHelper.getGuid();
                    cgSortierOrder.Save();
                    streamHelper.setReplikationsEintraege(
                        replikationsStatus.propClass.tblCourseGroupingDetailed,
                        replikationsStatus.repStatus.bearbeitet,
                        cgSortierOrder.repGuid, null);
                }

                tblkursdet.repGuidCourseDetailedGrouping = cgSortierOrder.repGuid;
            }

            // Same matching and GUID backfill again, using the category cache and the pool's
            // CourseCategory. The replication entry is recorded as tblKursCategory.
            var cgCategorySortierOrder = xpCategory
                .Where(c => c.Beschreibung == dr.KursIDReftblKursPool.CourseCategory).FirstOrDefault();
            if (cgCategorySortierOrder != null)
            {
                tblkursdet.customOrderCourseCategories = cgCategorySortierOrder.order;
                tblkursdet.DescriptionTblCourseCategoryRTF = cgCategorySortierOrder.BeschreibungsTextFormatiert;

                if (string.IsNullOrEmpty(cgCategorySortierOrder.repGuid))
                {
                    //replikation setzen
                    cgCategorySortierOrder.repGuid = streamHelper.getGuid();
                    cgCategorySortierOrder.Save();
                    streamHelper.setReplikationsEintraege(
                        replikationsStatus.propClass.tblKursCategory,
                        replikationsStatus.repStatus.bearbeitet,
                        cgCategorySortierOrder.repGuid, null);
                }

                tblkursdet.repGuidCourseCategory = cgCategorySortierOrder.repGuid;
            }

            // Pool remark and report text are copied as stored.
            tblkursdet.DescriptiontblKursPoolRTF = dr.KursIDReftblKursPool.Bemerkung;
            tblkursdet.ReportTextBaustein = dr.KursIDReftblKursPool.ReportTextBaustein;

            // timeLine1 holds schedule table rows with plain location names; timeLine2 holds the
            // same rows with the location linked to Kursorte.aspx. Rows are added in StartTime
            // order.
            var timeLine1 = string.Empty;
            var timeLine2 = string.Empty;
            // Extendable courses list only dates from today onwards. The other branch lists every
            // date that has a pool and a room, past ones included.
            if (dr.KursIDReftblKursPool.isVerlaengerbar)
            {
                // Dates without a room are left out of the extendable branch.
                foreach (tblKursTimeline c in dr.KursTimeLine.Where(x => x.StartTime.Date >= DateTime.Today && x.KursRaumID != null)
                             .OrderBy(x => x.StartTime))
                {
                    // Dates with a lesson description get an extra table row spanning four columns
                    // that holds that text.
                    if (string.IsNullOrEmpty(c.getStundenbeschreibungLerninhaltPlainText) == true)
                    {
                        // Cancelled (gestrichen) and completed (erledigt) dates are left out of
                        // both tables.
                        if (c.Status != buchungsStatus.gestrichen && c.Status != buchungsStatus.erledigt)
                        {
                            // Each call passes the text so far as {0}, so the row is appended. The
                            // columns are the weekday name from the dddd format, short date, start
                            // time, end time and location name, all in the current culture.
                            timeLine1 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;  {5}</td></tr>",
                                timeLine1,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.Standortname);
                           
                            // The location link carries the location ID, its repGuid and the name,
                            // with &amp; encoding the ampersands inside the HTML attribute.
                            timeLine2 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;<a href='/Kursorte.aspx?lli=1&amp;Standort={5}&amp;LocRepGuid={6}&amp;ortname={7}'>{8}</a></td></tr>",
                                timeLine2,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.KursStandortID,
                                c.KursRaumID.tblKursstandorte.repGuid, c.KursRaumID.tblKursstandorte.Standortname,
                                c.KursRaumID.tblKursstandorte.Standortname);
                        }
                    }
                    else
                    {
                        if (c.Status != buchungsStatus.gestrichen && c.Status != buchungsStatus.erledigt)
                        {
                            timeLine1 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;  {5}</td></tr><tr><td colspan = '4'>{6}</td></tr>",
                                timeLine1,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.Standortname,
                                c.getStundenbeschreibungLerninhaltPlainText);

                            timeLine2 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;<a href='/Kursorte.aspx?lli=1&amp;Standort={5}&amp;LocRepGuid={6}&amp;ortname={7}'>{8}</a></td></tr><tr><td colspan = '4'>{9}</td></tr>",
                                timeLine2,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.KursStandortID,
                                c.KursRaumID.tblKursstandorte.repGuid, c.KursRaumID.tblKursstandorte.Standortname,
                                c.KursRaumID.tblKursstandorte.Standortname,
                                c.getStundenbeschreibungLerninhaltPlainText);
                        }
                    }
                }
            }
            else
            {
                
                // Same row building as the extendable branch, without the date filter but with the
                // pool check added.
                foreach (tblKursTimeline c in dr.KursTimeLine.Where(x => x.KursIDReftblKursPool != null && x.KursRaumID != null)
                             .OrderBy(x => x.StartTime))
                {
                    if (string.IsNullOrEmpty(c.getStundenbeschreibungLerninhaltPlainText) == true)
                    {
                        if (c.Status != buchungsStatus.gestrichen && c.Status != buchungsStatus.erledigt)
                        {
                            timeLine1 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;  {5}</td></tr>",
                                timeLine1,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.Standortname);

                            timeLine2 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;<a href='/Kursorte.aspx?lli=1&amp;Standort={5}&amp;LocRepGuid={6}&amp;ortname={7}'>{8}</a></td></tr>",
                                timeLine2,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.KursStandortID,
                                c.KursRaumID.tblKursstandorte.repGuid, c.KursRaumID.tblKursstandorte.Standortname,
                                c.KursRaumID.tblKursstandorte.Standortname);
                        }
                    }
                    else
                    {
                        if (c.Status != buchungsStatus.gestrichen && c.Status != buchungsStatus.erledigt)
                        {
                            timeLine1 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;  {5}</td></tr><tr><td colspan = '4'>{6}</td></tr>",
                                timeLine1,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.Standortname,
                                c.getStundenbeschreibungLerninhaltPlainText);

                            timeLine2 = string.Format(
                                "{0}<tr><td>{1:dddd}</td><td>&nbsp;{2}&nbsp;&nbsp;&nbsp;</td><td>{3}</td><td>&nbsp;-&nbsp; {4}</td><td>&nbsp;&nbsp;<a href='/Kursorte.aspx?lli=1&amp;Standort={5}&amp;LocRepGuid={6}&amp;ortname={7}'>{8}</a></td></tr><tr><td colspan = '4'>{9}</td></tr>",
                                timeLine2,
                                c.StartTime, c.StartTime.ToShortDateString(), c.StartTime.ToShortTimeString(),
                                c.EndTime.ToShortTimeString(), c.KursRaumID.tblKursstandorte.KursStandortID,
                                c.KursRaumID.tblKursstandorte.repGuid, c.KursRaumID.tblKursstandorte.Standortname,
                                c.KursRaumID.tblKursstandorte.Standortname,
                                c.getStundenbeschreibungLerninhaltPlainText);
                        }
                    }
                }
            }

            // Both schedule texts replace the web row's previous values, and stay empty when no
            // date qualifies.
            tblkursdet.underTitel = dr.KursIDReftblKursPool.underTitel;
            tblkursdet.TimeLineDate = timeLine1;
            tblkursdet.TimeLineDateWithLocationLink = timeLine2;

            //setze rabattrelevanten Items
            tblkursdet.multiSelectableItemsPrimary = dr.KursIDReftblKursPool.multiSelectableItemsPrimary;
            tblkursdet.multiSelectableItemsSecondary = dr.KursIDReftblKursPool.multiSelectableItemsSecondary;
            tblkursdet.multiSelectableItemsTertiary = dr.KursIDReftblKursPool.multiSelectableItemsTertiary;
            tblkursdet.multiSelectableItemsQuaternary = dr.KursIDReftblKursPool.multiSelectableItemsQuaternary;

            tblkursdet.useEducationsHelpVoucher = dr.KursIDReftblKursPool.useEducationsHelpVoucher;

            tblkursdet.CoursePredecessorsFromCourseBasics = dr.KursIDReftblKursPool.CoursePredecessors;
            tblkursdet.preVisitedCoursesFromCourseBasics = dr.KursIDReftblKursPool.preVisitedCourses;

            // Finds booking groups whose GUID collection contains this course's GUID string.
            var queryGroup = new XPQuery<tblCourseBookingGroups>(session);
            var bookingContainers =
                queryGroup.Where(c => c.groupGuidCollection.Contains(dr.GuidKursID.ToString()));
            var curGroupedCourses = string.Empty;
            foreach (var curContainer in bookingContainers)
            {
                // The full collections of all matching groups are concatenated with no separator
                // between them.
                curGroupedCourses = curGroupedCourses + curContainer.groupGuidCollection;
            }

            tblkursdet.groupedCourseItems = curGroupedCourses;

            //setze abweichende Preisinfos ein
            tblkursdet.useAlternativePriceInformation = dr.KursIDReftblKursPool.useAlternativePriceInformation;
            tblkursdet.alternativePriceInformation = dr.KursIDReftblKursPool.alternativePriceInformation;


            tblkursdet.UseParticpantQulificationOverride = dr.KursIDReftblKursPool.UseParticpantQualificationOverride;
            tblkursdet.ParticipantQualificationOverrideText = dr.KursIDReftblKursPool.ParticipantQualificationOverrideText;


            // With no same-product group, SameKursPoolProductAsRepGuid keeps its previous value.
            if (dr.KursIDReftblKursPool.SameProductGroup != null)
                tblkursdet.SameKursPoolProductAsRepGuid = dr.KursIDReftblKursPool.SameProductGroup.repGuid;

            tblkursdet.WebinarLink = dr.WebinarLink;
            tblkursdet.IsWebinar = dr.IsWebinar;
            tblkursdet.PreviewVideoLink = dr.PreviewVideoLink;

            // The VAT value from vatTranslator for VeranstalterAdresse is the same value used in
            // the price calculations above.
            tblkursdet.VAT = dr.KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(dr.VeranstalterAdresse);

            // The pool remark is passed through getHTMLForLiteralUse and then htmlParser before
            // storage.
            tblkursdet.parsedHTML =
                HTMLHelper.htmlParser(
                    HTMLHelper.getHTMLForLiteralUse(dr.KursIDReftblKursPool.Bemerkung));


            // Shadow items store their parent's pool ID, so a parent and its shadow items share
            // the same shadowitemGroup value.
            if (dr.KursIDReftblKursPool.isShadowItem)
            {
                tblkursdet.shadowitemGroup = dr.KursIDReftblKursPool.ShadowParent.IDKursPool;
            }
            else
            {
                tblkursdet.shadowitemGroup = dr.KursIDReftblKursPool.IDKursPool;
            }

            try
            {
                // The next date is the earliest non-cancelled date starting at or after today's
                // midnight. With none, one day before DateTime.MaxValue is stored. Errors are
                // swallowed and leave the field unchanged.
                var firstTraining = dr.KursTimeLine.Where(c => c.StartTime >= DateTime.Today && c.Status != buchungsStatus.gestrichen).OrderBy(c => c.StartTime).FirstOrDefault();
                if (firstTraining != null)
                    tblkursdet.ParsedNextTrainingDate = firstTraining.StartTime;
                else
                    tblkursdet.ParsedNextTrainingDate = DateTime.MaxValue.AddDays(-1);
            }
            catch
            {
            }

            // Saves the web row in its session. The commit follows only when this method opened
            // the web unit of work; a row supplied by the caller is committed by the caller.
            tblkursdet.Save();
            if (webConnection != null)
                webConnection.CommitChanges();
        }      
    }
}
