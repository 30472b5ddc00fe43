/*
 * Persists notes through DevExpress XPO and links each note to another record by notizQuelle plus
 * either datensatzID or datensatzGuid. Saving and deleting write replication entries through
 * streamHelper, and a repGuid is created on first save. getBeschriftung turns the link into a
 * readable label by looking up the target through dbLookUp in the same Session, choosing the
 * lookup by notizQuelle. Callers must therefore set the key that matches the chosen source. The
 * remaining properties hold the note text, who recorded and completed it, dates, importance and
 * rating.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
   public class tblNotizen : XPCustomObject 
    {


       /// <summary>
       /// A missing repGuid is generated first, so the replication entry below is never written
       /// without a key. New objects are recorded as neu and existing ones as bearbeitet, both with
       /// this Session.
       /// </summary>
       protected override void OnSaving()
       {
           if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();

           if (Session.IsNewObject(this))
           {
               streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNotizen, replikationsStatus.repStatus.neu, repGuid, Session);
           }
           else
           {
               streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNotizen, replikationsStatus.repStatus.bearbeitet, repGuid, Session);
           }

           // Called last, so XPO persists the object after its repGuid has been assigned.
           base.OnSaving();
       }

       /// <summary>
       /// Writes the geloescht replication entry with the current repGuid before the base deletion
       /// runs.
       /// </summary>
       protected override void OnDeleting()
       {
           streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblNotizen, replikationsStatus.repStatus.geloescht, repGuid, Session);
           base.OnDeleting();
       }
      
        int _Bewertung;
       
       
      
        string _DatensatzGuid;
       
       
        string _AssignedTo;
        /// <summary>
        /// Indexed, like notizQuelle, deadLineDate and datensatzGuid, so queries filtering on these
        /// columns can use a database index.
        /// </summary>
        [Indexed]
        public string assignedTo
        {
            get { return _AssignedTo; }
            set { SetPropertyValue("assignedTo", ref _AssignedTo, value); }
        }

        string _RepGuid;

        [Indexed]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }

        /// <summary>
        /// Source of the note, which decides how getBeschriftung reads the link. Values are
        /// explicit and not in declaration order (Teilnehmer is 5, allgemein is 4). XPO stores the
        /// number, so changing a value would reassign existing notes to another source.
        /// </summary>
        public enum notizGrund
        {
            [LocalizedEnumDescription("memo for participant")]
            Teilnehmer = 5,
            [LocalizedEnumDescription("memo for course")]
            Kurs = 1,
            [LocalizedEnumDescription("memo for course date")]
            Termin = 2,
            [LocalizedEnumDescription("memo for invoice")]
            Rechnung = 3,
            [LocalizedEnumDescription("memo")]
            allgemein = 4,
            [LocalizedEnumDescription("memo for booking")]
            Buchung = 6,
            [LocalizedEnumDescription("memo for contracts")]
            Vertraege = 7,
            [LocalizedEnumDescription("memoFromWeb")]
            WebMemo = 8,
            [LocalizedEnumDescription("Projects")]
            ProjectTemplates =9
        }
        int _ID;
        /// <summary>
        /// Generated by XPO on insert because of Key(true).
        /// </summary>
        [Key(true)]
        public int ID
        {
            get { return _ID; }
            set { SetPropertyValue("ID", ref _ID, value); }
        }




        notizGrund _NotizQuelle;
        [Indexed]
        public notizGrund notizQuelle
        {
            get
            {
                return _NotizQuelle;
            }
            set
            {
                SetPropertyValue("notizQuelle", ref _NotizQuelle, value);
            }
        }

        DateTime _NotizZeit;

        public DateTime notizZeit
        {
            get { return _NotizZeit; }
            set { SetPropertyValue("notizZeit", ref _NotizZeit, value); }
        }

        DateTime _NotizErledigtAm;
        public DateTime notizErledigtAm
        {
            get { return _NotizErledigtAm; }
            set { SetPropertyValue("notizErledigtAm", ref _NotizErledigtAm, value); }
        }


        string _NotizAufgenommenVon;
        public string notizAufgenommenVon
        {
            get { return _NotizAufgenommenVon; }
            set { SetPropertyValue("notizAufgenommenVon", ref _NotizAufgenommenVon, value); }
        }

        string _NotizErledigtVon;
        public string notizErledigtVon
        {
            get { return _NotizErledigtVon; }
            set { SetPropertyValue("notizErledigtVon", ref _NotizErledigtVon, value); }
        }

        string _Notiz;
        [Size(SizeAttribute.Unlimited)]
        public string Notiz
        {
            get { return _Notiz; }
            set { SetPropertyValue("Notiz", ref _Notiz, value); }
        }

       
      

        DateTime _DeadLineDate;

        [Indexed]
        public DateTime deadLineDate
        {
            get { return _DeadLineDate; }
            set { SetPropertyValue("deadLineDate", ref _DeadLineDate, value); }
        }

        int _Wichtigkeit;
        public int wichtigkeit
        {
            get { return _Wichtigkeit; }
            set { SetPropertyValue("wichtigkeit", ref _Wichtigkeit, value); }
        }

        string _Headline;
        [Size(200)]
        public string Headline
        {
            get { return _Headline; }
            set { SetPropertyValue("Headline", ref _Headline, value); }
        }

        bool _NotizErledigt;
        public bool notizErledigt
        {
            get { return _NotizErledigt; }
            set { SetPropertyValue("notizErledigt", ref _NotizErledigt, value); }
        }


        int _DatensatzID;
        public int datensatzID
        {
            get { return _DatensatzID; }
            set { SetPropertyValue("datensatzID", ref _DatensatzID, value); }
        }

        bool _IsStartseitenEintrag = false;
        public bool IsStartseitenEintrag
        {
            get { return _IsStartseitenEintrag; }
            set { SetPropertyValue("IsStartseitenEintrag", ref _IsStartseitenEintrag, value); }
        }
        [Indexed]
        public string datensatzGuid
        {
            get { return _DatensatzGuid; }
            set { SetPropertyValue("datensatzGuid", ref _DatensatzGuid, value); }
        }

        /// <summary>
        /// Builds the label inside one try block. Each case fetches its target through dbLookUp and
        /// falls back to "Daten nicht mehr vorhanden" when the lookup returns null, while any
        /// exception gives "Fehler beim Laden der Beschriftung". Buchung, Vertraege and WebMemo
        /// have no case, so they return an empty string.
        /// </summary>
        public String getBeschriftung
        {
            get
            {
                string result = string.Empty;

                try
                {
                    switch (notizQuelle)
                    {
                        // Course notes use datensatzGuid, not datensatzID, and join Kursnummer
                        // with DisplayedKursName. For example, K12 and Basics give "K12 - Basics".
                        case notizGrund.Kurs:
                            tblKursTimelineMainEntry anzKurs = dbLookUp.getMaintimelineByGuid(datensatzGuid, Session);
                            if (anzKurs != null)
                                result = string.Format("{0} - {1}", anzKurs.Kursnummer, anzKurs.DisplayedKursName);
                            else
                                result = "Daten nicht mehr vorhanden";
                            break;
                        // Invoice notes use datensatzID. When IsGutschrift is set, the label shows
                        // GroupForGutschrift after "Gutschrift Nr.: ". Otherwise it shows
                        // GroupForSummaryInt after "Rechnung Nr.:", so 4711 gives "Rechnung
                        // Nr.:4711".
                        case notizGrund.Rechnung:
                            tblCashTermine anzCash;
                            anzCash = dbLookUp.getCashTerminByID(datensatzID, Session);

                            if (anzCash != null)
                            {
                                if (anzCash.IsGutschrift)
                                    result = "Gutschrift Nr.: " + anzCash.GroupForGutschrift.ToString();
                                else
                                    result = "Rechnung Nr.:" + anzCash.GroupForSummaryInt.ToString();
                            }
                            else
                                result = "Daten nicht mehr vorhanden";

                            break;
                        // Participant notes use datensatzID and show the record's DisplayName.
                        case notizGrund.Teilnehmer:
                            tblTeilnehmer anzTeil = dbLookUp.getTeilnehmerByID(datensatzID, Session);
                            if (anzTeil != null) result = anzTeil.DisplayName;
                            else result = "Daten nicht mehr vorhanden";
                            break;
                        // Date notes use datensatzID. The label joins Kursnummer,
                        // DisplayedKursName, the start date and the start and end times, as in
                        // "K12 - Basics am: <date> (<start>-<end>)", using the current culture's
                        // short formats.
                        case notizGrund.Termin:
                            tblKursTimeline anzTimeline = dbLookUp.getTimelineByID(datensatzID, Session);
                            if (anzTimeline != null)
                                result = string.Format("{0} - {1} am: {2} ({3}-{4})", anzTimeline.Kursnummer, anzTimeline.DisplayedKursName, anzTimeline.StartTime.ToShortDateString(), anzTimeline.StartTime.ToShortTimeString(), anzTimeline.EndTime.ToShortTimeString());
                            else result = "Daten nicht mehr vorhanden";
                            break;
                        // General notes have no linked record, so no lookup is made.
                        case notizGrund.allgemein:
                            result = "Allgemeine Notiz";
                            break;
                        
                    // Template notes use datensatzGuid and join TemplateNumber, the base project's
                    // Headline and the template's own Headline. A template whose BaseProject is
                    // null throws here and ends in the error text.
                    case notizGrund.ProjectTemplates:
                            var temp = dbLookUp.getProjectBaseTemplateByID(this.datensatzGuid, Session);
                            if (temp != null)
                                result = string.Format("{0} - {1} - {2}", temp.TemplateNumber, temp.BaseProject.Headline, temp.Headline);
                            else result = "Daten nicht mehr vorhanden";
                            break;
                    }
                }
                catch (Exception)
                {
                    // Catches any exception from the lookups or the formatting, so reading the
                    // property never throws to its caller.
                    result = "Fehler beim Laden der Beschriftung";
                }

                return result;
            }
        }

        

       public int bewertung
        {
            get { return _Bewertung; }
            set { SetPropertyValue("bewertung", ref _Bewertung, value); }
        }


       public tblNotizen(Session session) : base(session) { }
       public tblNotizen() : base(Session.DefaultSession) { }
       protected tblNotizen(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
       /// <summary>
       /// Name-based access to any mapped member through the class metadata.
       /// </summary>
       public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
