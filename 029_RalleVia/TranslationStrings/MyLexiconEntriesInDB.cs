using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// One stored document of the localisation: the lexicon of translations lives in the record whose
    /// DocName is "TranslationLexiconEntries", as JSON in RtfText.
    /// </summary>
    public class MyLexiconEntriesInDB : XPObject
    {
        public MyLexiconEntriesInDB() { }
        public MyLexiconEntriesInDB(Session session) : base(session) { }

        string docName;
        public string DocName
        {
            get { return docName; }
            set { SetPropertyValue(nameof(DocName), ref docName, value); }
        }

        int versionsID;
        public int VersionsID
        {
            get { return versionsID; }
            set { SetPropertyValue(nameof(VersionsID), ref versionsID, value); }
        }

        string rtfText;
        [Size(SizeAttribute.Unlimited)]
        public string RtfText
        {
            get { return rtfText; }
            set { SetPropertyValue(nameof(RtfText), ref rtfText, value); }
        }
    }
}
