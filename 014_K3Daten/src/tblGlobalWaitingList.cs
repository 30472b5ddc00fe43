/*
 * Persists one waiting-list entry through DevExpress XPO. It stores raw keys for participant,
 * course type, location, room and course, plus note fields, a reason enum and a replication key.
 * Saving and deleting both write a replication entry via streamHelper before XPO's own handling
 * runs. The read-only display properties resolve the stored keys against the same Session each
 * time they are read, falling back to fixed text on any exception. They have no setters, so XPO
 * does not store them.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    public class tblGlobalWaitingList : XPCustomObject
    {

        /// <summary>
        /// Ensures a replication key exists before the change is recorded, so the entry written
        /// below always carries a non-empty repGuid. A new object is recorded with status neu and
        /// an existing one with bearbeitet.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(repGuid))  repGuid = streamHelper.getGuid();

            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblGlobalWaitingList, replikationsStatus.repStatus.neu, repGuid,null);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblGlobalWaitingList, replikationsStatus.repStatus.bearbeitet,repGuid,null);
            }

            // Runs after the replication entry is written, so XPO saves the object with the
            // repGuid assigned above.
            base.OnSaving();
        }

        /// <summary>
        /// Records the deletion with status geloescht before XPO handles the delete. It uses
        /// whatever repGuid holds at this point, which is empty for an object that was never saved
        /// and never given one.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblGlobalWaitingList, replikationsStatus.repStatus.geloescht, repGuid,Session);
                base.OnDeleting();
        }


        int _IDWebBooking;


        public int IDWebBooking
        {
            get { return _IDWebBooking; }
            set { SetPropertyValue("IDWebBooking", ref  _IDWebBooking, value); }
        }

        string _PaymentMethodPredifiend;
        public string paymentMethodPreDefiend
        {
            get { return _PaymentMethodPredifiend; }
            set { SetPropertyValue("paymentMethodPredifiend", ref _PaymentMethodPredifiend, value); }
        }

        /// <summary>
        /// Plain key values, not XPO references. The display properties further down look them up
        /// by key when read.
        /// </summary>
        int _IdTeilnehmer;

        int _IdSpeziellerKurs;

        int _IdKursart;
        int _IdRaumInLocation;
        int _IdLocation;

        string _StadtName;

        int _DatensatzID;




        string _KursgruppenText;



        string _Headline;
        [Size(200)]
        public string Headline
        {
            get { return _Headline; }
            set { SetPropertyValue("Headline", ref _Headline, value); }
        }

        DateTime _DeadLineDate;

        public DateTime TerminFindenZum
        {
            get { return _DeadLineDate; }
            set { SetPropertyValue("TerminFindenZum", ref _DeadLineDate, value); }
        }

        bool _NotizErledigt;

        public bool Erledigt
        {
            get { return _NotizErledigt; }
            set { SetPropertyValue("Erledigt", ref _NotizErledigt, value); }
        }

        string _Notiz;
        [Size(SizeAttribute.Unlimited)]
        public string Notiz
        {
            get { return _Notiz; }
            set { SetPropertyValue("Notiz", ref _Notiz, value); }
        }

        string _NotizErledigtVon;
        public string ErledigtVon
        {
            get { return _NotizErledigtVon; }
            set { SetPropertyValue("ErledigtVon", ref _NotizErledigtVon, value); }
        }

        string _NotizAufgenommenVon;

        public string AufgenommenVon
        {
            get { return _NotizAufgenommenVon; }
            set { SetPropertyValue("AufgenommenVon", ref _NotizAufgenommenVon, value); }
        }

        DateTime _NotizErledigtAm;
        public DateTime ErledigtAm
        {
            get { return _NotizErledigtAm; }
            set { SetPropertyValue("ErledigtAm", ref _NotizErledigtAm, value); }
        }

        DateTime _NotizZeit;

        public DateTime notizZeit
        {
            get { return _NotizZeit; }
            set { SetPropertyValue("notizZeit", ref _NotizZeit, value); }
        }

        /// <summary>
        /// Reason for the waiting-list entry; the attribute texts supply the display descriptions.
        /// KeinGrund is 0, so a newly created entry reads as KeinGrund until another value is set.
        /// </summary>
        public enum warteListenGrund
        {
            [LocalizedEnumDescription("no reason")]
            KeinGrund = 0,
            [LocalizedEnumDescription("Rembember for loose Booking")]
            Vormerken = 1,
            [LocalizedEnumDescription("Booking for next event")]
            VerbindlichZumNaechstenZeitpunkt = 2,
            [LocalizedEnumDescription("waiting for changing course")]
            UmbuchenInAnderenKurs = 3
        }
        warteListenGrund _NotizQuelle;
        public warteListenGrund notizQuelle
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

        int _ID;
        /// <summary>
        /// Key(true) lets XPO generate the ID on insert, so a new entry holds 0 until it has been
        /// saved.
        /// </summary>
        [Key(true)]
        public int ID
        {
            get { return _ID; }
            set { SetPropertyValue("ID", ref _ID, value); }
        }


        public int datensatzID
        {
            get { return _DatensatzID; }
            set { SetPropertyValue("datensatzID", ref _DatensatzID, value); }
        }

        public string StadtName
        {
            get { return _StadtName; }
            set { SetPropertyValue("StadtName", ref _StadtName, value); }
        }

        public int idLocation
        {
            get { return _IdLocation; }
            set { SetPropertyValue("idLocation", ref _IdLocation, value); }
        }

        public int idRaumInLocation
        {
            get { return _IdRaumInLocation; }
            set { SetPropertyValue("idRaumInLocation", ref _IdRaumInLocation, value); }
        }

        public int idKursart
        {
            get { return _IdKursart; }
            set { SetPropertyValue("idKursart", ref _IdKursart, value); }
        }


        /// <summary>
        /// The course key as a Guid. GuidSpeziellerKurs below aliases it for the course lookup.
        /// </summary>
        Guid guidIDKurs;
        public Guid GuidIDKurs
        {
            get { return guidIDKurs; }
            set { SetPropertyValue("guidIDKurs", ref  guidIDKurs, value); }
        }


        public string KursgruppenText
        {
            get { return _KursgruppenText; }
            set { SetPropertyValue("KursgruppenText", ref _KursgruppenText, value); }
        }

        public int idTeilnehmer
        {
            get { return _IdTeilnehmer; }
            set { SetPropertyValue("idTeilnehmer", ref _IdTeilnehmer, value); }
        }

        /// <summary>
        /// Looks up the tblTeilnehmer with key idTeilnehmer in this object's Session and returns
        /// its DisplayName. Any exception from the lookup or the property access returns an empty
        /// string instead of propagating.
        /// </summary>
        public string Teilnehmername
        {
            get
            {

                if (!IsSaving | !IsLoading)
                {
                    try
                    {
                        tblTeilnehmer Teilnehmer = Session.GetObjectByKey<tblTeilnehmer>(idTeilnehmer);
                        return Teilnehmer.DisplayName;
                    }
                    catch
                    {
                        return String.Empty;
                    }
                }
                else return String.Empty;
            }
        }

        /// <summary>
        /// XPO alias of GuidIDKurs that gives the same Guid under a second name. Kursname uses it
        /// as the lookup key.
        /// </summary>
        [PersistentAlias("[GuidIDKurs]")]
        public Guid GuidSpeziellerKurs
        {
            get => (Guid)(EvaluateAlias("GuidSpeziellerKurs"));

        }
        /// <summary>
        /// Builds one line from the tblKursTimelineMainEntry found by GuidSpeziellerKurs. The line
        /// has the long course name, then after "um:" the weekday, the short time of the first date
        /// and the short date of the last date, separated by " - ". Any exception yields "Kein Kurs
        /// gefunden" rather than an empty string.
        /// </summary>
        public string Kursname
        {
            get
            {

                if (!IsSaving | !IsLoading)
                {
                    try
                    {

                        tblKursTimelineMainEntry KursAnzeige = Session.GetObjectByKey<tblKursTimelineMainEntry>(this.GuidSpeziellerKurs);
                        return string.Format("{0} um: {1} - {2} - {3}", KursAnzeige.DisplayedKursNameLong, KursAnzeige.Wochentag, KursAnzeige.getRealFirstDate.ToShortTimeString(), KursAnzeige.getRealLastDate.ToShortDateString());
                    }
                    catch
                    {
                        return "Kein Kurs gefunden";
                    }
                }
                else return String.Empty;
            }
        }

        /// <summary>
        /// Resolves idKursart to a tblKursPool and returns its KursBezeichung, or an empty string
        /// on any exception.
        /// </summary>
        public string Kursart
        {
            get
            {

                if (!IsSaving | !IsLoading)
                {
                    try
                    {
                        tblKursPool kursart = Session.GetObjectByKey<tblKursPool>(idKursart);
                        return kursart.KursBezeichung;
                    }
                    catch
                    {
                        return String.Empty;
                    }
                }
                else return String.Empty;
            }
        }

        /// <summary>
        /// Resolves idLocation to a tblKursstandorte and returns its Standortname, or an empty
        /// string on any exception.
        /// </summary>
        public string Locationname
        {
            get
            {

                if (!IsSaving | !IsLoading)
                {
                    try
                    {
                        tblKursstandorte locatModel = Session.GetObjectByKey<tblKursstandorte>(idLocation);
                        return locatModel.Standortname;
                    }
                    catch
                    {
                        return String.Empty;
                    }
                }
                else
                    return String.Empty;

            }
        }

        /// <summary>
        /// Indexed so records can be found by replication key. OnSaving fills it when it is empty.
        /// </summary>
        string _repGuid;
        [Indexed]
        public string repGuid
        {
            get { return _repGuid; }
            set { SetPropertyValue("repGuid", ref _repGuid, value); }
        }

        public tblGlobalWaitingList(Session session) : base(session) { }
        public tblGlobalWaitingList() : base(Session.DefaultSession) { }
        protected tblGlobalWaitingList(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        /// <summary>
        /// Gets or sets any mapped member by name through the class metadata instead of through a
        /// typed property.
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
