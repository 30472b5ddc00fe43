/*
 * Persists one dated occurrence of a course as an XPO object, with its time span, location, room,
 * status, scheduler fields and a serialized price blob. Saving and deleting both write a
 * replication entry keyed by repGuid, which OnSaving creates on the first save before that entry
 * is written. Participant rows come through the TeilnehmerDesKurses association. The
 * PersistentAlias counters and capacity values are criteria expressions over that collection and
 * over the linked pool, room and main entry, so they can be evaluated in database queries as well
 * as in memory. The remaining computed properties derive text, duration and minimum participants
 * in memory on each read.
 */
using System;
using DevExpress.Xpo;
using System.Linq;

namespace K3Daten
{
    /// <summary>
    /// Ein Termin eines Kurses (tblKursTimelineMainEntry): Zeit, Ort, Raum, Status und die Teilnehmer des Termins.
    /// </summary>
    public class tblKursTimeline : XPCustomObject
    {
        public tblKursTimeline(Session session) : base(session) { }
        /// <summary>
        /// Binds to Session.DefaultSession, so an object created this way cannot reference objects
        /// loaded through a different session.
        /// </summary>
        public tblKursTimeline() : base(Session.DefaultSession) { }

        protected override void OnSaving()
        {
            // repGuid must be filled before the replication entry is written, because that entry
            // is keyed by it; an existing value is kept, so the id stays the same across later
            // saves.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // IsNewObject is checked before base.OnSaving runs, so the first save is recorded as
            // neu and every later save as bearbeitet.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimeline, replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimeline, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
            base.OnSaving();
        }

        protected override void OnDeleting()
        {
            // The deletion entry reuses the stored repGuid, so the replication record of the
            // delete carries the same id as the earlier neu and bearbeitet entries.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimeline, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
        }

        private int fAutoIDKursDates;
        /// <summary>
        /// Generated on insert, so a new object holds 0 here until its first commit.
        /// </summary>
        [Key(true)]
        public int AutoIDKursDates
        {
            get { return fAutoIDKursDates; }
            set { SetPropertyValue<int>(nameof(AutoIDKursDates), ref fAutoIDKursDates, value); }
        }

        private string frepGuid;
        /// <summary>
        /// Indexed so that rows can be looked up by repGuid quickly.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private tblKursTimelineMainEntry fGuidKursID;
        /// <summary>
        /// XPO pairs both ends of the association by this name, so it must match the name used on
        /// the collection side in tblKursTimelineMainEntry.
        /// </summary>
        [Association("KursTimeLine")]
        public tblKursTimelineMainEntry GuidKursID
        {
            get { return fGuidKursID; }
            set { SetPropertyValue<tblKursTimelineMainEntry>(nameof(GuidKursID), ref fGuidKursID, value); }
        }

        private tblKursPool fKursIDReftblKursPool;
        public tblKursPool KursIDReftblKursPool
        {
            get { return fKursIDReftblKursPool; }
            set { SetPropertyValue<tblKursPool>(nameof(KursIDReftblKursPool), ref fKursIDReftblKursPool, value); }
        }

        private tblKursstandorte fKursOrtID;
        public tblKursstandorte KursOrtID
        {
            get { return fKursOrtID; }
            set { SetPropertyValue<tblKursstandorte>(nameof(KursOrtID), ref fKursOrtID, value); }
        }

        private tblKursortDetails fKursRaumID;
        public tblKursortDetails KursRaumID
        {
            get { return fKursRaumID; }
            set { SetPropertyValue<tblKursortDetails>(nameof(KursRaumID), ref fKursRaumID, value); }
        }

        private DateTime fStartTime;
        /// <summary>
        /// Indexed to speed up filters and sorts on the start time.
        /// </summary>
        [Indexed]
        public DateTime StartTime
        {
            get { return fStartTime; }
            set { SetPropertyValue<DateTime>(nameof(StartTime), ref fStartTime, value); }
        }

        private DateTime fEndTime;
        public DateTime EndTime
        {
            get { return fEndTime; }
            set { SetPropertyValue<DateTime>(nameof(EndTime), ref fEndTime, value); }
        }

        private buchungsStatus fStatus;
        public buchungsStatus Status
        {
            get { return fStatus; }
            set { SetPropertyValue<buchungsStatus>(nameof(Status), ref fStatus, value); }
        }

        private bool fisFull;
        public bool isFull
        {
            get { return fisFull; }
            set { SetPropertyValue<bool>(nameof(isFull), ref fisFull, value); }
        }

        private bool fnotContinued;
        public bool notContinued
        {
            get { return fnotContinued; }
            set { SetPropertyValue<bool>(nameof(notContinued), ref fnotContinued, value); }
        }

        private string fKursname;
        [Size(255)]
        public string Kursname
        {
            get { return fKursname; }
            set { SetPropertyValue<string>(nameof(Kursname), ref fKursname, value); }
        }

        private string fKurskurz;
        [Size(255)]
        public string Kurskurz
        {
            get { return fKurskurz; }
            set { SetPropertyValue<string>(nameof(Kurskurz), ref fKurskurz, value); }
        }

        private string fDisplayedKursName;
        [Size(500)]
        public string DisplayedKursName
        {
            get { return fDisplayedKursName; }
            set { SetPropertyValue<string>(nameof(DisplayedKursName), ref fDisplayedKursName, value); }
        }

        private string fKursnummer;
        [Size(100)]
        public string Kursnummer
        {
            get { return fKursnummer; }
            set { SetPropertyValue<string>(nameof(Kursnummer), ref fKursnummer, value); }
        }

        private string fDetaillierteInfos;
        [Size(SizeAttribute.Unlimited)]
        public string DetaillierteInfos
        {
            get { return fDetaillierteInfos; }
            set { SetPropertyValue<string>(nameof(DetaillierteInfos), ref fDetaillierteInfos, value); }
        }

        private string fSchedulerMemo;
        [Size(SizeAttribute.Unlimited)]
        public string SchedulerMemo
        {
            get { return fSchedulerMemo; }
            set { SetPropertyValue<string>(nameof(SchedulerMemo), ref fSchedulerMemo, value); }
        }

        private string fRecurrenceStore;
        [Size(SizeAttribute.Unlimited)]
        public string RecurrenceStore
        {
            get { return fRecurrenceStore; }
            set { SetPropertyValue<string>(nameof(RecurrenceStore), ref fRecurrenceStore, value); }
        }

        private string fReminderStore;
        [Size(SizeAttribute.Unlimited)]
        public string ReminderStore
        {
            get { return fReminderStore; }
            set { SetPropertyValue<string>(nameof(ReminderStore), ref fReminderStore, value); }
        }

        private int fAppType;
        public int AppType
        {
            get { return fAppType; }
            set { SetPropertyValue<int>(nameof(AppType), ref fAppType, value); }
        }

        private int fLabel;
        public int Label
        {
            get { return fLabel; }
            set { SetPropertyValue<int>(nameof(Label), ref fLabel, value); }
        }

        private bool fallDay;
        public bool allDay
        {
            get { return fallDay; }
            set { SetPropertyValue<bool>(nameof(allDay), ref fallDay, value); }
        }

        private int fKursFarbe;
        public int KursFarbe
        {
            get { return fKursFarbe; }
            set { SetPropertyValue<int>(nameof(KursFarbe), ref fKursFarbe, value); }
        }

        private bool fKursGestrichen;
        public bool KursGestrichen
        {
            get { return fKursGestrichen; }
            set { SetPropertyValue<bool>(nameof(KursGestrichen), ref fKursGestrichen, value); }
        }

        private DateTime fDateKursstreichung;
        public DateTime DateKursstreichung
        {
            get { return fDateKursstreichung; }
            set { SetPropertyValue<DateTime>(nameof(DateKursstreichung), ref fDateKursstreichung, value); }
        }

        private string fStreichungsGrund;
        [Size(500)]
        public string StreichungsGrund
        {
            get { return fStreichungsGrund; }
            set { SetPropertyValue<string>(nameof(StreichungsGrund), ref fStreichungsGrund, value); }
        }

        private string fGebietsZuordnung;
        [Size(500)]
        public string GebietsZuordnung
        {
            get { return fGebietsZuordnung; }
            set { SetPropertyValue<string>(nameof(GebietsZuordnung), ref fGebietsZuordnung, value); }
        }

        private bool fIsOnlineLesson;
        public bool IsOnlineLesson
        {
            get { return fIsOnlineLesson; }
            set { SetPropertyValue<bool>(nameof(IsOnlineLesson), ref fIsOnlineLesson, value); }
        }

        /// <summary>
        /// Delayed, so the bytes are fetched from the database only when this property is first
        /// read; loading a timeline therefore does not load the price blob, and getPriceInformation
        /// turns the bytes into an object.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] PriceInformation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(PriceInformation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(PriceInformation), value); }
        }

        [Association("TeilnehmerDesKurses")]
        public XPCollection<tblNMKurseTeilnehmer> TeilnehmerDesKurses
        {
            get { return GetCollection<tblNMKurseTeilnehmer>(nameof(TeilnehmerDesKurses)); }
        }

        /// <summary>
        /// Aggregated, so deleting a timeline also deletes its AgendaEditorKursTimeline children.
        /// </summary>
        [Association("AgendaEditorKursTimelineReferences")]
        [Aggregated]
        public XPCollection<AgendaEditorKursTimeline> AgendaEditorKursTimelineReferences
        {
            get { return GetCollection<AgendaEditorKursTimeline>(nameof(AgendaEditorKursTimelineReferences)); }
        }

        /// <summary>
        /// Because the alias is a criteria expression, it can be used in database filters and
        /// sorts. In memory, EvaluateAlias computes it and the getter turns a null result into 0.
        /// </summary>
        [PersistentAlias("TeilnehmerDesKurses[Teilnehmer = true].Count()")]
        public int countParticipants
        {
            get
            {
                var value = EvaluateAlias(nameof(countParticipants));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        [PersistentAlias("TeilnehmerDesKurses[Nachholer = true].Count()")]
        public int countNachholer
        {
            get
            {
                var value = EvaluateAlias(nameof(countNachholer));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// A row with either flag counts once. With 3 Teilnehmer rows and 2 Nachholer rows, one of
        /// which has both flags, countParticipants is 3, countNachholer is 2 and this is 4.
        /// </summary>
        [PersistentAlias("TeilnehmerDesKurses[Teilnehmer = true Or Nachholer = true].Count()")]
        public int countTotalParticipants
        {
            get
            {
                var value = EvaluateAlias(nameof(countTotalParticipants));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        [PersistentAlias("TeilnehmerDesKurses[WarteListe = true].Count()")]
        public int countWaitinglist
        {
            get
            {
                var value = EvaluateAlias(nameof(countWaitinglist));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        [PersistentAlias("TeilnehmerDesKurses[Unentschlossen = true].Count()")]
        public int countInteresstedPersons
        {
            get
            {
                var value = EvaluateAlias(nameof(countInteresstedPersons));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Reads 0 when no pool is linked and also when the pool's getMaxTeilnehmer is null.
        /// </summary>
        [PersistentAlias("iif(isNull([KursIDReftblKursPool].[getMaxTeilnehmer]),0,[KursIDReftblKursPool].[getMaxTeilnehmer])")]
        public int MaxPlaetze
        {
            get
            {
                var value = EvaluateAlias(nameof(MaxPlaetze));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Only a missing pool is mapped to 0 inside the expression; a null TeilnehmerMin yields
        /// null, which the getter then also turns into 0.
        /// </summary>
        [PersistentAlias("iif(IsNull([KursIDReftblKursPool]),0,[KursIDReftblKursPool].[TeilnehmerMin])")]
        public int MinPlaetze
        {
            get
            {
                var value = EvaluateAlias(nameof(MinPlaetze));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Gives the room key as a plain int, or 0 when no room is linked.
        /// </summary>
        [PersistentAlias("iif(isNull([KursRaumID]),0, [KursRaumID].[IDtblStandortDetails])")]
        public int idOfTheRoom
        {
            get
            {
                var value = EvaluateAlias(nameof(idOfTheRoom));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// There is no iif fallback here, so without a linked room the expression yields null and
        /// the getter returns null rather than an empty string.
        /// </summary>
        [PersistentAlias("[KursRaumID].[DisplayName]")]
        public string Location
        {
            get
            {
                var value = EvaluateAlias(nameof(Location));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// For Kursnummer "K7" and DisplayedKursName "Yoga" this yields "K7 - Yoga".
        /// </summary>
        [PersistentAlias("[Kursnummer] + ' - ' + [DisplayedKursName]")]
        public string DisplayedKursNameLong
        {
            get
            {
                var value = EvaluateAlias(nameof(DisplayedKursNameLong));
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// Reaches VeranstalterAdresseID through the main entry GuidKursID, and is 0 when the
        /// timeline has no main entry.
        /// </summary>
        [PersistentAlias("iif(IsNull([GuidKursID]), 0, [GuidKursID].[VeranstalterAdresseID])")]
        public int VeranstalterAdresseID
        {
            get
            {
                var value = EvaluateAlias(nameof(VeranstalterAdresseID));
                return value == null ? default(int) : Convert.ToInt32(value);
            }
        }


        /// <summary>
        /// Status als Zahl, für die Statuszuordnung im Kalender.
        /// </summary>
        public int StatusInt
        {
            // This is a plain cast of the enum, so the number changes if the members of
            // buchungsStatus are renumbered.
            get { return (int)Status; }
        }

        /// <summary>
        /// Dauer des Termins in Minuten.
        /// </summary>
        public double Duration
        {
            // Not stored; it is computed from the two times on every read. 09:00 to 10:30 on the
            // same day gives 90.0, and the result is negative if EndTime lies before StartTime.
            get { return (EndTime - StartTime).TotalMinutes; }
        }

        public string SchedulerMemoPlainText
        {
            // Converted again on every read, since nothing is cached; the next property runs the
            // same conversion on the same field.
            get { return HTMLHelper.ConvertRtfToPlainTxt(SchedulerMemo); }
        }

        public string getStundenbeschreibungLerninhaltPlainText
        {
            get { return HTMLHelper.ConvertRtfToPlainTxt(SchedulerMemo); }
        }

        /// <summary>
        /// Namen der Kursleiter (Teamleiter) des Termins, durch Komma getrennt.
        /// </summary>
        public string getCourseleadersWithFullName
        {
            get
            {
                // Only rows flagged Teamleiter that have a linked person are used. Enumerating the
                // collection loads it if needed. With no leaders the result is an empty string,
                // and two leaders give "A, B" in collection order.
                return string.Join(", ", TeilnehmerDesKurses.Where(x => x.Teamleiter && x.RefIDtblTeilnehmer != null)
                    .Select(x => x.RefIDtblTeilnehmer.DisplayNameFullTitelsReverse));
            }
        }

        /// <summary>
        /// NonPersistent and computed in memory, so it cannot be used in database criteria. The
        /// pool's AbweichendeMaxTeilnehmer is passed in, or null when no pool is linked.
        /// </summary>
        [NonPersistent]
        public int minParticipantsNeededForThisCourse
        {
            get { return ParticipantsMinMaxHelper.getMinParticipantForSpecificTimeline(this, KursIDReftblKursPool?.AbweichendeMaxTeilnehmer); }
        }

        /// <summary>
        /// Works on the bytes passed in rather than reading PriceInformation itself, so the caller
        /// decides whether the delayed blob is loaded; unlike getPaymentMethods in
        /// tblMitgliedschaft, no empty fallback object is created here.
        /// </summary>
        public CBasePriceCourseUnit getPriceInformation(byte[] databaseField)
        {
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<CBasePriceCourseUnit>(databaseField);
        }
    }
}
