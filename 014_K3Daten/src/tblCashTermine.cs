/*
 * Defines one persisted payment record for an invoice or instalment, stored through DevExpress
 * XPO. It holds amounts, VAT parts, bank and SEPA details, document and booking state, and
 * references to a booked tariff and to participant addresses. Every property setter goes through
 * SetPropertyValue, which calls OnChanged. OnChanged collects each edit in the per-instance
 * changes list, and OnSaved or OnDeleting then passes that list to UpdateAudit, which writes Audit
 * and ModificationInfo rows. OnSaving and OnDeleting also register replication entries under
 * repGuid. Side data is kept as serialized text or bytes (XML tables, BinaryFormatter blobs, JSON)
 * and rebuilt on demand by get/set method pairs. Many read-only members are PersistentAlias
 * lookups through ReferenzTeilnehmerTarif and Besteller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.IO;
using DevExpress.Xpo.Metadata;
using System.Runtime.Serialization.Formatters.Binary;
using MITETOR.classes;
using Newtonsoft.Json;
using RalleVia;
using K3Daten.PriceClasses;

namespace K3Daten
{
    /// <summary>
    /// The key is AutoIDCashTermin, generated by the database because of Key(true). Each persistent
    /// setter routes through SetPropertyValue, so it reaches OnChanged and, for an object already
    /// stored, the audit list.
    /// </summary>
    public class tblCashTermine : XPCustomObject
    {
        public tblCashTermine(Session session) : base(session) { }
        /// <summary>
        /// Binds the object to Session.DefaultSession rather than to a caller's session.
        /// UpdateAudit's commit step therefore depends on the runtime type of that default session.
        /// </summary>
        public tblCashTermine() : base(Session.DefaultSession) { }
        protected tblCashTermine(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        #region Audit
        /// <summary>
        /// One recorded edit. Ordinary properties fill PrevValue and Value as text. The two binary
        /// properties fill OldByte and NewByte with serialized bytes instead. UpdateAudit copies
        /// each field one to one into a ModificationInfo.
        /// </summary>
        private struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
				}

        /// <summary>
        /// Filled by OnChanged and OnDeleting and emptied only at the end of UpdateAudit. Edits
        /// made across several setter calls therefore pile up here until the next save or delete
        /// flushes them together.
        /// </summary>
        List<Change> changes = new List<Change>();

        /// <summary>
        /// Builds one Audit row for the given action and one ModificationInfo row per entry in
        /// changes, all in this object's session. It then tries to commit when the session is a
        /// unit of work, and finally clears the list. OnSaved calls it with Insert or Update, and
        /// OnDeleting calls it with Delete.
        /// </summary>
        void UpdateAudit(Action act)
        {
					// An update with no recorded edits writes and commits nothing, and it leaves
					// changes untouched. Insert and Delete continue even with an empty list.
					if (act == Action.Update && changes.Count == 0)
					{
						return;
					}
                Audit a = new Audit(Session);
                a.Action = act;
                a.Date = DateTime.Now;
                // Combines the class's full name with the key value. For example, key 42 gives
                // "K3Daten.tblCashTermine(42)". AuditedRecordID below holds just the key as text.
                a.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
                a.AuditedTableName = ClassInfo.TableName;
                a.AuditedRecordID = Session.GetKeyValue(this).ToString();
                // Joins the operating-system account name and the login helper's user with a
                // single space.
                a.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            a.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            a.StackTraceInformation = Environment.StackTrace;
					// The Audit is saved only when there is at least one change. OnChanged records
					// nothing while the object is new, so a first insert with an empty list builds
					// an Audit object but never saves it.
					if (changes.Count > 0) a.Save();
                // Every ModificationInfo points at the Audit saved above. This loop runs only when
                // that Audit was saved, because both depend on changes being non-empty.
                foreach (Change c in changes)
                {
                    ModificationInfo m = new ModificationInfo(Session);
                    m.Audit = a;
                    m.PropertyName = c.PropertyName;
                    m.OldValue = c.PrevValue;
                    m.NewValue = c.Value;
                    m.OldBytes = c.OldByte;
                    m.NewBytes = c.NewByte;
                    m.Save();
                }
            try
            {
                        // Tests the session's runtime type name, case-insensitively, for the
                        // substring "unitofwork". Only then is the cast to UnitOfWork made and the
                        // commit run. Any exception from the cast or the commit is dropped.
                        var session = this.Session.GetType();

                        if (session.Name.ToLower().Contains("unitofwork"))
                        {
                            UnitOfWork uow = (UnitOfWork)this.Session;
                            uow.CommitChanges();
                        }                        
            }
            catch { }
            // Runs whether or not the commit succeeded, so a later save starts with an empty list.
            // ModificationInfo objects already created stay in the session.
            changes.Clear();
        }

        /// <summary>
        /// The base handler runs first, and the audit is written afterwards. The choice between
        /// Insert and Update follows what the session reports about this object at that point.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();

            if (Session.IsNewObject(this)) UpdateAudit(Action.Insert);
            else UpdateAudit(Action.Update);
        }
        /// <summary>
        /// Makes sure a replication guid exists and files a replication entry before the base save
        /// logic runs. The entry is marked new or edited depending on whether the session still
        /// treats the object as new.
        /// </summary>
        protected override void OnSaving()
        {

				// The guid is assigned only when empty and is never replaced afterwards. The new,
				// edited and deleted replication entries for this record therefore all carry the
				// same value.
				if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
            if (Session.IsNewObject(this))
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.neu, this.repGuid, Session);
            }
            else
            {
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.bearbeitet, this.repGuid, Session);
            }

            base.OnSaving();
        }
        /// <summary>
        /// Files a "deleted" replication entry, runs the base handler, and then writes a Delete
        /// audit. Adding one Change first guarantees that the audit is actually saved.
        /// </summary>
        protected override void OnDeleting()
        {
            // Uses the existing repGuid. Unlike OnSaving, this path does not assign one when it is
            // empty.
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblCashTermine, replikationsStatus.repStatus.geloescht, this.repGuid, Session);

            base.OnDeleting();
            // Records the key property's name and key value as the previous value, with
            // "<DELETED>" as the new value. This makes changes non-empty, which UpdateAudit
            // requires before it saves the Audit.
            Change c = new Change();
            c.PropertyName = ClassInfo.KeyProperty.Name;
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";
            changes.Add(c);

            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Compares element by element through StructuralEqualityComparer, so two arrays with the
        /// same bytes are equal even when they are different objects. Two nulls also compare equal.
        /// </summary>
        static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// Collects one Change per edit on an already stored object. The two binary properties are
        /// compared by their serialized form, and every other property is stored as text.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // Edits on an object not yet saved are ignored entirely. An object's first save
            // produces no field-level audit entries.
            if (Session.IsNewObject(this))
                return;
            // Substring match, so any property whose name contains "OptimisticLock" is skipped.
            // This keeps XPO's lock counter out of the audit.
            if (propertyName.Contains("OptimisticLock"))
                return;

            // Substring match on the names of the two byte-array properties. These values are
            // compared by their BinaryFormatter serialization rather than by ToString, which for
            // an array only yields the type name.
            if (propertyName.Contains("RestTermineKundenabrechnung") || propertyName.Contains("paymentAmountStatus"))
            {
                // A binary property set for the first time, from null, produces no audit entry.
                if (oldValue == null)
                    return;
                // When old and new serialize to identical bytes, the assignment is not audited,
                // even if the array objects differ.
                if (ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue)))
                    return;
                byte[] newBytes = ObjectToByteArray(newValue);
                // Counts positions of the old bytes that differ from the new bytes or lie beyond
                // the new array's length. For example, old {1,2,3} and new {1,9,3} give 1. When
                // the new value is null, every old byte counts.
                int numAgreements = ObjectToByteArray(oldValue).Where((x, i) => newBytes == null || i >= newBytes.Length || x != newBytes[i]).Count();
                if (numAgreements == 0) return;

                // The entry keeps the serialized bytes of both values. PrevValue and Value stay
                // null for binary properties.
                Change c = new Change();

                c.PropertyName = propertyName;
                c.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
                c.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
                changes.Add(c);
            }
            else
            {

                // Other properties are stored via ToString, with null written as "<NULL>". Numbers
                // and dates follow the current culture. For example, a decimal 120.5 appears as
                // "120,5" under a German culture.
                Change c = new Change();

                c.PropertyName = propertyName;
                c.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
                c.Value = newValue == null ? "<NULL>" : newValue.ToString();
                changes.Add(c);
            }
        }

        /// <summary>
        /// Serializes any object with BinaryFormatter into a new byte array and returns null for
        /// null. The object's type must be serializable, or Serialize throws.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }
        #endregion
        /// <summary>
        /// Reads or writes a property by name through the XPO class metadata, using the same member
        /// path as the typed properties. The setter therefore also reaches OnChanged.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }
        int _ZahlungsNummerTeilzahlung = 0;
        [DisplayName("Zahlungsnummer Teilzahlung")]
        public int zahlungsNummerTeilzahlung
        {
            get { return _ZahlungsNummerTeilzahlung; }
            set { SetPropertyValue("zahlungsNummerTeilzahlung", ref _ZahlungsNummerTeilzahlung, value); }
        }


        /// <summary>
        /// Backing field for Mahnstufe, declared ahead of the region and starting at level 0.
        /// </summary>
        int fMahnstufe = 0;


        #region K3-Original-Felder
        int fAutoIDCashTermin;
        decimal fOriginalNetto;
        int fAnzahlZahlungen;
        decimal fCashBetrag;
        tblTarifeTeilnehmer fReferenceTeilnehmerTarif;
        DateTime fAbrechnungstag;
        bool fprocessed;
        bool fprocessedSpecialESR;
        string fProcessID;

        string fBank;
        string fBlz;
        string fKonto;
        string fKontoInhaber;
        string fOrt;
        /// <summary>
        /// New records start with the currency code "1" as text until a caller sets another value.
        /// </summary>
        string fWaehrung = "1";

        bool fBarzahlung;
        string fBuchungsvermerk1;
        string fBuchungsvermerk2;
        string fBuchungsvermerk3;

        string _BuchungsvermerkLong;

        /// <summary>
        /// Starts as an empty string, not null, so ESRCodierZeileLang is non-null on new objects.
        /// </summary>
        string esrCodierzeileLang = string.Empty;
        DateTime fdateCreate;
        string fcreator;
        bool fAuszahlung;
        DateTime fbezahltAm;
        /// <summary>
        /// dokErstelltAm starts at DateTime.MinValue. dtdocErstellt has no property of its own: it
        /// is the in-memory cache that docErstelltAm fills on first lookup, and MinValue means "not
        /// looked up yet".
        /// </summary>
        DateTime fdokErstelltAm = DateTime.MinValue;
        DateTime dtdocErstellt = DateTime.MinValue;
        int _DocID;

        decimal fTotal;

        string fESRCodierZeileKurz;

        string fESRKontoInformation;
        decimal fRabatt = 0;
        string fRabattText;


        decimal _UmsatzsteuerWertWaehrung;
        decimal _UmsatzSteuerHauptbetrag;
        decimal _UmsatzSteuerSockelBetrag;


        string _SockelBetragText;
        decimal _SockelBetragNetto;

        string _AnzeigeString;
        string _RabattkartenSpeicher;


        string _ExtraKostenTabelle;
        string _UmsatzsteuerDetailBetraege;


        tblTeilnehmer _VeranstalterAdresse;
        string _PreisDetailsTarife;
        int fGroupForSummary;


        tblTeilnehmer _Besteller;


        /// <summary>
        /// Defaults for credit-note handling: not a credit note, and sequence number 0.
        /// </summary>
        bool _IsGutschrift = false;
        int _GroupForGutschrift = 0;
        bool _InBuchhaltungUebertragenKasse;
        byte[] _contractHistory;
        XPDelayedProperty prop = new XPDelayedProperty();

        /// <summary>
        /// Shared by the BinaryFormatter helpers below. Each of them assigns a fresh formatter
        /// before use, so no state carries over between calls.
        /// </summary>
        private BinaryFormatter bformatter;
        /// <summary>
        /// Caches for the getGebuchteKursExtras and getGebuchteTarifExtras getters. They start
        /// empty, and the Reload getters reset them.
        /// </summary>
        string KursExtras = string.Empty;
        string TarifExtras = string.Empty;

        /// <summary>
        /// Database-generated key. It also supplies the value that UpdateAudit and OnDeleting write
        /// into audit rows.
        /// </summary>
        [Key(true)]
        public int AutoIDCashTermin
        {
            get { return fAutoIDCashTermin; }
            set { SetPropertyValue<int>("AutoIDCashTermin", ref fAutoIDCashTermin, value); }
        }

        [DisplayName("Rechnung erstellt am")]
        [Indexed()]
        public DateTime dokErstelltAm
        {
            get { return fdokErstelltAm; }
            set { SetPropertyValue<DateTime>("dokErstelltAm", ref fdokErstelltAm, value); }
        }

        [DisplayName("Dokument ID")]
        public int docID
        {
            get { return _DocID; }
            set { SetPropertyValue("docID", ref _DocID, value); }
        }

        /// <summary>
        /// Works out the document date in three steps. It first returns the cached value, then
        /// returns MinValue when no document is linked, and finally looks up the linked
        /// centralGeneratedDocuments row by docID.
        /// </summary>
        [DisplayName("Dokument erstellt am")]
        public DateTime docErstelltAm
        {
            get
            {
                DateTime result = DateTime.MinValue;
                // A non-MinValue cache means an earlier call already found a date, so no query
                // runs.
                if (dtdocErstellt != DateTime.MinValue)
                {
                    return dtdocErstellt;
                }
                else if (docID == 0) return DateTime.MinValue;
                else
                {
                    // Query over the document table in this object's session, filtered below by
                    // centralStorageID equal to docID.
                    XPQuery<centralGeneratedDocuments> genDocs = new XPQuery<centralGeneratedDocuments>(base.Session);

                    // Two separate queries fetch docDate and LastSaving. A missing row yields
                    // MinValue for both through FirstOrDefault.
                    DateTime dt = genDocs.Where(c => c.centralStorageID == docID).Select(c => c.docDate).FirstOrDefault();
                    DateTime dt2 = genDocs.Where(c => c.centralStorageID == docID).Select(c => c.LastSaving).FirstOrDefault();

					try
					{
						// The document's own docDate is preferred. It is cached without writing
						// anything back.
						if (dt != DateTime.MinValue)
						{
							result = dtdocErstellt = dt;
						}
						else if (dt2 != DateTime.MinValue)
						{
							// When only LastSaving is set, that date is cached and also copied
							// into dokErstelltAm.
							result = dtdocErstellt = dt2;
							dokErstelltAm = dt2;
							// Saving inside the getter runs OnSaving and OnSaved. Reading this
							// property can therefore create a replication "edited" entry and an
							// Update audit for the dokErstelltAm change.
							this.Save();

							// Copies LastSaving into the document's docDate, so the next lookup
							// takes the first branch. A missing row makes cC null, and the
							// resulting exception is caught.
							centralGeneratedDocuments cC = genDocs.Where(c => c.centralStorageID == docID).FirstOrDefault();
							try
							{
								cC.docDate = dt2;
								cC.Save();
							}
							catch { }
						}
					}
					catch { }
					// MinValue when the document has neither date, and also when an exception was
					// caught before the assignment.
					return result;
                }
            }
        }



        [DisplayName("Mahnstufe")]
        public int Mahnstufe
        {
            get { return fMahnstufe; }
            set { SetPropertyValue<int>("Mahnstufe", ref fMahnstufe, value); }
        }



        /// <summary>
        /// Not stored. It returns either this record's own amount or the summed CashBetrag of all
        /// records sharing its GroupForSummaryInt, caching the result in fTotal.
        /// </summary>
        [NonPersistent()]
        public decimal GroupTotal
        {
            get
            {
                // The amounts are compared as text, so the decimal scale matters. For example,
                // fTotal 10.0 and CashBetrag 10.00 format as "10.0" and "10.00", which differ and
                // fall through to the recomputation.
                if (this.fTotal.ToString() == this.CashBetrag.ToString())
                {
                    return this.fTotal;
                }
                else
                {
                    // While XPO is loading or saving the object, no query runs and the cached
                    // fTotal is returned as it stands.
                    if (!IsLoading && !IsSaving)
                    {
                        if (this.fGroupForSummary > 0)
                        {
                            XPQuery<tblCashTermine> CashTermine = new XPQuery<tblCashTermine>(this.Session);
                            // Sums CashBetrag over every record with the same group number,
                            // including this one. For example, three records of 50, 30 and 20 in
                            // group 7 give 100.
                            decimal total = CashTermine.Where(c => c.GroupForSummaryInt == this.GroupForSummaryInt).Sum(x => x.CashBetrag);
                            // Caches the group sum. Because it usually differs from CashBetrag,
                            // later reads fail the text comparison and run the query again.
                            this.fTotal = total;
                        }
                        else
                        { 
                            // With no group number, the record's own amount is the total, and it
                            // is cached so the next read matches at once.
                            this.fTotal = CashBetrag;
                            return this.fTotal;
                        }
                    }
                    return fTotal;

                }
            }
        }

        [DisplayName("Betrag Brutto")]
        [Indexed()]
        public decimal CashBetrag
        {
            get { return fCashBetrag; }
            set { SetPropertyValue<decimal>("CashBetrag", ref fCashBetrag, value); }
        }

        /// <summary>
        /// Derived, not stored: the gross amount minus the stored VAT amount. For example, 119.00
        /// minus 19.00 gives 100.00.
        /// </summary>
        public decimal NettoCashBetrag
        {
            get { return CashBetrag - UmsatzsteuerWertWaehrung; }
        }

        [DisplayName("Original Netto")]
        public decimal OriginalNetto
        {
            get { return fOriginalNetto; }
            set { SetPropertyValue<decimal>("OriginalNetto", ref fOriginalNetto, value); }
        }








        [DisplayName("Anzahl der Zahlungen")]
        public int AnzahlZahlungen
        {
            get { return fAnzahlZahlungen; }
            set { SetPropertyValue<int>("AnzahlZahlungen", ref fAnzahlZahlungen, value); }
        }

        /// <summary>
        /// The referenced tariff booking is loaded explicitly with this object. Many alias lookups
        /// below navigate through it.
        /// </summary>
        [ExplicitLoading]
        [DisplayName("Referenz zu Teilnehmertarifen")]
        [Association("gebuchteTarifeDesTeilnehmerCashTermine")]
        public tblTarifeTeilnehmer ReferenzTeilnehmerTarif
        {
            get { return fReferenceTeilnehmerTarif; }
            set { SetPropertyValue<tblTarifeTeilnehmer>("ReferenzTeilnehmerTarif", ref fReferenceTeilnehmerTarif, value); }
        }

        /// <summary>
        /// Child rows linked through the "ExtraCostCashTermine" association. XPO creates the
        /// collection on first access.
        /// </summary>
        [Association("ExtraCostCashTermine")]
        public XPCollection<tblExtraCostsCashTermine> ExtraCostCashTermine
        {
            get { return GetCollection<tblExtraCostsCashTermine>(nameof(ExtraCostCashTermine)); }
        }


        /// <summary>
        /// The property name differs from its backing field fAbrechnungstag, but SetPropertyValue
        /// reports the name "Ausfuehrungstermin" to OnChanged.
        /// </summary>
        [DisplayName("Ausführungstermin für Abrechnung")]
        [Indexed()]
        public DateTime Ausfuehrungstermin
        {
            get { return fAbrechnungstag; }
            set { SetPropertyValue<DateTime>("Ausfuehrungstermin", ref fAbrechnungstag, value); }
        }

        [DisplayName("Betrag wurde bezahlt")]
        public bool isProcessedCashTermine
        {
            get { return fprocessed; }
            set { SetPropertyValue<bool>("isProcessedCashTermine", ref fprocessed, value); }
        }

        [DisplayName("Rechnung wurde erstellt")]
        public bool processedSpecialESR
        {
            get { return fprocessedSpecialESR; }
            set { SetPropertyValue<bool>("processedSpecialESR", ref fprocessedSpecialESR, value); }
        }

        [DisplayName("Prozess ID")]
        public string ProcessIDCashTermine
        {
            get { return fProcessID; }
            set { SetPropertyValue<string>("ProcessIDCashTermine", ref fProcessID, value); }
        }

        /// <summary>
        /// The Size attributes fix the column lengths: 50 for the bank name, account holder and
        /// place, 8 for Blz and 10 for Konto.
        /// </summary>
        [Size(50)]
        [DisplayName("Name der Bank")]
        public string Bank
        {
            get { return fBank; }
            set { SetPropertyValue<string>("Bank", ref fBank, value); }
        }

        [Size(8)]
        [DisplayName("Bankleitzahl")]
        public string Blz
        {
            get { return fBlz; }
            set { SetPropertyValue<string>("Blz", ref fBlz, value); }
        }

        [Size(10)]
        [DisplayName("Kontonummer")]
        public string Konto
        {
            get { return fKonto; }
            set { SetPropertyValue<string>("Konto", ref fKonto, value); }
        }

        [Size(50)]
        [DisplayName("Kontoinhaber")]
        public string KontoInhaber
        {
            get { return fKontoInhaber; }
            set { SetPropertyValue<string>("KontoInhaber", ref fKontoInhaber, value); }
        }

        [Size(50)]
        [DisplayName("Sitz der Bank")]
        public string Ort
        {
            get { return fOrt; }
            set { SetPropertyValue<string>("Ort", ref fOrt, value); }
        }

        string _IBANKunde;
        [DisplayName("IBAN")]
        public string IBANKunde
        {
            get { return _IBANKunde; }
            set { SetPropertyValue("IBANKunde", ref _IBANKunde, value); }
        }


        string _BICKunde;
        [DisplayName("BIC")]
        public string BICKunde
		{
			get { return _BICKunde; }
			set { SetPropertyValue("BICKunde", ref _BICKunde, value); }
		}
		[DisplayName("Barzahlung")]
		public bool Barzahlung
        {
            get { return fBarzahlung; }
            set { SetPropertyValue<bool>("Barzahlung", ref fBarzahlung, value); }
        }

        [Size(50)]
        [DisplayName("Buchungsvermerk")]
        public string Buchungsvermerk1
        {
            get { return fBuchungsvermerk1; }
            set { SetPropertyValue<string>("Buchungsvermerk1", ref fBuchungsvermerk1, value); }
        }

        [Size(50)]
        [DisplayName("zweiter Buchungsvermerk")]
        public string Buchungsvermerk2
        {
            get { return fBuchungsvermerk2; }
            set { SetPropertyValue<string>("Buchungsvermerk2", ref fBuchungsvermerk2, value); }
        }

        [Size(250)]
        [DisplayName("erweiterter Buchungsvermerk")]
        public string Buchungsvermerk3
        {
            get { return fBuchungsvermerk3; }
            set { SetPropertyValue<string>("Buchungsvermerk3", ref fBuchungsvermerk3, value); }
        }

        /// <summary>
        /// Unlimited size maps to a large text column. Buchungsvermerk1 to Buchungsvermerk3 are
        /// limited to 50, 50 and 250 characters.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("unbegrenzter Buchungsvermerk")]
        public string BuchungsvermerkLong
        {
            get { return _BuchungsvermerkLong; }
            set { SetPropertyValue<string>("BuchungsvermerkLong", ref _BuchungsvermerkLong, value); }
        }

        [DisplayName("Erstelldatum")]
        public DateTime dateCreateCashTermine
        {
            get { return fdateCreate; }
            set { SetPropertyValue<DateTime>("dateCreateCashTermine", ref fdateCreate, value); }
        }

        [DisplayName("Ersteller")]
        public string CreatorCashTermin
        {
            get { return fcreator; }
            set { SetPropertyValue<string>("CreatorCashTermin", ref fcreator, value); }
        }

        [DisplayName("Betrag wurde ausgezahlt")]
        public bool Auszahlung
        {
            get { return fAuszahlung; }
            set { SetPropertyValue<bool>("Auszahlung", ref fAuszahlung, value); }
        }


        [DisplayName("Datum Zahlungseingang")]
        [Indexed]
        public DateTime bezahltAm
        {
            get { return fbezahltAm; }
            set { SetPropertyValue<DateTime>("bezahltAm", ref fbezahltAm, value); }
        }

        [DisplayName("Währung")]
        public string Waehrung
        {
            get { return fWaehrung; }
            set { SetPropertyValue<string>("Waehrung", ref fWaehrung, value); }
        }

        [Size(50)]
        [DisplayName("ESR Code Kurzform")]
        public string ESRCodierZeileKurz
        {
            get { return fESRCodierZeileKurz; }
            set { SetPropertyValue<string>("ESRCodierZeileKurz", ref fESRCodierZeileKurz, value); }
        }

        /// <summary>
        /// The long coding line is limited to 54 characters, while the short form and the account
        /// info are limited to 50.
        /// </summary>
        [Size(54)]
        [DisplayName("ESR Code Langform")]
        public string ESRCodierZeileLang
        {
            get { return esrCodierzeileLang; }
            set { SetPropertyValue<string>("ESRCodierZeileLang", ref esrCodierzeileLang, value); }
        }

        [Size(50)]
        [DisplayName("ESR Kontoinformation")]
        public string ESRKontoInformation
        {
            get { return fESRKontoInformation; }
            set { SetPropertyValue<string>("ESRKontoInformation", ref fESRKontoInformation, value); }
        }


        [DisplayName("Rabatt Brutto")]
        public decimal Rabatt
        {
            get { return fRabatt; }
            set { SetPropertyValue<decimal>("Rabatt", ref fRabatt, value); }
        }

        /// <summary>
        /// Gross minus net, which works out to UmsatzsteuerWertWaehrung, rounded to two decimals
        /// through text.
        /// </summary>
        [DisplayName("Mehrwertsteuer")]
        public decimal VATBetrag
        {
            get
            {
                // For example, CashBetrag 119.1234 and NettoCashBetrag 100.00 give erg 19.1234.
                decimal erg = this.CashBetrag - this.NettoCashBetrag;
                // "F2" formats with the current culture, and Convert.ToDecimal parses with that
                // same culture. The round trip therefore keeps the value, and 19.1234 becomes
                // 19.12.
                string ergS = string.Format("{0:F2}", erg);
                return Convert.ToDecimal(ergS);
            }
        }

        [DisplayName("Rabatt Text")]
        public string RabattText
        {
            get { return fRabattText; }
            set { SetPropertyValue<string>("RabattText", ref fRabattText, value); }
        }
        #endregion

        #region Umsatzsteuer

        /// <summary>
        /// Not stored. It is recomputed on every read by the shared gross/net helper from
        /// OriginalNetto and UmsatzSteuerHauptbetrag, together with the global properties object.
        /// </summary>
        [DisplayName("Brutto Betrag")]
        public decimal BruttoBetrag
        {
            get
            {
                return KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(this.OriginalNetto, this.UmsatzSteuerHauptbetrag, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            }
        }

        public decimal UmsatzsteuerWertWaehrung
        {
            get { return _UmsatzsteuerWertWaehrung; }
            set
            {
                SetPropertyValue("UmsatzsteuerWertWaehrung", ref _UmsatzsteuerWertWaehrung, value);
            }
        }

        [DisplayName("Umsatzsteuer prozentual")]
        public decimal UmsatzSteuerHauptbetrag
        {
            get { return _UmsatzSteuerHauptbetrag; }
            set { SetPropertyValue("UmsatzSteuerHauptbetrag", ref _UmsatzSteuerHauptbetrag, value); }
        }

        public decimal UmsatzSteuerSockelBetrag
        {
            get { return _UmsatzSteuerSockelBetrag; }
            set { SetPropertyValue("UmsatzSteuerSockelBetrag", ref _UmsatzSteuerSockelBetrag, value); }
        }

        [DisplayName("Einmalbetrag Text")]
        public string SockelBetragText
        {
            get { return _SockelBetragText; }
            set { SetPropertyValue("SockelBetragText", ref _SockelBetragText, value); }
        }

        [DisplayName("Einmalbetrag Netto")]
        public decimal SockelBetragNetto
        {
            get { return _SockelBetragNetto; }
            set { SetPropertyValue("SockelBetragNetto", ref _SockelBetragNetto, value); }
        }
        /// <summary>
        /// Computed like BruttoBetrag, but from the one-off net amount and its own VAT value, and
        /// never stored.
        /// </summary>
        [NonPersistent]
        [DisplayName("Einmalbetrag Brutto")]
        public decimal SockeBetragBrutto
        {
            get
            {
                return KursOrganizer.classes.BruttoNetto.getCalculatedBruttoValue(this.SockelBetragNetto, this.UmsatzSteuerSockelBetrag, MITETOR.classes.publicProperties.Instance().PropertiesClass);
            }
        }

        /// <summary>
        /// speichert den anzuzeigenden String für den Brutto-Netto-Betrag für die langform der Rechung von K3
        /// </summary>
        [DisplayName("Rechnungsbetrag Anzeige")]
        [Size(SizeAttribute.Unlimited)]
        public string AnzeigeString
        {
            get { return _AnzeigeString; }
            set { SetPropertyValue("AnzeigeString", ref _AnzeigeString, value); }
        }

        /// <summary>
        /// soll die rabattkartendaten mit den Tabellenwerten speichern
        /// </summary>
        [DisplayName("Rabattkarten Tabelle")]
        [Size(SizeAttribute.Unlimited)]
        public string RabattkartenSpeicher
        {
            get { return _RabattkartenSpeicher; }
            set { SetPropertyValue("RabattkartenSpeicher", ref _RabattkartenSpeicher, value); }
        }
        #endregion

        #region extra Kosten
        [DisplayName("Extrakosten Tabelle")]
        [Size(SizeAttribute.Unlimited)]
        public string ExtraKostenTabelle
        {
            get { return _ExtraKostenTabelle; }
            set { SetPropertyValue("ExtraKostenTabelle", ref _ExtraKostenTabelle, value); }
        }

        /// <summary>
        /// Parses the XML text in ExtraKostenTabelle into a DataTable. Whenever the text is empty,
        /// holds no table, fails to parse or yields no columns, it builds the default table instead
        /// and writes that table's text back to the property.
        /// </summary>
        public DataTable getExtraKostenTabelleFromString()
        {
            // Invariant locale for the default table. A successful parse below replaces this
            // instance with the table read from XML.
            System.Data.DataTable dttExtras = new DataTable() { Locale = System.Globalization.CultureInfo.InvariantCulture };

            DataSet dstExtra = new DataSet();
            try
            {
                // Writing the default back goes through the property setter. On a stored object
                // this records an audit change and leaves the object modified, even though the
                // caller only read.
                if (string.IsNullOrEmpty(this.ExtraKostenTabelle))
                {
                    dttExtras = Helpers.createExtraKostenTabelle(true);
                    this.ExtraKostenTabelle = Helpers.getStringFromTabelle(dttExtras);
                    return dttExtras;
                }
                var xmlToLoad = new StringReader(this.ExtraKostenTabelle);
                // ReadXml infers the schema from the stored text. Only the first table of the
                // resulting DataSet is used.
                dstExtra.ReadXml(xmlToLoad);

                // XML that parses but contains no table falls back to the default and overwrites
                // the stored text.
                if (dstExtra.Tables.Count == 0)
                {
                    dttExtras = Helpers.createExtraKostenTabelle(true);
                    this.ExtraKostenTabelle = Helpers.getStringFromTabelle(dttExtras);
                }
                else
                {
                    dttExtras = dstExtra.Tables[0];
                }
            }
            catch
            {
                // Any read or parse error also replaces the stored text with the default table.
                // The previous content is lost at the next save.
                dttExtras = Helpers.createExtraKostenTabelle(true);
                this.ExtraKostenTabelle = Helpers.getStringFromTabelle(dttExtras);
            }

            // A table without columns is treated like a missing one. This covers XML whose first
            // table has no readable schema.
            if (dttExtras.Columns.Count == 0)
            {
                dttExtras = Helpers.createExtraKostenTabelle(true);
                this.ExtraKostenTabelle = Helpers.getStringFromTabelle(dttExtras);
            }


            return dttExtras;
        }

        #endregion


        #region Mahnwesen und Rüklastschriften
        string _UrsprungsIDMahnung;
        [DisplayName("UrsprungsID Mahnung")]
        public string UrsprungsIDMahnung
        {
            get { return _UrsprungsIDMahnung; }
            set { SetPropertyValue("UrsprungsIDMahnung", ref _UrsprungsIDMahnung, value); }
        }

        bool _ForDeletion;
        [DisplayName("Zur Löschung freigegeben")]
        public bool forDeletion
        {
            get { return _ForDeletion; }
            set { SetPropertyValue("forDeletion", ref _ForDeletion, value); }
        }


        #endregion
        #region Replikation

        string _RepGuid;
        [DisplayName("Guid")]
        [Size(38)]
        [Indexed()]
        public string repGuid
        {
            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }

        bool _Entwertet;
        [DisplayName("Wurde entwertet")]
        public bool entwertet
        {
            get { return _Entwertet; }
            set { SetPropertyValue("entwertet", ref _Entwertet, value); }
        }
        #endregion


        #region Buchhaltung
        #region Buchungskreis
        bool _InBuchhaltungUebertragen = false;
        [DisplayName("Wurde in Buchhaltung übertragen")]
        public bool inBuchhaltungUebertragen
        {
            get { return _InBuchhaltungUebertragen; }
            set { SetPropertyValue("inBuchhaltungUebertragen", ref _InBuchhaltungUebertragen, value); }
        }

        int buchhaltungsstapelNummer = 0;
        [DisplayName("Buchhaltungsstapel Nummer")]
        public int BuchhaltungsstapelNummer
        {
            get { return buchhaltungsstapelNummer; }
            set { SetPropertyValue("BuchhaltungsstapelNummer", ref buchhaltungsstapelNummer, value); }
        }

        int buchhaltungsstapelNummerVProbe;
        public int BuchhaltungsstapelNummerVProbe
        {
            get { return buchhaltungsstapelNummerVProbe; }
            set { SetPropertyValue("BuchhaltungsstapelNummerVProbe", ref buchhaltungsstapelNummerVProbe, value); }
        }
        

        DateTime buchhaltungsstapelDatum;

        [DisplayName("Buchhaltungsstapel Datum")]
        public DateTime BuchhaltungsstapelDatum
        {
            get { return buchhaltungsstapelDatum; }
            set { SetPropertyValue("BuchhaltungsstapelDatum", ref buchhaltungsstapelDatum, value); }
        }

        string user;
        [DisplayName("Buchhaltung User")]
        [Size(100)]
        public string BuchhaltungsUser
        {
            get { return user; }
            set { SetPropertyValue("BuchhaltungsUser", ref user, value); }
        }

        bool _InBuchhaltungUebertragenVerrechnungen = false;
        [DisplayName("Verrechnungen wurden in Buchhaltung übertragen")]
        public bool inBuchhaltungUebertragenVerrechnungen
        {
            get { return _InBuchhaltungUebertragenVerrechnungen; }
            set { SetPropertyValue("inBuchhaltungUebertragenVerrechnungen", ref _InBuchhaltungUebertragenVerrechnungen, value); }
        }
        #endregion
        #region Übermittlung UmsatzsteuerBetrag
        [DisplayName("Tabelle Umsatzsteuerbeträge Details")]
        [Size(SizeAttribute.Unlimited)]
        public string UmsatzsteuerDetailBetraege
        {
            get { return _UmsatzsteuerDetailBetraege; }
            set { SetPropertyValue("UmsatzsteuerDetailBetraege", ref _UmsatzsteuerDetailBetraege, value); }
        }
                
        /// <summary>
        /// Parsing is delegated to the shared helper. Unlike the two table getters here, nothing is
        /// written back.
        /// </summary>
        public System.Data.DataTable getUmsatzsteuerDetailBetraegeFromString()
        {
            return Helpers.getdtUmsatzsteuerFromString(this.UmsatzsteuerDetailBetraege);
        }
        #endregion
        #endregion



        #region anzeigezwecke
        [ExplicitLoading]
        [DisplayName("Veranstalter Adresse")]
        public tblTeilnehmer VeranstalterAdresse
        {
            get { return _VeranstalterAdresse; }
            set { SetPropertyValue<tblTeilnehmer>("VeranstalterAdresse", ref _VeranstalterAdresse, value); }
        }


        /// <summary>
        /// Reads the TNID of the loaded address and gives 0 when no address is set.
        /// </summary>
        [DisplayName("Veranstalter Adress-ID")]
        public int VeranstalterAdresseID
        {
            get
            {
                if (VeranstalterAdresse != null)
                    return VeranstalterAdresse.TNID;
                else return 0;
            }
        }
        [Size(SizeAttribute.Unlimited)]

        public string preisDetailsTarife
        {
            get { return _PreisDetailsTarife; }
            set { SetPropertyValue("preisDetailsTarife", ref _PreisDetailsTarife, value); }
        }
        /// <summary>
        /// Same scheme as getExtraKostenTabelleFromString for the stored price details, with one
        /// exception described in the catch block: a failed parse does not overwrite the text. Its
        /// default table also uses the current locale, not the invariant one.
        /// </summary>
        public DataTable getPreisDetailsFromString()
        {
            System.Data.DataTable dttPreise = new DataTable();

            DataSet dstPreise = new DataSet();
            try
            {
                // Empty text is replaced by the default table, and that table's XML is stored,
                // which counts as a change on a stored object.
                if (string.IsNullOrEmpty(this.preisDetailsTarife))
                {
                    dttPreise = Helpers.createPreisDetails(true);
                    this.preisDetailsTarife = Helpers.getStringFromTabelle(dttPreise);
                    return dttPreise;
                }

                var xmlToLoad = new StringReader(this.preisDetailsTarife);
                dstPreise.ReadXml(xmlToLoad);

                if (dstPreise.Tables.Count == 0)
                {
                    dttPreise = Helpers.createPreisDetails(true);
                    this.preisDetailsTarife = Helpers.getStringFromTabelle(dttPreise);
                }
                else
                {
                    dttPreise = dstPreise.Tables[0];

                    // Columns 1 to 3 are normalized to decimals. A comma is turned into a dot and
                    // the text is parsed invariantly, so "12,50" becomes 12.50. Column 0 is left
                    // as read.
                    foreach (DataRow row in dttPreise.Rows)
                    {
                        row[1] = Convert.ToDecimal(row[1].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                        row[2] = Convert.ToDecimal(row[2].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                        row[3] = Convert.ToDecimal(row[3].ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch
            {
                // The stored text stays as it is: the default table only stands in for what does not read.
                dttPreise = Helpers.createPreisDetails(true);
            }

            // A parsed first table with no columns is replaced by the default, and that default is
            // stored.
            if (dttPreise.Columns.Count == 0)
            {
                dttPreise = Helpers.createPreisDetails(true);
                this.preisDetailsTarife = Helpers.getStringFromTabelle(dttPreise);
            }

            return dttPreise;
        }
        #endregion

        /// <summary>
        /// SetPropertyValue is given the name "GroupForSummary", not this property's name.
        /// OnChanged and the audit therefore record edits under "GroupForSummary".
        /// </summary>
        [DisplayName("Fortlaufende Rechnungsnummer")]
        [Indexed()]
        public int GroupForSummaryInt
        {
            get { return fGroupForSummary; }
            set { SetPropertyValue<int>("GroupForSummary", ref fGroupForSummary, value); }
        }



        [DisplayName("Besteller")]
        [ExplicitLoading]
        public tblTeilnehmer Besteller
        {
            get { return _Besteller; }
            set { SetPropertyValue<tblTeilnehmer>("Besteller", ref _Besteller, value);  }
        }

        #region gutschrift

        [DisplayName("Ist Gutschrift")]
        public bool IsGutschrift
        {
            get { return _IsGutschrift; }
            set { SetPropertyValue("IsGutschrift", ref _IsGutschrift, value); }
        }

        /// <summary>
        /// Sequence number for credit notes, indexed for lookups. It defaults to 0 through
        /// _GroupForGutschrift.
        /// </summary>
        [DisplayName("fortlaufende Gutschriftsnummer")]
        [Indexed()]

        public int GroupForGutschrift
        {
            get { return _GroupForGutschrift; }
            set { SetPropertyValue("GroupForGutschrift", ref _GroupForGutschrift, value); }
        }
        #endregion
        #region Buchhaltung Kasse
        [DisplayName("Wurde in Buchhaltung übertragen")]
        public bool inBuchhaltungUebertragenKasse
        {
            get { return _InBuchhaltungUebertragenKasse; }
            set { SetPropertyValue("inBuchhaltungUebertragenKasse", ref _InBuchhaltungUebertragenKasse, value); }
        }

        bool _PaymentManuallyDocumented;
        [DisplayName("Zahlung manuell dokumentiert")]
        public bool paymentManuallyDocumented
        {
            get { return _PaymentManuallyDocumented; }
            set { SetPropertyValue("paymentManuallyDocumented", ref _PaymentManuallyDocumented, value); }
        }


        /// <summary>
        /// Builds a text from the selected rows of the extra-cost table and caches it in
        /// KursExtras. A non-empty cache is returned as it is, so later table edits show up only
        /// through getGebuchteKursExtrasReload.
        /// </summary>
        [DisplayName("Gebuchte Kursextras")]
        public string getGebuchteKursExtras
        {
            get
            {
                // During XPO loading or saving, only the cache is returned, so no table parsing or
                // write-back happens inside those phases.
                if (this.IsLoading || this.IsSaving) return this.KursExtras;

                if (!string.IsNullOrEmpty(this.KursExtras))
                    return this.KursExtras;

                // This call can write a default table back into ExtraKostenTabelle when the stored
                // text is empty or unreadable.
                System.Data.DataTable tbl = this.getExtraKostenTabelleFromString();
                // A missing Selected column is added with no values. Every row then reads as not
                // selected and the result stays empty.
                if (!tbl.Columns.Contains("Selected"))
                {
                    tbl.Columns.Add("Selected", typeof(bool));
                }
                foreach (DataRow rowE in tbl.Rows)
                {
                    try
                    {
                        // Any cell whose text contains "true", ignoring case, counts as selected.
                        // That covers both bool and string columns.
                        if (rowE["Selected"].ToString().ToLower().Contains("true"))
                        {
                            // Each selected description is appended after " | ", so the text
                            // starts with the separator. For example, rows A and B give " | A |
                            // B".
                            this.KursExtras = string.Format("{0} | {1}", this.KursExtras, rowE["Beschreibung"]);
                        }
                    }
                    catch
                    {
                    }
                }
                return this.KursExtras;
            }
        }

        /// <summary>
        /// Empties the cache first, so the text is rebuilt from the current table on every read
        /// outside loading and saving.
        /// </summary>
        [DisplayName("Gebuchte Kursextras Reload")]
        public string getGebuchteKursExtrasReload
        {
            get
            {
                if (this.IsLoading || this.IsSaving) return this.KursExtras;
                this.KursExtras = string.Empty;

                System.Data.DataTable tbl = this.getExtraKostenTabelleFromString();
                if (!tbl.Columns.Contains("Selected"))
                {
                    tbl.Columns.Add("Selected", typeof(bool));
                }
                foreach (DataRow rowE in tbl.Rows)
                {
                    try
                    {
                        if (rowE["Selected"].ToString().ToLower().Contains("true"))
                        {
                            this.KursExtras = string.Format("{0} | {1}", this.KursExtras, rowE["Beschreibung"]);
                        }
                    }
                    catch
                    {
                    }
                }
                return this.KursExtras;
            }
        }

        /// <summary>
        /// Builds a text from the selected entries of the JSON price list and caches it in
        /// TarifExtras. An empty result is not cached, so it is recomputed on each read.
        /// </summary>
        [DisplayName("Gebuchte Tarifextras")]
        public string getGebuchteTarifExtras
        {
            get
            {
                if (this.IsLoading || this.IsSaving) return this.TarifExtras;

                if (!string.IsNullOrEmpty(this.TarifExtras))
                    return this.TarifExtras;

                // Each call to GetAdditionalPricesPerProduct deserializes the JSON again, so this
                // check and the loop below each parse the text once.
                if (this.GetAdditionalPricesPerProduct().PricesList.Count == 0)
                    return this.TarifExtras;

                foreach (PreisDetailsOnTarifsAndProducts value in this.GetAdditionalPricesPerProduct().PricesList)
                {
                    if (value.Selected)
                        this.TarifExtras = string.Format("{0} | {1}", this.TarifExtras, value.UnitsInItem > 1 ? value.UnitsInItem.ToString() + " * " + value.Description : value.Description);
                }
                return this.TarifExtras;
            }
        }

        /// <summary>
        /// Resets the cache and rebuilds it from the current JSON on each read outside loading and
        /// saving. It skips the empty-list check of the cached variant.
        /// </summary>
        [DisplayName("Gebuchte Tarifextras Reload")]
        public string getGebuchteTarifExtrasReload
        {
            get
            {
                if (this.IsLoading || this.IsSaving) return this.TarifExtras;
                this.TarifExtras = string.Empty;

                foreach (PreisDetailsOnTarifsAndProducts value in this.GetAdditionalPricesPerProduct().PricesList)
                {
                    if (value.Selected) this.TarifExtras = string.Format("{0} | {1}", this.TarifExtras, value.UnitsInItem > 1 ? value.UnitsInItem.ToString() + " * " + value.Description : value.Description);
                }
                return this.TarifExtras;
            }
        }

        #endregion

        int _GutschriftsVorgaenger = 0;
        [DisplayName("Laufende Nummer Gutschriftsvorgänger")]
        public int GutschriftsVorgaenger
        {
            get { return _GutschriftsVorgaenger; }
            set { SetPropertyValue("GutschriftsVorgaenger", ref _GutschriftsVorgaenger, value); }
        }


        string _Zahlart;
        [DisplayName("Zahlungsart")]
        public string Zahlart
        {
            get { return _Zahlart; }
            set { SetPropertyValue("Zahlart", ref _Zahlart, value); }
        }

        /// <summary>
        /// Delayed loading keeps the bytes out of the normal object load, and they are fetched on
        /// first access. Assignments still reach OnChanged's binary branch.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Resttermine Kundenabrechnung")]
        [Delayed(true)]
        public byte[] RestTermineKundenabrechnung
        {
            get {
                return GetDelayedPropertyValue<byte[]>(nameof(RestTermineKundenabrechnung));
            }
            set {
                SetDelayedPropertyValue<byte[]>(nameof(RestTermineKundenabrechnung), value);
            }
        }

        

        /// <summary>
        /// Turns stored bytes back into a CNachberechnungsDaten with BinaryFormatter. Null bytes
        /// give a new empty instance. Deserialization errors are not caught and reach the caller.
        /// </summary>
        public CNachberechnungsDaten getRestTermineKundenabrechnung(byte[] databaseField)
        {
            CNachberechnungsDaten cD;
            if (databaseField != null)
            {
                MemoryStream memory = new MemoryStream(databaseField);
                // Position is already 0 for a freshly created stream, so this only makes the
                // reading start explicit.
                memory.Position = 0;
                bformatter = new BinaryFormatter();
                cD = (CNachberechnungsDaten)bformatter.Deserialize(memory);
                memory.Close();
            }
            else
            {
                cD = new CNachberechnungsDaten();
            }
            return cD;

            
        }

        /// <summary>
        /// Serializes the value with BinaryFormatter into RestTermineKundenabrechnung. Any failure
        /// leaves the property unchanged without notice.
        /// </summary>
        public void setRestTermineKundenabrechnung(CNachberechnungsDaten val)
        {
            try
            {
                MemoryStream memory = new MemoryStream();
                bformatter = new BinaryFormatter();
                bformatter.Serialize(memory, val);
                // GetBuffer returns the stream's whole internal array, which can be longer than
                // the written bytes. Deserialize stops at the end of the object graph, so the
                // reader is not affected.
                byte[] bytearry = memory.GetBuffer();
                memory.Close();
                // Assignment through the delayed property reaches OnChanged. A first assignment
                // over a null value is not audited there.
                this.RestTermineKundenabrechnung = bytearry;
            }
            catch
            {
            }
        }

        /// <summary>
        /// new json based field to store 
        /// </summary>
        string restTermineKundenabrechnungJsonText;
        [Size(SizeAttribute.Unlimited)]
        public string RestTermineKundenabrechnungJsonText
        {
            get => restTermineKundenabrechnungJsonText;
            set => SetPropertyValue(nameof(RestTermineKundenabrechnungJsonText), ref restTermineKundenabrechnungJsonText, value);
        }

        /// <summary>
        /// Stores the object as indented JSON text. On a serialization error the field is set to
        /// null and the message is written to the console.
        /// </summary>
        public void SetRestTermineKundenabrechnungJsonText(CNachberechnungsDaten cnachberechnungsDaten)
        {
            try
            {
                RestTermineKundenabrechnungJsonText = JsonConvert.SerializeObject(cnachberechnungsDaten, Formatting.Indented);
            }
            catch (Exception ex)
            {
                RestTermineKundenabrechnungJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Parses the JSON text each time it is read. Empty text or a parse error both give a new
        /// empty CNachberechnungsDaten, never null.
        /// </summary>
        public CNachberechnungsDaten GetRestTermineKundenabrechnungJsonText
        {
            get
            {
                if(!string.IsNullOrEmpty(RestTermineKundenabrechnungJsonText))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<CNachberechnungsDaten>(RestTermineKundenabrechnungJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                return new CNachberechnungsDaten();
            }
        }

        bool _IsRestAbrechnungProcessed;
        [DisplayName("Wurde Restabrechnung verarbeitet")]
        public bool isRestAbrechnungProcessed
        {
            get { return _IsRestAbrechnungProcessed; }
            set { SetPropertyValue("isRestAbrechnungProcessed", ref _IsRestAbrechnungProcessed, value); }
        }


        decimal _MahngebuerGesamt;
        [DisplayName("Mahngebühr gesamt")]
        public decimal MahngebuerGesamt
        {
            get { return _MahngebuerGesamt; }
            set { SetPropertyValue("MahngebuerGesamt", ref _MahngebuerGesamt, value); }
        }

        bool _RuecklastschriftVerbuchen;
        [DisplayName("Rücklastschrift wurde verbucht")]
        public bool RuecklastschriftVerbuchen
        {
            get { return _RuecklastschriftVerbuchen; }
            set { SetPropertyValue("RuecklastschriftVerbuchen", ref _RuecklastschriftVerbuchen, value); }
        }

        int _UrsprungsrechungsID;
        [DisplayName("Ursprungsrechnungs-ID")]
        public int UrsprungsrechungsID
        {
            get { return _UrsprungsrechungsID; }
            set { SetPropertyValue("UrsprungsrechungsID", ref _UrsprungsrechungsID, value); }
        }


        string _KontonummerBankabgleich;
        /// <summary>
        /// speichert zu einem Buchungsvorgang manuell die aktuell ausgewählte Kontoauswahl
        /// </summary>
        [DisplayName("Kontonummer Bankabgleich")]
        [Size(255)]
        public string KontonummerBankabgleich
        {
            get { return _KontonummerBankabgleich; }
            set { SetPropertyValue("KontonummerBankabgleich", ref _KontonummerBankabgleich, value); }
        }


        string _SEPAUsedEndToEndReference;
        [DisplayName("Ende-zu-Ende-Referenz im SEPA")]
        public string SEPAUsedEndToEndReference
        {
            get
            {
                return _SEPAUsedEndToEndReference;
            }
            set
            {
                SetPropertyValue("SEPAUsedEndToEndReference", ref _SEPAUsedEndToEndReference, value);
            }
        }


        string _SEPAUsedCompanyIBAN;
        [DisplayName("Firmeneigene IBAN")]
        public string SEPAUsedCompanyIBAN
        {
            get
            {
                return _SEPAUsedCompanyIBAN;
            }
            set
            {
                SetPropertyValue("SEPAUsedCompanyIBAN", ref _SEPAUsedCompanyIBAN, value);
            }
        }

        DateTime _CalculatedPaymentDay;
        [DisplayName("Kalkulierter Zahlungstag")]
        public DateTime calculatedPaymentDay
        {
            get
            {
                return _CalculatedPaymentDay;
            }
            set
            {
                SetPropertyValue("calculatedPaymentDay", ref _CalculatedPaymentDay, value);
            }
        }

        bool _IsSEPAProcessed;
        [DisplayName("SEPA Eintrag wurde verarbeitet")]
        public bool isSEPAProcessed
        {
            get { return _IsSEPAProcessed; }
            set { SetPropertyValue("isSEPAProcessed", ref _IsSEPAProcessed, value); }
        }

        /// <summary>
        /// Stored as the enum's underlying integer. COR1 is 0, CORE is 1 and Firmenlastschrift is
        /// 2, so reordering the members changes what existing rows mean.
        /// </summary>
        public enum sepaCore
        {
            COR1,
            CORE,
            Firmenlastschrift
        }

        sepaCore _usedSEPACore;
        [DisplayName("genutzter SEPA Transaktionstyp")]
        public sepaCore usedSEPACore
        {
            get { return _usedSEPACore; }
            set { SetPropertyValue("usedSEPACore", ref _usedSEPACore, value); }
        }

        public enum sepaStateAbbuchung
        {
            first,
            recurrent,
            oneoff, 
            final,
            undefined
        }

        /// <summary>
        /// New records start as undefined rather than the enum's first member, first.
        /// </summary>
        sepaStateAbbuchung _sepaStateAbbuchungsabfolge = sepaStateAbbuchung.undefined;
        [DisplayName("Status der Abbuchungsabfolge")]
        public sepaStateAbbuchung SEPAStateAbbuchungAbfolge
        {
            get { return _sepaStateAbbuchungsabfolge; }
            // The name given to SetPropertyValue starts in lower case and differs from the
            // property's name, so audit entries record "sepaStateAbbuchungAbfolge".
            set { SetPropertyValue("sepaStateAbbuchungAbfolge", ref _sepaStateAbbuchungsabfolge, value); }
        }
        
        bool _IsProcessedJournal;
        [DisplayName("Wurde bereits in Kassenbericht übertragen")]
        public bool isProcessedJournal
        {
            get { return _IsProcessedJournal; }
            set { SetPropertyValue("isProcessedJournal", ref _IsProcessedJournal, value); }
        }

        int _ReportNumber;
        [DisplayName("Kassenbericht Nummer")]
        public int reportNumber
        {
            get { return _ReportNumber; }
            set { SetPropertyValue("reportNumber", ref _ReportNumber, value); }
        }

        byte[] _paymentAmountStatus;
        [DisplayName("Zahlungsbetrag Status")]
        [Size(SizeAttribute.Unlimited)]
        public byte[] paymentAmountStatus
        {
            get { return _paymentAmountStatus; }
            set { SetPropertyValue("paymentAmountStatus", ref _paymentAmountStatus, value); }
        }

        /// <summary>
        /// Deserializes the stored status bytes like getRestTermineKundenabrechnung. Null gives a
        /// new empty list, and errors are not caught here.
        /// </summary>
        public CPaymentAmountStatusList getPaymentAmountStatusList(byte[] databaseField)
        {
            CPaymentAmountStatusList cD;
            if (databaseField != null)
            {
                MemoryStream memory = new MemoryStream(databaseField);
                memory.Position = 0;
                bformatter = new BinaryFormatter();
                // The binder is set before Deserialize, so type resolution for the stored stream
                // goes through StoredDataBinder. setPaymentAmountStatusList serializes without it.
                bformatter.Binder = new StoredDataBinder(typeof(CPaymentAmountStatusList));
                cD = (CPaymentAmountStatusList)bformatter.Deserialize(memory);
                memory.Close();
            }
            else
            {
                cD = new CPaymentAmountStatusList();
            }
            return cD;
        }


        /// <summary>
        /// Deserializes paymentAmountStatus on every read and returns its totalPayedAmount, or 0
        /// when nothing is stored. Unreadable bytes throw to the caller.
        /// </summary>
        [DisplayName("bereits bezahlter Betrag")]
        public decimal getPaymentAmountPaidValue
        {
            get
            {
                decimal retValue;
                retValue = 0;
                if(this.paymentAmountStatus != null)
                {
                    MemoryStream memory = new MemoryStream(this.paymentAmountStatus);
                    memory.Position = 0;
                    bformatter = new BinaryFormatter();
                    bformatter.Binder = new StoredDataBinder(typeof(CPaymentAmountStatusList));
                    CPaymentAmountStatusList cD = (CPaymentAmountStatusList)bformatter.Deserialize(memory);
                    memory.Close();
                    retValue = cD.totalPayedAmount;
                }
                else
                {
                    retValue = 0;
                }
                
                return retValue;
            }
        }


        /// <summary>
        /// Evaluated by XPO, so it can also be used in database criteria and sorting. Records with
        /// a group number keep their amount, and others are negated. For example, 50 with group 0
        /// gives -50.
        /// </summary>
        [PersistentAlias("Iif([GroupForSummaryInt] > 0, [CashBetrag], [CashBetrag] * -1)")]
        [DisplayName("Zahlungsbetrag nach Typ")]
        public decimal getCashBetragPerType
        {
            get { return (decimal)EvaluateAlias("getCashBetragPerType"); }
        }


        /// <summary>
        /// Counterpart of getPaymentAmountStatusList. It writes the BinaryFormatter bytes into
        /// paymentAmountStatus and drops any exception, leaving the old bytes.
        /// </summary>
        public void setPaymentAmountStatusList(CPaymentAmountStatusList val)
        {
            try
            {
                MemoryStream memory = new MemoryStream();
                bformatter = new BinaryFormatter();
                bformatter.Serialize(memory, val);
                byte[] bytearry = memory.GetBuffer();
                memory.Close();

                // This assignment reaches OnChanged's binary branch, which audits it only when the
                // serialized old and new arrays differ.
                this.paymentAmountStatus = bytearry;
            }
            catch
            {
            }
        }

        /// <summary>
        /// new json based field to store 
        /// </summary>
        string paymentAmountStatusJsonText;
        [Size(SizeAttribute.Unlimited)]
        public string PaymentAmountStatusJsonText
        {
            get => paymentAmountStatusJsonText;
            set => SetPropertyValue(nameof(PaymentAmountStatusJsonText), ref paymentAmountStatusJsonText, value);
        }

        /// <summary>
        /// JSON counterpart of the binary status field. A serialization error leaves the text null
        /// and writes the message to the console.
        /// </summary>
        public void SetPaymentAmountStatusJsonText(CPaymentAmountStatusList cpaymentAmountStatusList)
        {
            try
            {
                PaymentAmountStatusJsonText = JsonConvert.SerializeObject(cpaymentAmountStatusList, Formatting.Indented);
            }
            catch (Exception ex)
            {
                PaymentAmountStatusJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Parses the JSON on each read. Empty text or a parse error gives a new empty
        /// CPaymentAmountStatusList.
        /// </summary>
        public CPaymentAmountStatusList GetPaymentAmountStatusJsonText
        {
            get
            {
                if (!string.IsNullOrEmpty(PaymentAmountStatusJsonText))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<CPaymentAmountStatusList>(PaymentAmountStatusJsonText);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                return new CPaymentAmountStatusList();
            }
        }

        /// <summary>
        /// used to set the reference to the entry in tbltarifeteilnehmer indicating the storno of that line item
        /// </summary>
        int _StornoReferenceToTblTarifeTeilnehmerID;
        [DisplayName("Storno Referenz TeilnehmerID")]
        public int StornoReferenceToTblTarifeTeilnehmerID
        {
            get { return _StornoReferenceToTblTarifeTeilnehmerID; }
            set { SetPropertyValue("StornoReferenceToTblTarifeTeilnehmerID", ref _StornoReferenceToTblTarifeTeilnehmerID, value); }
        }

        string _GutschriftsTarifIDs;
        [DisplayName("Gutschriftstarif IDs")]
        [Size(255)]
        public string GutschriftsTarifIDs
        {
            get { return _GutschriftsTarifIDs; }
            set { SetPropertyValue("GutschriftsTarifIDs", ref _GutschriftsTarifIDs, value); }
        }


        bool _IsReceiptCreated;

        /// <summary>
        /// new property to check if the receipt of that payment has been generated within K3
        /// </summary>
        [DisplayName("Wurde Quittung erstellt")]
        public bool isReceiptCreated
        {
            get { return _IsReceiptCreated; }
            set { SetPropertyValue("isReceiptCreated", ref _IsReceiptCreated, value); }
        }

        int _ReceiptDocID;

        [DisplayName("Quittungsdokument ID")]
        public int receiptDocID
        {
            get { return _ReceiptDocID; }
            set { SetPropertyValue("receiptDocID", ref _ReceiptDocID, value); }
        }

        DateTime _LastCreatedReceiptDate;
        [DisplayName("letztes Quittungsdatum")]
        public DateTime lastCreatedReceiptDate
        {
            get { return _LastCreatedReceiptDate; }
            set { SetPropertyValue("lastCreatedReceiptDate", ref _LastCreatedReceiptDate, value); }
        }


        #region lookup fields for seach results
        /// <summary>
        /// Starts the read-only alias lookups. XPO resolves each expression across references, both
        /// when evaluating on the object and inside queries, and a missing reference along the path
        /// gives null unless the expression supplies a fallback.
        /// </summary>
        [ExplicitLoading()]
        [PersistentAlias("[Besteller].[DisplayName]")]
        [DisplayName("Rechnungsempfänger")]
        public string invoiceReceiver
        {
            get { return (string)EvaluateAlias("invoiceReceiver"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[VeranstalterAdresse].[DisplayName]")]
        [DisplayName("Veranstalter")]
        public string companyName
        {
            get { return (string)EvaluateAlias("companyName"); }
        }


        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[Applicant]")]
        [DisplayName("Antragsteller")]
        public tblTeilnehmer Applicant
        {
            get { return (tblTeilnehmer)EvaluateAlias("Applicant"); }
        }

        [PersistentAlias("[ReferenzTeilnehmerTarif].[participantName]")]
        [DisplayName("Teilnehmername")]
        public string participantName
        {
            get { return (string)EvaluateAlias("participantName"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[participantKostenstelle]")]
        [DisplayName("Teilnehmer Kostenstelle")]
        public string participantKostenstelle
        {
            get { return (string)EvaluateAlias("participantKostenstelle"); }
        }


        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[participantID]")]
        [DisplayName("Teilnehmer ID")]
        public int participantID
        {
            get { return Convert.ToInt32(EvaluateAlias("participantID")); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[invoiceReceiverID]")]
        [DisplayName("Rechnungsempfänger ID")]
        public int invoiceReceiverID
        {
            get { return Convert.ToInt32(EvaluateAlias("invoiceReceiverID")); }
        }


        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[tarifDescription]")]
        [DisplayName("Tarif Beschreibung")]
        public string tarifDescription
        {
            get { return (string)EvaluateAlias("tarifDescription"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[DisplayedKursName]")]
        [DisplayName("Angezeigter Kursname")]
        public string DisplayedKursName
        {
            get { return (string)EvaluateAlias("DisplayedKursName"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[Kursnummer]")]
        [DisplayName("Kursnummer")]
        public string Kursnummer
        {
            get { return (string)EvaluateAlias("Kursnummer"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[KursBezeichung]")]
        [DisplayName("Kursbezeichnung")]
        public string KursBezeichung
        {
            get { return (string)EvaluateAlias("KursBezeichung"); }
        }


        [PersistentAlias("[ReferenzTeilnehmerTarif].[GuidIDFromCourse].[CourseGrouping]")]
        public string CourseGrouping
        {
            get { return (string)EvaluateAlias("CourseGrouping"); }
        }


        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[GuidIDFromCourse].[CourseGroupingDetail]")]
        [DisplayName("Detailierte Kursgruppierung")]
        public string CourseGroupingDetailed
        {
            get { return (string)EvaluateAlias("CourseGroupingDetailed"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[GuidIDFromCourse].[CourseCategory]")]
        [DisplayName("Kurskategorie")]
        public string CourseCategory
        {
            get { return (string)EvaluateAlias("CourseCategory"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[GuidIDFromCourse].[courseLocation]")]
        [DisplayName("Veranstaltungsort")]
        public string courseLocation
        {
            get { return (string)EvaluateAlias("courseLocation"); }
        }


        /// <summary>
        /// A null confirmation date maps to a null parameter, so the nullable cast returns null
        /// instead of failing.
        /// </summary>
        [ExplicitLoading()]
        [PersistentAlias("Iif(IsNull([ReferenzTeilnehmerTarif].[contractAndSepaConfirmedDate]),?,[ReferenzTeilnehmerTarif].[contractAndSepaConfirmedDate])")]
        [DisplayName("Vertrags und SEPA bestätigtes Datum")]
        public DateTime? contractAndSepaConfirmedDate
        {
            get { return (DateTime?)EvaluateAlias("contractAndSepaConfirmedDate"); }
        }

        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[SEPAMandatsReference]")]
        [DisplayName("SEPA Mandatsreferenz")]
        public string SEPAMandatsReference
        {
            get { return (string)EvaluateAlias("SEPAMandatsReference"); }
        }


        [PersistentAlias("[ReferenzTeilnehmerTarif].[Anmeldeart]")]
        [DisplayName("Anmeldeart")]
        public string Anmeldeart
        {
            get { return (string)EvaluateAlias("Anmeldeart"); }
        }

        /// <summary>
        /// Without a linked course the expression yields an empty string, so ToString never sees
        /// null in that case.
        /// </summary>
        [ExplicitLoading()]
        [PersistentAlias("Iif(IsNull([ReferenzTeilnehmerTarif].[GuidIDFromCourse]),'', [ReferenzTeilnehmerTarif].[GuidIDFromCourse].[GuidKursID])")]
        [DisplayName("Guid Kurs ID")]
        public string GuidKursID
        {
            get { return EvaluateAlias("GuidKursID").ToString(); }
        }


        [ExplicitLoading()]
        [PersistentAlias("[ReferenzTeilnehmerTarif].[CustomerLanguage]")]
        [DisplayName("Vertragssprache")]
        public languageChoise.languages languageFromContract
        {
            // Converts the stored integer to the enum. A null value converts to 0, the enum's
            // first member.
            get { return (languageChoise.languages)Convert.ToInt32(EvaluateAlias("languageFromContract")); }
        }

        /// <summary>
        /// A booking without a start date falls back to today's date, so the DateTime cast gets a
        /// value.
        /// </summary>
        [ExplicitLoading()]
        [PersistentAlias("iif(IsNull([ReferenzTeilnehmerTarif].[FromDate]),Today(), [ReferenzTeilnehmerTarif].[FromDate])")]
        [DisplayName("Vertragsbeginn")]
        public DateTime ContractStart
        {
            get { return (DateTime)EvaluateAlias("ContractStart"); }
        }

        /// <summary>
        /// Without an end date, the start date is used. When both are null, Convert.ToDateTime
        /// gives DateTime.MinValue.
        /// </summary>
        [PersistentAlias("iif(IsNull([ReferenzTeilnehmerTarif].[ToDate]),[ReferenzTeilnehmerTarif].[FromDate], [ReferenzTeilnehmerTarif].[ToDate])")]
        [DisplayName("Vertragsende")]
        public DateTime ContractEnd
        {
            get { return Convert.ToDateTime(EvaluateAlias("ContractEnd")); }
        }

        [PersistentAlias("iif(IsNull([Besteller].[CompanyGrouping]),'', [Besteller].[CompanyGrouping].[DisplayName])")]
        [DisplayName("Firmengruppe")]
        public string CompanyGroupName
        {
            get { return (string)EvaluateAlias("CompanyGroupName"); }
        }

        /// <summary>
        /// The 0L literal makes the fallback a long. Convert.ToInt32 then turns either branch into
        /// an int.
        /// </summary>
        [PersistentAlias("iif(IsNull([Besteller].[CompanyGrouping]),0L, [Besteller].[CompanyGrouping].[TNID])")]
        [DisplayName("Firmengruppen ID")]
        public int CompanyGroupTNID
        {
            get { return Convert.ToInt32(EvaluateAlias("CompanyGroupTNID")); }
        }



        [PersistentAlias("iif(IsNull([Besteller]),0L, [Besteller].[DebitorenNummer1])")]
        [DisplayName("Re-Empfänger Debitorennummer")]
        public int DebitorenNummer1
        {
            // TryParse on the text form leaves 0 when the value is missing or not an integer.
            get { int.TryParse(Convert.ToString(EvaluateAlias("DebitorenNummer1")), out int nummer); return nummer; }
        }


        /// <summary>
        /// With no Besteller the expression yields 0L, so this property returns the text "0" rather
        /// than an empty string.
        /// </summary>
        [PersistentAlias("iif(IsNull([Besteller]),0L, [Besteller].[getCity])")]
        [DisplayName("Re-Empfänger Stadt")]
        public string cityInvoiceReceiver
        {
            get { return Convert.ToString(EvaluateAlias("cityInvoiceReceiver")); }
        }

        [PersistentAlias("iif(IsNull([Besteller]),0L, [Besteller].[getLongitude])")]
        [DisplayName("Re-Empfänger Longitude")]
        public string Langitude
        {
            // Invariant culture keeps a dot as the decimal separator in the coordinate text.
            // Without a Besteller the result is "0".
            get { return Convert.ToString(EvaluateAlias("Langitude"), CultureInfo.InvariantCulture); }
        }

        [PersistentAlias("iif(IsNull([Besteller]),0L, [Besteller].[getLatitude])")]
        [DisplayName("Re-Empfänger Latitude")]
        public string Latitude
        {
            get { return Convert.ToString(EvaluateAlias("Latitude"), CultureInfo.InvariantCulture); }
        }

        [PersistentAlias("iif(IsNull([Besteller]),0L, [Besteller].[getPLZ])")]
        [DisplayName("Re-Empfänger PLZ")]
        public string postalCodeInvoiceReceiver
        {
            get { return Convert.ToString(EvaluateAlias("postalCodeInvoiceReceiver")); }
        }


        /// <summary>
        /// True whenever the ZUGFeRD text column is not null.
        /// </summary>
        [PersistentAlias("iif(IsNull([ZugFerdInformations]),false, true)")]
        [DisplayName("hat Zugferd Informationen")]
        public bool hasZugferdData
        {
            get { return (bool)EvaluateAlias("hasZugferdData"); }
        }

        #endregion


        #region datentabellen Helfer
        /// <summary>
        /// Turns the stored discount-card table into mapper objects, with column 0 as the name and
        /// column 1 as the value. Rows with an empty or unreadable value are skipped.
        /// </summary>
        [DisplayName("Rabattkarten Tabelle")]
        public List<rabattkartenDataTableMapper> rabattCardClassFromDataTable
        {
            get
            {
                List<rabattkartenDataTableMapper> retKarten = new List<rabattkartenDataTableMapper>();

                // "<DocumentElement />" is how an empty serialized table looks, so both cases
                // return an empty list without parsing.
                if (string.IsNullOrEmpty(RabattkartenSpeicher) || RabattkartenSpeicher.Contains("<DocumentElement />"))
                    return retKarten;
                DataTable dataTable = Helpers.getDataTableFromString(RabattkartenSpeicher);

                // At least one row and two columns are needed, because row[1] is read below.
                if (dataTable.Rows.Count > 0 && dataTable.Columns.Count > 1)
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        try
                        {
                            // Commas are turned into dots before the invariant parse, so "7,5"
                            // gives 7.5.
                            var val = row[1].ToString().Replace(",", ".");
                            if (!string.IsNullOrEmpty(val))
                            {
                                decimal value = Convert.ToDecimal(val, CultureInfo.InvariantCulture);
                                rabattkartenDataTableMapper rap = new rabattkartenDataTableMapper();
                                rap.Rabattkartenname = row[0].ToString();
                                rap.Value = value;
                                retKarten.Add(rap);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                return retKarten;
            }
        }
        #endregion


        /// <summary>
        /// contains the percental value if offer item is splitted up into different parts
        /// </summary>
        [PersistentAlias("Iif(IsNull([ReferenzTeilnehmerTarif].[GuidIDFromCourse]),0, [ReferenzTeilnehmerTarif].[GuidIDFromCourse].[KursIDReftblKursPool].[PercentualTotalAmountValue])")]
        [DisplayName("Teilbetrag in Prozent")]
        public int PercentageForAmountSplittUp
        {
            // Reads the course pool's percentage through the alias. The text form is parsed as a
            // double and truncated toward zero.
            get
            {
                try
                {
                    string value = EvaluateAlias("PercentageForAmountSplittUp").ToString();
                    double conv;
                    // For example, 33.7 gives 33, and text that is not a number gives 0.
                    return double.TryParse(value, out conv) ? (int)conv : 0;
                }
                catch
                {
                    // Any exception, including a null alias result failing at ToString, gives 0.
                    return 0;
                }
            }
        }


        string paymentMethodChoosenByUser;
        [DisplayName("Gewählte Zahlungsmethode")]
        [Size(150)]
        public string PaymentMethodChoosenByUser
        {
            get => paymentMethodChoosenByUser;
            set => SetPropertyValue(nameof(PaymentMethodChoosenByUser), ref paymentMethodChoosenByUser, value);
        }

        string valuesFromInvoicePrinting;
        [DisplayName("Werte aus Rechnungsdruck")]
        [Size(SizeAttribute.Unlimited)]
        public string ValuesFromInvoicePrinting
        {
            get => valuesFromInvoicePrinting;
            // SetPropertyValue is given the lower-case name "valuesFromInvoicePrinting", so
            // OnChanged and the audit record that name.
            set => SetPropertyValue("valuesFromInvoicePrinting", ref valuesFromInvoicePrinting, value);
        }

        /// <summary>
        /// Stores the collection as indented JSON. A serialization error leaves null and writes the
        /// message to the console.
        /// </summary>
        public void SerializeValuesFromInvoicePrinting(InvoiceTotalValuesOnDocumentCollection seriesOfAvailabilityPeriods)
        {
            try
            {
                ValuesFromInvoicePrinting = JsonConvert.SerializeObject(seriesOfAvailabilityPeriods, Formatting.Indented);
            }
            catch (Exception ex)
            {
                ValuesFromInvoicePrinting = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Empty text or a parse error gives a new empty collection rather than null.
        /// </summary>
        public InvoiceTotalValuesOnDocumentCollection getValuesfromInvoicePrintig()
        {
            if (!string.IsNullOrEmpty(ValuesFromInvoicePrinting))
            {
                try
                {
                    return JsonConvert.DeserializeObject<InvoiceTotalValuesOnDocumentCollection>(ValuesFromInvoicePrinting);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            return new InvoiceTotalValuesOnDocumentCollection();
        }

        /// <summary>
        /// Writes the document as indented JSON into ZugFerdInformations, which drives the
        /// hasZugferdData alias. A failure sets the field to null.
        /// </summary>
        public void SerializeValuesFromZugferd(ZUGFeRDDocument zugFerdDocument)
        {
            try
            {
                ZugFerdInformations = JsonConvert.SerializeObject(zugFerdDocument, Formatting.Indented);
            }
            catch (Exception ex)
            {
                ZugFerdInformations = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other JSON getters here, this one returns null when the text is empty or
        /// fails to parse, so callers must check for null.
        /// </summary>
        public ZUGFeRDDocument getZugferdDocument()
        {
            if (!string.IsNullOrEmpty(ZugFerdInformations))
            {
                try
                {
                    return JsonConvert.DeserializeObject<ZUGFeRDDocument>(ZugFerdInformations);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return null;
        }

        string voucherCodeUsedForThatInvoice;

        [DisplayName("genutzter Voucher Code")]
        [Size(200)]
        public string VoucherCodeUsedForThatInvoice
        {
            get => voucherCodeUsedForThatInvoice;
            set => SetPropertyValue(nameof(VoucherCodeUsedForThatInvoice), ref voucherCodeUsedForThatInvoice, value);
        }

        string zugFerdInformations;
        [DisplayName("ZUGFeRD Informationen")]
        [Size(SizeAttribute.Unlimited)]
        public string ZugFerdInformations
        {
            get => zugFerdInformations;
            set => SetPropertyValue(nameof(ZugFerdInformations), ref zugFerdInformations, value);
        }

        string _addidionalPricesPerProduct = string.Empty;

        [DisplayName("Zusätzliche Preise auf Produkte")]
        [Size(SizeAttribute.Unlimited)]
        public string AdditionalPricesPerProduct
        {
            get => _addidionalPricesPerProduct;
            set => SetPropertyValue(nameof(AdditionalPricesPerProduct), ref _addidionalPricesPerProduct, value);
        }

        /// <summary>
        /// Writes the price list as indented JSON. On failure the field is set to an empty string
        /// rather than null, which GetAdditionalPricesPerProduct treats as no data.
        /// </summary>
        public void SerializeAdditionalPricesPerProduct(AdditionalPricesPerProducts pricesList)
        {
            try
            {
                AdditionalPricesPerProduct = JsonConvert.SerializeObject(pricesList, Formatting.Indented);
            }
            catch (Exception ex)
            {
                AdditionalPricesPerProduct = string.Empty;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Deserializes on every call, and empty text or a parse error gives a new empty
        /// AdditionalPricesPerProducts. Both getGebuchteTarifExtras getters depend on this method.
        /// </summary>
        public AdditionalPricesPerProducts GetAdditionalPricesPerProduct()
        {
            if (!string.IsNullOrEmpty(AdditionalPricesPerProduct))
            {
                try
                {
                    return JsonConvert.DeserializeObject<AdditionalPricesPerProducts>(AdditionalPricesPerProduct);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return new AdditionalPricesPerProducts();
        }

        string noteForInvoice;

        [DisplayName("Rechnungsnotiz")]
        [Size(SizeAttribute.Unlimited)]
        public string NoteForInvoice
        {
            get => noteForInvoice;
            set => SetPropertyValue(nameof(NoteForInvoice), ref noteForInvoice, value);
        }
    }
}
