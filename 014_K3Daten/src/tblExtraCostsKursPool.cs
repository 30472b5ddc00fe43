/*
 * Stores one extra-cost line attached to a tblKursPool record through DevExpress XPO. It holds
 * unit cost, unit count, net, tax, gross and total amounts, plus account and cost-centre strings,
 * and each setter goes through SetPropertyValue so XPO tracks the change. The description can be
 * localized: per-language entries are kept as a binary-serialized ExtraCostLanguageItems blob in
 * languagesInformation. getLanguages deserializes that blob lazily and caches it, and
 * setINITLanguage writes it back. Both Beschreibung accessors read the static languageChoise
 * settings to decide whether to use the stored field or the entry for the chosen editing language.
 */
using DevExpress.Xpo;

using System;
using System.IO;
using System.Linq;
namespace K3Daten
{   
    public class tblExtraCostsKursPool :XPCustomObject, IDisposable
    {
        int _Id;
        bool _AnzahlMinus1;
        bool _Selected;
        decimal _NettoGesamtPreis;
        decimal _AnzahlEinheiten;
        decimal _Gesamtkosten;
        decimal _Umsatzsteuer;
        decimal _BruttoKosten;
        decimal _KostenJeEinheit;
        string _Beschreibung;
        tblKursPool _refToKursPool;
        string _Kostenstelle;
        string _ErloesKonto;
         byte[] _languages;
        /// <summary>
        /// Key(true) lets XPO generate the identity value on save instead of callers assigning it.
        /// </summary>
        [Key(true)]
        public int id
        {
            get{return _Id;}
            set { SetPropertyValue("id", ref _Id, value);}
        }
        [DisplayName("Beschreibung"), Size(500)]
        public string Beschreibung
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {


                    // Entries are matched by comparing the ToString forms of the entry language
                    // and the chosen editing language. FirstOrDefault takes the first match, so
                    // any later duplicates are ignored. A missing entry or an empty translation
                    // falls back to the stored field.
                    var value = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (value == null || string.IsNullOrEmpty(value.Beschreibung))
                        return _Beschreibung;
                    else
                        return value.Beschreibung;
                }
                else return _Beschreibung;

            }
            set
            {
                // Outside multi-language mode, or while loadOriginalValues is set, the value goes
                // straight into the stored field.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                {
                    SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                    return;
                }
                // In multi-language mode the field is only overwritten during a save, and only
                // when the chosen language has no non-empty translation. In every other case the
                // assigned value is dropped and nothing changes.
                if (languageChoise.useMultiLanguageSupport && IsSaving)
                {
                    var value1 = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if (value1 == null || string.IsNullOrEmpty(value1.Beschreibung))
                        SetPropertyValue("Beschreibung", ref _Beschreibung, value);

                }

            }
        }
        [DisplayName("Kosten je Einheit")]
        public decimal KostenJeEinheit
        {
            get { return _KostenJeEinheit; }
            set { SetPropertyValue("KostenJeEinheit", ref _KostenJeEinheit, value); }
        }
        [DisplayName("Brutto Kosten")]
        public decimal BruttoKosten
        {
            get { return _BruttoKosten; }
            set { SetPropertyValue("BruttoKosten", ref _BruttoKosten, value); }
        }
        [DisplayName("Umsatzsteuer")]
        public decimal Umsatzsteuer
        {
            get { return _Umsatzsteuer; }
            set { SetPropertyValue("Umsatzsteuer", ref _Umsatzsteuer, value); }
        }
        [DisplayName("Gesamtkosten")]
        public decimal Gesamtkosten
        {
            get { return _Gesamtkosten; }
            set { SetPropertyValue("Gesamtkosten", ref _Gesamtkosten, value); }
        }
        [DisplayName("Anzahl der Einheiten")]
        public decimal AnzahlEinheiten
        {
            get { return _AnzahlEinheiten; }
            set { SetPropertyValue("AnzahlEinheiten", ref _AnzahlEinheiten, value); }
        }
        [DisplayName("Netto Gesamtpreis")]
        public decimal NettoGesamtPreis
        {
            get { return _NettoGesamtPreis; }
            set { SetPropertyValue("NettoGesamtPreis", ref _NettoGesamtPreis, value); }
        }
        [DisplayName( "Ist ausgewählt")]
        public bool Selected
        {
            get { return _Selected; }
            set { SetPropertyValue("Selected", ref _Selected, value); }
        }
        [DisplayName("Ist Anzahl -1" )]
        public bool anzahlMinus1
        {
            get { return _AnzahlMinus1; }
            set { SetPropertyValue("anzahlMinus1", ref _AnzahlMinus1, value); }
        }

        /// <summary>
        /// XPO pairs this reference with the other end declared under the same association name,
        /// linking the cost line to its course-pool record.
        /// </summary>
        [Association("ExtraCostKursPool"),DisplayName("Referenz zu KursPool")]
        public tblKursPool refToKursPool
        {
            get
            {
                return _refToKursPool;
            }
            set
            {
                SetPropertyValue<tblKursPool>("refToKursPool", ref _refToKursPool, value);
            }
        }

        [Size(100), DisplayName("Erlöskonto")]
        public string ErloesKonto
        {
            get { return _ErloesKonto; }
            set { SetPropertyValue("ErloesKonto", ref _ErloesKonto, value); }
        }

        [Size(100), DisplayName("Kostenstelle")]
        public string Kostenstelle
        {
            get { return _Kostenstelle; }
            set { SetPropertyValue("Kostenstelle", ref _Kostenstelle, value); }
        }

        [ DisplayName("Sprachinformationen")]
        public  byte[] languagesInformation
        {
            get { return _languages; }
            set { SetPropertyValue<byte[]>("languages", ref _languages, value); }
        }
        /// <summary>
        /// Cache for the deserialized language entries. It is public, so it can be read or replaced
        /// directly, and null means not loaded yet.
        /// </summary>
        public ExtraCostLanguageItems languages = null;
        public ExtraCostLanguageItems getLanguages
        {
            get
            {
                // Once the cache holds an object it is returned as is, even if
                // languagesInformation has changed since.
                if (languages != null)
                    return languages;
                else
                {
                    if ((languages == null) && (languagesInformation != null))
                    {
                        MemoryStream ms = new MemoryStream(languagesInformation);
                        ms.Position = 0;
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // ExtraCostLanguageBinder resolves the type names stored in the blob while
                        // it is deserialized.
                        bf.Binder = new ExtraCostLanguageBinder();
                        languages = (ExtraCostLanguageItems)bf.Deserialize(ms);
                        ms.Close();

                    }
                    else
                    {
                        // With no stored bytes an empty collection is created and cached, so
                        // callers always get a non-null object to query.
                        ExtraCostLanguageItems fl = new ExtraCostLanguageItems();
                        languages = fl;
                    }
                    return languages;
                }
            }
        }
        public void Dispose()
        {
            
        }
        /// <summary>
        /// Serializes the given entries and stores the bytes in languagesInformation. It does not
        /// update the languages cache, so getLanguages keeps returning any previously loaded
        /// object. If serialization throws, the exception is swallowed and the old bytes remain.
        /// </summary>
        public void setINITLanguage(ExtraCostLanguageItems val)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, val);
                byte[] data = ms.GetBuffer();
                ms.Close();
                languagesInformation = data;
            }

            catch { }
            
        }
        public tblExtraCostsKursPool(Session session) : base(session) { }
        /// <summary>
        /// Uses XPO's Session.DefaultSession when no session is supplied.
        /// </summary>
        public tblExtraCostsKursPool() : base(Session.DefaultSession) { }
        /// <summary>
        /// Used when XPO builds the object with explicit class metadata.
        /// </summary>
        protected tblExtraCostsKursPool(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }

   
  
}
