using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Postleitzahlenverzeichnis (Tabelle, die 020 in das XPO-Verzeichnis aufnimmt).
    /// </summary>
    public class tblPostalCodes : XPCustomObject
    {
        public tblPostalCodes(Session session) : base(session) { }
        public tblPostalCodes() : base(Session.DefaultSession) { }

        /// <summary>
        /// Only the generated key is mapped here, so this class carries no postal code data of its
        /// own.
        /// </summary>
        private int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>(nameof(ID), ref fID, value); }
        }
    }
}
