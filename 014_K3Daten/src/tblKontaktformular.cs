using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Eingang aus dem Kontaktformular der Webseite (Tabelle, die 020 in das XPO-Verzeichnis aufnimmt).
    /// </summary>
    public class tblKontaktformular : XPCustomObject
    {
        public tblKontaktformular(Session session) : base(session) { }
        public tblKontaktformular() : base(Session.DefaultSession) { }

        private int fAutoID;
        [Key(true)]
        public int AutoID
        {
            get { return fAutoID; }
            set { SetPropertyValue<int>(nameof(AutoID), ref fAutoID, value); }
        }
    }
}
