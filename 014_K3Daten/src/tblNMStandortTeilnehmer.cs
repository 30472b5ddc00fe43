using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Ansprechpartner (Teilnehmer) eines Kursstandorts.
    /// </summary>
    public class tblNMStandortTeilnehmer : XPCustomObject
    {
        public tblNMStandortTeilnehmer(Session session) : base(session) { }
        public tblNMStandortTeilnehmer() : base(Session.DefaultSession) { }

        private int fAutoIDNMStandortAnsprechpartner;
        [Key(true)]
        public int AutoIDNMStandortAnsprechpartner
        {
            get { return fAutoIDNMStandortAnsprechpartner; }
            set { SetPropertyValue<int>(nameof(AutoIDNMStandortAnsprechpartner), ref fAutoIDNMStandortAnsprechpartner, value); }
        }

        private string frepGuid;
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get { return frepGuid; }
            set { SetPropertyValue<string>(nameof(repGuid), ref frepGuid, value); }
        }

        private tblKursstandorte fRefIDtblStandort;
        /// <summary>
        /// The location is a real object reference but has no Association, so tblKursstandorte gets
        /// no collection of these rows.
        /// </summary>
        public tblKursstandorte RefIDtblStandort
        {
            get { return fRefIDtblStandort; }
            set { SetPropertyValue<tblKursstandorte>(nameof(RefIDtblStandort), ref fRefIDtblStandort, value); }
        }

        private int fRefIDtblTeilnehmer;
        /// <summary>
        /// The participant is kept only as an int key, not as a tblTeilnehmer reference, so XPO
        /// neither loads nor checks that person. A new row holds 0 until it is set.
        /// </summary>
        public int RefIDtblTeilnehmer
        {
            get { return fRefIDtblTeilnehmer; }
            set { SetPropertyValue<int>(nameof(RefIDtblTeilnehmer), ref fRefIDtblTeilnehmer, value); }
        }
    }
}
