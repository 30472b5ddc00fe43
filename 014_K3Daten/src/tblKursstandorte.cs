/*
 * Maps one course location row to the database through DevExpress XPO, and records every save and
 * delete in an audit trail and a replication log. Property setters go through SetPropertyValue,
 * which calls OnChanged. For an object already stored, OnChanged adds a Change entry to the
 * per-instance changes list. OnSaving makes sure repGuid is set and writes a replication entry.
 * OnSaved then turns the pending changes into one Audit row plus ModificationInfo rows and commits
 * the work if the session is a UnitOfWork. Several text getters pick a German, English, French or
 * Italian field from languageChoise, and region data can be stored as a binary blob or as JSON
 * text.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using KursOrganizer;
using MITETOR;
using Newtonsoft.Json;
using DevExpress.Data;
using MITETOR.classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace K3Daten {
    /// <summary>
    /// Tabelle welche die Kursstandorte beinhaltet AUTO Generiert
    /// </summary>
    public class tblKursstandorte : XPCustomObject {
        // Fields...
        #region Lokale Felder

        private string _RTFBeschreibung;
        /// <summary>
        /// Backing fields for the persistent properties; each is written only through
        /// SetPropertyValue in its property, so XPO sees the change and OnChanged can log the old
        /// and new value for the audit.
        /// </summary>
        private string _EMailStandort;
        private string _WebPage;
        private double _Longitude;
        private double _Latitude;
        private string _ZusatzbeschreibungFR;
        private string _ZusatzbeschreibungIT;
        private string _ZusatzbeschreibungEN;
        private string _Textbaustein2FR;
        private string _Textbaustein2IT;
        private string _Textbaustein2EN;
        private string _NotizMemoFR;
        private string _NotizMemoIT;
        private string _NotizMemoEN;
        private bool fAktiv;
        private string fFaxZentrale;
        private bool fImWebAktiv;
        private string fInfos;
        private int fKursStandortID;
        private string fKurszeiten1;
        private string fKurszeiten2;
        private string fLastaction;
        private decimal fMiete;
        private string fNotizMemo;
        private string fPLZ;
        private string fStandort;
        private string fStandortkuerzel;
        private string fStandortname;
        private string fSTHausnummer;
        private string fStrasse;
        private string fTelefonZentrale;
        private string fLandeskennzeichen;
        private string _ZusatzInfo;
        private string _RepGuid;
        private string _Zusatzbeschreibung;
        private string _Textbaustein2;

        /// <summary>
        /// Resolves the member by its string name through the XPO class metadata and reads or
        /// writes it there, so callers can reach any mapped member without a compile-time
        /// reference.
        /// </summary>
        public object this[string propertyName] {
            get {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        #endregion

        #region Changed Method with Audit

        /// <summary>
        /// Audit details waiting to be written; filled by OnChanged and OnDeleting and emptied by
        /// UpdateAudit, so changes made on this instance are audited only when this same instance
        /// is saved or deleted.
        /// </summary>
        private List<Change> changes = new List<Change>();

        /// <summary>
        /// Writes one Audit header and one ModificationInfo per pending change, linked to that
        /// header; an Update with no pending changes returns at once, so saving an unchanged object
        /// writes nothing, while Insert and Delete always write a header, even with zero details.
        /// </summary>
        void UpdateAudit( Action act ) {
            if (act == Action.Update && changes.Count == 0) return;
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            // Record label is the class full name with the key in parentheses; a key of 42 gives
            // the class name followed by "(42)".
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
            // User text is the operating system user name and the value from login_helper joined
            // by one space.
            audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The header is saved before the detail rows so that each ModificationInfo can
            // reference it through its Audit property.
            audit.Save();

            foreach (Change c in changes) {
                var mInfo = new ModificationInfo(Session);
                mInfo.Audit = audit;
                mInfo.PropertyName = c.PropertyName;
                mInfo.OldValue = c.PrevValue;
                mInfo.NewValue = c.Value;
                mInfo.OldBytes = c.OldByte;
                mInfo.NewBytes = c.NewByte;
                mInfo.Save();
            }
            // Commits only when the runtime type name of the session contains "unitofwork" in any
            // letter case; a plain Session is left uncommitted here, and any exception from the
            // cast or the commit is discarded before the list is cleared.
            try {
                Type t = Session.GetType();
                if (t.Name.ToLower().Contains("unitofwork")) {
                    UnitOfWork iuow = (UnitOfWork)Session;
                    iuow.CommitChanges();
                }
            }
            catch  { }
            // Emptying the list after writing keeps the same changes from being audited again on
            // the next save; this also runs when the commit threw.
            changes.Clear();
        }

        /// <summary>
        /// The base handler runs first, then the audit is written as Insert or Update depending on
        /// whether the session still treats this object as new.
        /// </summary>
        protected override void OnSaved() {
            base.OnSaved();

            if (Session.IsNewObject(this)) UpdateAudit(Action.Insert);
            else UpdateAudit(Action.Update);

        }

        /// <summary>
        /// A missing replication guid is generated before the replication entry is written, so the
        /// entry always carries a guid. New objects get status "neu" and stored objects get
        /// "bearbeitet". The base handler runs last.
        /// </summary>
        protected override void OnSaving() {

            // The guid goes through the repGuid setter, so on an already stored object with an
            // empty guid this assignment is itself logged as a change.
            if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();

            if (Session.IsNewObject(this)) {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursstandorte,
                    replikationsStatus.repStatus.neu, repGuid, this.Session);
            }
            else {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursstandorte,
                    replikationsStatus.repStatus.bearbeitet, repGuid, this.Session);
            }
            base.OnSaving();

        }

        /// <summary>
        /// Writes a "geloescht" replication entry with the current guid, then logs a synthetic
        /// change on the key property and audits it at once as Delete; deleting location 7 logs the
        /// key name with old value "7" and new value "&lt;DELETED&gt;".
        /// </summary>
        protected override void OnDeleting() {

            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblKursstandorte, replikationsStatus.repStatus.geloescht, repGuid, this.Session);

            base.OnDeleting();
            Change c = new Change();
            c.PropertyName = ClassInfo.KeyProperty.Name;
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";
            changes.Add(c);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// StructuralEqualityComparer compares the arrays element by element, so two distinct
        /// arrays with the same bytes count as equal, and two nulls count as equal as well.
        /// </summary>
        static bool ByteArrayCompare( byte[] a1, byte[] a2 ) {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// Collects audit details for stored objects only. Values set while the object is new are
        /// not logged, because the insert audit carries just its header. Changes to the
        /// optimistic-locking field are ignored. The image and region blob properties are stored as
        /// serialized bytes, and all other properties as text.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue) {

            base.OnChanged(propertyName, oldValue, newValue);
            if (Session.IsNewObject(this)) return;
            if (propertyName.Contains("OptimisticLock")) return;
            // Binary branch: a change whose old value is null returns early here, so the first
            // assignment of an image or region blob produces no detail row.
            if (propertyName.Contains("allgemeinesBild") || propertyName.Contains("GebietsInformation")) {
                // Byte Array with Change Data.
                if (oldValue == null) return;

                byte[] old = ObjectToByteArray(oldValue);
                byte[] @new = ObjectToByteArray(newValue);
                // For names containing allgemeinesBild no comparison is made and every assignment
                // is logged; for GebietsInformation, identical serialized bytes return early as
                // "no change".
                if ((propertyName.Contains("allgemeinesBild") || propertyName.Contains("allgemeinesBild"))) {
                }
                    
                else {
                    // no Changes
                    if (ByteArrayCompare(old, @new)) return;
                }
                var c = new Change();
                c.PropertyName = propertyName;
                // Serializes both values again for storage; ObjectToByteArray yields null for a
                // null value or when serialization fails.
                c.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                c.NewByte = newValue == null ? null : ObjectToByteArray(newValue);

                changes.Add(c);
            }
            else {

                // Text branch: changing Miete from 100 to 120 stores PrevValue "100" and Value
                // "120", using the current culture's ToString; a null side is stored as "<NULL>".
                Change C = new Change();
                C.PropertyName = propertyName;
                C.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                C.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(C);
            }
        }

        /// <summary>
        /// One pending audit detail: for text properties the string pair is filled, and for binary
        /// properties the byte pair is filled.
        /// </summary>
        struct Change {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }

        /// <summary>
        /// Serializes any object into a byte array with BinaryFormatter; null input, or any
        /// serialization exception, returns null instead of throwing. When both sides fail this
        /// way, the compare in OnChanged sees two nulls as equal and drops the change.
        /// </summary>
        private byte[] ObjectToByteArray( object obj ) {
            if (obj == null) return null;
            try {
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream()) {
                    ms.Position = 0;
                    bf.Serialize(ms, obj);
                    // ToArray copies only the bytes actually written, regardless of the stream's
                    // internal capacity.
                    return ms.ToArray();
                }
            }
            catch { return null; }
        }

        #endregion

        #region Standard Stuff

        public tblKursstandorte(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to XPO's global default session, so saves go to whatever data layer
        /// that session is configured with.
        /// </summary>
        public tblKursstandorte() : base(DevExpress.Xpo.Session.DefaultSession) { }
        protected tblKursstandorte(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        #endregion


        #region NonPersistent

        /// <summary>
        /// Url
        /// </summary>
        [NonPersistent()]
        public string url {
            // The routing setting decides only the prefix: the old method gives a root path
            // starting with "/", and otherwise an application-relative "~/" path. Location 12 with
            // guid G gives "/Kursorte.aspx?lli=1&Standort=12&LocRepGuid=G" under the old method.
            get {
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.routingSettings == KursOrganizer.CProperties.routingMethods.oldMethod) return string.Format("/Kursorte.aspx?lli=1&Standort={0}&LocRepGuid={1}", KursStandortID, repGuid);
                return string.Format("~/Kursorte.aspx?lli=1&Standort={0}&LocRepGuid={1}", KursStandortID, repGuid);
            }
        }

        /// <summary>
        /// Url
        /// </summary>
        [NonPersistent()]
        public string urlHref {
            // Same query as url plus the location name as ortname; outside the old routing method
            // the link has no leading slash, so it resolves relative to the current page.
            get {
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.routingSettings == KursOrganizer.CProperties.routingMethods.oldMethod) return string.Format("/Kursorte.aspx?lli=1&Standort={0}&LocRepGuid={1}&ortname={2}", KursStandortID, repGuid, Standortname);
                return string.Format("Kursorte.aspx?lli=1&Standort={0}&LocRepGuid={1}&ortname={2}", KursStandortID, repGuid, Standortname);
            }
        }

        #endregion

        [DisplayName("Breitengrad")]
        public double latitude {
            get { return _Latitude; }
            set { SetPropertyValue("latitude", ref _Latitude, value); }
        }

        [DisplayName("Längengrad")]
        public double longitude {
            get { return _Longitude; }
            set { SetPropertyValue("longitude", ref _Longitude, value); }
        }

        /// <summary>
        /// Standort wird genutzt
        /// </summary>
        [DisplayName("Standort wird genutzt")]
        public bool Aktiv {
            get { return fAktiv; }
            set { SetPropertyValue("Aktiv", ref fAktiv, value); }
        }
        /// <summary>
        /// Fax Zentrale
        /// </summary>
        [DisplayName("Fax Zentrale")]
        [Size(255)]
        public string FaxZentrale {
            get { return fFaxZentrale; }
            set { SetPropertyValue("FaxZentrale", ref fFaxZentrale, value); }
        }
        /// <summary>
        /// Standort im Web aktiv
        /// </summary>
        [DisplayName("Standort im Web aktiv")]
        public bool ImWebAktiv {
            get { return fImWebAktiv; }
            set { SetPropertyValue("ImWebAktiv", ref fImWebAktiv, value); }
        }
        /// <summary>
        /// Infos
        /// </summary>
        [DisplayName("Infos")]
        [Size(255)]
        public string Infos {
            get { return fInfos; }
            set { SetPropertyValue("Infos", ref fInfos, value); }
        }
        /// <summary>
        /// Kursstandort ID
        /// </summary>
        [DisplayName("Kursstandort ID")]
        [Key(true)]
        public int KursStandortID {
            get { return fKursStandortID; }
            set { SetPropertyValue("KursStandortID", ref fKursStandortID, value); }
        }
        /// <summary>
        /// Kurszeiten1
        /// </summary>
        [Size(255)]
        public string Kurszeiten1 {
            get { return fKurszeiten1; }
            set { SetPropertyValue("Kurszeiten1", ref fKurszeiten1, value); }
        }
        /// <summary>
        /// Kurszeiten2
        /// </summary>
        [Size(255)]
        public string Kurszeiten2 {
            get { return fKurszeiten2; }
            set { SetPropertyValue("Kurszeiten2", ref fKurszeiten2, value); }
        }
        /// <summary>
        /// Lastaction
        /// </summary>
        [Size(255)]
        public string Lastaction {
            get { return fLastaction; }
            set { SetPropertyValue("Lastaction", ref fLastaction, value); }
        }
        /// <summary>
        /// Miete
        /// </summary>
        public decimal Miete {
            get { return fMiete; }
            set { SetPropertyValue("Miete", ref fMiete, value); }
        }
        /// <summary>
        /// Notiz Memo
        /// </summary>
        [DisplayName("Notiz Memo")]
        [Size(SizeAttribute.Unlimited)]
        public string NotizMemo {
            // Returns the German text when multi-language support is off or German is the editing
            // language. Otherwise the English, French and Italian tests run in that order, and
            // each test accepts a match on the editing language or on the default language. With
            // editing language Italian and default English, the English text wins because its test
            // comes first.
            get {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.deutsch) return fNotizMemo;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.english || languageChoise.ChoosenLanguageDefault == languageChoise.languages.english) return _NotizMemoEN;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.francaise || languageChoise.ChoosenLanguageDefault == languageChoise.languages.francaise) return _NotizMemoFR;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.italiano || languageChoise.ChoosenLanguageDefault == languageChoise.languages.italiano) return _NotizMemoIT;
                return fNotizMemo;
            }
            set {
                // The setter always writes the German field whatever language is selected; the
                // localized texts are written only through NotizMemoEN, NotizMemoFR and
                // NotizMemoIT.
                SetPropertyValue("NotizMemo", ref fNotizMemo, value);
            }
        }

        /// <summary>
        /// Postleitzahl
        /// </summary>
        [DisplayName("Postleitzahl")]
        [Size(255)]
        public string PLZ {
            get { return fPLZ; }
            set { SetPropertyValue("PLZ", ref fPLZ, value); }
        }
        /// <summary>
        /// Standort
        /// </summary>
        [DisplayName("Standort")]
        [Size(255)]
        public string Standort {
            get { return fStandort; }
            set { SetPropertyValue("Standort", ref fStandort, value); }
        }
        /// <summary>
        /// Standortkürzel
        /// </summary>
        [DisplayName("Standortkürzel")]
        [Size(5)]
        public string Standortkuerzel {
            get { return fStandortkuerzel; }
            set { SetPropertyValue("Standortkuerzel", ref fStandortkuerzel, value); }
        }
        /// <summary>
        /// Standort Name
        /// </summary>
        [DisplayName("Standort Name")]
        [Size(255)]
        public string Standortname {
            get { return fStandortname; }
            set { SetPropertyValue("Standortname", ref fStandortname, value); }
        }
        /// <summary>
        /// Hausnummer
        /// </summary>
        [DisplayName("Hausnummer")]
        [Size(5)]
        public string STHausnummer {
            get { return fSTHausnummer; }
            set { SetPropertyValue("STHausnummer", ref fSTHausnummer, value); }
        }
        /// <summary>
        /// Strasse
        /// </summary>
        [DisplayName("Strasse")]
        [Size(255)]
        public string Strasse {
            get { return fStrasse; }
            set { SetPropertyValue("Strasse", ref fStrasse, value); }
        }
        /// <summary>
        /// Telefon Zentrale
        /// </summary>
        [DisplayName("Telefon Zentrale")]
        [Size(255)]
        public string TelefonZentrale {
            get { return fTelefonZentrale; }
            set { SetPropertyValue("TelefonZentrale", ref fTelefonZentrale, value); }
        }
        /// <summary>
        /// Landeskennzeichen
        /// </summary>
        [DisplayName("Landeskennzeichen")]
        [Size(3)]
        public string Landeskennzeichen {
            get { return fLandeskennzeichen; }
            set { SetPropertyValue("Landeskennzeichen", ref fLandeskennzeichen, value); }
        }

        /// <summary>
        /// ZusatzInfo
        /// </summary>
        [DisplayName("Zusatzinformationen")]
        public string ZusatzInfo {
            get { return _ZusatzInfo; }
            set { SetPropertyValue("ZusatzInfo", ref _ZusatzInfo, value); }
        }

        /// <summary>
        /// xpStandortDetails
        /// </summary>
        [Association("StandortDetails", typeof(K3Daten.tblKursortDetails)), Aggregated(), DisplayName("Referenz zu KursortDetails")]
        public XPCollection<K3Daten.tblKursortDetails> xpStandortDetails {
            // Aggregated association: the detail records belong to this location and are deleted
            // with it; XPO loads the collection on first access.
            get { return GetCollection<K3Daten.tblKursortDetails>("xpStandortDetails"); }
        }

        /// <summary>
        /// RepGuid
        /// </summary>
        [DisplayName("Guid")]
        [Size(38), Indexed()]
        public string repGuid { get { return _RepGuid; } set { SetPropertyValue("repGuid", ref _RepGuid, value); } }

        /// <summary>
        /// Standortbild
        /// </summary>
        [DisplayName("Standort Bild"), Delayed()]
        [ValueConverter(typeof(ImageValueConverter))]
        public System.Drawing.Image allgemeinesBild { get { return GetDelayedPropertyValue<System.Drawing.Image>("allgemeinesBild"); } set { SetDelayedPropertyValue("allgemeinesBild", value); } }

        /// <summary>
        /// Standortbild als ByteArray
        /// </summary>
        [NonPersistent(), DisplayName("Standort Bild als ByteArray")]
        public byte[] allgemeinesBildBytes {
            // Each read loads the delayed image if needed and converts it again; nothing is
            // cached, so repeated reads repeat the conversion.
            get {
                if (this.allgemeinesBild != null) return streamHelper.imageToByteArray(this.allgemeinesBild);
                return null;
            }
        }

        /// <summary>
        /// allgemeinesBildPng
        /// </summary>
        [NonPersistent(), DisplayName("Standort Bild als Png")]
        public byte[] allgemeinesBildBytesPng {
            get {
                // PNG-encoded variant of the same image, also recomputed on every read.
                if (this.allgemeinesBild != null) return streamHelper.imageToPngByteArray(this.allgemeinesBild);
                return null;
            }
        }

        /// <summary>
        /// Zusatzbeschreibung
        /// </summary>
        [DisplayName("Zusatzbeschreibung")]
        [Size(SizeAttribute.Unlimited)]
        public string Zusatzbeschreibung {
            // Unlike NotizMemo, German as the default language also returns the German text first,
            // so editing language English with default German yields the German text.
            get {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.deutsch || languageChoise.ChoosenLanguageDefault == languageChoise.languages.deutsch) return _Zusatzbeschreibung;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.english || languageChoise.ChoosenLanguageDefault == languageChoise.languages.english) return _ZusatzbeschreibungEN;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.francaise || languageChoise.ChoosenLanguageDefault == languageChoise.languages.francaise) return _ZusatzbeschreibungFR;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.italiano || languageChoise.ChoosenLanguageDefault == languageChoise.languages.italiano) return _ZusatzbeschreibungIT;
                return _Zusatzbeschreibung;
            }
            set {
                SetPropertyValue("Zusatzbeschreibung", ref _Zusatzbeschreibung, value);
            }
        }
        /// <summary>
        /// Textbaustein2
        /// </summary>
        [DisplayName("Textbaustein2")]
        [Size(SizeAttribute.Unlimited)]
        public string Textbaustein2 {
            // Same language chain as Zusatzbeschreibung, reading the Textbaustein2 language
            // properties.
            get {
                if (languageChoise.useMultiLanguageSupport == false || languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.deutsch || languageChoise.ChoosenLanguageDefault == languageChoise.languages.deutsch) return _Textbaustein2;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.english || languageChoise.ChoosenLanguageDefault == languageChoise.languages.english) return Textbaustein2EN;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.francaise || languageChoise.ChoosenLanguageDefault == languageChoise.languages.francaise) return Textbaustein2FR;
                if (languageChoise.ChoosenLanguageForEditingLocations == languageChoise.languages.italiano || languageChoise.ChoosenLanguageDefault == languageChoise.languages.italiano) return Textbaustein2IT;

                return _Zusatzbeschreibung;
            }
            // The setter writes only the German field; the localized variants have their own
            // properties.
            set {
                SetPropertyValue("Textbaustein2", ref _Textbaustein2, value);
            }
        }

        /// <summary>
        /// FullAddress
        /// </summary>
        [DisplayName("Vollständige Adresse")]
        [NonPersistent()]
        public string FullAddress {
            // Joins street, house number, postal code and city, e.g. "Hauptstrasse 5, 8000
            // Zürich"; null parts format as empty, which leaves stray spaces.
            get { return string.Format("{0} {1}, {2} {3}", Strasse, STHausnummer, PLZ, Standort); }
        }

        /// <summary>
        /// FullAddressHTML
        /// </summary>
        [DisplayName("Vollständige Adresse als Html")]
        [NonPersistent()]
        public string FullAddressHTML {
            // Street and house number on the first line, followed by a line-break tag, then postal
            // code and city in bold.
            get {
                string ret = string.Empty;
                ret += string.Format("{0} {1}</br>", Strasse, STHausnummer);
                ret += string.Format("<b>{0} {1}</b>", PLZ, Standort);
                return ret;
            }
        }

        /// <summary>
        /// Notiz Memo in englisch
        /// </summary>
        [DisplayName("Notiz Memo in englisch")]
        [Size(SizeAttribute.Unlimited)]
        public string NotizMemoEN {
            get { return _NotizMemoEN; }
            set { SetPropertyValue("NotizMemoEN", ref _NotizMemoEN, value); }
        }

        /// <summary>
        /// Notiz Memo in italienisch
        /// </summary>
        [DisplayName("Notiz Memo in italienisch")]
        [Size(SizeAttribute.Unlimited)]
        public string NotizMemoIT {
            get { return _NotizMemoIT; }
            set { SetPropertyValue("NotizMemoIT", ref _NotizMemoIT, value); }
        }

        /// <summary>
        /// Notiz Memo in französisch
        /// </summary>
        [DisplayName("Notiz Memo in französisch")]
        [Size(SizeAttribute.Unlimited)]
        public string NotizMemoFR {
            get { return _NotizMemoFR; }
            set { SetPropertyValue("NotizMemoFR", ref _NotizMemoFR, value); }
        }

        /// <summary>
        /// Zusatzbeschreibung in englisch
        /// </summary>
        [DisplayName("Zusatzbeschreibung in englisch")]
        [Size(SizeAttribute.Unlimited)]
        public string ZusatzbeschreibungEN {
            get { return _ZusatzbeschreibungEN; }
            set { SetPropertyValue("ZusatzbeschreibungEN", ref _ZusatzbeschreibungEN, value); }
        }

        /// <summary>
        /// Zusatzbeschreibung in intalienisch
        /// </summary>
        [DisplayName("Zusatzbeschreibung in intalienisch")]
        [Size(SizeAttribute.Unlimited)]
        public string ZusatzbeschreibungIT {
            get { return _ZusatzbeschreibungIT; }
            set { SetPropertyValue("ZusatzbeschreibungIT", ref _ZusatzbeschreibungIT, value); }
        }

        /// <summary>
        /// Zusatzbeschreibung in französisch
        /// </summary>
        [DisplayName("Zusatzbeschreibung in französisch")]
        [Size(SizeAttribute.Unlimited)]
        public string ZusatzbeschreibungFR {
            get { return _ZusatzbeschreibungFR; }
            set { SetPropertyValue("ZusatzbeschreibungFR", ref _ZusatzbeschreibungFR, value); }
        }

        /// <summary>
        /// Zusatzbeschreibung in englisch
        /// </summary>
        [DisplayName("Zusatzbeschreibung in englisch")]
        [Size(SizeAttribute.Unlimited)]
        public string Textbaustein2EN {
            get { return _Textbaustein2EN; }
            set { SetPropertyValue("Textbaustein2EN", ref _Textbaustein2EN, value); }
        }

        /// <summary>
        /// Zusatzbeschreibung in intalienisch
        /// </summary>
        [DisplayName("Zusatzbeschreibung in intalienisch")]
        [Size(SizeAttribute.Unlimited)]
        public string Textbaustein2IT {
            get { return _Textbaustein2IT; }
            set { SetPropertyValue("Textbaustein2IT", ref _Textbaustein2IT, value); }
        }

        /// <summary>
        /// Zusatzbeschreibung in französisch
        /// </summary>
        [DisplayName("Zusatzbeschreibung in französisch")]
        [Size(SizeAttribute.Unlimited)]
        public string Textbaustein2FR {
            get { return _Textbaustein2FR; }
            set { SetPropertyValue("Textbaustein2FR", ref _Textbaustein2FR, value); }
        }
        
        /// <summary>
        /// Mögliche Stati wobei die Nummer nach unten wächst
        /// </summary>
        public enum kindOfLocation {
            /// <summary>
            /// The numbers are what the database stores, so renumbering would change the meaning of
            /// existing rows; LocalizedEnumDescription supplies the display text.
            /// </summary>
            [LocalizedEnumDescription("internal Location")]
            internalLocation = 0,
            [LocalizedEnumDescription("rented Location")]
            rentedLocation = 1,
            [LocalizedEnumDescription("Hotel")]
            Hotel = 2,
            [LocalizedEnumDescription("Hall")]
            Hall = 3,
        }

        /// <summary>
        /// Unassigned objects read as internalLocation, because the field default is 0.
        /// </summary>
        kindOfLocation _LocationsType;
        /// <summary>
        /// LocationsType
        /// </summary>
        [DisplayName("Standort Typ")]
        public kindOfLocation LocationsType {
            get { return _LocationsType; }
            set { SetPropertyValue("LocationsType", ref _LocationsType, value); }
        }


        /// <summary>
        /// Stored flag whose setter goes through SetPropertyValue, so changes appear in the audit
        /// like any other property.
        /// </summary>
        private bool _HasFoodService;
        /// <summary>
        /// hasFoodService
        /// </summary>
        [DisplayName("Standort hat Verpflegungsangebot")]
        public bool hasFoodService {
            get { return _HasFoodService; }
            set { SetPropertyValue("hasFoodService", ref _HasFoodService, value); }
        }



        /// <summary>
        /// The explicit false equals the bool default; new objects start without accommodation.
        /// </summary>
        bool _IsAccomodation = false;
        /// <summary>
        /// isAccomodation
        /// </summary>
        [DisplayName("Standort bietet Unterkunft")]
        public bool isAccomodation {
            get { return _IsAccomodation; }
            set { SetPropertyValue("isAccomodation", ref _IsAccomodation, value); }
        }

        /// <summary>
        /// GebietsInformation
        /// </summary>
        [DisplayName("Gebietsinformation"), Delayed(), Size(SizeAttribute.Unlimited)]
        public byte[] GebietsInformation { get { return GetDelayedPropertyValue<byte[]>("GebietsInformation"); } set { SetDelayedPropertyValue("GebietsInformation", value); } }

        /// <summary>
        /// Deserializes the array passed in, not the property itself; a null array yields a new
        /// empty list. A blob holding another type fails the cast with InvalidCastException.
        /// </summary>
        public GebietsLocationsList getRegionInformation(byte[] databaseField) {
            GebietsLocationsList retVal;
            if (databaseField != null) {
                MemoryStream memStream = new MemoryStream(databaseField);
                memStream.Position = 0;
                bformatter = new BinaryFormatter();
                retVal = (GebietsLocationsList)bformatter.Deserialize(memStream);
                memStream.Close();
            }
            else {
                retVal = new GebietsLocationsList();
            }
            return retVal;
        }

        /// <summary>
        /// Serializes the list and assigns it through the delayed GebietsInformation setter, which
        /// runs the binary branch of OnChanged; if serialization throws, the property keeps its old
        /// value.
        /// </summary>
        public void setRegionInformation( GebietsLocationsList val) {
            try {
                MemoryStream memStream = new MemoryStream();
                bformatter = new BinaryFormatter();
                bformatter.Serialize(memStream, val);
                byte[] buffer = memStream.GetBuffer();
                memStream.Close();
                this.GebietsInformation = buffer;
            }
            catch { }
        }

        /// <summary>
        /// Shared formatter field, created anew in each region method, so no formatter state
        /// carries from one call to the next.
        /// </summary>
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter;

        string gebietsInformationJsonText;

        /// <summary>
        /// JSON form of the region data, stored as unlimited text next to the binary
        /// GebietsInformation blob.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string GebietsInformationJsonText {
            get { return gebietsInformationJsonText; }
            set { SetPropertyValue("GebietsInformationJsonText", ref gebietsInformationJsonText, value); }
        }

        /// <summary>
        /// Stores the list as indented JSON; if serialization throws, the text is set to null and
        /// the exception message is written to the console.
        /// </summary>
        public void SetRegionInformationJsonText(GebietsLocationsList gebietsLocationsList) {

         #region JsonNet

         try {
                this.GebietsInformationJsonText = Newtonsoft.Json.JsonConvert.SerializeObject (gebietsLocationsList, Newtonsoft.Json.Formatting.Indented);
            }
            catch(Exception ex ) {
                this.GebietsInformationJsonText = null;
                Console.WriteLine(ex.Message);
            }

          #endregion
        
        }

        /// <summary>
        /// Empty or null text, or text that fails to parse, yields a new empty list; a parse
        /// error's message is written to the console first.
        /// </summary>
        public GebietsLocationsList GetRegionInformationJsonText {
            get {

         #region JsonNet

                if (!string.IsNullOrEmpty(this.GebietsInformationJsonText)) {
                    try {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<GebietsLocationsList>(this.GebietsInformationJsonText);
                    }
                    catch (Exception ex) {
                        Console.WriteLine(ex.Message);
                    }
                }
                return new GebietsLocationsList();

          #endregion

            }
        }

        /// <summary>
        /// eMailStandort
        /// </summary>
        [DisplayName("Standort Email"), Size(250)]
        public string eMailStandort {
            get { return _EMailStandort; }
            set { SetPropertyValue("eMailStandort", ref _EMailStandort, value); }
        }
        /// <summary>
        /// webPage
        /// </summary>
        [DisplayName("Website"), Size(300)]
        public string webPage {
            get { return _WebPage; }
            set { SetPropertyValue("webPage", ref _WebPage, value); }
        }
        /// <summary>
        /// Beschreibung als RTF
        /// </summary>
        [DisplayName("Beschreibung als RTF"), Size(SizeAttribute.Unlimited)]
        public string RTFBeschreibung {
            get { return _RTFBeschreibung; }
            set { SetPropertyValue("RTFBeschreibung", ref _RTFBeschreibung, value); }
        }

        /// <summary>
        /// Reference to a tblTeilnehmer record, held in the field and set through SetPropertyValue
        /// so the change is tracked.
        /// </summary>
        tblTeilnehmer _VeranstalterAdresse;

        [DisplayName("Veranstalter Adresse")]
        public tblTeilnehmer VeranstalterAdresse {
            get { return _VeranstalterAdresse; }
            set { SetPropertyValue<tblTeilnehmer>("VeranstalterAdresse", ref _VeranstalterAdresse, value); }
        }

        /// <summary>
        /// The alias gives 0 when no organizer is linked and the organizer's TNID otherwise; XPO
        /// can translate it into query criteria.
        /// </summary>
        [DisplayName("Veranstalter TNID")]
        [PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), 0, [VeranstalterAdresse].[TNID])")]
        public int VeranstalterTNID {
            // EvaluateAlias computes the alias expression on the loaded object, and the result is
            // cast to int.
            get { return (int)EvaluateAlias("VeranstalterTNID"); }
        }

        /// <summary>
        /// Days before course start; defaults to 0 for new objects.
        /// </summary>
        private int stornierungsfirstInTagenVorKursBeginn = 0;
        [DisplayName("Stornierung in Tagen vor Kursbeginn")]
        public int StornierungsfirstInTagenVorKursBeginn {
            get => stornierungsfirstInTagenVorKursBeginn;
            set => SetPropertyValue(nameof( StornierungsfirstInTagenVorKursBeginn ), ref stornierungsfirstInTagenVorKursBeginn, value);
        }

        /// <summary>
        /// Static, and returns a new empty DataTable on every call, independent of any location
        /// data.
        /// </summary>
        public static DataTable getTimeSheetFromString() {

            return new DataTable();
        }

    }
}
