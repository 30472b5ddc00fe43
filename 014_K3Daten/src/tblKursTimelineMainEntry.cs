using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using MITETOR.classes;
using KursOrganizer;
using KursOrganizer.Common;
using KursOrganizer.classes;
using DisplayNameAttribute = System.ComponentModel.DisplayNameAttribute;

namespace K3Daten {
    public class tblKursTimelineMainEntry : XPCustomObject {

        /// <summary>
        /// Filled by OnSaving whenever it is null or empty, so every saved record carries one, and
        /// it is passed to every replication entry this class writes.
        /// </summary>
        [Indexed]
        [DisplayName("Guid")]
        [Size(38)]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }
        /// <summary>
        /// Reads or writes any member by its mapped name through the class's XPO metadata instead
        /// of the typed properties, so a caller can address a field whose name is only known at
        /// runtime; the name must match a member known to ClassInfo.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }
        /// <summary>
        /// Writes one Audit row for this record plus one ModificationInfo row per collected change,
        /// then empties the change list. An Update with nothing collected returns at once; Insert
        /// and Delete continue, but Save is only called on the Audit when the list has entries.
        /// OnSaved and OnDeleting are the two callers in this class.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            if (act == Action.Update && changes.Count == 0)
                return;

            Audit audit = new Audit(this.Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // Produces the full class name followed by the key value in parentheses, so the audit
            // identifies both the type and the record.
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // Combines the operating-system account name with the application's logged-in user,
            // separated by a space.
            audit.User = String.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            // Records the version of the assembly that holds this class, so each audit row shows
            // which build wrote it.
            audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The ModificationInfo rows created below point to this Audit, so it is saved before
            // them and only when there is at least one of them.
            if (changes.Count > 0)
                audit.Save();

            // Text changes fill OldValue/NewValue and blob changes fill OldBytes/NewBytes; each
            // Change has only one of the two pairs set, so the other pair is stored as null.
            foreach (Change change in changes)
            {
                ModificationInfo mi = new ModificationInfo(Session);
                mi.Audit = audit;
                mi.PropertyName = change.PropertyName;
                mi.OldValue = change.PrevValue;
                mi.NewValue = change.Value;
                mi.OldBytes = change.OldByte;
                mi.NewBytes = change.NewByte;
                mi.Save();
            }

            // The session type is recognised by name; when it is a UnitOfWork the audit rows are
            // committed at once. Any exception from the commit is swallowed, and the change list
            // is still cleared afterwards.
            try
            {
                System.Type sessType = this.Session.GetType();
                if (sessType.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork unitOfWork = (UnitOfWork)this.Session;
                    unitOfWork.CommitChanges();
                }
            }
            catch 
            {
            }

            // Clearing here keeps changes reported with this save from being reported again with
            // the next one.
            changes.Clear();
        }

        /// <summary>
        /// base.OnSaved runs first, and the object is then classed as an insert or an update by
        /// whether the session still treats it as new.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }

        /// <summary>
        /// Runs before XPO writes the row, so every value assigned here becomes part of the same
        /// save.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            // New records produce a replication entry with status neu, existing ones with status
            // bearbeitet; both pass null instead of the session.
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimelineMainEntry, replikationsStatus.repStatus.neu, repGuid, null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimelineMainEntry, replikationsStatus.repStatus.bearbeitet, repGuid, null);
                try
                {
                    // Runs only for existing records; any exception thrown by the call itself is
                    // discarded so saving continues.
                    KursDetailsProcHelperCopy.copyEintragWebListeAsync(this, null, false);
                }
                catch
                {
                }
            }

            // Entries with status gestrichen are excluded. Example: active units starting day 3 at
            // 09:00 and day 5 at 10:00 plus a cancelled one on day 1 give day 3 at 09:00; the
            // value is only assigned when it differs from the stored one.
            if (KursTimeLine.Count > 0 && KursTimeLine.Where(x => x.Status != buchungsStatus.gestrichen).Count() > 0
                && KursTimeLine.Where(x => x.Status != buchungsStatus.gestrichen).Min(x => x.StartTime) != StartTimePersistent)
            {
                StartTimePersistent = KursTimeLine.Where(x => x.Status != buchungsStatus.gestrichen).Min(x => x.StartTime);
                // DateTime.MinValue is not stored as it is; it is replaced by the fixed fallback
                // date parsed from text under the current culture.
                if (StartTimePersistent == DateTime.MinValue)
                {
                    StartTimePersistent = DateTime.Parse("01.01.1753");
                }
            }
            else
            {
                // An empty timeline also gets the fallback start. A timeline where every unit is
                // cancelled keeps whatever start was stored before.
                if (KursTimeLine.Count == 0)
                {
                    StartTimePersistent = DateTime.Parse("01.01.1753");
                }
            }

            // Same rule for the end: the latest EndTime of the non-cancelled units, assigned only
            // when it differs from the stored value.
            if (KursTimeLine.Count > 0 && KursTimeLine.Where(x => x.Status != buchungsStatus.gestrichen).Count() > 0
                && KursTimeLine.Where(x => x.Status != buchungsStatus.gestrichen).Max(x => x.EndTime) != EndTimePersistent)
            {
                EndTimePersistent = KursTimeLine.Where(x => x.Status != buchungsStatus.gestrichen).Max(x => x.EndTime);
            }
            else
                if (KursTimeLine.Count == 0)
            {
                // With no units at all the end becomes one day before DateTime.MaxValue; a
                // timeline where every unit is cancelled keeps its previous end.
                var d = DateTime.MaxValue;
                EndTimePersistent = d.AddDays(-1);
            }


            // Without override mode the limits are recomputed from ParticipantsMinMaxHelper on
            // every save, so a value typed into MaxParticipantPersistent or
            // MinParticipantPersistent is replaced; with OverrideModeParticipants set, the stored
            // values are left alone.
            if (!OverrideModeParticipants)
            {
                //Im normalen Modus wird die Maximal- und Minimalanzahl im Hintergrund block gesetzt.
                MaxParticipantPersistent = maxParticipantsForThisCourse;
                MinParticipantPersistent = minParticipantsForThisCourse;
            }
            base.OnSaving();
        }

        /// <summary>
        /// Writes a geloescht replication entry, this time passing the session, and then adds a
        /// synthetic change whose old value is the key and whose new value is the marker
        /// &lt;DELETED&gt;. Because the list is then never empty, UpdateAudit always saves a Delete
        /// audit row here.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursTimelineMainEntry, replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();
            Change change = default(Change);
            change.PropertyName = ClassInfo.KeyProperty.Name;
            change.PrevValue = Session.GetKeyValue(this).ToString();
            change.Value = "<DELETED>";
            changes.Add(change);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Compares two byte arrays element by element through the structural equality comparer, so
        /// two distinct arrays with the same contents count as equal.
        /// </summary>
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// One recorded property change: PrevValue/Value hold text for ordinary properties, while
        /// OldByte/NewByte hold serialized bytes for the blob-like properties selected in
        /// OnChanged.
        /// </summary>
        struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }

        /// <summary>
        /// Per-instance buffer filled by OnChanged and OnDeleting and drained by UpdateAudit after
        /// each save or delete.
        /// </summary>
        List<Change> changes = new List<Change>();

        /// <summary>
        /// Records changes only for objects already in the database; for a new object nothing is
        /// collected, so the Insert call from OnSaved finds an empty list and does not save an
        /// Audit row.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (Session.IsNewObject(this))
                return;
            // Matched by substring, so XPO's optimistic-lock field and any property whose name
            // contains that text are never audited.
            if (propertyName.Contains("OptimisticLock"))
                return;

            // Names are matched by substring and case-sensitively, so every property whose name
            // contains one of these three words takes the byte path. If the old value is null, for
            // example on the first assignment, nothing is recorded for that property.
            if (propertyName.Contains("Languages") || propertyName.Contains("ToDoListInformation") || propertyName.Contains("AbweichendeMaxTeilnehmer"))
            {
                if (oldValue == null)
                    return;
                Change change = default(Change);
                change.PropertyName = propertyName;
                // Both values are serialized with BinaryFormatter, so the audit stores the raw
                // bytes rather than text.
                change.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                change.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(change);
            }
            else
            {
                Change change = default(Change);
                change.PropertyName = propertyName;
                // Nulls are stored as the marker <NULL> and everything else through ToString, so
                // numbers and dates follow the current culture; a decimal 49.9 becomes 49,9 under
                // German settings.
                change.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                change.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(change);
            }
        }

        /// <summary>
        /// Serializes the whole object graph with BinaryFormatter. Types that are not marked
        /// serializable make Serialize throw, and nothing here catches that, so the exception
        /// reaches the property setter that raised the change.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public tblKursTimelineMainEntry(DevExpress.Xpo.Session session) : base(session) { }
        /// <summary>
        /// Binds the object to XPO's default session rather than to a caller-supplied one.
        /// </summary>
        public tblKursTimelineMainEntry() : base(DevExpress.Xpo.Session.DefaultSession) { }

        public override void AfterConstruction() { base.AfterConstruction(); }


        private int fAutoIDKursDates;

        [DevExpress.Xpo.DisplayName("Auto ID Kursdaten")]
        public int AutoIDKursDates
        {
            get { return fAutoIDKursDates; }
            set { SetPropertyValue<int>(nameof(AutoIDKursDates), ref fAutoIDKursDates, value); }
        }

        /// <summary>
        /// Latest EndTime over all units, cancelled ones included, unlike EndTimePersistent. It is
        /// now() when there are no units, and the getter turns a null result into
        /// DateTime.MaxValue.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[].Max(EndTime),now())")]
        [DevExpress.Xpo.DisplayName("Berechnetes End Datum")]
        [DisplayName("Endzeit")]
        public DateTime EndTime
        {
            get
            {
                var temp = EvaluateAlias(nameof(EndTime));
                return temp == null ? DateTime.MaxValue : (DateTime)temp;
            }
        }

        /// <summary>
        /// Earliest StartTime over all units, or now() when there are none; a null result becomes
        /// DateTime.MinValue.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[].Min(StartTime), now())")]
        [DevExpress.Xpo.DisplayName("Berechnetes Start Datum")]
        [DisplayName("Startzeit")]
        public DateTime StartTime
        {
            get
            {
                var temp = EvaluateAlias(nameof(StartTime));
                return temp == null ? DateTime.MinValue : (DateTime)temp;
            }
        }

        /// <summary>
        /// Stored copy of the start of the non-cancelled units, kept up to date by OnSaving, so it
        /// can be filtered in the database without loading the timeline.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Start Datum")]
        public DateTime StartTimePersistent { get => startTimePersistent; set => SetPropertyValue(nameof(StartTimePersistent), ref startTimePersistent, value); }
        /// <summary>
        /// Same value with the time of day set to midnight, for grouping by calendar day.
        /// </summary>
        public DateTime StartTimePersistentDate => StartTimePersistent.Date;

        /// <summary>
        /// Stored counterpart of the end, also maintained by OnSaving.
        /// </summary>
        [DevExpress.Xpo.DisplayName("End Datum")]
        public DateTime EndTimePersistent { get => endTimePersistent; set => SetPropertyValue(nameof(EndTimePersistent), ref endTimePersistent, value); }

        private bool fisFull;

        [DisplayName("Datum ist voll")]
        public bool isFull
        {
            get { return fisFull; }
            set { SetPropertyValue<bool>("isFull", ref fisFull, value); }
        }

        private tblKursPool fKursIDReftblKursPool;

        [DisplayName("Referenz zu KursPool")]
        public tblKursPool KursIDReftblKursPool
        {
            get { return fKursIDReftblKursPool; }
            set { SetPropertyValue<tblKursPool>("KursIDReftblKursPool", ref fKursIDReftblKursPool, value); }
        }

        private decimal fPreis;

        [DisplayName("Brutto Preis")]
        public decimal BruttoPreis
        {
            get { return fPreis; }
            set { SetPropertyValue<decimal>("BruttoPreis", ref fPreis, value); }
        }

        private decimal fBruttoPreisReduziert;

        [DisplayName("reduzierter Brutto Preis")]
        public decimal BruttoPreisReduziert
        {
            get { return fBruttoPreisReduziert; }
            set { SetPropertyValue<decimal>("BruttoPreisReduziert", ref fBruttoPreisReduziert, value); }
        }

        [DisplayName("Hat psychologischen Preis")]
        public bool hatPsychologischenPreis
        {
            get { return _HatPsychologischenPreis; }
            set { SetPropertyValue("hatPsychologischenPreis", ref _HatPsychologischenPreis, value); }
        }

        [DisplayName("Psychologischer Preis")]
        public decimal PsychologischerPreis
        {
            get { return _PsychologischerPreis; }
            set { SetPropertyValue("PsychologischerPreis", ref _PsychologischerPreis, value); }
        }

        /// <summary>
        /// Uses PsychologischerPreis when it is above zero, otherwise BruttoPreis; for example 0
        /// and 120 give 120, and 99 and 120 give 99. The hatPsychologischenPreis flag is not part
        /// of the expression.
        /// </summary>
        [DisplayName("Display Preis")]
        [PersistentAlias("iif([PsychologischerPreis] > 0, [PsychologischerPreis], [BruttoPreis])")]
        public decimal displayPrice
        {
            get { return (decimal)EvaluateAlias(nameof(displayPrice)); }
        }

        /// <summary>
        /// Counts every unit in KursTimeLine, cancelled ones included.
        /// </summary>
        [PersistentAlias("[KursTimeLine].Count")]
        [DisplayName("Anzahl Einheiten")]
        public int anzEinheiten
        {
            get { return (int)EvaluateAlias(nameof(anzEinheiten)); }
        }

        /// <summary>
        /// Same expression as EndTime, but the getter casts the result directly instead of mapping
        /// null to a default.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0, KursTimeLine[].Max(EndTime), now()) ")]
        [DevExpress.Xpo.DisplayName("Berechnetes End Datum")]
        [DisplayName("tatsächliches Enddatum")]
        [ExplicitLoading]
        public DateTime getRealLastDate
        {
            get { return (DateTime)EvaluateAlias(nameof(getRealLastDate)); }
        }

        /// <summary>
        /// Same expression as StartTime, with null mapped to DateTime.MinValue; timeDuration uses
        /// it for the first half of its text.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0, KursTimeLine[].Min(StartTime), now())")]
        [DevExpress.Xpo.DisplayName("Berechnetes Start Datum")]
        [DisplayName("tatsächliches Startdatum")]
        [ExplicitLoading]
        public DateTime getRealFirstDate
        {
            get
            {
                var temp = EvaluateAlias(nameof(getRealFirstDate));
                return temp == null ? DateTime.MinValue : (DateTime)temp;
            }
        }

        /// <summary>
        /// Uses the same earliest-start expression but returns only the date part, so times within
        /// the first day do not affect comparisons.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0, KursTimeLine[].Min(StartTime), now())")]
        [DisplayName("tatsächliches Startdatum ohne Startzeit")]
        public DateTime getRealFirstDateWithoutTime
        {
            get { return ((DateTime)EvaluateAlias(nameof(getRealFirstDateWithoutTime))).Date; }
        }


        /// <summary>
        /// The inner filter keeps the units whose countParticipants equals the highest value over
        /// the whole timeline (^ refers to the parent object), and the outer Max returns that
        /// value. Counts 4, 7 and 7 give 7; an empty timeline gives -1. ExplicitLoading(2) lets XPO
        /// preload two reference levels for this property.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[countParticipants == ^.KursTimeLine[].Max(countParticipants)].Max(countParticipants),-1)")]
        [DisplayName("Maximale Kursteilnehmer")]
        [ExplicitLoading(2)]
        public int maxParticipantsInCourse
        {
            get
            {
                return (int)EvaluateAlias(nameof(maxParticipantsInCourse));
            }
        }

        /// <summary>
        /// Same pattern over countTotalParticipants, the count named as including Nachholer; -1
        /// without units.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[countTotalParticipants == ^.KursTimeLine[].Max(countTotalParticipants)].Max(countTotalParticipants),-1)")]
        [DisplayName("Maximale Kursteilnehmer plus NAchholer")]
        [ExplicitLoading(2)]
        public int maxParticipantsPlusNachholerInCourse
        {
            get
            {
                return (int)EvaluateAlias(nameof(maxParticipantsPlusNachholerInCourse));
            }
        }


        /// <summary>
        /// Same pattern over countNachholer, but an empty timeline yields 0 instead of -1.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[countNachholer == ^.KursTimeLine[].Max(countNachholer)].Max(countNachholer),0)")]
        [DisplayName("Maximale Nachholer im Kurs")]
        [ExplicitLoading(2)]
        public int maxNachholerInCourse
        {
            get
            {
                return (int)EvaluateAlias(nameof(maxNachholerInCourse));
            }
        }

        /// <summary>
        /// -1 without units and 0 once the last unit has ended. Otherwise it is the highest
        /// participant count among units that start at or after the current moment, so units
        /// already running are not considered. Any exception while evaluating is turned into 0.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,iif(KursTimeLine[].Max(EndTime) <= now(), 0, KursTimeLine[StartTime >= now()].Max(countParticipants)),-1)")]
        [DisplayName("Maximale Kursteilnehmer von heute ab")]
        public int maxParticipantsInCourseFromTodayOn
        {
            get
            {
                try
                {
                    return (int)EvaluateAlias(nameof(maxParticipantsInCourseFromTodayOn));
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Highest number of interested persons over all units, -1 without units; an evaluation
        /// error returns 0.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[countInteresstedPersons == ^.KursTimeLine[].Max(countInteresstedPersons)].Max(countInteresstedPersons),-1)")]
        [DisplayName("Maximale Interessenten im Kurs")]
        public int Interessenten
        {
            get
            {
                try
                {
                    return (int)EvaluateAlias(nameof(Interessenten));
                }
                catch
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// Highest waiting-list count over all units, or -1 without units.
        /// </summary>
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[countWaitinglist == ^.KursTimeLine[].Max(countWaitinglist)].Max(countWaitinglist),-1)")]
        [DisplayName("Maximale Wartelistenkandidaten für Kurs")]
        public int maxWaitingListCandidatesInCourse
        {
            get { return (int)EvaluateAlias(nameof(maxWaitingListCandidatesInCourse)); }
        }

        bool _IsPromotedCourse;

        [DisplayName("Kurs ist promoted")]
        public bool isPromotedCourse
        {
            get { return _IsPromotedCourse; }
            set { SetPropertyValue("isPromotedCourse", ref _IsPromotedCourse, value); }
        }


        /// <summary>
        /// Binary form of the per-language texts. getLanguages reads it and setINITLanguage writes
        /// it; the setter reports the change under the name languages.
        /// </summary>
        byte[] _languages;

        [DisplayName("Sprachinformationen")]
        public byte[] languagesInformation
        {
            get { return _languages; }
            set { SetPropertyValue("languages", ref _languages, value); }
        }

        /// <summary>
        /// Returns the cached languages object when it already holds at least one item. Otherwise
        /// it deserializes languagesInformation, or creates an empty object when that is null, and
        /// caches the result. A cached object with items is returned even after
        /// languagesInformation changes, while an empty cache is rebuilt from the bytes on every
        /// access.
        /// </summary>
        [DisplayName("Sprachen")]
        public tblKurstimeLineMainEntryLanguages getLanguages
        {
            get
            {
                if (languages != null && languages.data.Count > 0)
                    return languages;

                if (languagesInformation != null)
                {
                    using (MemoryStream ms = new MemoryStream(languagesInformation))
                    {
                        ms.Position = 0;

                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf1
                              = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                        // The binder is created for the languages type and takes part in resolving
                        // which type each stored entry is read as.
                        bf1.Binder = new StoredDataBinder(typeof(tblKurstimeLineMainEntryLanguages));
                        languages = (tblKurstimeLineMainEntryLanguages)bf1.Deserialize(ms);
                    }
                }
                else
                {
                    tblKurstimeLineMainEntryLanguages koLanguages = new tblKurstimeLineMainEntryLanguages();
                    languages = koLanguages;
                }
                return languages;
            }
        }

        /// <summary>
        /// Serializes the given languages object into languagesInformation. GetBuffer hands back
        /// the stream's whole internal buffer, which can be longer than the bytes actually written.
        /// Any exception is swallowed and leaves the property unchanged, and the cached languages
        /// field is not reset here.
        /// </summary>
        public void setINITLanguage(tblKurstimeLineMainEntryLanguages val)
        {
            try
            {
                System.IO.MemoryStream stream = new System.IO.MemoryStream();

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                bf.Serialize(stream, val);
                byte[] returnBytes = stream.GetBuffer();
                stream.Close();

                languagesInformation = returnBytes;

            }
            catch
            {

            }
        }

        /// <summary>
        /// JSON counterpart of the language blob, stored without a length limit.
        /// </summary>
        [Size(-1)]
        public string LanguagesInformationJsonText { get => languagesInformationJsonText; set => SetPropertyValue(nameof(LanguagesInformationJsonText), ref languagesInformationJsonText, value); }

        /// <summary>
        /// Writes indented Newtonsoft JSON; if serialization throws, the property is set to null
        /// and only the message goes to the console.
        /// </summary>
        public void SetLanguagesInformationJsonText(tblKurstimeLineMainEntryLanguages languages)
        {
            try
            {
                LanguagesInformationJsonText = Newtonsoft.Json.JsonConvert.SerializeObject(languages, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                LanguagesInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Deserializes the JSON on each read. An empty string or invalid JSON yields a new empty
        /// languages object instead of null, so callers always get an instance.
        /// </summary>
        public tblKurstimeLineMainEntryLanguages GetLanguagesInformationJsonText
        {
            get
            {

                if (!string.IsNullOrEmpty(LanguagesInformationJsonText))
                {
                    try
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<tblKurstimeLineMainEntryLanguages>(LanguagesInformationJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                return new tblKurstimeLineMainEntryLanguages();
            }
        }




            /// <summary>
            /// Path expressions through the room reference are evaluated by XPO; the room's own
            /// properties supply the text.
            /// </summary>
            [PersistentAlias("[KursRaumID].[DisplayName]")]
        [DisplayName("Kursort und Raum")]
        public string Location
        {
            get { return (string)EvaluateAlias(nameof(Location)); }
        }

        [PersistentAlias("[KursRaumID].[KursortDescription]")]
        [DisplayName("Veranstaltungsort des Kurses")]
        public string courseLocation
        {
            get { return (string)EvaluateAlias(nameof(courseLocation)); }
        }

        [PersistentAlias("[KursRaumID].[KursortStadtName]")]
        [DisplayName("Stadt der Veranstaltung")]
        public string courseCity
        {
            get { return (string)EvaluateAlias(nameof(courseCity)); }
        }

        /// <summary>
        /// Yields 0 instead of null when no room is assigned, so the int cast in the getter
        /// succeeds.
        /// </summary>
        [PersistentAlias("iif(isNull([KursRaumID]),0, [KursRaumID].[IDtblStandortDetails])")]
        [DisplayName("Raum ID")]
        public int idOfTheRoom
        {
            get { return (int)EvaluateAlias(nameof(idOfTheRoom)); }
        }

        [PersistentAlias("[Organisator].[DisplayName]")]
        [DisplayName("Name des Organisators")]
        public string OrganisatorName
        {
            get { return (string)EvaluateAlias(nameof(OrganisatorName)); }
        }

        [PersistentAlias("[WebSpezielleKursleiterID].[DisplayName]")]
        [DisplayName("Name des Kursleiters")]
        public string courseLeaderName
        {
            get { return (string)EvaluateAlias(nameof(courseLeaderName)); }
        }

        /// <summary>
        /// Joins the course number and the displayed name with a spaced hyphen, for example K12 and
        /// Yoga become K12 - Yoga.
        /// </summary>
        [PersistentAlias("[Kursnummer] + ' - ' + [DisplayedKursName]")]
        [DisplayName("Angezeigter Kursname lang")]
        public string DisplayedKursNameLong
        {
            get { return (string)EvaluateAlias(nameof(DisplayedKursNameLong)); }
        }

        /// <summary>
        /// Adds the computed StartTime in parentheses; the date text is produced by XPO's criteria
        /// evaluation, not by a format string here.
        /// </summary>
        [PersistentAlias("[Kursnummer] + ' - ' + [DisplayedKursName] + ' (' + [StartTime] + ')'")]
        [DisplayName("Angezeigter Kursname lang mit Startdatum")]
        public string DisplayedKursNameLongWithStartDate
        {
            get { return (string)EvaluateAlias(nameof(DisplayedKursNameLongWithStartDate)); }
        }

        /// <summary>
        /// Maximum seats from the course pool, with 0 when the pool or its value is null, so the
        /// int cast in the getter succeeds.
        /// </summary>
        [PersistentAlias("iif(isNull([KursIDReftblKursPool].[getMaxTeilnehmer]),0,[KursIDReftblKursPool].[getMaxTeilnehmer])")]
        [DisplayName("Maximale Teilnehmeranzahl")]
        public int MaxPlaetze
        {
            get { return (int)EvaluateAlias(nameof(MaxPlaetze)); }
        }

        [PersistentAlias("[KursIDReftblKursPool].[creditPoints]")]
        [DisplayName("Kredit Points")]
        public string CreditPoints
        {
            get { return (string)EvaluateAlias(nameof(CreditPoints)); }
        }

        [PersistentAlias("[KursIDReftblKursPool].[DifferentCourseUnits]")]
        [DisplayName("Verschiedene Kurseinheiten")]
        public string DifferentCourseUnits
        {
            get { return (string)EvaluateAlias(nameof(DifferentCourseUnits)); }
        }

        /// <summary>
        /// Minimum participants from the course pool, or 0 when no pool is set.
        /// </summary>
        [PersistentAlias("iif(IsNull([KursIDReftblKursPool]),0,[KursIDReftblKursPool].[TeilnehmerMin])")]
        [DisplayName("Mindest Teilnehmerzahl")]
        public int MinPlaetze
        {
            get { return (int)EvaluateAlias(nameof(MinPlaetze)); }
        }

        /// <summary>
        /// Raw bytes from the course pool that the participant helpers read when computing limits
        /// for this specific course.
        /// </summary>
        [PersistentAlias("[KursIDReftblKursPool].[AbweichendeMaxTeilnehmer]")]
        [DisplayName("Abweichende maximale Teilnehmer")]
        public byte[] AbweichendeMaxTeilnehmer
        {
            get { return (byte[])EvaluateAlias(nameof(AbweichendeMaxTeilnehmer)); }
        }


        [PersistentAlias("[KursIDReftblKursPool].[Zielgruppen]")]
        [DisplayName("Zielgruppen")]
        public string Zielgruppen
        {
            get { return (string)EvaluateAlias(nameof(Zielgruppen)); }
        }


        [PersistentAlias("[VeranstalterAdresse].[DisplayName]")]
        [DisplayName("Veranstalter Adresse")]
        public string VeranstalterName
        {
            get { return (string)EvaluateAlias(nameof(VeranstalterName)); }
        }

        [PersistentAlias("[KursIDReftblKursPool].[Kursgruppe]")]
        [DisplayName("Kurs Gruppierung")]
        public string CourseGrouping
        {
            get { return (string)(EvaluateAlias(nameof(CourseGrouping))); }
        }

        [PersistentAlias("[KursIDReftblKursPool].[CourseCategory]")]
        [DisplayName("Kurs Kategorie")]
        public string CourseCategory
        {
            get { return (string)EvaluateAlias(nameof(CourseCategory)); }
        }


        [PersistentAlias("[KursIDReftblKursPool].[CourseGroupingDetail]")]
        [DisplayName("Kursgruppen Detail")]
        public string CourseGroupingDetail
        {
            get { return (string)EvaluateAlias(nameof(CourseGroupingDetail)); }
        }


        /// <summary>
        /// Holds the text last produced by getReducedHtmlMarkupText; the getter rebuilds it on
        /// every read.
        /// </summary>
        [NonPersistentAttribute]
        string _reducedHtmlText;

        /// <summary>
        /// Reads SchedulerMemo (language-aware) as UTF-8 RTF, lets the DevExpress word processor
        /// render it as HTML, and then reduces that HTML with StripHtml, keeping only the tags in
        /// ingTags. An empty or null memo returns an empty string without loading the processor.
        /// </summary>
        [NonPersistentAttribute]
        [DisplayName("Reduzierter Html Markup Text")]
        public string getReducedHtmlMarkupText
        {
            get
            {
                if (String.IsNullOrEmpty(SchedulerMemo))
                    return String.Empty;

                byte[] byteArray = Encoding.UTF8.GetBytes(SchedulerMemo);
                MemoryStream stream = new MemoryStream(byteArray);
                DevExpress.XtraRichEdit.RichEditDocumentServer wordProcessor = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                wordProcessor.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                _reducedHtmlText = StripHtml(wordProcessor.HtmlText, true, true, ingTags);
                return _reducedHtmlText;
            }
        }

        string _reducedHtmlTextCAlculated;
        /// <summary>
        /// Takes RTF text from the caller instead of SchedulerMemo and renders it to HTML the same
        /// way. That HTML is encoded as UTF-8 and then Base64 before it is handed to StripHtml with
        /// the same flags and allowed tags.
        /// </summary>
        public string getReducedHtmlMarkupTextCAlculated(string HtmlString)
        {
            byte[] byteArray = Encoding.UTF8.GetBytes(HtmlString);
            MemoryStream stream = new MemoryStream(byteArray);
            DevExpress.XtraRichEdit.RichEditDocumentServer wordProcessor = new DevExpress.XtraRichEdit.RichEditDocumentServer();
            wordProcessor.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
            byte[] byteHtml = Encoding.UTF8.GetBytes(wordProcessor.HtmlText);
            string htmlAsBase64 = System.Convert.ToBase64String(byteHtml);
            _reducedHtmlTextCAlculated = StripHtml(htmlAsBase64, true, true, ingTags);
            return _reducedHtmlTextCAlculated;

        }

        /// <summary>
        /// Steps in order: drop every attribute, turn escaped angle brackets into real ones, remove
        /// script blocks, remove style blocks unless style is allowed, then delete every tag whose
        /// name is not in ignorableTags, and finally remove tabs. Null or empty input is returned
        /// unchanged.
        /// </summary>
        static string StripHtml(string text, bool isRemoveScript, bool isRemoveAttributes, params string[] ignorableTags)
        {
            if (!String.IsNullOrEmpty(text))
            {
                if (isRemoveAttributes)
                {
                    text = RemoveAllAttributesFromEveryNode(text);
                }

                // Decoding before tag removal means escaped markup inside the text becomes real
                // tags and goes through the same filtering.
                text = text.Replace("&lt;", "<");
                text = text.Replace("&gt;", ">");
                string table = null;

                // unwanted scripts.
                if (isRemoveScript)
                {
                    // [^<]* stops at the first angle bracket, so only script elements whose body
                    // contains no < are removed by this pattern.
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"<script[^<]*</script>"
                        , String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                // remove styles.
                if (!ignorableTags.Contains("style"))
                {
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"<style[^<]*</style>"
                        , String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                // unwanted tags.
                foreach (var tag in ignorableTags)
                {
                    // The b tag is handled by rewriting plain <b> and </b> to strong tags; no
                    // exclusion is added for b itself, and strong is kept only when it is also in
                    // the list.
                    if (tag.Equals("b"))
                    {
                        text = text.Replace("<b>", "<strong>");
                        text = text.Replace("</b>", "</strong>");

                        if (ignorableTags.Contains("strong"))
                        {
                            // table starts as null and formatting null gives empty text, so each
                            // pass appends one pair of negative lookaheads for an opening and a
                            // closing tag.
                            table = String.Format("{0}(?!strong)(?!/strong)", table);
                        }
                    }
                    else
                    {
                        // \b keeps prefixes from matching, so an allowed p protects <p> and </p>
                        // but not <pre> or <param>.
                        table = String.Format("{0}(?!{1}\\b)(?!/{1}\\b)", table, tag);
                    }
                }

                // With the default ingTags the pattern becomes
                // <(?!p\b)(?!/p\b)(?!ol\b)…(?!/br\b)[^<]*>, so <span> and </div> are removed while
                // <p> and <br> stay. With an empty list it is <[^<]*> and every tag is removed.
                table = String.Format(@"<{0}[^<]*>", table);
                text = System.Text.RegularExpressions.Regex.Replace(text, table, "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                text = System.Text.RegularExpressions.Regex.Replace(text, @"\t", "");
            }

            return text;
        }


        /// <summary>
        /// Parses the text with HtmlAgilityPack, clears the attributes of every element and returns
        /// the re-serialized document; for example &lt;p class="x"&gt;Hi&lt;/p&gt; becomes
        /// &lt;p&gt;Hi&lt;/p&gt;.
        /// </summary>
        static string RemoveAllAttributesFromEveryNode(string html)
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);

            foreach (var node in document.DocumentNode.SelectNodes("//*"))
                node.Attributes.RemoveAll();

            html = document.DocumentNode.OuterHtml;
            return html;
        }

        [DisplayName("Auto ID bei neuem Startdatum")]
        public int AutoIDBeiNeuemStartDatum
        {
            get { return _AutoIDBeiNeuemStartDatum; }
            set { SetPropertyValue("AutoIDBeiNeuemStartDatum", ref _AutoIDBeiNeuemStartDatum, value); }
        }

        /// <summary>
        /// Recomputed on every read from the helper and the pool's deviating-maximum bytes;
        /// OnSaving copies it into MaxParticipantPersistent unless override mode is on.
        /// </summary>
        [NonPersistentAttribute]
        [DisplayName("Maximale Kursteilnehmerzahl")]
        public int maxParticipantsForThisCourse
        { get { return ParticipantsMinMaxHelper.getMaxParticipantForSpecificCourse(this, AbweichendeMaxTeilnehmer); } }

        /// <summary>
        /// Minimum counterpart, copied into MinParticipantPersistent on save under the same
        /// condition.
        /// </summary>
        [NonPersistentAttribute]
        [DisplayName("Minimale Kursteilnehmerzahl")]
        public int minParticipantsForThisCourse
        { get { return ParticipantsMinMaxHelper.getMinParticipantForSpecificCourse(this, AbweichendeMaxTeilnehmer); } }

        /// <summary>
        /// Plain in-memory value without SetPropertyValue, so assigning it raises no change
        /// notification and never reaches the audit.
        /// </summary>
        int _HelperCountUnitsForTarifBooking;

        [DisplayName("Hilfszähler für Tarifbuchung")]
        [NonPersistentAttribute]
        public int helperCountUnitsForTarifBooking
        {
            get { return _HelperCountUnitsForTarifBooking; }
            set
            {
                if (_HelperCountUnitsForTarifBooking == value)
                    return;
                _HelperCountUnitsForTarifBooking = value;
            }
        }

        /// <summary>
        /// Same in-memory pattern as the unit counter: only held on the instance, with no change
        /// notification.
        /// </summary>
        decimal _HelperForDifferentPriceOnTarifBooking;

        [DisplayName("Hilfe für abweichenden Preis bei Tarifbuchung")]
        [NonPersistent]
        public decimal helperForDifferentPriceOnTarifBooking
        {
            get => _HelperForDifferentPriceOnTarifBooking;
            set
            {
                if (_HelperForDifferentPriceOnTarifBooking == value)
                    return;
                _HelperForDifferentPriceOnTarifBooking = value;
            }
        }


        /// <summary>
        /// The setter passes RevenueAccount with a capital R, so change notifications and audit
        /// rows carry that name rather than the property's own name.
        /// </summary>
        int _RevenueAccount;

        [DisplayName("Erlöskonto")]
        public int revenueAccount
        {
            get => _RevenueAccount;
            set => SetPropertyValue("RevenueAccount", ref _RevenueAccount, value);
        }

        int _CostCentre;

        [DisplayName("Kostenstelle")]
        public int CostCentre
        {
            get => _CostCentre;
            set => SetPropertyValue(nameof(CostCentre), ref _CostCentre, value);
        }

        tblTeilnehmer _Organisator;

        [DisplayName("Organisator")]
        public tblTeilnehmer Organisator
        {
            get => _Organisator;
            set => SetPropertyValue(nameof(Organisator), ref _Organisator, value);
        }

        [DevExpress.Xpo.SizeAttribute(255)]
        [DisplayName("Guid aus Angebot")]
        public string repGuidIDFromOffer
        { get => _RepGuidIDFromOffer;
            set { SetPropertyValue<string>(nameof(repGuidIDFromOffer), ref _RepGuidIDFromOffer, value); }
        }

        [DisplayName("Split Markierung für unterteilte Kurse")]
        public SplitStatusCourse SplitMarkerForSegmentedCourses
        { get => splitMarkerForSegmentedCourses; 
            set => SetPropertyValue(nameof(SplitMarkerForSegmentedCourses), ref splitMarkerForSegmentedCourses, value); }

        [DisplayName("Split Guid ID")]
        public Guid SplitGuidID
        { get => splitGuidID;
            set => SetPropertyValue(nameof(SplitGuidID), ref splitGuidID, value); }

        [Association("ToDoListForCourse", typeof(ToDoListsForCourses))]
        [DisplayName("Referenz zu ToDoListsForCourses")]
        public XPCollection<ToDoListsForCourses> ToDoListForCourse => GetCollection<ToDoListsForCourses>(nameof(ToDoListForCourse));


        /// <summary>
        /// Values longer than 50 characters are cut to their first 50 to fit Size(50); for example
        /// a 60-character number keeps characters 1 to 50. Null passes through unchanged.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(50)]
        [DisplayName("Kursnummer")]
        public string Kursnummer
        {
            get
            {
                return fKursnummer;
            }
            set
            {
                if (value != null && value.Length > 50)
                {
                    value = value.Substring(0, 50);
                }
                SetPropertyValue<string>("Kursnummer", ref fKursnummer, value);
            }
        }

        bool _IsSpontanBuchung;
        [DisplayName("Ist Spontanbuchung")]
        public bool isSpontanBuchung
        { get => _IsSpontanBuchung;
            set
            {
                SetPropertyValue(nameof(isSpontanBuchung), ref _IsSpontanBuchung, value);
            }
        }

        bool _IsNotBookable;

        [DisplayName("Ist nicht buchbar")]
        public bool isNotBookable
        {
            get => _IsNotBookable;
            set
            {
                SetPropertyValue(nameof(isNotBookable), ref _IsNotBookable, value);
                
            }
        }
        private bool fAllDay;
        public bool allDay
        {
            get { return fAllDay; }
            set { SetPropertyValue<bool>("allDay", ref fAllDay, value); }
        }

        public int AppType
        {
            get { return fAppType; }
            set { SetPropertyValue<int>("AppType", ref fAppType, value); }
        }

        [DisplayName("Kurs ist gesplittet")]
        public bool splitProcessed
        {
            get { return fsplitprocessed; }
            set { SetPropertyValue<bool>("splitProcessed", ref fsplitprocessed, value); }
        }

        private buchungsStatus fStatus;

        [Indexed]
        [DisplayName("Status ID")]

        public buchungsStatus Status
        {
            get { return fStatus; }
            set { SetPropertyValue<buchungsStatus>("Status", ref fStatus, value); }
        }

        private int fLabel;

        [DisplayName("Label")]
        public int Label
        {
            get { return fLabel; }
            set { SetPropertyValue<int>("Label", ref fLabel, value); }
        }

        private string fRecurrenceStore;
        [Size(SizeAttribute.Unlimited)]
        public string RecurrenceStore
        {
            get { return fRecurrenceStore; }
            set { SetPropertyValue<string>("RecurrenceStore", ref fRecurrenceStore, value); }
        }

        /// <summary>
        /// Primary key, generated by XPO for new objects; audit rows record it through
        /// Session.GetKeyValue, and the webinar link helpers pass it as text.
        /// </summary>
        [Key(AutoGenerate = true), DisplayName("Kurs ID als Guid")]
        [Size(255)]

        public Guid GuidKursID
        {
            get { return fGuid; }
            set { SetPropertyValue<Guid>("GuidKursID", ref fGuid, value); }
        }

        /// <summary>
        /// The units of this course run; the date, count and participant aliases, OnSaving and
        /// KursForm all read from this collection.
        /// </summary>
        [Association("KursTimeLine", typeof(tblKursTimeline))]
        [DisplayName("Referenz zu KursTimeLine")]
        [ExplicitLoading(1)]
        public XPCollection<tblKursTimeline> KursTimeLine
        {
            get { return GetCollection<tblKursTimeline>("KursTimeLine"); }
        }

        /// <summary>
        /// Second association, pairing this entry with project appointments.
        /// </summary>
        [Association("ProjectDates", typeof(ProjectsAppointment))]
        [DisplayName("Referenz zu ProjectsAppointmet")]
        [ExplicitLoading(1)]
        public XPCollection<ProjectsAppointment> ProjectDates
        {
            get { return GetCollection<ProjectsAppointment>("ProjectDates"); }
        }

        /// <summary>
        /// Reloads each unit's participant collection from the database so the counts used by the
        /// participant aliases are current. An exception stops the loop at that unit and is
        /// swallowed, leaving the remaining units unreloaded.
        /// </summary>
        public void updateCalculatedFields()
        {
            try
            {
                foreach (tblKursTimeline kt in KursTimeLine)
                {
                    kt.TeilnehmerDesKurses.Reload();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Language-aware text. When multi-language support is on, the getter returns the chosen
        /// editing language's item if it has a non-empty value, otherwise the base field. The
        /// setter writes the base field when support is off or original values are being loaded;
        /// otherwise only during a save and only if no non-empty translation exists for that
        /// language, and in every other case the value is dropped.
        /// </summary>
        string _ExtraKostenTabelle;

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Extra Kosten Tabelle")]
        public string ExtraKostenTabelle
        {
            get {
                if (languageChoise.useMultiLanguageSupport)
                {

                    tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                          .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                          .FirstOrDefault();
                    if (items == null || String.IsNullOrEmpty(items.ExtraKostenTabelle))
                        return _ExtraKostenTabelle;

                    return items.ExtraKostenTabelle;
                }

                return _ExtraKostenTabelle;

            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue(nameof(ExtraKostenTabelle), ref _ExtraKostenTabelle, value);
                else
                {


                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {

                        tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                              .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                              .FirstOrDefault();
                        if (items == null || String.IsNullOrEmpty(items.ExtraKostenTabelle))
                            SetPropertyValue<string>(nameof(ExtraKostenTabelle), ref _ExtraKostenTabelle, value);

                    }
                }
            }
        }        

        /// <summary>
        /// Turns the stored XML into a DataTable: DTD processing is prohibited and no resolver is
        /// used, the first table is taken, the Selected and anzahlMinus1 columns are rebuilt as
        /// booleans, and columns 1 to 4 are parsed as decimals. Missing or unreadable XML returns a
        /// new default table and may write back to ExtraKostenTabelle, going through its
        /// language-aware setter.
        /// </summary>
        public DataTable getExtraKostenTabelleFromString()
        {
            DataTable dtKursExtraCost=new DataTable(){Locale=System.Globalization.CultureInfo.InvariantCulture};
            DataSet ds = new DataSet();
            try
            {
                StringReader theReader = new StringReader(ExtraKostenTabelle);
                ds.ReadXml(System.Xml.XmlReader.Create(theReader, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }));
                if (ds.Tables.Count > 0)
                {
                    dtKursExtraCost = ds.Tables[0];
                    // Older tables without anzahlMinus1 get the column with default false before
                    // the boolean conversion below runs.
                    if (!dtKursExtraCost.Columns.Contains("anzahlMinus1"))
                    {
                        DataColumn col = new DataColumn();
                        col.Caption = "anzahlMinus1";
                        col.ColumnName = "anzahlMinus1";
                        col.DataType = System.Type.GetType("System.Boolean");
                        col.DefaultValue = false;
                        dtKursExtraCost.Columns.Add(col);
                    }

                    //aktuellen selected-spaltentyp (bool) löschen und in boolean umwandeln
                    if (dtKursExtraCost.Columns.Contains("Selected"))
                    {
                        dtKursExtraCost.Columns.Add("Selected1", typeof(bool));
                        foreach (DataRow dr in dtKursExtraCost.Rows)
                        {
                            if (dr["Selected"].ToString().ToLower().Contains("true"))
                                dr["Selected1"] = true;
                            else
                                dr["Selected1"] = false;
                        }

                        dtKursExtraCost.Columns.Remove("Selected");
                        dtKursExtraCost.Columns.Add("Selected", typeof(bool));

                        foreach (DataRow dr in dtKursExtraCost.Rows)
                        {
                            if (dr["Selected1"].ToString().ToLower().Contains("true"))
                                dr["Selected"] = true;
                            else
                                dr["Selected"] = false;
                        }
                        dtKursExtraCost.Columns.Remove("Selected1");
                    }
                    else
                    {
                        // A table without Selected gets the column with every row set to false.
                        dtKursExtraCost.Columns.Add("Selected", typeof(bool));
                        foreach (DataRow dr in dtKursExtraCost.Rows)
                        {
                            dr["Selected"] = false;
                        }
                    }

                    //aktuellen anzahlMinus1-spaltentyp (bool) löschen und in boolean umwandeln
                    if (dtKursExtraCost.Columns.Contains("anzahlMinus1"))
                    {
                        dtKursExtraCost.Columns.Add("anzahlMinus12", typeof(bool));
                        foreach (DataRow dr in dtKursExtraCost.Rows)
                        {
                            if (dr["anzahlMinus1"].ToString().ToLower().Contains("true"))
                                dr["anzahlMinus12"] = true;
                            else
                                dr["anzahlMinus12"] = false;
                        }

                        dtKursExtraCost.Columns.Remove("anzahlMinus1");
                        dtKursExtraCost.Columns.Add("anzahlMinus1", typeof(bool));

                        foreach (DataRow dr in dtKursExtraCost.Rows)
                        {
                            if (dr["anzahlMinus12"].ToString().ToLower().Contains("true"))
                                dr["anzahlMinus1"] = true;
                            else
                                dr["anzahlMinus1"] = false;
                        }
                        dtKursExtraCost.Columns.Remove("anzahlMinus12");
                    }

                    // The cost cells are addressed by position 1 to 4, which matches the order
                    // createExtraKostenTabelle defines after Beschreibung at 0. Commas become dots
                    // and the text is parsed invariantly, so 12,50 becomes 12.50; a value such as
                    // 1.234,50 becomes 1.234.50, fails to parse and falls into the catch.
                    foreach (DataRow dr in dtKursExtraCost.Rows)
                    {
                        dr[1] = dr[1].ToString().Replace(",", ".");
                        dr[2] = dr[2].ToString().Replace(",", ".");
                        dr[3] = dr[3].ToString().Replace(",", ".");
                        dr[4] = dr[4].ToString().Replace(",", ".");

                        dr[1] = Convert.ToDecimal(dr[1].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        dr[2] = Convert.ToDecimal(dr[2].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        dr[3] = Convert.ToDecimal(dr[3].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        dr[4] = Convert.ToDecimal(dr[4].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        
                    }

                }
                else
                {
                    // XML without any table yields the default table, and its serialized form is
                    // assigned back to ExtraKostenTabelle.
                    dtKursExtraCost = createExtraKostenTabelle();
                    ExtraKostenTabelle = getStringFromExtraKostenTabelle(dtKursExtraCost);
                }
            } catch
            {
                // On any exception the default table is returned, but the stored text is replaced
                // only when it is empty, so an unreadable non-empty string is kept as it is.
                dtKursExtraCost = createExtraKostenTabelle();
                if (String.IsNullOrEmpty(ExtraKostenTabelle))
                    ExtraKostenTabelle = getStringFromExtraKostenTabelle(dtKursExtraCost);
            }
            return dtKursExtraCost;
        }

        /// <summary>
        /// Serializes the table with DataTable.WriteXml, which needs a table name;
        /// createExtraKostenTabelle sets one, and tables read from XML bring their own.
        /// </summary>
        public static string getStringFromExtraKostenTabelle(DataTable dtSheet)
        {
            string extraKostenTabelle;

            using (StringWriter w = new StringWriter())
            {
                dtSheet.WriteXml(w);
                extraKostenTabelle = w.ToString();
            }
            return extraKostenTabelle;
        }

        /// <summary>
        /// Because the table is new, both Contains checks are false and both blocks always run. The
        /// result has Beschreibung, four decimal cost columns and a boolean anzahlMinus1 defaulting
        /// to false, but no rows and no Selected column.
        /// </summary>
        static DataTable createExtraKostenTabelle()
        {
            DataTable dt = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };
            if (!dt.Columns.Contains("Beschreibung"))
            {
                dt.TableName = "ExtraKostenTabelle";
                dt.Columns.Add("Beschreibung", typeof(string));
                dt.Columns.Add("KostenJeEinheit", typeof(Decimal));
                dt.Columns.Add("BruttoKosten", typeof(Decimal));
                dt.Columns.Add("Umsatzsteuer", typeof(Decimal));
                dt.Columns.Add("Gesamtkosten", typeof(Decimal));
            }

            if (!dt.Columns.Contains("anzahlMinus1"))
            {
                DataColumn col = new DataColumn();
                col.Caption = "anzahlMinus1";
                col.ColumnName = "anzahlMinus1";
                col.DataType = System.Type.GetType("System.Boolean");
                col.DefaultValue = false;
                dt.Columns.Add(col);
            }

            return dt;
        }

        /// <summary>
        /// Recomputes the cost cells of every row for a new number of units. The table must contain
        /// every column read here, including AnzahlEinheiten, which createExtraKostenTabelle does
        /// not add. Each cell is read as text with commas turned into dots and parsed with the
        /// invariant culture.
        /// </summary>
        public static void setNeueAnzahlKurseinheiten(System.Data.DataTable dt, int KursEinheiten)
        {
            foreach (DataRow dr in dt.Rows)
            {
                decimal UST = Helpers.getValidUST(Convert.ToDecimal(dr["Umsatzsteuer"].ToString().Replace(",","."), System.Globalization.CultureInfo.InvariantCulture));
                decimal KostenJeEinheit = Convert.ToDecimal(dr["KostenJeEinheit"].ToString().Replace(",","."),System.Globalization.CultureInfo.InvariantCulture);

                string sAnzahlEinheiten = dr["AnzahlEinheiten"].ToString().Replace(",",".");
                string Umsatzsteuer = dr["Umsatzsteuer"].ToString().Replace(",",".");
                string KostenJeEinheitString = dr["KostenJeEinheit"].ToString().Replace(",",".");

                decimal AnzahlEinheiten = Convert.ToDecimal(sAnzahlEinheiten, System.Globalization.CultureInfo.InvariantCulture);
                decimal dUmsatzsteuer = Convert.ToDecimal(Umsatzsteuer, System.Globalization.CultureInfo.InvariantCulture);
                decimal KostenJeEinheitDecimal = Convert.ToDecimal(KostenJeEinheitString, System.Globalization.CultureInfo.InvariantCulture);

                // The non-short-circuit | evaluates both tests; a row counts when the cell is the
                // boolean true or its text contains true, and then one unit is subtracted.
                int isArAusfall = (dr["anzahlMinus1"].Equals(true) | dr["anzahlMinus1"].ToString().ToLower().Contains("true")) ? 1 : 0;

                // Total = (units − flag) × gross per unit from the raw VAT value; with 10 units
                // and the flag set, 9 × gross. BruttoKosten uses the rate returned by
                // Helpers.getValidUST instead.
                dr["Gesamtkosten"] = Convert.ToDecimal(KursEinheiten-isArAusfall) * BruttoNetto.getCalculatedBruttoValue(KostenJeEinheitDecimal, dUmsatzsteuer, publicProperties.Instance().PropertiesClass);
                dr["BruttoKosten"] = BruttoNetto.getCalculatedBruttoValue(KostenJeEinheit, UST, publicProperties.Instance().PropertiesClass);
            }
        }

        bool _UseEinmalkostenBeiBuchung;

        [DisplayName("Hat Einmalkosten")]
        public bool useEinmalkostenBeiBuchung
        {
            get { return _UseEinmalkostenBeiBuchung; }
            set { SetPropertyValue<bool>(nameof(useEinmalkostenBeiBuchung), ref _UseEinmalkostenBeiBuchung, value); }
        }


        bool _UseExtrakostenTabelleBeiBuchung;

        [DisplayName("Nutze Extra Kosten Tabelle bei Buchung")]
        public bool useExtrakostenTabelleBeiBuchung
        {
            get { return _UseExtrakostenTabelleBeiBuchung; }
            set { SetPropertyValue<bool>(nameof(useExtrakostenTabelleBeiBuchung), ref _UseExtrakostenTabelleBeiBuchung, value); }
        }

        string _SpezielleWebBemerkung;

        [DisplayName("Spezielle Web Bemerkung")]
        public string spezielleWebBemerkung {
            get {
                if (languageChoise.useMultiLanguageSupport)
                {

                    tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                          .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                          .FirstOrDefault();
                    if (items == null || String.IsNullOrEmpty(items.spezielleWebBemerkung))
                        return _SpezielleWebBemerkung;

                    return items.spezielleWebBemerkung;
                }

                return _SpezielleWebBemerkung;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue(nameof(spezielleWebBemerkung), ref _SpezielleWebBemerkung, value);
                else
                {


                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {

                        tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                        .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                        .FirstOrDefault();
                        if (items == null || String.IsNullOrEmpty(items.spezielleWebBemerkung))
                            SetPropertyValue<string>(nameof(spezielleWebBemerkung), ref _SpezielleWebBemerkung, value);

                    }
                }
            }

        }

        /// <summary>
        /// New objects start as published; loading an existing record replaces this default with
        /// the stored value.
        /// </summary>
        bool _IsWebPublished = true;

        [DisplayName("Wird im Web veröffentlicht")]
        public bool IsWebPublished
        {
            get { return _IsWebPublished; }
            set { SetPropertyValue<bool>(nameof(IsWebPublished), ref _IsWebPublished, value); }
        }


        tblTeilnehmer _WebSpezielleKursleiterID;

        [DisplayName("Spezielle Kursleiter ID im Web")]
        public tblTeilnehmer WebSpezielleKursleiterID
        {
            get { return _WebSpezielleKursleiterID; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(WebSpezielleKursleiterID), ref _WebSpezielleKursleiterID, value); }
        }

        /// <summary>
        /// Minutes between the time of day of the earliest start and of the latest end, both placed
        /// on today's date through culture-formatted strings. For example 09:00 and 17:30 give 510,
        /// and a last unit ending at 12:00 after a first unit starting at 09:00 gives 180 even
        /// across several days. An end time of day before the start gives a negative value, and 0
        /// is returned while XPO is loading or saving.
        /// </summary>
        double fDuration;
        [DisplayName("Termindauer")]
        public double Duration
        {
            get
            {
                if (!IsLoading && !IsSaving)
                {
                    TimeSpan ts = new TimeSpan();
                    DateTime dtStartDate = DateTime.Today;
                    DateTime realStartTime = DateTime.Parse(string.Format("{0} {1}", dtStartDate.ToShortDateString(), StartTime.ToShortTimeString()));
                    DateTime realEndTime = DateTime.Parse(string.Format("{0} {1}", dtStartDate.ToShortDateString(), EndTime.ToShortTimeString()));
                    ts = realEndTime - realStartTime;
                    fDuration = ts.TotalMinutes;
                    return fDuration;
                }
                else
                    return 0;
                
            }
        }

        [DisplayName("Zeitdauer")]
        public string timeDuration
        {
            // The non-short-circuit | means the text is built unless the object is both loading
            // and saving at once; the result looks like 09:00 - 17:30.
            get
            {
                if (!IsLoading | !IsSaving)
                {
                    string startZeit = string.Empty;
                    string endZeit = string.Empty;
                    startZeit = getRealFirstDate.ToString("HH:mm");
                    endZeit = getRealLastDate.ToString("HH:mm");
                    return string.Format("{0} - {1}", startZeit, endZeit);
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the earliest start as HH:mm under the same loading/saving condition as
        /// timeDuration.
        /// </summary>
        [DisplayName("Zeit als String")]
        public string Time
        {
            get
            {
                if (!IsLoading | !IsSaving)
                {
                    string Time = string.Empty;
                    Time = StartTime.ToString("HH:mm");
                    return Time;
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the weekday text that WeekDayHelpers produces for the earliest start.
        /// </summary>
        [DisplayName("Wochentag")]
        public string Wochentag
        {
            get
            {
                if (!IsLoading | !IsSaving)
                {
                    return WeekDayHelpers.DayOfWeekGermanShort(StartTime); ;
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Joins Wochentag and Time with a hyphen, so it carries the same loading/saving rule as
        /// those two.
        /// </summary>
        [DisplayName("Tag und Zeit")]
        public string dayAndTime
        {
            get
            {
                if (!IsLoading | !IsSaving)
                    return string.Format("{0}-{1}", Wochentag, Time);
                else
                    return string.Empty;
            }
        }

        bool _HatUeberarbeitetenAnzeigePreisImWeb;

        [DisplayName("Hat überarbeiteten Anzeigepreis im Web")]
        public bool hatUeberarbeitetenAnzeigePreisImWeb
        {
            get { return _HatUeberarbeitetenAnzeigePreisImWeb; }
            set { SetPropertyValue<bool>(nameof(hatUeberarbeitetenAnzeigePreisImWeb), ref _HatUeberarbeitetenAnzeigePreisImWeb, value); }
        }

        /// <summary>
        /// Formats the amount with two decimals under the current culture and appends the currency
        /// symbol of the region matching the current culture, for example 49.9 under de-DE gives
        /// 49,90 €.
        /// </summary>
        private string getCurVal(decimal Preis)
        {
            System.Globalization.RegionInfo cultureInfo = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
            return String.Format("{0:F2}", Preis) + " " + cultureInfo.CurrencySymbol;
        }

        /// <summary>
        /// Builds a comma-separated price line from the course pool and returns an empty string
        /// when no pool is set. Each label comes from the configured web caption for the default
        /// language, or from the translated fixed word when that caption is empty. The normal price
        /// comes first, then the reduced price if ReduzierterBetragNetto is above zero, then every
        /// additional price.
        /// </summary>
        [DisplayName("Erweiterte Kosten Anzeige")]
        public string extendedCostDisplay()
        {
            if (KursIDReftblKursPool == null)
                return String.Empty;

            string res = String.Empty;
            // For hour-based pricing the setting decides whether the per-unit gross or the gross
            // of per-unit price × AnzahlEinheiten is shown; for example 20 per unit over 5 units
            // is shown as the gross of 100 in the second mode.
            if (KursIDReftblKursPool.PreisBasiertAufEinzelstunden)
            {
                decimal NormalPrice = 0;
                decimal ReducedPrice = 0;
                if (publicProperties.Instance().PropertiesClass.WebPreisAnzeigeBeiEinzelStundenPreis == CProperties.webPreisAnzeigeBeiEinzelStundenKalkulation.normalKalkulation)
                {
                    NormalPrice = BruttoNetto.getCalculatedBruttoValue(KursIDReftblKursPool.BasispreisEinheit, KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(VeranstalterAdresse), publicProperties.Instance().PropertiesClass);
                    ReducedPrice = BruttoNetto.getCalculatedBruttoValue(KursIDReftblKursPool.ReduzierterBetragEinzelstunden, KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(VeranstalterAdresse), publicProperties.Instance().PropertiesClass);
                }
                else
                {
                    NormalPrice = BruttoNetto.getCalculatedBruttoValue(KursIDReftblKursPool.BasispreisEinheit * KursIDReftblKursPool.AnzahlEinheiten, KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(VeranstalterAdresse), publicProperties.Instance().PropertiesClass);
                    ReducedPrice = BruttoNetto.getCalculatedBruttoValue(KursIDReftblKursPool.ReduzierterBetragEinzelstunden * KursIDReftblKursPool.AnzahlEinheiten, KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(VeranstalterAdresse), publicProperties.Instance().PropertiesClass);
                }
                if (String.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString())))
                    res = res + $"{"Normalpreis".setMultiLingualValue()}: " +
                                $"{getCurVal(NormalPrice)}";
                else
                    res = res + $"{publicProperties.Instance().PropertiesClass.WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString())}: " +
                                $"{getCurVal(NormalPrice)}";
                // The reduced value shown in this branch comes from
                // ReduzierterBetragEinzelstunden, while the condition tests
                // ReduzierterBetragNetto.
                if (KursIDReftblKursPool.ReduzierterBetragNetto > 0)
                {
                    if (String.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.WebBeschriftungReduzierterPreis(languageChoise.ChoosenLanguageDefault.ToString())))
                        res = res + $", {"Reduzierter Preis".setMultiLingualValue()}: " +
                                  $"{getCurVal(ReducedPrice)}";
                    else
                        res = res + $", {publicProperties.Instance().PropertiesClass.WebBeschriftungReduzierterPreis(languageChoise.ChoosenLanguageDefault.ToString())}: " +
                                  $"{getCurVal(ReducedPrice)}";
                }

                // Additional prices are parsed from the pool's stored information; with the
                // non-normal setting each BruttoValue is multiplied by the pool's unit count.
                AdditionalPrices additionalPrices = KursIDReftblKursPool.getAdditionalPrices(KursIDReftblKursPool.additionalPriceInformation);

                if (additionalPrices.ClientConfiguration.Count > 0)
                {
                    foreach (additionalPrice ap in additionalPrices.ClientConfiguration)
                    {
                        if (publicProperties.Instance().PropertiesClass.WebPreisAnzeigeBeiEinzelStundenPreis ==
                            CProperties.webPreisAnzeigeBeiEinzelStundenKalkulation.normalKalkulation)
                            res = res + $", {ap.Description}: " +
                                  $"{getCurVal(ap.BruttoValue)}";
                        else
                            res = res + $", {ap.Description}: " +
                                  $"{getCurVal(ap.BruttoValue * KursIDReftblKursPool.AnzahlEinheiten)}";
                    }
                }
            }
            else
            {
                // Flat pricing uses the pool's gross price for the organiser address, and the
                // reduced price is the gross of ReduzierterBetragNetto under the VAT rate
                // translated for that address.
                if (String.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString())))
                    res = res + $"{"Normalpreis".setMultiLingualValue()}: " +
                                $"{getCurVal(KursIDReftblKursPool.getBruttoPreis(VeranstalterAdresse))}";
                else
                    res = res + $"{publicProperties.Instance().PropertiesClass.WebBeschriftungNormalPreis(languageChoise.ChoosenLanguageDefault.ToString())}: " +
                                $"{getCurVal(KursIDReftblKursPool.getBruttoPreis(VeranstalterAdresse))}";

                if (KursIDReftblKursPool.ReduzierterBetragNetto > 0)
                {
                    if (String.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.WebBeschriftungReduzierterPreis(languageChoise.ChoosenLanguageDefault.ToString())))
                        res = res + $", {"Reduzierter Preis".setMultiLingualValue()}: " +
                                  $"{getCurVal(BruttoNetto.getCalculatedBruttoValue(KursIDReftblKursPool.ReduzierterBetragNetto, KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(VeranstalterAdresse), publicProperties.Instance().PropertiesClass))}";
                    else
                        res = res + $", {publicProperties.Instance().PropertiesClass.WebBeschriftungReduzierterPreis(languageChoise.ChoosenLanguageDefault.ToString())}: " +
                                  $"{getCurVal(BruttoNetto.getCalculatedBruttoValue(KursIDReftblKursPool.ReduzierterBetragNetto, KursIDReftblKursPool.UmsatzsteuerWert.vatTranslator(VeranstalterAdresse), publicProperties.Instance().PropertiesClass))}";
                }

                // In the flat branch additional prices are always shown at their BruttoValue,
                // without any multiplication.
                AdditionalPrices additionalPrices = KursIDReftblKursPool.getAdditionalPrices(KursIDReftblKursPool.additionalPriceInformation);
                if (additionalPrices.ClientConfiguration.Count > 0)
                {
                    foreach (additionalPrice ap in additionalPrices.ClientConfiguration)
                    {
                        res = res + $", {ap.Description}: " + $"{getCurVal(ap.BruttoValue)}";
                    }
                }
            }
            return res;
        }
        decimal _PsychologischerPreis = 0;
        bool _HatPsychologischenPreis = false;

        [DevExpress.Xpo.SizeAttribute(-1)]
        [DisplayName("Webinar Link")]
        public string WebinarLink { get => webinarLink; set => SetPropertyValue(nameof(WebinarLink), ref webinarLink, value); }

        /// <summary>
        /// False when no course pool is set, otherwise the pool's own webinar flag.
        /// </summary>
        [DisplayName("Ist Webinar")]
        [PersistentAlias("iif(isnull([KursIDReftblKursPool]), false, [KursIDReftblKursPool].[IsWebinar])")]
        public bool IsWebinar
        {
            get
            {
                return (bool)EvaluateAlias(nameof(IsWebinar));
            }
        }

        /// <summary>
        /// Without a course pool the form is Präsenz, and a pool marked as webinar gives Online.
        /// Otherwise the units are compared. All units online gives Online, which includes an empty
        /// timeline because 0 equals 0. At least one but not all online gives Hybrid. No online
        /// units with at least one unit gives Präsenz whether or not WebinarLink is set, since the
        /// later branches cannot match then.
        /// </summary>
        public KursFormen KursForm
        {
            get
            {
                if (KursIDReftblKursPool == null)
                {
                    return KursFormen.Präsenz;
                }
                else
                if (KursIDReftblKursPool.IsWebinar)
                {
                    return KursFormen.Online;
                }
                else
                {
                    int countOnlineDates = KursTimeLine.Count(x => x.IsOnlineLesson);

                    if (anzEinheiten == countOnlineDates)
                        return KursFormen.Online;
                    else
                    if(string.IsNullOrEmpty(WebinarLink) && countOnlineDates >1 && countOnlineDates < anzEinheiten || anzEinheiten > countOnlineDates && countOnlineDates > 0)
                    {
                        return KursFormen.Hybrid;
                    }
                    else
                    if(!IsWebinar && string.IsNullOrEmpty(WebinarLink))
                    {
                        return KursFormen.Präsenz;
                    }
                    else
                    if(IsWebinar || (!string.IsNullOrEmpty(WebinarLink) && countOnlineDates == anzEinheiten))
                    {
                        return KursFormen.Online;
                    }

                    return KursFormen.Präsenz;
                }
            }
        }

        #region Preview Video

        /// <summary>
        /// Returns the literal text false, not null, when no course pool is set.
        /// </summary>
        [DevExpress.Xpo.PersistentAlias("iif(isnull([KursIDReftblKursPool]), 'false', [KursIDReftblKursPool].[PreviewVideoLink])")]
        [DisplayName("Vorschau Video link")]
        public string PreviewVideoLink => (string)EvaluateAlias(nameof(PreviewVideoLink));

        #endregion

        [DevExpress.Xpo.SizeAttribute(500)]
        [DisplayName("Webinar nach Videolink")]
        public string WebinarAfterVideoLink { get => webinarAfterVideoLink; set => SetPropertyValue(nameof(WebinarAfterVideoLink), ref webinarAfterVideoLink, value); }


        [DevExpress.Xpo.SizeAttribute(100)]
        [DisplayName("Product ID nach Webinar")]
        public Guid ProductIDAfterWebinar { get => productIDAfterWebinar; set => SetPropertyValue(nameof(ProductIDAfterWebinar), ref productIDAfterWebinar, value); }

        [DisplayName("Ist für andere Kunden nicht buchbar")]
        public bool IsNotBookableForOtherCustomers { get => isNotBookableForOtherCustomers; set => SetPropertyValue(nameof(IsNotBookableForOtherCustomers), ref isNotBookableForOtherCustomers, value); }



        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Zusätzliche Personen Json String")]
        public string JsonStringAdditionalPersons { get => jsonStringAdditionalPersons; set => SetPropertyValue(nameof(JsonStringAdditionalPersons), ref jsonStringAdditionalPersons, value); }

        /// <summary>
        /// Stores the additional persons as indented JSON; a serialization error sets the text to
        /// null and prints only the message.
        /// </summary>
        public void setAdditionalPersonsPerCourse(AdditionalPersonsPerCourse addPersonsPerCourse)
        {
            try
            {
                JsonStringAdditionalPersons = Newtonsoft.Json.JsonConvert.SerializeObject(addPersonsPerCourse, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                JsonStringAdditionalPersons = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// An empty string or invalid JSON returns a new empty object instead of null.
        /// </summary>
        public AdditionalPersonsPerCourse getAdditionalPersonsPerCourse()
        {
            if (!string.IsNullOrEmpty(JsonStringAdditionalPersons))
            {
                try
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<AdditionalPersonsPerCourse>(JsonStringAdditionalPersons);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return new AdditionalPersonsPerCourse();
        }

        /// <summary>
        /// Overwritten from maxParticipantsForThisCourse on every save unless
        /// OverrideModeParticipants is true.
        /// </summary>
        [DisplayName("Maximale Teilnehmer")]
        public int MaxParticipantPersistent { get => maxParticipantPersistent; 
            set => SetPropertyValue(nameof(MaxParticipantPersistent), ref maxParticipantPersistent, value); }


        [DisplayName("Minimale Teilnehmer")]
        public int MinParticipantPersistent { get => minParticipantPersistent; 
            set => SetPropertyValue(nameof(MinParticipantPersistent), ref minParticipantPersistent, value); }

        /// <summary>
        /// When true, OnSaving leaves both participant limits as they were entered.
        /// </summary>
        [DisplayName("Manuelle Teilnehmeranzahl")]
        public bool OverrideModeParticipants { get => overrideModeParticipants; 
            set => SetPropertyValue(nameof(OverrideModeParticipants), ref overrideModeParticipants, value); }


        tblTeilnehmer attachedCustomer;
        [DisplayName("Angefügter Kunde")]
        public tblTeilnehmer AttachedCustomer
        {
            get => attachedCustomer;
            set => SetPropertyValue(nameof(AttachedCustomer), ref attachedCustomer, value);
        }

        /// <summary>
        /// Returns the attached customer's DisplayName, or an empty string when no customer is
        /// attached.
        /// </summary>
        public string AttachedCustomerClearName
        {
            get
            {
                if (AttachedCustomer != null)
                {
                    return AttachedCustomer.DisplayName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        SuperiorApproval _genehmigung;

        [DisplayName("Genehmigung durch Manager erteilt")]
        public SuperiorApproval Genehmigung
        {
            get
            {
                return _genehmigung;
            }
            set
            {
                SetPropertyValue(nameof(Genehmigung), ref _genehmigung, value);
            }
        }

        TeilnehmerListenStatus _tnliste;

        [DisplayName("Teilnehmerlisten eingereicht")]
        public TeilnehmerListenStatus TNliste
        {
            get
            {
                return _tnliste;
            }
            set
            {
                SetPropertyValue(nameof(TNliste), ref _tnliste, value);
            }
        }

        courseStatus approvalStatusByAdmin;

        public courseStatus ApprovalStatusByAdmin
        {
            get => approvalStatusByAdmin;
            set => SetPropertyValue(nameof(ApprovalStatusByAdmin), ref approvalStatusByAdmin, value);
        }

        string excelDocID;

        [Size(100)]
        public string ExcelDocID
        {
            get => excelDocID;
            set => SetPropertyValue(nameof(ExcelDocID), ref excelDocID, value);
        }

        string manualSetUE;

        [Size(500)]
        public string ManualSetUE
        {
            get => manualSetUE;
            set => SetPropertyValue(nameof(ManualSetUE), ref manualSetUE, value);
        }

        /// <summary>
        /// Starts as an empty string on new objects rather than null.
        /// </summary>
        [DevExpress.Xpo.SizeAttribute(-1)]
        public string AutomaticProductBookings { get => automaticProductBookings; set => SetPropertyValue(nameof(AutomaticProductBookings), ref automaticProductBookings, value); }

        bool useWaitinglistBooking;

        public bool UseWaitinglistBooking
        {
            get => useWaitinglistBooking;
            set => SetPropertyValue(nameof(UseWaitinglistBooking), ref useWaitinglistBooking, value);
        }

        #region privates

        bool overrideModeParticipants;
        int minParticipantPersistent;
        int maxParticipantPersistent;
        Guid splitGuidID;
        SplitStatusCourse splitMarkerForSegmentedCourses;
        DateTime endTimePersistent;
        DateTime startTimePersistent;
        bool isNotBookableForOtherCustomers;
        Guid productIDAfterWebinar;
        string webinarAfterVideoLink;
        string webinarLink;
        string _RepGuidIDFromOffer;
        tblKursortDetails fKursRaumID;
        bool fnotContinued;
        string fKursname;
        string fKurskurz;
        string fDisplayedKursName;
        string fSchedulerMemo;
        private string fReminderStore;
        int fAppType;
        Guid fGuid;
        string fKursnummer;
        private bool fsplitprocessed;
        string _RepGuid;
        tblTeilnehmer _VeranstalterAdresse;
        private int _AutoIDBeiNeuemStartDatum;
        string languagesInformationJsonText;
        /// <summary>
        /// Tags that StripHtml keeps in both HTML helpers; every other tag is removed.
        /// </summary>
        readonly string[] ingTags = { "p", "ol", "ul", "li", "em", "strong", "br" };
        string toDoListInformationJsonText;
        string kostentraeger;
        string jsonStringAdditionalPersons;
        string automaticProductBookings = string.Empty;
        #endregion



        /// <summary>
        /// Cache filled by getLanguages; setINITLanguage does not reset it, so new bytes are picked
        /// up only while this cache is empty.
        /// </summary>
        public tblKurstimeLineMainEntryLanguages languages = null;

        /// <summary>
        /// Returns an empty string without a contract ID or when the pool is not a webinar.
        /// Otherwise it gets a validation code for the contract and this course's key from
        /// streamHelper, escapes it with Uri.EscapeDataString (a space becomes %20) and appends it
        /// to WebinarLink as the AuthCode query parameter.
        /// </summary>
        public string WebResourseLinkWithAuthentication(string ContractID)
        {
            if (String.IsNullOrEmpty(ContractID))
                return string.Empty;
            if (!this.KursIDReftblKursPool.IsWebinar)
                return string.Empty;
            string url;
            string strMessageCodeString = streamHelper.GetVideoValidationCode(validationSource.Webinar, ContractID, this.GuidKursID.ToString(), Session);
            string urlEncodedMessageCodeString = Uri.EscapeDataString(strMessageCodeString);
            url = WebinarLink + "?AuthCode=" + urlEncodedMessageCodeString;
            return url;
        }

        /// <summary>
        /// Same steps, but the code is appended to WebinarAfterVideoLink.
        /// </summary>
        public string WebResourseLinkAuthenticationAfterWebinar(string ContractID)
        {
            if (String.IsNullOrEmpty(ContractID))
                return string.Empty;
            if (!this.KursIDReftblKursPool.IsWebinar)
                return string.Empty;
            string url;
            string strMessageCodeString = streamHelper.GetVideoValidationCode(validationSource.Webinar, ContractID, this.GuidKursID.ToString(), Session);
            string urlEncodedMessageCodeString = Uri.EscapeDataString(strMessageCodeString);
            url = WebinarAfterVideoLink + "?AuthCode=" + urlEncodedMessageCodeString;
            return url;
        }

        /// <summary>
        /// Same link as the overload above but without the webinar check, so it is built for any
        /// course once a contract ID is given.
        /// </summary>
        public string WebResourseLinkAuthenticationAfterWebinar(string ContractID, bool isPräsenz)
        {
            if (String.IsNullOrEmpty(ContractID))
                return string.Empty;
            string url;
            string strMessageCodeString = streamHelper.GetVideoValidationCode(validationSource.Webinar, ContractID, this.GuidKursID.ToString(), Session);
            string urlEncodedMessageCodeString = Uri.EscapeDataString(strMessageCodeString);
            url = WebinarAfterVideoLink + "?AuthCode=" + urlEncodedMessageCodeString;
            return url;
        }

        /// <summary>
        /// Returns Zielgruppen: followed by the pool's target groups, the label alone when no pool
        /// is set, and an empty string if reading throws.
        /// </summary>
        public string PreviewLineBooking
        {
            get
            {
                try
                {
                    if (KursIDReftblKursPool == null)
                        return "Zielgruppen:";
                    return "Zielgruppen: " + KursIDReftblKursPool?.Zielgruppen;
                }
                catch
                {
                    return "";
                }
            }
        }

        [DisplayName("Kurs Raum ID")]
        public tblKursortDetails KursRaumID
        {
            get { return fKursRaumID; }
            set { SetPropertyValue<tblKursortDetails>("KursRaumID", ref fKursRaumID, value); }
        }

        [DisplayName("Wird nicht fortgesetzt")]
        public bool notContinued
        {
            get { return fnotContinued; }
            set { SetPropertyValue<bool>("notContinued", ref fnotContinued, value); }
        }

        #region Anzeigefilter in GridView
        /// <summary>
        /// Earliest start as HH:mm for grid filtering; a null result is formatted as
        /// DateTime.MinValue, giving 00:00.
        /// </summary>
        [DisplayName("Startzeit als String")]
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[].Min(StartTime),now())")]
        public string StartTimeString
        {
            get {
                var temp = EvaluateAlias(nameof(StartTimeString));
                return (temp == null ? DateTime.MinValue : (DateTime)temp).ToString("HH:mm");
            }
        }
        /// <summary>
        /// Evaluates the StartTimeString alias, which has the same expression, and returns the
        /// weekday as a number with Sunday as 0.
        /// </summary>
        [DisplayName("Wochentag als Int")]
        [PersistentAlias("iif([KursTimeLine].Count > 0,KursTimeLine[].Min(StartTime), now())")]
        public int WochentagInt
        {
            get {
                var temp = EvaluateAlias(nameof(StartTimeString));
                return (int)(temp == null ? DateTime.MinValue : (DateTime)temp).DayOfWeek;
            }
        }

        #endregion

        #region Felder die persistent auf dem Slave benötigt werden
        /// <summary>
        /// Language-aware in the same way as ExtraKostenTabelle: a non-empty translation wins on
        /// read, and writes reach fKursname only under the same conditions.
        /// </summary>
        [Size(255), DisplayName("Kursname")]
        public string Kursname
        {
            get {
                if (languageChoise.useMultiLanguageSupport)
                {
                    tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                              .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                              .FirstOrDefault();
                    if (items == null || String.IsNullOrEmpty(items.Kursname))
                        return fKursname;

                    return items.Kursname;
                }
                else
                    return fKursname; 
            }
            set {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue(nameof(Kursname), ref fKursname, value);
                else
                {
                   if (languageChoise.useMultiLanguageSupport && IsSaving)
                   {
                        tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                              .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                              .FirstOrDefault();
                        if (items == null || String.IsNullOrEmpty(items.Kursname))
                            SetPropertyValue<string>(nameof(Kursname), ref fKursname, value);
                   }
                }
            }
        }

        
        /// <summary>
        /// RTF text that getReducedHtmlMarkupText reduces to HTML, language-aware with the same
        /// read and write rules as Kursname.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Inhaltsbeschreibung Kurstag")]
        public string SchedulerMemo
        {
            get {
                if (languageChoise.useMultiLanguageSupport)
                {
                    tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                          .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                          .FirstOrDefault();
                    if (items == null || String.IsNullOrEmpty(items.SchedulerMemo))
                        return fSchedulerMemo;

                    return items.SchedulerMemo;
                }
                else
                    return fSchedulerMemo; 
             }
                
            set {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue(nameof(SchedulerMemo), ref fSchedulerMemo, value);
                else
                {
                   if (languageChoise.useMultiLanguageSupport && IsSaving)
                   {
                        tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                              .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                              .FirstOrDefault();
                        if (items == null || String.IsNullOrEmpty(items.SchedulerMemo))
                            SetPropertyValue<string>(nameof(SchedulerMemo), ref fSchedulerMemo, value);
                   }
                }
            }
        }

        [Size(SizeAttribute.Unlimited)]
        public string ReminderStore
        {
            get { return fReminderStore; }
            set { SetPropertyValue<string>("ReminderStore", ref fReminderStore, value); }
        }

        [Size(255), DisplayName("Kursinitialien")]
        public string Kurskurz
        {
            get { return fKurskurz; }
            set { SetPropertyValue<string>(nameof(Kurskurz), ref fKurskurz, value); }
        }

        /// <summary>
        /// Displayed name with the same language handling; DisplayedKursNameLong and the start-date
        /// variant build their text on top of it.
        /// </summary>
        [Size(500), DisplayName("Angezeigter Kursname")]
        public string DisplayedKursName {
            get {
                if (languageChoise.useMultiLanguageSupport)
                {
                    tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                          .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                          .FirstOrDefault();
                    if (items == null || String.IsNullOrEmpty(items.DisplayedKursName))
                        return fDisplayedKursName;

                    return items.DisplayedKursName;
                }
                else
                    return fDisplayedKursName; 
            }
            set {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue(nameof(DisplayedKursName), ref fDisplayedKursName, value);
                else
                {
                   if (languageChoise.useMultiLanguageSupport && IsSaving)
                   {
                        tblKurstimeLineMainEntryLanguageItems items = getLanguages.data
                              .Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString())
                              .FirstOrDefault();
                        if (items == null || String.IsNullOrEmpty(items.DisplayedKursName))
                            SetPropertyValue<string>(nameof(DisplayedKursName), ref fDisplayedKursName, value);
                   }
                }
            }
        }

        /// <summary>
        /// The organiser's TNID, or 0 when no organiser address is set.
        /// </summary>
        [DisplayName("Veranstalter Adresse ID")]
        public int VeranstalterAdresseID {
            get {
                if (VeranstalterAdresse != null)
                    return VeranstalterAdresse.TNID;
                return 0;
            }
        }

        [DisplayName("Veranstalter Adresse")]
        public tblTeilnehmer VeranstalterAdresse
        { get => _VeranstalterAdresse;
            set { SetPropertyValue<tblTeilnehmer>(nameof(VeranstalterAdresse), ref _VeranstalterAdresse, value); }
        }

        /// <summary>
        /// Delayed property: XPO loads the bytes only when they are first read, not together with
        /// the object.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DevExpress.Xpo.DelayedAttribute]
        [DisplayName("To Do Liste Information")]
        public byte[] ToDoListInformation
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(ToDoListInformation)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(ToDoListInformation), value); }
        }

        /// <summary>
        /// Deserializes the bytes passed in rather than reading the property, so callers decide
        /// which byte source to use.
        /// </summary>
        public toDoList getToDoListInformation(byte[] databaseField)
        {
            return KursOrganizer.Common.Tools.BinaryDeserializeByteArrayOrDefault<toDoList>(databaseField);
        }

        /// <summary>
        /// Stores the list in its serialized byte form without compression.
        /// </summary>
        public void setToDoListInformation(toDoList val)
        {
            ToDoListInformation = KursOrganizer.Common.Tools.ToSerializedByteArray(val, useCompression: false);
        }

        [Size(-1)]
        public string ToDoListInformationJsonText { get => toDoListInformationJsonText; set => SetPropertyValue(nameof(ToDoListInformationJsonText), ref toDoListInformationJsonText, value); }

        /// <summary>
        /// Stores the to-do list as indented JSON; a serialization error sets the text to null and
        /// prints only the message.
        /// </summary>
        public void SetToDoListInformationJsonText(toDoList toDoList)
        {
            try
            {
                ToDoListInformationJsonText = Newtonsoft.Json.JsonConvert.SerializeObject(toDoList, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                ToDoListInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        [Size(100)]
        [DisplayName("Kostenträger")]
        public string Kostentraeger
        { get => kostentraeger; set => SetPropertyValue(nameof(Kostentraeger), ref kostentraeger, value); }

        public toDoList GetToDoListInformationJsonText
        {
            get
            {
                if (!string.IsNullOrEmpty(ToDoListInformationJsonText))
                {
                    try
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<toDoList>(ToDoListInformationJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                return new toDoList();
            }
        }

        #endregion
    }

    }
