/*
 * Builds in-memory views for the shared data store: a notes list that gathers a participant's own
 * notes together with notes on the contracts and invoices of that participant and of related
 * participants, an accounting settings object read from a stored blob, lists of generated
 * documents and stored mails for one customer, and a scheduler storage mapped onto course dates
 * and rooms. The notes method first turns the given source record into a participant ID. It then
 * finds that participant's children and parent and appends notes in a fixed order: participant
 * notes, contract notes, invoice notes. The notes, accounting and scheduler methods write into
 * shared members (NotizList, accountingClassesPublic, schedulerData) rather than returning values,
 * while the two document methods build and return fresh lists. InitSchedulerData reloads the
 * persisted properties and reads the login role to choose how rooms are ordered and which
 * collection feeds the appointments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraScheduler;
using DevExpress.Xpo;
using MITETOR.classes;
using Datenbank.Login;
using DevExpress.Utils;
using System.Data;
using DevExpress.Xpo.DB;
using KursOrganizer;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Datenbank.Login;
namespace K3Daten.Data
{
    public partial class centralTempDataStore: IDisposable
    {
        /// <summary>
        /// Rebuilds NotizList for the participant behind the record id, where grund tells what kind
        /// of record id is. Every entry is tagged selbst, Child or Parent and carries the display
        /// name and headline that a list view needs.
        /// </summary>
        public void loadNotizenMitAbhaenigkeiten(tblNotizen.notizGrund grund, int id)
        {
            // Change events stay off while the list is cleared and refilled, so bound controls are
            // not notified once per Clear and Add. Both exits turn them back on, but an exception
            // in between would leave them off.
            NotizList.RaiseListChangedEvents = false;
            NotizList.Clear();

            // The empty criterion clears any earlier filter on the notes collection, so the
            // queries below search every note.
            xpNotizen.Filter = CriteriaOperator.Parse(string.Empty);
            XPQuery<tblTarifeTeilnehmer> xpTarife = new XPQuery<tblTarifeTeilnehmer>(DevExpress.Xpo.XpoDefault.Session);
            // Stays 0 for Kurs, Termin, allgemein, Buchung and WebMemo, and also when the invoice
            // or contract lookup finds nothing. The participant lookup below then runs with 0.
            var idToTake = 0;
            switch (grund)
            {
                case tblNotizen.notizGrund.Teilnehmer:
                    idToTake = id;
                    break;
                case tblNotizen.notizGrund.Rechnung:
                    // Invoices are resolved through the cached cashWrapperList, not the database.
                    // The first wrapper whose AutoIDCashTermin matches supplies the participant.
                    var bestimmungsWrapper = cashWrapperList.Where(c => c.AutoIDCashTermin == id);
                    var tnWrap = bestimmungsWrapper.FirstOrDefault();
                    if (tnWrap != null)
                    {
                        idToTake = tnWrap.TNID;
                    }
                    break;
                case tblNotizen.notizGrund.Vertraege:
                    // Contracts are resolved by querying tblTarifeTeilnehmer, and the participant
                    // comes from the contract's RefToTeilnehmer.
                    var qu = xpTarife.Where(c => c.AutoIDNMTeilnehmerTarife == id);
                    var qu1 = qu.FirstOrDefault();
                    if (qu1 != null) idToTake = qu1.RefToTeilnehmer.TNID;
                    break;
                case tblNotizen.notizGrund.Kurs:
                    break;
                case tblNotizen.notizGrund.Termin:
                    break;
                case tblNotizen.notizGrund.allgemein:
                    break;
                case tblNotizen.notizGrund.Buchung:
                    break;
                case tblNotizen.notizGrund.WebMemo:
                    break;
            }

            var childrenTNIDs = new List<int>();
            var PArentTNID = new List<int>();
            // If no participant with key idToTake is loaded, NotizList stays empty and events are
            // re-enabled before returning.
            var tn1 = xpTeilnehmerIntern.Lookup(idToTake);
            if (tn1 == null)
            {
                NotizList.RaiseListChangedEvents = true;
                return;
            }
            // Children are participants whose Reference equals tn1's TNID, and the parent list
            // holds participants whose TNID equals tn1.Reference. Example: tn1 with TNID 17 and
            // Reference 5 gives every participant with Reference 17 as a child, and [5] as the
            // parent list if participant 5 exists.
            var query = xpTeilnehmerIntern.Where(c => c.Reference == tn1.TNID);
            childrenTNIDs.AddRange(query.Select(x => x.TNID).Distinct());
            var query2 = xpTeilnehmerIntern.Where(c => c.TNID == tn1.Reference);
            PArentTNID.AddRange(query2.Select(x => x.TNID).Distinct());

            // The | operator binds tighter than &&, so this keeps notes whose source is Teilnehmer
            // and whose record ID is the participant's own, a child's or a parent's.
            var list = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Teilnehmer &&
                                            c.datensatzID == idToTake | childrenTNIDs.Contains(c.datensatzID) | PArentTNID.Contains(c.datensatzID));

            foreach (var notiz in list)
            {
                var add = new NotizCollector();
                // The order of checks decides the tag: if tn1.Reference equals its own TNID, the
                // ID is in both the own and parent sets, and it is tagged selbst because that
                // check comes first.
                if (notiz.datensatzID == idToTake)
                    add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.selbst;
                else if (childrenTNIDs.Contains(notiz.datensatzID))
                    add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.Child;
                else if (PArentTNID.Contains(notiz.datensatzID))
                    add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.Parent;

                add.Datensatz = notiz;
                // Participant-level notes always show tn1's name, even when they belong to a child
                // or parent. The contract and invoice groups below use the related participant's
                // name instead.
                add.DisplayName = tn1.DisplayName;
                add.Headline = notiz.Headline;
                add.NotizGrund = tblNotizen.notizGrund.Teilnehmer;
                add.NotizID = notiz.ID;
                NotizList.Add(add);
            }

            // Vertraege des TN
            var selfVertraege = xpTarife.Where(c => c.RefToTeilnehmer.TNID == idToTake);
            // Distinct contract IDs of the participant. Notes with source Vertraege whose
            // datensatzID is one of them become the participant's own contract notes.
            var listForVertraege = selfVertraege.Select(x => x.AutoIDNMTeilnehmerTarife).Distinct();
            var list2 = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Vertraege &&
                                         listForVertraege.Contains(c.datensatzID));
            foreach (var notiz2 in list2)
            {
                var add = new NotizCollector();
                add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.selbst;
                add.Datensatz = notiz2;
                add.DisplayName = tn1.DisplayName;
                add.Headline = notiz2.Headline;
                add.NotizGrund = tblNotizen.notizGrund.Vertraege;
                add.NotizID = notiz2.ID;
                NotizList.Add(add);
            }

            //Vertraege Children
            var childrenVertraege = xpTarife.Where(c => childrenTNIDs.Contains(c.RefToTeilnehmer.TNID));
            // One notes query runs per child contract row, and each hit is tagged Child and
            // labelled with that child's name.
            foreach (var tarif in childrenVertraege)
            {
                var list3 = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Vertraege &&
                                             tarif.AutoIDNMTeilnehmerTarife == c.datensatzID);
                foreach (var notiz3 in list3)
                {
                    var add = new NotizCollector();
                    add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.Child;
                    add.Datensatz = notiz3;
                    add.DisplayName = tarif.RefToTeilnehmer.DisplayName;
                    add.Headline = notiz3.Headline;
                    add.NotizGrund = tblNotizen.notizGrund.Vertraege;
                    add.NotizID = notiz3.ID;
                    NotizList.Add(add);
                }
            }

            // vertraege parents
            if (tn1.GroupIndex != 0 || tn1.GroupIndex != tn1.Reference)
            {
                // Parent contract notes come from the same per-contract query as the child ones,
                // tagged Parent. PArentTNID is empty when tn1.Reference matches no participant, so
                // nothing is added in that case.
                var parentVertraege = xpTarife.Where(c => PArentTNID.Contains(c.RefToTeilnehmer.TNID));
                foreach (var tarif in parentVertraege)
                {
                    var list3 = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Vertraege &&
                                                 tarif.AutoIDNMTeilnehmerTarife == c.datensatzID);
                    foreach (var notiz3 in list3)
                    {
                        var add = new NotizCollector();
                        add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.Parent;
                        add.Datensatz = notiz3;
                        add.DisplayName = tarif.RefToTeilnehmer.DisplayName;
                        add.Headline = notiz3.Headline;
                        add.NotizGrund = tblNotizen.notizGrund.Vertraege;
                        add.NotizID = notiz3.ID;
                        NotizList.Add(add);
                    }
                }
            }
            // Rechnungen selbst

            var selfRechnungen = cashWrapperList.Where(c => c.TNID == idToTake);
            // Invoice IDs come from the cached cashWrapperList, so invoices not loaded into that
            // list contribute no notes.
            var listForRechnungen = selfRechnungen.Select(x => x.AutoIDCashTermin).Distinct();
            var list4 = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Rechnung &&
                                             listForRechnungen.Contains(c.datensatzID));
            foreach (var notiz4 in list4)
            {
                var add = new NotizCollector();
                add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.selbst;
                add.Datensatz = notiz4;
                add.DisplayName = tn1.DisplayName;
                add.Headline = notiz4.Headline;
                add.NotizGrund = tblNotizen.notizGrund.Rechnung;
                add.NotizID = notiz4.ID;
                NotizList.Add(add);
            }
            // Notizen an Rechnung vom Children
            var childrenRechnung = cashWrapperList.Where(c => childrenTNIDs.Contains(c.TNID));
            // Child invoices are also taken from the cache. Each entry is labelled with the
            // invoice wrapper's DisplayName rather than the child's record.
            foreach (var rechnung in childrenRechnung)
            {
                var list5 = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Rechnung &&
                                             rechnung.AutoIDCashTermin == c.datensatzID);
                foreach (var notiz5 in list5)
                {
                    var add = new NotizCollector();
                    add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.Child;
                    add.Datensatz = notiz5;
                    add.DisplayName = rechnung.DisplayName;
                    add.Headline = notiz5.Headline;
                    add.NotizGrund = tblNotizen.notizGrund.Rechnung;
                    add.NotizID = notiz5.ID;
                    NotizList.Add(add);
                }
            }

            // Rechnung parents
            if (tn1.GroupIndex != 0 || tn1.GroupIndex != tn1.Reference)
            {
                // Same per-invoice query as for children, tagged Parent.
                var parentRechnung = cashWrapperList.Where(c => PArentTNID.Contains(c.TNID));
                foreach (var rechnung in parentRechnung)
                {
                    var list5 = xpNotizen.Where(c => c.notizQuelle == tblNotizen.notizGrund.Rechnung &&
                                                 rechnung.AutoIDCashTermin == c.datensatzID);
                    foreach (var notiz5 in list5)
                    {
                        var add = new NotizCollector();
                        add.AbhaengigkeitMarker = NotizCollector.Abhaengigkeit.Parent;
                        add.Datensatz = notiz5;
                        add.DisplayName = rechnung.DisplayName;
                        add.Headline = notiz5.Headline;
                        add.NotizGrund = tblNotizen.notizGrund.Rechnung;
                        add.NotizID = notiz5.ID;
                        NotizList.Add(add);
                    }
                }
            }
            
            // Restores the change notifications that were switched off at the start, after all
            // three groups have been appended.
            NotizList.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Reads the AccountingClasses object stored as a binary blob in the centralStorageEngine
        /// row named "Accounting". When no such row exists, a new default instance is used. If
        /// deserialization throws, accountingClassesPublic keeps its previous value.
        /// </summary>
        public void loadAccountingClasses()
        {
            XPQuery<centralStorageEngine> xpQ = new XPQuery<centralStorageEngine>(DevExpress.Xpo.XpoDefault.Session);
            var qu = xpQ.Where(c => c.DocName == "Accounting");
            var quF = qu.FirstOrDefault();
            if (quF != null)
            {
                MemoryStream streamIn = new MemoryStream(quF.doc);
                streamIn.Position = 0;
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf
                    = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The cast throws if the stored blob holds a different type.
                accountingClassesPublic = (AccountingClasses)bf.Deserialize(streamIn);
                streamIn.Close();
            }
            else
            {
                accountingClassesPublic = new AccountingClasses();
            }
        }

        /// <summary>
        /// Merges documents generated for the participant with stored mails that mention the
        /// address in From or CC. Each entry gets a running id across both sources. With onlyInbox
        /// set, only mails from a folder path containing "inbox" are kept.
        /// </summary>
        public List<customerDocumentsRepresentation> getCustomerDocuments(tblTeilnehmer teil, string eMail, bool onlyInbox = true)
        {
            var idNr = 0;
            var docrep = new List<customerDocumentsRepresentation>();

            foreach (centralGeneratedDocuments t in teil.TeilnehmerGeneratedDocuments)
            {
                // Icon code is 1 by default, 2 for pdf and 3 for docx, compared without regard to
                // case. The pdf test runs last, so an extension containing both strings ends as 2.
                // Examples: "DOCX" gives 3, ".pdf" gives 2, ".txt" gives 1.
                var ii = 1;
                if (t.docExt.ToLower().Contains("docx")) ii = 3;
                if (t.docExt.ToLower().Contains("pdf")) ii = 2;
                var newDoc = new customerDocumentsRepresentation
                {
                    isFromIMAP = false,
                    Creator = t.Creator,
                    docDate = t.docDate,
                    docExt = t.docExt,
                    topic = t.topic,
                    id = idNr,
                    internID = t.centralStorageID,
                    icon = ii
                };
                docrep.Add(newDoc);
                // idNr keeps counting in the mail loop, so mail ids continue after the last
                // generated document.
                idNr++;
            }
            if (!string.IsNullOrEmpty(eMail))
            {
                var xpEmail = new XPQuery<tblEMails>(DevExpress.Xpo.XpoDefault.Session);
                // This is a substring match, so an address also matches longer addresses that
                // contain it. The To field is not searched.
                var quMail = xpEmail.Where(c => c.From.Contains(eMail) || c.CC.Contains(eMail));
                foreach (var t in quMail)
                {
                    var ii = 0;
                    // Icon 1 marks mails whose folder path contains "sent", otherwise 0. The match
                    // ignores case because the path is lowercased first.
                    if (t.fullPathName.ToLower().Contains("sent")) ii = 1; else ii = 0;
                    var newDoc = new customerDocumentsRepresentation
                    {
                        isFromIMAP = true,
                        Creator = t.From,
                        docDate = t.Date,
                        docExt = "IMAP",
                        originalEmail = t.mailMessage,
                        topic = t.Subject,
                        id = idNr,
                        internID = t.internID,
                        icon = ii
                    };
                    // Under the default onlyInbox, a mail whose path lacks "inbox" is dropped.
                    if (onlyInbox)
                    {
                        if (t.fullPathName.ToLower().Contains("inbox")) docrep.Add(newDoc);
                    }
                    else docrep.Add(newDoc);
                    // The counter advances even for dropped mails, so ids in the result can have
                    // gaps, for example 0, 1, 3.
                    idNr++;
                }
            }
            // For a participant flagged IsMystified, the result is always empty, although all the
            // queries above still run.
            if (teil.IsMystified) docrep.Clear();
            return docrep;
        }

        /// <summary>
        /// Mail-only variant that matches the address in From alone. It adds no generated documents
        /// and does not check IsMystified.
        /// </summary>
        public List<customerDocumentsRepresentation> getCustomerEMails(tblTeilnehmer teil, string eMail, bool onlyInbox = true)
        {
            var idNr = 0;
            var docrep = new List<customerDocumentsRepresentation>();

            // A null or empty address returns an empty list without querying.
            if (!string.IsNullOrEmpty(eMail))
            {
                var xpEmail = new XPQuery<tblEMails>(DevExpress.Xpo.XpoDefault.Session);
                var quMail = xpEmail.Where(c => c.From.Contains(eMail));
                foreach (var t in quMail)
                {

                    var ii = 0;
                    if (t.fullPathName.ToLower().Contains("sent")) ii = 1; else ii = 1;
                    var newDoc = new customerDocumentsRepresentation
                    {
                        isFromIMAP = true,
                        Creator = t.From,
                        docDate = t.Date,
                        docExt = "IMAP",
                        originalEmail = t.mailMessage,
                        topic = t.Subject,
                        id = idNr,
                        internID = t.internID,
                        icon = ii
                    };
                    if (onlyInbox)
                    {
                        if (t.fullPathName.ToLower().Contains("inbox")) docrep.Add(newDoc);
                    }
                    else docrep.Add(newDoc);
                    // As above, ids count every mail read, including those filtered out.
                    idNr++;
                }
            }
            return docrep;
        }

        /// <summary>
        /// Replaces schedulerData with a new SchedulerStorage. It first defines custom fields,
        /// basic mappings, statuses and resource mappings, and assigns the resource and appointment
        /// data sources last. Properties are reloaded from storage each time this runs.
        /// </summary>
        public void InitSchedulerData()
        {
            // Create an empty SchedulerStorage.
            schedulerData = new SchedulerStorage();

            // Add custom fields to Appointments in the scheduler storage.
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("NotContinued", "notContinued", FieldValueType.Integer));
            // In XPO member paths, a trailing "!" binds the referenced object itself and "!Key"
            // binds its key value. The course pool is exposed both ways.
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("KursIDReftblKursPool", "KursIDReftblKursPool!"));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("KursIDReftblKursPoolKey", "KursIDReftblKursPool!Key"));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("KursOrtID", "KursOrtID!"));
            // "This" maps the whole persistent object, so code holding an appointment can reach
            // the course date row behind it.
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("This", "This"));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("KursName", "Kursname", FieldValueType.String));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("KursKurz", "Kurskurz", FieldValueType.String));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("GuidkursID", "GuidKursID.GuidKursID"));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("AutoIDKursDates", "AutoIDKursDates", FieldValueType.Integer));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("Kursnummer", "Kursnummer", FieldValueType.String));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("DetaillierteInfos", "DetaillierteInfos", FieldValueType.String));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("KursFarbe", "KursFarbe", FieldValueType.Integer));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("VeranstalterAdresseID", "VeranstalterAdresseID", FieldValueType.Integer));
            schedulerData.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("GebietsZuordnung", "GebietsZuordnung", FieldValueType.String));

            // Specify mappings for basic appointment fields.
            schedulerData.Appointments.Mappings.AllDay = "allDay";
            schedulerData.Appointments.Mappings.Description = "SchedulerMemoPlainText";
            schedulerData.Appointments.Mappings.End = "EndTime";
            schedulerData.Appointments.Mappings.Label = "Label";
            schedulerData.Appointments.Mappings.Location = "Location";
            schedulerData.Appointments.Mappings.RecurrenceInfo = "RecurrenceStore";
            schedulerData.Appointments.Mappings.ReminderInfo = "ReminderStore";
            // The resource ID of an appointment is the key of its course room reference. It
            // matches the resource Id mapping IDtblStandortDetails below, which places each
            // appointment under its room.
            schedulerData.Appointments.Mappings.ResourceId = "KursRaumID!Key";
            schedulerData.Appointments.Mappings.Start = "StartTime";
            schedulerData.Appointments.Mappings.Status = "StatusInt";
            schedulerData.Appointments.Mappings.Subject = "DisplayedKursNameLong";
            schedulerData.Appointments.Mappings.Type = "AppType";

            // Register appointment statuses.
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Free, "geplant", "&geplant", System.Drawing.Color.OrangeRed);
            // Several statuses share the Custom type and differ only by caption and color. They
            // are registered in the order they are listed here.
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Custom, "Zur Buchung freigegeben", "&freigegeben", System.Drawing.Color.Gold);
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Custom, "wird stattfinden", "&stattfinden", System.Drawing.Color.Orange);
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Tentative, "verschoben", "&verschoben", System.Drawing.Color.FromArgb(74, 135, 226));
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Busy, "gestrichen", "&gestrichen", System.Drawing.Color.Magenta);
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.OutOfOffice, "Begonnen", "&Begonnen", System.Drawing.Color.GreenYellow);
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Custom, "erledigt", "&erledigt", System.Drawing.Color.Gray);
            schedulerData.Appointments.Statuses.Add(AppointmentStatusType.Custom, "Angebot", "&Angebot", System.Drawing.Color.AliceBlue);

            // Prevent reminders notifications from being loaded.
            schedulerData.EnableReminders = false;

            // Specify resource mappings.
            schedulerData.Resources.ColorSaving = ColorSavingType.ArgbColor;
            // The caption mapping may be switched to DisplayNameKomplett further down, depending
            // on a stored setting.
            schedulerData.Resources.Mappings.Caption = "DisplayName";
            schedulerData.Resources.Mappings.Color = "RaumFarbe";
            schedulerData.Resources.Mappings.Id = "IDtblStandortDetails";
            schedulerData.Resources.Mappings.Image = "RaumIcon";

            XPQuery<tblKursortDetails> su = new XPQuery<tblKursortDetails>(DevExpress.Xpo.XpoDefault.Session);
            // Reloading first means the room ordering and location display below follow the
            // currently stored settings.
            publicProperties.Instance().load();
            // Every branch keeps only rooms whose site is active. Name applies no explicit
            // ordering, while the other branches sort on the database side before materializing
            // with ToList. A value matching no case leaves Resources.DataSource unassigned.
            switch (publicProperties.Instance().PropertiesClass.RaumSortierungInDerKursplanung)
            {
                case CProperties.sortierungRaeume.Name:
                    var lis = su.Where(c => c.tblKursstandorte.Aktiv == true);
                    schedulerData.Resources.DataSource = lis.ToList();
                    break;
                case CProperties.sortierungRaeume.nachLocation:
                    // Sorted by site name, then by room.
                    var plo = su.Where(c => c.tblKursstandorte.Aktiv == true).OrderBy(c => c.refTotblKurstandorte.Standortname).ThenBy(c => c.Raum);
                    schedulerData.Resources.DataSource = plo.ToList(); 
                    break;
                case CProperties.sortierungRaeume.Reihenfolge:
                    // Uses the stored Reihenfolge value of each room as its position.
                    var lk = su.Where(c => c.tblKursstandorte.Aktiv == true).OrderBy(c => c.Reihenfolge);
                    schedulerData.Resources.DataSource = lk.ToList(); 
                    break;
                case CProperties.sortierungRaeume.nachStandort:
                    var lh = su.Where(c => c.tblKursstandorte.Aktiv == true).OrderBy(c => c.refTotblKurstandorte.Standort);
                    schedulerData.Resources.DataSource = lh.ToList();
                    break;
            }

            // With the long location display, room captions use DisplayNameKomplett instead of
            // DisplayName.
            if (publicProperties.Instance().PropertiesClass.KursplanungAnzeigeDerLocation ==
                CProperties.KursOrtanzeige.Lang)
                schedulerData.Resources.Mappings.Caption = "DisplayNameKomplett";

            // Area managers get xpKursKoordinatoren as the appointment source, and all other users
            // get xpKursTermineIntern. Both sources need the member names mapped above.
            if (frm_login.Instance().isGebietsleiter)
            {
                schedulerData.Appointments.DataSource = xpKursKoordinatoren;
            }
            else
                schedulerData.Appointments.DataSource = xpKursTermineIntern;
           
        }

        public void Dispose()
        {
        }

    }
}
