/*
 * Creates, checks and changes tickets or access media for course bookings through the
 * point-of-sale ident-media client adapter held by the EWVAdapter singleton. addBuchung first
 * makes sure the printer or reader device is registered. It then gathers the participant's course
 * dates, and for multi-ticket course pools also every upcoming date of that pool at the same
 * location. GetCreateParameter turns these into one creation request, and the media data returned
 * by Create is stored on the tariff contract. The processUsage overloads ask the interface for
 * recorded usages, mark bookings as attended, create missing bookings for used multi-tickets and
 * write text logs. The repGuid of each booking is the event id that links the created ticket to
 * later usage queries and to changeBuchung, so GetCreateParameter must have assigned it first.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using macX = EWV.macX;

namespace K3Daten
{
    public class TicketBooking
    {
        public enum pNumer
        {
            KursOrganizer = 0,
            andere = 1
        }

        /// <summary>
        /// Convenience overload: it forwards with true for both printTickets and askForPrint, so
        /// the user is always asked before tickets are made.
        /// </summary>
        public static void addBuchung(tblTarifeTeilnehmer zuBuchenderVertrag, bool printTickets, List<tblNMKurseTeilnehmer> optionaleTerminliste, IWin32Window window)
        {
            addBuchung(zuBuchenderVertrag, true, optionaleTerminliste, true, window);
        }

        /// <summary>
        /// Runs the whole ticket creation for one tariff contract: confirm, prepare the device,
        /// collect the dates, build the request, optionally read an RFID medium, call Create, then
        /// persist the result on the contract. Each early return leaves earlier saves in place, so
        /// a booking's repGuid can already be stored when no ticket was made.
        /// </summary>
        public static void addBuchung(tblTarifeTeilnehmer zuBuchenderVertrag, bool printTickets, List<tblNMKurseTeilnehmer> optionaleTerminliste, bool askForPrint, IWin32Window window )
        {
            // Collects the adapter settings as text. It is shown only by the outer catch, so the
            // user sees the device configuration together with any unexpected error.
            string logger = string.Empty;
            try
            {
                // Answering No ends the method before anything is touched or saved.
                if (askForPrint)
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(window, "Möchten Sie die Tickets jetzt erstellen?", "FRAGE", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                macX.Interfaces.POS.IdentMediaClientAdapter myadapter = EWVAdapter.Instance().ClientAdapter;
                // The configured printer system selects which device type must be registered on
                // the adapter: a ticket printer, or otherwise a reader.
                if (EWVAdapter.Instance().PrinterSystem == EWVAdapter.DeviceType.TicketPrinter)
                {
                    logger += string.Format("STandort: {0}{1}",EWVAdapter.Instance().Standort, Environment.NewLine);
                    logger += string.Format("PrinterSystem {0}{1}",EWVAdapter.Instance().PrinterSystemEWV, Environment.NewLine);
                    logger += string.Format("ewv IP: {0}{1}",EWVAdapter.Instance().IPAdresse, Environment.NewLine);
                    logger += string.Format("PrinterPort: {0}{1}",EWVAdapter.Instance().PrinterPort, Environment.NewLine);
                    logger += string.Format("cashDeskno: {0}{1}",EWVAdapter.Instance().CashDeskNo, Environment.NewLine);
                    // The device is added only when it is not registered yet. Unlike the reader
                    // branch, a failure here and an already-present printer both leave
                    // clientAdapterIsSet unchanged, so the check below then depends on its earlier
                    // value.
                    if (!myadapter.Devices.IsDeviceTypeAvailabe(macX.Interfaces.POS.DeviceType.Printer))
                    {
                        try
                        {
                            myadapter.Devices.AddNew(macX.Interfaces.POS.DeviceType.Printer);
                            EWVAdapter.Instance().clientAdapterIsSet = true;
                        }
                        catch (Exception e2)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(window, "Printer not available " + e2.Message);
                        }
                    }

                }
                else
                {
                    // Reader branch: clientAdapterIsSet ends up true when the reader already
                    // exists or is added successfully, and false when adding it throws.
                    if (!myadapter.Devices.IsDeviceTypeAvailabe(macX.Interfaces.POS.DeviceType.Reader))
                    {
                        logger += string.Format("STandort: {0}{1}", EWVAdapter.Instance().Standort, Environment.NewLine);
                        logger += string.Format("PrinterSystem {0}{1}", EWVAdapter.Instance().PrinterSystemEWV, Environment.NewLine);
                        logger += string.Format("ewv IP: {0}{1}", EWVAdapter.Instance().IPAdresse, Environment.NewLine);
                        logger += string.Format("PrinterPort: {0}{1}", EWVAdapter.Instance().PrinterPort, Environment.NewLine);
                        logger += string.Format("cashDeskno: {0}{1}", EWVAdapter.Instance().CashDeskNo, Environment.NewLine);
                        try
                        {
                            myadapter.Devices.AddNew(macX.Interfaces.POS.DeviceType.Reader);
                            EWVAdapter.Instance().clientAdapterIsSet = true;
                        }
                        catch (Exception e2)
                        {
                            EWVAdapter.Instance().clientAdapterIsSet = false;
                            DevExpress.XtraEditors.XtraMessageBox.Show(window, "Printer not available " + e2.Message);
                        }
                    }
                    else
                        EWVAdapter.Instance().clientAdapterIsSet = true;
                }
                // Stops before any query or save when the interface is not ready, after telling
                // the user to switch the output device on.
                if (!EWVAdapter.Instance().clientAdapterIsSet)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(window, "Die Schnittstelle oder der Drucker sind nicht bereit. Schalten Sie ggf. das Ausgabegerät an.");
                    return;
                }
                List<tblNMKurseTeilnehmer> timelineSpecifics = new List<tblNMKurseTeilnehmer>();
                timelineSpecifics.Clear();
                // An empty optional list means all of the participant's bookings for the
                // contract's course are loaded. Sorting them by timeline start makes index 0 the
                // earliest date. A list passed by the caller is used in the caller's order.
                if (optionaleTerminliste.Count == 0)
                {
                    var specificTimelineSpecifics = new XPQuery<tblNMKurseTeilnehmer>(XpoDefault.Session).Where(c => c.GuidIDKurs == zuBuchenderVertrag.GuidIDFromCourse.GuidKursID && c.RefIDtblTeilnehmer == zuBuchenderVertrag.RefToTeilnehmer).OrderBy(c => c.RefIDtblKursTimeline.StartTime);
                    timelineSpecifics.AddRange(specificTimelineSpecifics.ToList());
                }
                else
                    timelineSpecifics.AddRange(optionaleTerminliste);

                // Holds the extra multi-ticket entries. It stays empty unless the first date's
                // course pool supports multi-tickets.
                var exList = new ExtendedEWVTicketList();
                if (timelineSpecifics.Count() > 0)
                {
                    // Only the first collected booking decides whether multi-tickets apply and
                    // which pool and location are searched.
                    tblKursTimeline firstTimeline = timelineSpecifics[0].RefIDtblKursTimeline;

                    // Every date of the same pool and location that starts today or later becomes
                    // an entry, whether or not the participant booked it. This includes dates
                    // earlier today.
                    if (firstTimeline.KursIDReftblKursPool.hasMultiTicketCapabilities)
                    {
                        //hier einmal prüfen welche Kurse mit diesem Inhalt gefunden werden sollen...
                        var courses = new XPQuery<tblKursTimeline>(XpoDefault.Session).Where(c => c.KursIDReftblKursPool == firstTimeline.KursIDReftblKursPool
                                                                                            && c.KursOrtID == firstTimeline.KursOrtID
                                                                                            && c.StartTime >= DateTime.Today);

                        foreach (var element in courses)
                        {
                            extendedEWVTickets ext = new extendedEWVTickets();
                            // The marker joins the timeline id, the participant id and the
                            // contract id with semicolons, for example "57;12;300". It is sent as
                            // the event id of the multi-ticket item and later used as the key for
                            // usage queries.
                            ext.markerID = string.Format("{0};{1};{2}", element.AutoIDKursDates, zuBuchenderVertrag.RefToTeilnehmer.TNID, zuBuchenderVertrag.AutoIDNMTeilnehmerTarife);
                            exList.Data.Add(ext);
                        }
                    }
                }

                // This call also gives every bookable date a repGuid and saves it. That happens
                // before the RFID dialog, which may still cancel.
                var param = GetCreateParameter(zuBuchenderVertrag, timelineSpecifics, exList);
                // The multi-ticket list is stored on the contract only when it has entries. The
                // replication entry is written before Save so the change is marked as edited.
                if (exList.Data.Count > 0 )
                {
                    zuBuchenderVertrag.setExtendedEWVTickets(exList);
                    if (globaleWerte.Instance().nutzeReplikation)
                    {
                        streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, zuBuchenderVertrag.repGuid);
                    }
                    zuBuchenderVertrag.Save();
                }
                
                // With an RFID reader the medium must be placed and read first. Its system sign,
                // user number and unique id then identify the medium that Create writes to.
                if (EWVAdapter.Instance().PrinterSystem == EWVAdapter.DeviceType.RFIDReader)
                {
                    var rfidSplash = new SplashCardReader();
                    rfidSplash.Text = string.Format("Bitte legen Sie das Medium | Transponder für {0} auf", zuBuchenderVertrag.RefToTeilnehmer.DisplayName);
                    // Cancelling leaves the contract without media data. The saved repGuids and
                    // multi-ticket list remain.
                    if (rfidSplash.ShowDialog(window) == DialogResult.Cancel)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(window, "Das Erzeugen des Mediums wurde abgebrochen. Sie können dies später nachholen.");
                        return;
                    }
                    param.IdentMedium = new IdentMedium();
                    param.IdentMedium.SystemSign = rfidSplash.SystemSign;
                    param.IdentMedium.UserNo = rfidSplash.UserNo;
                    param.IdentMedium.UniqueId = rfidSplash.UniqueID;
                }
                try
                {
                    logger += string.Format("STandort: {0}{1}", EWVAdapter.Instance().Standort, Environment.NewLine);
                    logger += string.Format("PrinterSystem {0}{1}", EWVAdapter.Instance().PrinterSystemEWV, Environment.NewLine);
                    logger += string.Format("ewv IP: {0}{1}", EWVAdapter.Instance().IPAdresse, Environment.NewLine);
                    logger += string.Format("PrinterPort: {0}{1}", EWVAdapter.Instance().PrinterPort, Environment.NewLine);
                    logger += string.Format("cashDeskno: {0}{1}", EWVAdapter.Instance().CashDeskNo, Environment.NewLine);

                    // Sends the request built above. Any status other than Success shows the
                    // number and description and stops, without changing the contract.
                    var res = myadapter.Create(param);
                    if (res.Status != (int)macX.Interfaces.POS.IdentMediaResult.ResultStatus.Success)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(window, string.Format("Bei der Ticketerstellung ist ein Fehler aufgetreten. Die Fehlernummer ist: {0}{1}Meldung: {2}",
                     res.Status, Environment.NewLine, res.StatusDescription));
                        return;
                    }
                    // Both branches build the same ewvInformation from the returned media. Only
                    // the reader branch also sets the single UserNo and guards the list add.
                    if (EWVAdapter.Instance().PrinterSystem == EWVAdapter.DeviceType.TicketPrinter)
                    {
                        ewvInformation ewvInfo = new ewvInformation();
                        // Each pass overwrites SystemSign and UniqueId, so the values of the last
                        // medium remain while userNos gathers all numbers. For example, three
                        // media give anzTickets 3, isEinTicket false and three user numbers. An
                        // empty result saves default values.
                        foreach (var item in res.IdentMedia)
                        {
                            ewvInfo.anzTickets = res.IdentMedia.Count;
                            if (ewvInfo.anzTickets > 1)
                                ewvInfo.isEinTicket = false;
                            else
                                ewvInfo.isEinTicket = true;
                            ewvInfo.SystemSign = item.SystemSign;
                            ewvInfo.UniqueId = item.UniqueId;
                            ewvInfo.userNos.Add(item.UserNo);
                        }
                        // Stores the media data on the contract, marks it for replication when
                        // enabled, and saves it.
                        zuBuchenderVertrag.setEWVInformation(ewvInfo);
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, zuBuchenderVertrag.repGuid);
                        }
                        zuBuchenderVertrag.Save();
                    }
                    else
                    {
                        ewvInformation ewvInfo = new ewvInformation();
                        foreach (var item in res.IdentMedia)
                        {
                            ewvInfo.anzTickets = res.IdentMedia.Count;
                            if (ewvInfo.anzTickets > 1)
                                ewvInfo.isEinTicket = false;
                            else
                                ewvInfo.isEinTicket = true;
                            ewvInfo.SystemSign = item.SystemSign;
                            ewvInfo.UniqueId = item.UniqueId;
                            // With several media, UserNo keeps the last medium's number, like
                            // SystemSign and UniqueId.
                            ewvInfo.UserNo = item.UserNo;
                            try
                            {
                                // An exception while adding to userNos is swallowed, so the
                                // remaining media are still processed.
                                ewvInfo.userNos.Add(item.UserNo);    
                            }
                            catch{ }
                            
                        }
                        zuBuchenderVertrag.setEWVInformation(ewvInfo);
                        if (globaleWerte.Instance().nutzeReplikation)
                        {
                            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTarifeTeilnehmer, replikationsStatus.repStatus.bearbeitet, zuBuchenderVertrag.repGuid);
                        }
                        zuBuchenderVertrag.Save();
                    }
                }
                catch (Exception e)
                {
                    // Errors from creation or saving end up here. They are shown without an owner
                    // window and without the collected settings text.
                    DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
                }
            }
            catch (Exception eMAngel)
            {
                // Errors before creation, such as a null optional list or a failed query, are
                // shown together with the settings gathered so far.
                DevExpress.XtraEditors.XtraMessageBox.Show(logger + Environment.NewLine + eMAngel.Message);
            }
        }




        /// <summary>
        /// Reconciles recorded usages with bookings. First, each booking in processList is asked
        /// about with its repGuid. Then every contract with multi-tickets is asked about per
        /// marker, and a booking is created where a used date has none. With a unit of work, each
        /// save is committed at once and the contract filter is narrower. Calls with only two
        /// arguments bind to the other overload, because C# prefers the candidate that needs no
        /// default argument.
        /// </summary>
        public static void processUsage(IEnumerable<tblNMKurseTeilnehmer> processList, DevExpress.XtraSplashScreen.SplashScreenManager mang, DevExpress.Xpo.UnitOfWork uow = null)
        {
            // Bookings whose course started more than 45 days ago without a recorded usage are
            // closed. For example, a 50-day-old date is marked processed, while a 30-day-old one
            // is left for a later run.
            var altdatenGrenze = DateTime.Today.AddDays(-45);
            macX.Interfaces.POS.IdentMediaClientAdapter myadapter = EWVAdapter.Instance().ClientAdapter;
            // processList is enumerated here and again for each participant, so a lazy query
            // behind it runs several times.
            IEnumerable<int> uniqueStudentIds = processList.Select(x => x.RefIDtblTeilnehmer.TNID).Distinct();
            var logger = string.Empty;
            foreach (var student in uniqueStudentIds)
            {
                // Groups the work by participant; each booking is still visited exactly once.
                var itemsToCheck = processList.Where(c => c.RefIDtblTeilnehmer.TNID == student);
                //we have to check all items for a Student... if there is more than one...
                foreach (var item in itemsToCheck)
                {
                    logger += string.Format("{0}{1} - {2} - {3}", Environment.NewLine, item.RefIDtblKursTimeline.Kursnummer, item.RefIDtblKursTimeline.StartTime, item.RefIDtblTeilnehmer.DisplayName);
                    mang.SetWaitFormDescription(string.Format("Schnittstellen abgleich für: {0} durchführen", item.RefIDtblTeilnehmer.DisplayName));
                    // The usage query filters by participant id and the booking's repGuid as event
                    // id, so only usages of this booking's ticket are returned.
                    var query = GetQueryParameter(student, item.repGuid);
                    var erg = myadapter.GetUsages(query);
                    // Any returned usage marks the booking attended and processed. The note is
                    // appended once per usage, so two usages add the text twice.
                    foreach (var eitem in erg.UsageItems)
                    {
                        logger += " -> true";
                        item.isProcessedTicketInterface = true;
                        item.Anwesend = true;
                        item.abgerechnetDurch += "  EWV Interface";
                        item.Save();
                        if (uow != null)
                            uow.CommitChanges();
                    }
                    // The old-data rule runs after the usage check, so a booking just marked by a
                    // usage is not annotated again.
                    if (item.RefIDtblKursTimeline.StartTime < altdatenGrenze && !item.isProcessedTicketInterface)
                    {
                        item.isProcessedTicketInterface = true;
                        item.abgerechnetDurch += "  ticketInterface";
                        item.Save();
                        if (uow != null)
                            uow.CommitChanges();
                        logger += " -> entwertet Altdaten";
                    }
                }
            }

            // The log file name takes the short date and time of the current culture with dots and
            // colons removed. Two runs in the same minute therefore overwrite the same file.
            var tempDate = DateTime.Now.ToShortDateString();
            var tempTime = DateTime.Now.ToShortTimeString();
            var datumString = tempDate.Replace(".", "") + tempTime.Replace(":", "");
            if (!string.IsNullOrEmpty(logger))
            {
                // The file is written only when at least one booking was checked.
                File.WriteAllText(Path.Combine(Application.StartupPath, "ticketAbgleich" + datumString + ".txt"), logger);
            }
            logger = string.Empty;

            // Second phase: contracts that carry a stored multi-ticket list are checked marker by
            // marker.
            XPQuery<tblTarifeTeilnehmer> res;
            IEnumerable<tblTarifeTeilnehmer> filter;
            if (uow != null)
            {
                //i will get then all active... or expired some...
                res = new XPQuery<tblTarifeTeilnehmer>(uow);
                var tempDateEnd = DateTime.Today.AddDays(30);
                // Because && binds tighter than ||, this keeps every contract that is not expired,
                // plus expired ones whose end date lies before 30 days from today.
                filter = res.Where(c => c.ExtendedEWVTickets != null && (c.ToDate < tempDateEnd && c.Expired || !c.Expired));
            }
            else
            {
                res = new XPQuery<tblTarifeTeilnehmer>(XpoDefault.Session);
                filter = res.Where(c => c.ExtendedEWVTickets != null);    
            }

            if (uow != null)
            {

                // The query runs when it is enumerated here, in the unit of work, so created
                // bookings and loaded objects share one session.
                foreach (var item in filter)
                {
                    // An exception anywhere in one contract skips the rest of that contract's
                    // tickets but not the next contract. The failure is not written to the log.
                    try
                    {
                        // Reads the multi-ticket entries back from the contract's stored value.
                        var ewvNodes = item.getExtendedEWVTickets(item.ExtendedEWVTickets);
                        foreach (var ticket in ewvNodes.Data)
                        {
                            logger += string.Format("{0}{1} - {2} - {3}", Environment.NewLine, ticket.timelineObj.Kursnummer, ticket.timelineObj.StartTime, ticket.tnObj.DisplayName);
                            // Usages are queried per marker, so each multi-ticket date is checked
                            // on its own.
                            var query = GetQueryParameter(ticket.tnObj.TNID, ticket.markerID);
                            var erg = myadapter.GetUsages(query);
                            foreach (var itew in erg.UsageItems)
                            {
                                // The timeline, participant and contract are loaded again through
                                // the unit of work. This keeps the new booking's references inside
                                // that session, as XPO requires for related objects.
                                var checkTimeline = uow.GetObjectByKey<tblKursTimeline>(ticket.timelineObj.AutoIDKursDates);
                                //hier den kurs suchen und dann den teilnehmer suchen... 
                                var alreadyTransform = from x in checkTimeline.TeilnehmerDesKurses where x.RefIDtblTeilnehmer.TNID == ticket.tnObj.TNID select x;
                                // A booking is created only when the participant has none for that
                                // date yet. It is flagged as attended, processed and billed
                                // through the contract.
                                if (alreadyTransform.Count() == 0)
                                {
                                    //tbltimelinespecific erzeugen... aber erstmal mit flag... dürfte nicht passieren...
                                    tblNMKurseTeilnehmer specificItem = new tblNMKurseTeilnehmer(uow);
                                    var tempStudent = uow.GetObjectByKey<tblTeilnehmer>(ticket.tnObj.TNID);
                                    var tarifobj = uow.GetObjectByKey<tblTarifeTeilnehmer>(ticket.tarifObj.AutoIDNMTeilnehmerTarife);

                                    specificItem.RefIDtblTeilnehmer = tempStudent;
                                    specificItem.RefIDtblKursTimeline = checkTimeline;
                                    specificItem.Anwesend = true;
                                    specificItem.Assistent = false;
                                    specificItem.BookingDate = DateTime.Now;
                                    specificItem.GuidIDKurs = ticket.timelineObj.GuidKursID.GuidKursID;
                                    specificItem.isProcessedTicketInterface = true;
                                    specificItem.mitTarifVerrechnet = true;
                                    specificItem.PriceInformation = checkTimeline.PriceInformation;
                                    // The marker becomes the booking's repGuid, which ties the
                                    // created booking to its multi-ticket entry.
                                    specificItem.repGuid = ticket.markerID;
                                    specificItem.Teamleiter = false;
                                    specificItem.Teilnehmer = true;
                                    specificItem.Unentschlossen = false;
                                    specificItem.VerrechnungsID = tarifobj;
                                    specificItem.VerrechnungstarifTeilnahme = tarifobj.RefIDToTarif;
                                    specificItem.WarteListe = false;
                                    specificItem.Save();
                                    // Each created booking is committed right away, so one failing
                                    // contract later does not roll back earlier ones.
                                    uow.CommitChanges();
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // Same reconciliation without a unit of work. Objects come straight from the
                // deserialized entries and are saved without a commit.
                foreach (var item in filter)
                {
                    try
                    {
                        var ewvNodes = item.getExtendedEWVTickets(item.ExtendedEWVTickets);
                        foreach (var ticket in ewvNodes.Data)
                        {
                            logger += string.Format("{0}{1} - {2} - {3}", Environment.NewLine, ticket.timelineObj.Kursnummer, ticket.timelineObj.StartTime, ticket.tnObj.DisplayName);
                            var query = GetQueryParameter(ticket.tnObj.TNID, ticket.markerID);
                            var erg = myadapter.GetUsages(query);
                            foreach (var itew in erg.UsageItems)
                            {
                                // Checks the participant against the bookings already linked to
                                // the ticket's timeline.
                                var alreadyTransform = from x in ticket.timelineObj.TeilnehmerDesKurses where x.RefIDtblTeilnehmer.TNID == ticket.tnObj.TNID select x;
                                if (alreadyTransform.Count() == 0)
                                {
                                    //tbltimelinespecific erzeugen... aber erstmal mit flag... dürfte nicht passieren...
                                    tblNMKurseTeilnehmer specificItem = new tblNMKurseTeilnehmer();
                                    // The new booking refers directly to the objects held by the
                                    // ticket entry.
                                    specificItem.RefIDtblTeilnehmer = ticket.tnObj;
                                    specificItem.RefIDtblKursTimeline = ticket.timelineObj;
                                    specificItem.Anwesend = true;
                                    specificItem.Assistent = false;
                                    specificItem.BookingDate = DateTime.Now;
                                    specificItem.GuidIDKurs = ticket.timelineObj.GuidKursID.GuidKursID;
                                    specificItem.isProcessedTicketInterface = true;
                                    specificItem.mitTarifVerrechnet = true;
                                    specificItem.PriceInformation = ticket.timelineObj.PriceInformation;
                                    specificItem.repGuid = ticket.markerID;
                                    specificItem.Teamleiter = false;
                                    specificItem.Teilnehmer = true;
                                    specificItem.Unentschlossen = false;
                                    specificItem.VerrechnungsID = ticket.tarifObj;
                                    specificItem.VerrechnungstarifTeilnahme = ticket.tarifObj.RefIDToTarif;
                                    specificItem.WarteListe = false;
                                    specificItem.Save();
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // The multi-ticket log gets its own file with the same minute-based name scheme.
            tempDate = DateTime.Now.ToShortDateString();
            tempTime = DateTime.Now.ToShortTimeString();
            var multiTicketDatumString = tempDate.Replace(".", "") + tempTime.Replace(":", "");
            if (!string.IsNullOrEmpty(logger))
            {
                File.WriteAllText(Path.Combine(Application.StartupPath, "ticketAbgleichMultiTickets" + multiTicketDatumString + ".txt"), logger);
            }
        }


        /// <summary>
        /// Simpler reconciliation used by two-argument calls. It takes its adapter from getAdapter,
        /// has no 45-day old-data rule, adds no billing note and commits nothing.
        /// </summary>
        public static void processUsage(IEnumerable<tblNMKurseTeilnehmer> processList, DevExpress.XtraSplashScreen.SplashScreenManager mang)
        {
            macX.Interfaces.POS.IdentMediaClientAdapter myadapter = EWVAdapter.Instance().getAdapter();
            // Distinct participant ids. Each booking is again visited once, grouped by
            // participant.
            IEnumerable<int> uniqueStudentIds = processList.Select(x => x.RefIDtblTeilnehmer.TNID).Distinct();
            var logger = string.Empty;
            foreach (var student in uniqueStudentIds)
            {
                var itemsToCheck = processList.Where(c => c.RefIDtblTeilnehmer.TNID == student);
                //we have to check all items for a Student... if there is more than one...
                foreach (var item in itemsToCheck)
                {
                    logger += string.Format("{0}{1} - {2} - {3}", Environment.NewLine, item.RefIDtblKursTimeline.Kursnummer, item.RefIDtblKursTimeline.StartTime, item.RefIDtblTeilnehmer.DisplayName);
                    mang.SetWaitFormDescription(string.Format("Schnittstellen abgleich für: {0} durchführen", item.RefIDtblTeilnehmer.DisplayName));
                    var query = GetQueryParameter(student, item.repGuid);
                    // Any usage found for the booking's repGuid marks it as processed and
                    // attended.
                    var erg = myadapter.GetUsages(query);
                    foreach (var eitem in erg.UsageItems)
                    {
                        logger += " -> true";
                        item.isProcessedTicketInterface = true;
                        item.Anwesend = true;
                        item.Save();
                    }
                }
            }

            var tempDate = DateTime.Now.ToShortDateString();
            var tempTime = DateTime.Now.ToShortTimeString();
            var datumString = tempDate.Replace(".", "") + tempTime.Replace(":", "");
            if (!string.IsNullOrEmpty(logger))
            {
                // This overload writes into a documents subfolder of the startup path.
                // File.WriteAllText does not create that folder, so it must already exist.
                File.WriteAllText(Path.Combine(Application.StartupPath, string.Format("documents\\ticketAbgleich{0}.txt",datumString)) , logger);
            }
            logger = string.Empty;

            // All contracts with stored multi-ticket lists are checked, in the default session.
            var res = new XPQuery<tblTarifeTeilnehmer>(XpoDefault.Session);
            var filter = res.Where(c => c.ExtendedEWVTickets != null);

            foreach (var item in filter)
            {
                try
                {
                    // Within this try, a failure in one contract skips that contract's remaining
                    // tickets, and processing continues with the next one.
                    var ewvNodes = item.getExtendedEWVTickets(item.ExtendedEWVTickets);
                    foreach (var ticket in ewvNodes.Data)
                    {
                        logger += string.Format("{0}{1} - {2} - {3}", Environment.NewLine, ticket.timelineObj.Kursnummer, ticket.timelineObj.StartTime, ticket.tnObj.DisplayName);
                        var query = GetQueryParameter(ticket.tnObj.TNID, ticket.markerID);
                        var erg = myadapter.GetUsages(query);
                        foreach (var itew in erg.UsageItems)
                        {
                            //hier einmal einen timeline finden, wo der Schüler da ist
                            var specificTimelineSpecifics = from x in ticket.timelineObj.TeilnehmerDesKurses where x.RefIDtblTeilnehmer.TNID == ticket.tnObj.TNID select x;
                            // Creates the missing booking for a used multi-ticket date, like the
                            // unit-of-work-free branch of the other overload.
                            if (specificTimelineSpecifics.Count() == 0)
                            {
                                //tbltimelinespecific erzeugen... aber erstmal mit flag... dürfte nicht passieren...
                                tblNMKurseTeilnehmer specificItem = new tblNMKurseTeilnehmer();
                                specificItem.RefIDtblTeilnehmer = ticket.tnObj;
                                specificItem.RefIDtblKursTimeline = ticket.timelineObj;
                                specificItem.Anwesend = true;
                                specificItem.Assistent = false;
                                specificItem.BookingDate = DateTime.Now;
                                specificItem.GuidIDKurs = ticket.timelineObj.GuidKursID.GuidKursID;
                                specificItem.isProcessedTicketInterface = true;
                                specificItem.mitTarifVerrechnet = true;
                                specificItem.PriceInformation = ticket.timelineObj.PriceInformation;
                                specificItem.repGuid = ticket.markerID;
                                specificItem.Teamleiter = false;
                                specificItem.Teilnehmer = true;
                                specificItem.Unentschlossen = false;
                                specificItem.VerrechnungsID = ticket.tarifObj;
                                specificItem.VerrechnungstarifTeilnahme = ticket.tarifObj.RefIDToTarif;
                                specificItem.WarteListe = false;
                                specificItem.Save();
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            tempDate = DateTime.Now.ToShortDateString();
            tempTime = DateTime.Now.ToShortTimeString();
            var multiTicketDatumString = tempDate.Replace(".", "") + tempTime.Replace(":", "");
            if (!string.IsNullOrEmpty(logger))
            {
                // The multi-ticket log also goes into the documents subfolder.
                File.WriteAllText(Path.Combine( Application.StartupPath, string.Format("documents\\ticketAbgleichMultiTickets{0}.txt",multiTicketDatumString)), logger);
            }
        }

        /// <summary>
        /// Builds a usage query for one participant and one event id. Convert.ToUInt32 throws
        /// OverflowException for a negative id.
        /// </summary>
        private static macX.Interfaces.POS.IdentMediumUsageQuery GetQueryParameter(int CustomerID, string guidID)
        {
            var query = new macX.Interfaces.POS.IdentMediumUsageQuery()
            {
                CustomerId = Convert.ToUInt32(CustomerID)
            };
            // If assigning the given event id throws, a fixed event id string is used instead.
            try
            {
                query.EventId = guidID;
            }
            catch
            {
                query.EventId = "02966bad-0269-4aa3-b88a-d882e6b92f4f";
            }
            return query;
        }

        /// <summary>
        /// Builds a usage query that filters by participant only, with no event id.
        /// </summary>
        private static macX.Interfaces.POS.IdentMediumUsageQuery GetQueryParameter(int CustomerID)
        {
            var query = new macX.Interfaces.POS.IdentMediumUsageQuery()
            {
                CustomerId = Convert.ToUInt32(CustomerID)
            };
            return query;
        }

        /// <summary>
        /// Moves the validity of each booking's ticket to the timeline's start and end, or cancels
        /// it when storno is true. The ticket is addressed by the booking's repGuid.
        /// </summary>
        public static void changeBuchung(List<tblNMKurseTeilnehmer> Terminliste, bool storno)
        {
            try
            {
                macX.Interfaces.POS.IdentMediaClientAdapter myadapter = EWVAdapter.Instance().ClientAdapter;
                // Any exception stops the remaining bookings and shows the same "no tickets found"
                // message, whatever the cause was.
                foreach (var item in Terminliste)
                {

                    var param = new macX.Interfaces.POS.ChangeValidationPeriodParam()
                    {
                        EventId = item.repGuid,
                        ValidTo = item.RefIDtblKursTimeline.EndTime,
                        ValidFrom = item.RefIDtblKursTimeline.StartTime,
                        Cancel = storno
                    };

                    var res = myadapter.ChangeValidationPeriod(param);
                }
            }
            catch
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Es konnten keine Tickets gefunden werden.");
            }
        }

        /// <summary>
        /// Builds the creation request for one contract. It holds the customer data and one item
        /// per bookable date, plus one per multi-ticket date. As a side effect, every bookable date
        /// receives a repGuid and is saved.
        /// </summary>
        private static macX.Interfaces.POS.IdentMediaParam GetCreateParameter(tblTarifeTeilnehmer tarif, List<tblNMKurseTeilnehmer> timelineSpecifics, ExtendedEWVTicketList exList = null)
        {
            macX.Interfaces.POS.IdentMediaParam param = new macX.Interfaces.POS.IdentMediaParam()
            {
                BookingNo = tarif.AutoIDNMTeilnehmerTarife,
                PrintTickets = true,
            };
            // The first booking's location name becomes the system name; without bookings none is
            // set.
            if(timelineSpecifics.Count > 0)
                param.Systemname = timelineSpecifics[0].RefIDtblKursTimeline.KursOrtID.Standortname;
            macX.Interfaces.POS.Title tempanrede;
            // A salutation containing "frau" in any case maps to Ms, and anything else to Mr. A
            // null salutation throws.
            if (tarif.RefToTeilnehmer.Anrede.ToLower().Contains("frau"))
                tempanrede = macX.Interfaces.POS.Title.Ms;
            else
                tempanrede = macX.Interfaces.POS.Title.Mr;

            param.Customer = new macX.Interfaces.POS.Customer()
            {
                CustomerId = Convert.ToUInt32(tarif.RefToTeilnehmer.TNID),
                FirstName = tarif.RefToTeilnehmer.Vorname,
                LastName = tarif.RefToTeilnehmer.Nachname,
                Title = tempanrede,
                Birthday = tarif.RefToTeilnehmer.Birthday
            };

            // The product number is kept as text because a multi-ticket pool may supply its own.
            // Convert.ToInt32 below throws FormatException if that text is not numeric.
            var pnummer = EWVAdapter.Instance().ProductNumber.ToString();
            var multiticketProduktBeschreibung = string.Empty;
            // Default lead and trail time for multi-tickets, in minutes. The pool's values replace
            // them only when greater than zero.
            int multiTicketPreEntryTime = 120;
            int multiTicketPostExecutionTime = 120;
            // Multi-ticket overrides apply only when there are entries and at least one booking to
            // read the pool from.
            if (exList != null)
            {
                if( exList.Data.Count > 0 )
                {
                    if (timelineSpecifics.Count > 0)
                    {
                        var firstTimeline = timelineSpecifics[0].RefIDtblKursTimeline;
                        if (!string.IsNullOrEmpty(firstTimeline.KursIDReftblKursPool.MultiTicketProductID))
                            pnummer = firstTimeline.KursIDReftblKursPool.MultiTicketProductID;
                        multiticketProduktBeschreibung = string.Format("{0} - {1}", firstTimeline.Kursnummer, firstTimeline.DisplayedKursName);
                        if (firstTimeline.KursIDReftblKursPool.MultiTicketPreEntryTime > 0)
                            multiTicketPreEntryTime = firstTimeline.KursIDReftblKursPool.MultiTicketPreEntryTime;
                        if (firstTimeline.KursIDReftblKursPool.MultiTicketPostTicketTime > 0)
                            multiTicketPostExecutionTime = firstTimeline.KursIDReftblKursPool.MultiTicketPostTicketTime;
                    }
                }
            }
            // These are the daily earliest and latest ticket times. A value of 00:00 counts as
            // unset and falls back to 07:00 and 22:00.
            var startValue = EWVAdapter.Instance().FruehesteAnfangszeit.ToString("HH:mm");
            var endValue = EWVAdapter.Instance().SpaetesteEndZeit.ToString("HH:mm");
            if (startValue == "00:00")
                startValue = "07:00";
            if (endValue == "00:00")
                endValue = "22:00";


            // Each booking becomes one ticket item for its date. Dates before today are skipped,
            // so they get no item and no repGuid here.
            foreach (var termin in timelineSpecifics)
            {
                //wenn reingeschlichen und der Kurs schon vorbei ist... nicht erstellen
                if (termin.RefIDtblKursTimeline.StartTime.Date < DateTime.Today.Date)
                    continue;
                // An existing repGuid is kept, so asking for a ticket again reuses the same event
                // id.
                string tempGuid = string.Empty;
                if (string.IsNullOrEmpty(termin.repGuid))
                    tempGuid = streamHelper.getGuid();
                else
                    tempGuid = termin.repGuid;
                termin.repGuid = tempGuid;
                // Saving here persists the event id even if the request later fails or is
                // cancelled.
                termin.Save();
                // The window opens Vorlauf minutes before the course start and closes Nachlauf
                // minutes after its end.
                var times1 = termin.RefIDtblKursTimeline.StartTime.AddMinutes((Convert.ToDouble(-1 * EWVAdapter.Instance().Vorlauf)));
                var times2 = termin.RefIDtblKursTimeline.EndTime.AddMinutes(Convert.ToDouble(EWVAdapter.Instance().Nachlauf));

                //hier ticket grenzen nun anpassen
                var staticStartString = times1.ToShortDateString();
                // The dates of the widened window are combined below with the daily limits.
                var staticEndString = times2.ToShortDateString();


                // Round-trips date and time through text using the current culture, giving the
                // daily limit on the window's own day.
                var ticketStartStartString = DateTime.Parse(string.Format("{0} {1}", staticStartString, startValue));
                var ticketStartEndString = DateTime.Parse(string.Format("{0} {1}", staticEndString, endValue));

                // Clamps the window to the daily limits. For example, a 06:30 course with 30
                // minutes of lead time would open at 06:00 and is raised to 07:00. An 18:00 to
                // 19:30 course with 30 and 15 minutes runs from 17:30 to 19:45, inside 07:00 to
                // 22:00.
                var ticketStart = ticketStartStartString < times1 ? times1 : ticketStartStartString;
                var ticketEnd = ticketStartEndString < times2 ? ticketStartEndString : times2;

                // Validity covers only the course's start date; the clamped times carry the
                // window. The event id is the booking's repGuid, which later usage queries and
                // changes refer to.
                param.Items.Add(new macX.Interfaces.POS.IdentMediaItemDescription()
                {
                    ProductNumber = Convert.ToInt32(pnummer),
                    Description = string.Format("{0} - {1}", termin.RefIDtblKursTimeline.Kursnummer, termin.RefIDtblKursTimeline.DisplayedKursName),
                    ValidFrom = termin.RefIDtblKursTimeline.StartTime.Date,
                    ValidTo = termin.RefIDtblKursTimeline.StartTime.Date,
                    StartTime = ticketStart,
                    EndTime = ticketEnd,
                    EventID = termin.repGuid,
                    CreateIdentMediumPerItem = EWVAdapter.Instance().nutzeEineTicket,
                    Quantity = 1,
                });
            }
            // Adds one item for each future multi-ticket date. It uses the pool's lead and trail
            // times, the shared description and the marker as event id.
            if (exList != null)
            {
                foreach (var item in exList.Data)
                {
                    // Dates before today are skipped.
                    if (item.timelineObj.StartTime.Date < DateTime.Today.Date)
                        continue;
                    var times1 = item.timelineObj.StartTime.AddMinutes((Convert.ToDouble(-1 * multiTicketPreEntryTime)));
                    var times2 = item.timelineObj.EndTime.AddMinutes(Convert.ToDouble(multiTicketPostExecutionTime));

                    //hier ticket grenzen nun anpassen
                    var staticStartString = times1.ToShortDateString();
                    // The same daily clamping as for single bookings, but with the multi-ticket
                    // lead and trail times.
                    var staticEndString = times2.ToShortDateString();

                    var ticketStartStartString = DateTime.Parse(string.Format("{0} {1}", staticStartString, startValue));
                    var ticketStartEndString = DateTime.Parse(string.Format("{0} {1}", staticEndString, endValue));

                    // Example with the 120-minute defaults: a 10:00 to 11:00 date yields 08:00 to
                    // 13:00, both inside 07:00 to 22:00.
                    var ticketStart = ticketStartStartString < times1 ? times1 : ticketStartStartString;
                    var ticketEnd = ticketStartEndString < times2 ? ticketStartEndString : times2;

                    // All multi-ticket items share the product number chosen above, which may be
                    // the pool's own.
                    param.Items.Add(new macX.Interfaces.POS.IdentMediaItemDescription()
                    {
                        ProductNumber = Convert.ToInt32(pnummer),
                        Description = multiticketProduktBeschreibung,
                        ValidFrom = item.timelineObj.StartTime.Date,
                        ValidTo = item.timelineObj.StartTime.Date,
                        StartTime = ticketStart,
                        EndTime = ticketEnd,
                        EventID = item.markerID,
                        CreateIdentMediumPerItem = EWVAdapter.Instance().nutzeEineTicket,
                        Quantity = 1,
                    });
                }
            }
            return param;
        }

        /// <summary>
        /// Builds a request for an existing medium from the contract's stored media data, with one
        /// item per timeline.
        /// </summary>
        private static macX.Interfaces.POS.IdentMediaParam GetChangeParameter(tblTarifeTeilnehmer tarif, List<tblKursTimeline> timline)
        {

            macX.Interfaces.POS.IdentMediaParam param = new macX.Interfaces.POS.IdentMediaParam()
            {
                BookingNo = tarif.AutoIDNMTeilnehmerTarife
            };
            ewvInformation ewv = tarif.getEWVInformation;
            // Without stored media data there is nothing to address, and null is returned.
            if (ewv == null)
                return null;
            param.IdentMedium = new macX.Interfaces.POS.IdentMedium();
            // A single ticket is addressed by its unique id; several media by user number and
            // system sign.
            if (ewv.isEinTicket)
            {
                param.IdentMedium.UniqueId = ewv.UniqueId;
            }
            else
            {
                param.IdentMedium.UserNo = ewv.UserNo;
                param.IdentMedium.SystemSign = ewv.SystemSign;
            }
            macX.Interfaces.POS.Title tempanrede;
            // Same salutation mapping as for creation.
            if (tarif.RefToTeilnehmer.Anrede.ToLower().Contains("frau"))
                tempanrede = macX.Interfaces.POS.Title.Ms;
            else
                tempanrede = macX.Interfaces.POS.Title.Mr;

            param.Customer = new macX.Interfaces.POS.Customer()
            {
                CustomerId = Convert.ToUInt32(tarif.RefToTeilnehmer.TNID),
                FirstName = tarif.RefToTeilnehmer.Vorname,
                LastName = tarif.RefToTeilnehmer.Nachname,
                Title = tempanrede,
                Birthday = tarif.RefToTeilnehmer.Birthday
            };
            // Unlike creation, these items use the raw course times, with no lead, trail or daily
            // limits, and the adapter's default product number.
            foreach (var item in timline)
            {
                param.Items.Add(new macX.Interfaces.POS.IdentMediaItemDescription()
                {
                    ProductNumber = EWVAdapter.Instance().ProductNumber,
                    Description = string.Format("{0} - {1}", item.Kursnummer, item.DisplayedKursName),
                    ValidFrom = item.StartTime.Date,
                    ValidTo = item.StartTime.Date,
                    StartTime = item.StartTime,
                    EndTime = item.EndTime
                });
            }
            return param;
        }
    }
}
