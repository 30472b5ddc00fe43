/*
 * Persists an extra-cost row through XPO that links to a tblCashTermine record via the
 * ExtraCostCashTermine association. It stores amounts, a unit count, a revenue account and a cost
 * centre. Its description is read and written according to static flags on languageChoise.
 * Translations are kept as a BinaryFormatter blob in languagesInformation. getLanguages
 * deserializes that blob once and caches it in languages, and setINITLanguage serializes a
 * collection back into the blob. The cache is not refreshed when languagesInformation is
 * reassigned later.
 */
using DevExpress.Xpo;
using System;
using System.IO;
using System.Linq;
using KursOrganizer;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten
{
    public class tblExtraCostsCashTermine : XPCustomObject
    {
        #region Private Variables holding object's state
        int _Id;
        string _Beschreibung;
        decimal _KostenJeEinheit;
        decimal _BruttoKosten;
        decimal _Umsatzsteuer;
        bool _AnzahlMinus1;
        decimal _Gesamtkosten;
        decimal _AnzahlEinheiten;
        decimal _NettoGesamtPreis;
        bool _Selected;
        string _Kostenstelle;
        string _ErloesKonto;

        tblCashTermine _refToCashTermine;
        #endregion

        /// <summary>
        /// Key(true) makes XPO generate the id value on insert.
        /// </summary>
        [Key(true)]
        public int id
        {
            get { return _Id; }
            set { SetPropertyValue("id", ref _Id, value); }
        }

        [Size(500)]
        public string Beschreibung
        {
            // With multi-language support on, the getter returns the translation for
            // ChoosenLanguageForEditingKursPool, matched by comparing ToString values. It falls
            // back to the stored value when there is no such translation or its text is empty.
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var l = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (l == null || String.IsNullOrEmpty(l.Beschreibung))
                        return _Beschreibung;
                    else
                        return l.Beschreibung;
                }
                else
                    return _Beschreibung;
            }
            // An assignment is stored when multi-language support is off or loadOriginalValues is
            // set. Otherwise it is stored only while the object is saving and no non-empty
            // translation exists for the chosen language. In every other case the value is
            // dropped.
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        // If several items match the language, FirstOrDefault uses the first one.
                        var l = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if (l == null || String.IsNullOrEmpty(l.Beschreibung))
                            SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                    }
                }

            }
        }

        public decimal KostenJeEinheit
        {
            get { return _KostenJeEinheit; }
            set { SetPropertyValue("KostenJeEinheit", ref _KostenJeEinheit, value); }
        }

        public decimal BruttoKosten
        {
            get { return _BruttoKosten; }
            set { SetPropertyValue("BruttoKosten", ref _BruttoKosten, value); }
        }

        public decimal Umsatzsteuer
        {
            get { return _Umsatzsteuer; }
            set { SetPropertyValue("Umsatzsteuer", ref _Umsatzsteuer, value); }
        }

        public decimal Gesamtkosten
        {
            get { return _Gesamtkosten; }
            set { SetPropertyValue("Gesamtkosten", ref _Gesamtkosten, value); }
        }

        public decimal AnzahlEinheiten
        {
            get { return _AnzahlEinheiten; }
            set { SetPropertyValue("AnzahlEinheiten", ref _AnzahlEinheiten, value); }
        }

        public decimal NettoGesamtPreis
        {
            get { return _NettoGesamtPreis; }
            set { SetPropertyValue("NettoGesamtPreis", ref _NettoGesamtPreis, value); }
        }

        public bool Selected
        {
            get { return _Selected; }
            set { SetPropertyValue("Selected", ref _Selected, value); }
        }

        public bool anzahlMinus1
        {
            get { return _AnzahlMinus1; }
            set { SetPropertyValue("anzahlMinus1", ref _AnzahlMinus1, value); }
        }

        [Size(100)]
        public string ErloesKonto
        {
            get { return _ErloesKonto; }
            set { SetPropertyValue("ErloesKonto", ref _ErloesKonto, value); }
        }

        [Size(100)]
        public string Kostenstelle
        {
            get { return _Kostenstelle; }
            set { SetPropertyValue("Kostenstelle", ref _Kostenstelle, value); }
        }

        /// <summary>
        /// The association name must match the one on the opposite collection in tblCashTermine so
        /// that XPO pairs the two ends.
        /// </summary>
        [Association("ExtraCostCashTermine")]
        public tblCashTermine refToCashTermine
        {
            get { return _refToCashTermine; }
            set { SetPropertyValue("refToCashTermine", ref _refToCashTermine, value); }
        }
        /// <summary>
        /// Holds the serialized ExtraCostLanguageItems bytes that are written to the database.
        /// </summary>
        byte[] _languages;

        public byte[] languagesInformation
        {
            get { return _languages; }
            set { SetPropertyValue("languages", ref _languages, value); }
        }

        /// <summary>
        /// Holds the deserialized cache, which stays null until getLanguages first runs or a caller
        /// assigns it.
        /// </summary>
        public ExtraCostLanguageItems languages = null;

        public ExtraCostLanguageItems getLanguages
        {
            get
            {
                if (languages != null)
                    return languages;
                else
                {
                    if (languages == null && languagesInformation != null)
                    {
                        MemoryStream stream = new MemoryStream(languagesInformation);
                        stream.Position = 0;
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The custom binder controls which types the stored bytes are mapped to
                        // during deserialization.
                        formatter.Binder = new ExtraCostLanguageBinder();
                        languages = (ExtraCostLanguageItems)formatter.Deserialize(stream);
                        stream.Close();
                    }
                    else
                    {
                        // Without a stored blob, an empty collection is cached, but it is not
                        // written back to languagesInformation.
                        ExtraCostLanguageItems a = new ExtraCostLanguageItems();
                        languages = a;
                    }
                    return languages;
                }
            }
        }
        /// <summary>
        /// Serializes val into languagesInformation without touching the languages cache. If
        /// serialization throws, the exception is swallowed and the previous bytes stay in place.
        /// </summary>
        public void setINITLanguage(ExtraCostLanguageItems val)
        {
            try
            {
                MemoryStream MS = new MemoryStream();
                BinaryFormatter BF = new BinaryFormatter();
                BF.Serialize(MS, val);
                byte[] bytes = MS.GetBuffer();
                MS.Close();

                languagesInformation = bytes;
            }
            catch { }
        }
        public tblExtraCostsCashTermine(Session session) : base(session) { }
        /// <summary>
        /// Binds the new object to XPO's Session.DefaultSession when no session is given.
        /// </summary>
        public tblExtraCostsCashTermine() : base(Session.DefaultSession) { }
        protected tblExtraCostsCashTermine(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }
}
