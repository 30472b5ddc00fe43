/*
 * Holds one participant row: a course GUID, salutation and names, several boolean flags, a sort
 * number, an id, a description, a booking note and a birthday. Every setter goes through XPO's
 * SetPropertyValue, which stores the value and raises a property-changed notification. Bound
 * controls and the owning session therefore see each edit.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using System;
using System.ComponentModel;


namespace K3Daten
{
   /// <summary>
   /// [NonPersistent] stops XPO from mapping this class to a table or saving it, so instances exist
   /// only in memory.
   /// </summary>
   [NonPersistent]
   public class qryDistinctTeilnehmer : PersistentBase
   {
       string _GuidKursID;
       string _Anrede;
       string _Vorname;
       string _Nachname;
       bool _Teamleiter;
       int _SortNr;
       bool _Warteliste;
       bool _Teilnehmer;
       bool _Assistent;
       bool _Unentschlossen;
       int _TNID;
       string _Description;
       string _Buchungsvermerk;
       DateTime _Birthday;

        public qryDistinctTeilnehmer(Session session)
            : base(session)
        {

        }
        /// <summary>
        /// Binds the object to Session.DefaultSession instead of a session chosen by the caller.
        /// </summary>
        public qryDistinctTeilnehmer()
            : base(Session.DefaultSession)
        {

        }
        /// <summary>
        /// Lets XPO create the object with explicit class metadata.
        /// </summary>
        public qryDistinctTeilnehmer(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
            : base(session, classInfo)
        {

        }
        /// <summary>
        /// Adds nothing beyond the base implementation.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        public string GuidKursID
        {
            get { return _GuidKursID; }
            // The name string given to SetPropertyValue must equal the property name, or change
            // notifications report the wrong member; the same holds for every setter below.
            set { SetPropertyValue("GuidKursID", ref _GuidKursID, value); }
        }
        public string Anrede
        {
            get { return _Anrede; }
            set { SetPropertyValue("Anrede", ref _Anrede, value); }
        }
        public string Vorname
        {
            get { return _Vorname; }
            set { SetPropertyValue("Vorname", ref _Vorname, value); }
        }
        public string Nachname
        {
            get { return _Nachname; }
            set { SetPropertyValue("Nachname", ref _Nachname, value); }
        }
        public bool Teamleiter
        {
            get { return _Teamleiter; }
            set { SetPropertyValue("Teamleiter", ref _Teamleiter, value); }
        }
        public int SortNr
        {
            get { return _SortNr; }
            set { SetPropertyValue("SortNr", ref _SortNr, value); }
        }
        public bool Warteliste
        {
            get { return _Warteliste; }
            set { SetPropertyValue("Warteliste", ref _Warteliste, value); }
        }
        public bool Teilnehmer
        {
            get { return _Teilnehmer; }
            set { SetPropertyValue("Teilnehmer", ref _Teilnehmer, value); }
        }
        public bool Assistent
        {
            get { return _Assistent; }
            set { SetPropertyValue("Assistent", ref _Assistent, value); }
        }
        public bool Unentschlossen
        {
            get { return _Unentschlossen; }
            set { SetPropertyValue("Unentschlossen", ref _Unentschlossen, value); }
        }
        public int TNID
        {
            get { return _TNID; }
            set { SetPropertyValue("TNID", ref _TNID, value); }
        }
        public string Description
        {
            get { return _Description; }
            set { SetPropertyValue("Description", ref _Description, value); }
        }
        public string Buchungsvermerk
        {
            get { return _Buchungsvermerk; }
            set { SetPropertyValue("Buchungsvermerk", ref _Buchungsvermerk, value); }
        }
        /// <summary>
        /// DateTime is a value type, so an unset Birthday is DateTime.MinValue, not null.
        /// </summary>
        public DateTime Birthday
        {
            get { return _Birthday; }
            set { SetPropertyValue("Birthday", ref _Birthday, value); }
        }
    }

}
