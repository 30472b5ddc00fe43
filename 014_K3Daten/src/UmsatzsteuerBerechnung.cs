/*
 * Defines an XPO-persisted extra-cost row that is linked to a main timeline by a string reference,
 * along with serializable holder classes for per-language texts and additional persons.
 * Per-language descriptions are kept as a BinaryFormatter blob in languagesInformation.
 * getLanguages turns that blob into a cached ExtraCostLanguageItems object on first access, and
 * setINITLanguage writes an items object back into the blob. ExtraCostLanguageBinder limits
 * deserialization to a fixed list of types. The Beschreibung property reads and writes through the
 * static languageChoise switches, so the result depends on those switches at the time of each
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DevExpress.Xpo;
using System.Runtime.Serialization.Formatters.Binary;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{

	/// <summary>
	/// Every setter goes through SetPropertyValue with a property name, so XPO records the change
	/// and the value is persisted when the session saves.
	/// </summary>
	public class tblExtraCostsMainTimeline : XPCustomObject
	{
		private string jsonStringAdditionalPersons;
        #region Properties

        /// <summary>
        /// Cache for getLanguages. Once it is filled, the getter returns it without rereading
        /// languagesInformation. Setting it to null makes the next access read the blob again.
        /// </summary>
        public ExtraCostLanguageItems languages = null;
        int _Id;
        /// <summary>
        /// Key(true) makes XPO generate the id when the row is first saved, so callers do not
        /// assign it.
        /// </summary>
        [Key(true)]
        public int id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetPropertyValue("id", ref _Id, value);
            }
        }

        bool _AnzahlMinus1;


        string _RefToMainTimeline;
        [DisplayName("Beschreibung")] [Size(500)]
        public string Beschreibung
        {
            get
            {
                // When multi-language support is on, the getter returns the description stored for
                // the language chosen for editing. Enum values are matched by comparing their
                // ToString text. If no entry matches, or the matching entry's description is null
                // or empty, it falls back to the base field.
                if (languageChoise.useMultiLanguageSupport == true)
                {
                   
                    // This is the first read of getLanguages, so it can trigger deserialization of
                    // languagesInformation and may throw if the blob contains a type the binder
                    // does not allow.
                    var data = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                    if(data == null || String.IsNullOrEmpty(data.Beschreibung)) 
                    {
                        return _Beschreibung;
                    }
                    return data.Beschreibung;
                    
                }
                else
                {
                    return _Beschreibung;
                }
            }
            set
            {
                // The base field is written directly when multi-language support is off or when
                // loadOriginalValues is set.
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues == true)
                {
                    SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                    return;
                }
                else
                {
                    // In multi-language mode, a value is stored only while IsSaving is true and no
                    // non-empty entry exists for the chosen language. The brace-less if governs
                    // the SetPropertyValue call. In every other case the assigned value is
                    // dropped, and no language entry is changed here.
                    if(languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var data = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForEditingKursPool.ToString()).FirstOrDefault();
                        if(data == null || String.IsNullOrEmpty(data.Beschreibung))

                            SetPropertyValue("Beschreibung", ref _Beschreibung, value);
                        
                    }
                }
               
            }
        }
        string _Beschreibung;
        /// <summary>
        /// The amount fields are stored exactly as assigned. No code in this class derives
        /// BruttoKosten, Umsatzsteuer, Gesamtkosten or NettoGesamtPreis from the others.
        /// </summary>
        decimal _KostenJeEinheit;
        [DisplayName("Konsten je Einheit")]
		public decimal KostenJeEinheit
		{
            get
            {
                return _KostenJeEinheit;
            }
            set
            {
                SetPropertyValue("KostenJeEinheit", ref _KostenJeEinheit, value);
            }
        }
        decimal _BruttoKosten;
        [DisplayName("Brutto Kosten")]
        public decimal BruttoKosten
        {
            get
            {
                return _BruttoKosten;
            }
            set
            {
                SetPropertyValue("BruttoKosten", ref _BruttoKosten, value);
            }
        }
        decimal _Umsatzsteuer;
        [DisplayName("Umsatzsteuer")]
		public decimal Umsatzsteuer
		{
			get
			{
                return _Umsatzsteuer;
            }
			set
			{
				SetPropertyValue("Umsatzsteuer", ref _Umsatzsteuer, value);
			}
		}
		decimal _Gesamtkosten;
		[DisplayName("Gesamtkosten")]
		public decimal Gesamtkosten
		{
			get
			{
				return _Gesamtkosten;
			}
			set
			{
				SetPropertyValue("Gesamtkosten", ref _Gesamtkosten, value);
			}
		}
        decimal _AnzahlEinheiten;
        [DisplayName("Anzahl Einheiten")]
        public decimal AnzahlEinheiten
        {
            get
            {
                return _AnzahlEinheiten;
            }
            set
            {
                SetPropertyValue("AnzahlEinheiten", ref _AnzahlEinheiten, value);
            }
        }
        decimal _NettoGesamtPreis;
        [DisplayName("Netto Gesamtpreis")]
        public decimal NettoGesamtPreis
        {
            get
            {
                return _NettoGesamtPreis;
            }
            set
            {
                SetPropertyValue("NettoGesamtPreis", ref _NettoGesamtPreis, value);
            }
        }
        bool _Selected;
        [DisplayName("Ist ausgewählt")]
        public bool Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                SetPropertyValue("Selected", ref _Selected, value);
            }
        }
        /// <summary>
        /// Flag stored as-is in _AnzahlMinus1. This class does not apply it to AnzahlEinheiten.
        /// </summary>
        [DisplayName("Anzahl minus 1")]
        public bool anzahlMinus1 
        { 
            get{ return _AnzahlMinus1; }
            set 
            {
                SetPropertyValue("anzahlMinus1", ref _AnzahlMinus1, value);
            }
        }
        [DisplayName("Referenz zu MainTimeLine")] [Size(255)]
        public string refToMainTimeline 
        { 
            get
            {
                return _RefToMainTimeline;
            }
            set
            {
                SetPropertyValue("refToMainTimeline", ref _RefToMainTimeline, value);
            }
        }
        string _ErloesKonto;
        [DisplayName("Erlöskonto")] [Size(100)]
        public string ErloesKonto
        {
            get
            {
                return _ErloesKonto;
            }
            set
            {
                SetPropertyValue("ErloesKonto", ref _ErloesKonto, value);
            }
        }
        string _Kostenstelle;
        [DisplayName("Kostenstelle")] [Size(100)]
        public string Kostenstelle
        {
            get
            {
                return _Kostenstelle;
            }
            set
            {
                SetPropertyValue("Kostenstelle", ref _Kostenstelle, value);
            }
        }

       
        /// <summary>
        /// Raw serialized form of the language items, persisted in the row. getLanguages reads it
        /// and setINITLanguage writes it.
        /// </summary>
        byte [] _languages;
        [DisplayName("Sprachinformationen")]
        public byte [] languagesInformation 
        { 
            get{ return _languages; }
            set {SetPropertyValue<byte[]>("languages", ref _languages, value); }
        }
        [DisplayName("Sprachen")]
        public ExtraCostLanguageItems getLanguages 
        { 
            get
            {
                if(languages != null)
                {
                    return languages;
                }
                else
                {
                    // Deserializes the stored blob through ExtraCostLanguageBinder. A type outside
                    // the binder's list raises SerializationException, which is not caught and
                    // propagates out of this getter.
                    if (languages == null && languagesInformation != null)
                    {
                        MemoryStream ms = new MemoryStream(languagesInformation);
                        ms.Position = 0;
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new ExtraCostLanguageBinder();
                        languages = (ExtraCostLanguageItems)bf.Deserialize(ms);
                        ms.Close();

                    }
                    else
                    {
                        // With no cache and no blob, an empty items object is cached. It is not
                        // written to languagesInformation unless setINITLanguage is called with
                        // it.
                        var data = new ExtraCostLanguageItems();
                        languages = data;

                    }

                    return languages;
                }
                
            }
            

        }

        /// <summary>
        /// Serializes val with BinaryFormatter and stores the bytes in languagesInformation.
        /// GetBuffer returns the stream's whole internal buffer, which can be longer than the bytes
        /// written. The cached languages object is left as it was, so getLanguages keeps returning
        /// the previous cache until it is cleared.
        /// </summary>
        public void setINITLanguage(ExtraCostLanguageItems val)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, val);
                var data = ms.GetBuffer();

                ms.Close();

                
                languagesInformation = data;

            }
            catch { }
        }


 
        #endregion
        public tblExtraCostsMainTimeline(Session session) : base(session)
        {
        }
        /// <summary>
        /// Binds the object to Session.DefaultSession, unlike the session-taking overload.
        /// </summary>
        public tblExtraCostsMainTimeline()
            : base(Session.DefaultSession)
        {
        }
        protected tblExtraCostsMainTimeline(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
            : base(session, classInfo)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Resolves each type named in the stream from its name plus assembly name. A null result, or a
    /// type not in allowedTypes, ends deserialization with SerializationException. For example, a
    /// stream naming System.Collections.Hashtable would be rejected.
    /// </summary>
    internal sealed class ExtraCostLanguageBinder : SerializationBinder
    {
        /// <summary>
        /// The only types the binder will let the stream create. The list matches the fields of the
        /// language items, their enum and the collection types shown.
        /// </summary>
        static readonly HashSet<Type> allowedTypes = new HashSet<Type>
        {
            typeof(ExtraCostLanguageItems),
            typeof(ExtraCostLanguageItem),
            typeof(ExtraCostLanguageItem[]),
            typeof(List<ExtraCostLanguageItem>),
            typeof(languageChoise.languages),
            typeof(string)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Passing false as throwOnError makes an unresolvable name return null. That null then
            // falls into the rejection branch below.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !allowedTypes.Contains(type))
            {
                throw new SerializationException("Unerwarteter Typ: " + typeName);
            }
            return type;
        }
    }

    [Serializable]
    public class ExtraCostLanguageItems
    {
        List<ExtraCostLanguageItem> _Data;

        /// <summary>
        /// The getter never returns null. If the list is missing, including after null was
        /// assigned, it creates and keeps an empty list.
        /// </summary>
        public List<ExtraCostLanguageItem> data 
        { 
            get
            {
                if(_Data == null)
                {
                    _Data = new List<ExtraCostLanguageItem>();
                    return _Data;
                }
                return _Data;
            }
            set
            {
                _Data = value;
            }
        
        }
    }

    /// <summary>
    /// One description per language value. The Dispose method is empty, so disposing an item
    /// releases nothing.
    /// </summary>
    [Serializable]
    public class ExtraCostLanguageItem : IDisposable
    {

        string _Beschreibung;
        languageChoise.languages _Language;

        public string Beschreibung { get => _Beschreibung; set => _Beschreibung = value; }
        public languageChoise.languages language { get => _Language; set => _Language = value; }

        public void Dispose()
        {
          
        }
    }

    /// <summary>
    /// Serializable holder for people attached to a course. A BindingList is used so that list
    /// changes raise ListChanged events.
    /// </summary>
    [Serializable]
    public class AdditionalPersonsPerCourse: IDisposable
    {

        BindingList<AdditionalPersonPerCourse> _Data;

        [DisplayName("Daten")]
        public BindingList<AdditionalPersonPerCourse> data
        {
            // Lazily creates an empty BindingList, so callers can add to data without a null
            // check.
            get
            {
                if (_Data == null)
                {
                    _Data = new BindingList<AdditionalPersonPerCourse>();
                    return _Data;
                }
                return _Data;
            }
            set
            {
                _Data = value;
            }

        }

        
        public void Dispose()
        {

        }
    }

    [Serializable]
    public class AdditionalPersonPerCourse : IDisposable
    {
        int tNIDOfPerson;
        string roleDescription;
        [DisplayName("Rollenbeschreibung")]
        public string RoleDescription { get => roleDescription; set => roleDescription = value; }
        /// <summary>
        /// Plain integer identifier of the person. Nothing here checks that it refers to an
        /// existing record.
        /// </summary>
        [DisplayName("TNID der Person")]
        public int TNIDOfPerson { get => tNIDOfPerson; set => tNIDOfPerson = value; }

        public void Dispose()
        {

        }
    }

    /// <summary>
    /// Serializable container of per-language texts for a timeline main entry. It follows the same
    /// lazy-list pattern as ExtraCostLanguageItems.
    /// </summary>
    [Serializable]
    public class  tblKurstimeLineMainEntryLanguages
    {

        List<tblKurstimeLineMainEntryLanguageItems> _Data;

        [DisplayName("Daten")]
        public List<tblKurstimeLineMainEntryLanguageItems> data
        {
            get
            {
                if (_Data == null)
                {
                    _Data = new List<tblKurstimeLineMainEntryLanguageItems>();
                    return _Data;
                }
                return _Data;
            }
            set
            {
                _Data = value;
            }

        }
    }


    /// <summary>
    /// Holds one language's versions of several text fields. The language property tags which
    /// language these texts belong to.
    /// </summary>
    [Serializable]
    public class tblKurstimeLineMainEntryLanguageItems : IDisposable
    {
        string _SchedulerMemo;
        string _DisplayedKursName;
        string _Kursname;
        string _SpezielleWebBemerkung;
        string _ExtraKostenTabelle;

        languageChoise.languages _Language;

        [DisplayName("Termininformationen")]
        public string SchedulerMemo 
        { get => _SchedulerMemo; set => _SchedulerMemo = value; }
        [DisplayName("Angezeigter Kursname")]
        public string DisplayedKursName 
        { get => _DisplayedKursName; set => _DisplayedKursName = value; }
        [DisplayName("Kursname")]
        public string Kursname 
        { get => _Kursname; set => _Kursname = value; }
        [DisplayName("Spezielle Web Bemerkung")]
        public string spezielleWebBemerkung 
        { get => _SpezielleWebBemerkung; set => _SpezielleWebBemerkung = value; }
        [DisplayName("Extrakosten Tabelle")]
        public string ExtraKostenTabelle 
        { get => _ExtraKostenTabelle; set => _ExtraKostenTabelle = value; }
        [DisplayName("Sprache")]
        public languageChoise.languages language { get => _Language; set => _Language = value; }

        public void Dispose()
        {

        }
    }
}
