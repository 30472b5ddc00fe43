using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Sicherungskopie eines Teilnehmerdokuments.
    /// </summary>
    public class centralGeneratedDocumentsBackupStore : XPCustomObject
    {
        public centralGeneratedDocumentsBackupStore(Session session) : base(session) { }
        public centralGeneratedDocumentsBackupStore() : base(Session.DefaultSession) { }

        private int fcentralStorageID;
        [Key(true)]
        public int centralStorageID
        {
            get { return fcentralStorageID; }
            set { SetPropertyValue<int>(nameof(centralStorageID), ref fcentralStorageID, value); }
        }

        private tblTeilnehmer fRefTotblTeilnehmerGD;
        /// <summary>
        /// A separate association name from TeilnehmerGeneratedDocuments, so these links never mix
        /// with those of centralGeneratedDocuments on the participant side.
        /// </summary>
        [Association("TeilnehmerGeneratedDocumentsBackup")]
        public tblTeilnehmer RefTotblTeilnehmerGD
        {
            get { return fRefTotblTeilnehmerGD; }
            set { SetPropertyValue<tblTeilnehmer>(nameof(RefTotblTeilnehmerGD), ref fRefTotblTeilnehmerGD, value); }
        }
    }
}
