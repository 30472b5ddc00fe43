/*
 * Holds one course registration from a web form as an XPO object. GuidKurs ties it to a course by
 * GUID string, followed by the person's name, birth date, message and payment method. Two flags
 * record whether the registration has been loaded and whether it has been processed. It has no
 * OnSaving or OnDeleting override, so it calls no streamHelper replication method itself.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Anmeldung aus dem Webformular zu einem Kurs, bis sie in die Kursplanung übernommen ist.
    /// </summary>
    public class tblAnmeldeformular : XPCustomObject
    {
        public tblAnmeldeformular(Session session) : base(session) { }
        public tblAnmeldeformular() : base(Session.DefaultSession) { }

        private int fAutoID;
        [Key(true)]
        public int AutoID
        {
            get { return fAutoID; }
            set { SetPropertyValue<int>(nameof(AutoID), ref fAutoID, value); }
        }

        private string fGuidKurs;
        /// <summary>
        /// Indexed so that registrations can be looked up by course GUID. Because the link is a
        /// plain string and not an XPO association, XPO adds no reference or foreign key for it.
        /// </summary>
        [Size(38)]
        [Indexed]
        public string GuidKurs
        {
            get { return fGuidKurs; }
            set { SetPropertyValue<string>(nameof(GuidKurs), ref fGuidKurs, value); }
        }

        private string fAnrede;
        [Size(50)]
        public string Anrede
        {
            get { return fAnrede; }
            set { SetPropertyValue<string>(nameof(Anrede), ref fAnrede, value); }
        }

        private string fVorname;
        [Size(100)]
        public string Vorname
        {
            get { return fVorname; }
            set { SetPropertyValue<string>(nameof(Vorname), ref fVorname, value); }
        }

        private string fNachname;
        [Size(100)]
        public string Nachname
        {
            get { return fNachname; }
            set { SetPropertyValue<string>(nameof(Nachname), ref fNachname, value); }
        }

        /// <summary>
        /// Stays DateTime.MinValue when no date was assigned, since a DateTime cannot be null.
        /// </summary>
        private DateTime fGeburtsdatum;
        public DateTime Geburtsdatum
        {
            get { return fGeburtsdatum; }
            set { SetPropertyValue<DateTime>(nameof(Geburtsdatum), ref fGeburtsdatum, value); }
        }

        private string fMitteilung;
        /// <summary>
        /// Unlimited size maps to the database's large text type, so a long message is not cut at a
        /// fixed length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Mitteilung
        {
            get { return fMitteilung; }
            set { SetPropertyValue<string>(nameof(Mitteilung), ref fMitteilung, value); }
        }

        private string fZahlart;
        [Size(100)]
        public string Zahlart
        {
            get { return fZahlart; }
            set { SetPropertyValue<string>(nameof(Zahlart), ref fZahlart, value); }
        }

        /// <summary>
        /// Both flags start false on a new row. The two are set independently, and nothing in this
        /// class makes anmeldungVerarbeitet depend on anmeldungGeladen.
        /// </summary>
        private bool fanmeldungGeladen;
        public bool anmeldungGeladen
        {
            get { return fanmeldungGeladen; }
            set { SetPropertyValue<bool>(nameof(anmeldungGeladen), ref fanmeldungGeladen, value); }
        }

        private bool fanmeldungVerarbeitet;
        public bool anmeldungVerarbeitet
        {
            get { return fanmeldungVerarbeitet; }
            set { SetPropertyValue<bool>(nameof(anmeldungVerarbeitet), ref fanmeldungVerarbeitet, value); }
        }
    }
}
