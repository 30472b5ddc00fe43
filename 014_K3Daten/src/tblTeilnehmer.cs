/*
 * Persists one person or organisation record through XPO and adds auditing, replication and
 * derived display values. Setters go through SetPropertyValue, which calls OnChanged; that queues
 * old/new pairs in the shared changes list. OnSaving stamps a replication guid and writes
 * newsletter change rows from that list. OnSaved then turns the list into Audit and
 * ModificationInfo rows and clears it. Many read-only properties are PersistentAlias expressions
 * over the related address, bank, contact-detail and project collections. Structured data sits in
 * BinaryFormatter byte fields and parallel JSON text fields, and Mystify/DeMystify encrypt and
 * restore personal data across the record and its children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using MITETOR;
using MITETOR.classes;
using K3Daten.AvailabilityHandling;
using K3Daten.Data;
using KursOrganizer;
using KursOrganizer.classes;
using Newtonsoft.Json;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
    public class tblTeilnehmer : XPCustomObject
    {
        /// <summary>
        /// Key text handed to Crypto.EncryptStringAES/DecryptStringAES by Mystify, DeMystify and
        /// MoodleLoginURL. It is a public static field, so reassigning it changes the key for every
        /// instance at once, and text encrypted under the previous value can no longer be decrypted
        /// with it.
        /// </summary>
        public static string cryptPWD = "<CRYPT_PASSWORD>";
        /// <summary>
        /// Alternative keys picked by position. The login URL properties index this list with
        /// CryptPasswordLength, so with eleven entries that value must stay within 0 to 10 or the
        /// list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public static List<string> cryptPWDS = new List<string>
        {
            "<CRYPT_PASSWORD>", "<CRYPT_PASSWORD_1>", "<CRYPT_PASSWORD_2>", "<CRYPT_PASSWORD_3>",
            "<CRYPT_PASSWORD_4>", "<CRYPT_PASSWORD_5>", "<CRYPT_PASSWORD_6>", "<CRYPT_PASSWORD_7>",
            "<CRYPT_PASSWORD_8>", "<CRYPT_PASSWORD_9>", "<CRYPT_PASSWORD_10>"
        };

        private bool
            dataNotEditableInWeb;

        private int moodleLoginDocument;

        private bool moodleLoginSent;

        private string parentZusatzIfSet;

        private string parentCityIfSet;

        private string parentNameIfSet;

        private string moodleUserName;

        private string moodlePwd;

        private string moodleLoginURL;

        private string tempDataToStore;

        private string dienstgruppenKlassenInformationen;

        private bool canNotLogin;

        private tblTeilnehmer companyGrouping;

        private string referenceRepGuid;

        private string groupIndexRepGuid;

        private string onlineRightsManagement;

        private string personsAvailabilityPlan;

        private string p3RightsManagement;

        private bool serviceAssociatedAccount;

        private bool moodleAssociatedAccount;

        private bool manageInvoiceReceiverData;

        private int moodleAccountID;

        /// <summary>
        /// Pending property changes since the last audit write. OnChanged appends, OnSaving reads
        /// newsletter entries from it, OnDeleting adds a deletion marker, and UpdateAudit turns
        /// every entry into a ModificationInfo row and then clears the list. It is created in the
        /// constructor, so it exists before any property can change.
        /// </summary>
        private List<Change> changes;

        private languageChoise.languages _CustomerLanguage;

        private string _Titels;

        private byte[] _WebSiteConnectionForDifferentOrganisations;

        private string _BirthName;

        private string _VersicherungGueltigBis;

        private bool _PrivacyConfirmation;

        private string _PrivacyConfirmationText;

        private string _StatusVersicherung;

        private string _Versichertennummer;

        private tblTeilnehmer _KrankenkassenAdresse;

        private bool _IsKrankenkasse;

        private string fAnrede;

        private string _Salutation;

        private DateTime fBirthday;

        private string fBriefAnrede;

        private bool noRole;

        private bool fCourseLeader;

        private bool finternerMitarbeiter;

        private DateTime fErsterKontakt;

        private string fGender;

        private bool fInterested;

        private string fNachname;

        private string fNewsletterEintraege;

        private string fOrganisationName;

        private bool fParticipant;

        private bool fPayer;

        private int fReference;

        private int fparentInOrganisationTNID;

        private string fparentInOrganisationRepGuid;

        private string fRelationToParent;

        private int fGroupIndex;

        private string fGroupText;

        private int fTNID;

        private string fVorname;

        private string fZusatz;

        private string fBuchungskreis;

        private bool fMultiplikator;

        private string fMultiplikatorDescription;

        private string _Qualifikationen;

        private string _QualifikationenZusatz;

        private DateTime fcreateDate;

        private string fcreator;

        private bool fAssistent;

        private string _RepGuid;

        private bool _IsVeranstalter;

        /// <summary>
        /// Cache for ZusatzIDUebersetzung. It is kept only once it is above zero, so a ZusatzID
        /// without digits is parsed again on every read.
        /// </summary>
        private long _zusatz;

        private string _FirmenzusatzText;

        private bool _ImWebAktiv;

        private tblTeilnehmer ansprechpartnerFirma;

        private string fUsername;

        private string snUsername;

        private string fAreaOfActivity;

        private authenticationType _AuthMethod;

        private string fPwd;

        private bool _IsVisibleOnWebSelection;

        /// <summary>
        /// Shared BinaryFormatter slot. Each binary get/set helper assigns a new instance before
        /// use, so no formatter state carries over between calls.
        /// </summary>
        private BinaryFormatter bformatter;

        private byte[] _extendedRelationshipMapping;

        private string extendedRelationshipMappingJsonText;

        private byte[] _CourseUnitCounters;

        private string courseUnitCounterXML;

        private string courseUnitCountersJsonText;

        private byte[] _selectedNaceValues;

        private string selectedNaceValuesJsonText;

        private string _tempguidpwd;

        private byte[] _languages;

        /// <summary>
        /// Cache filled by getLanguages from languagesInformation. It is public and filled only
        /// while null, so writing languagesInformation later leaves this cached object in place
        /// until something sets it back to null.
        /// </summary>
        public ParticipantsLanguages languages;

        private string languagesJsonText;

        private string
            abteilung;

        private tblTeilnehmer parentInOrganisation;

        private string additionalCustomID;

        private bool isMystified;

        private int cryptPasswordLength;

        private string videoLink;

        private bool useVideoLink;

        private string sEPAMandatsReferenz;

        private DateTime sEPAMandatsReferenzCreatedOn;

        private string userHierarchy;

        /// <summary>
        /// Backing caches for the association collections below. Each getter creates its collection
        /// through GetCollection on first access and returns the same instance afterwards.
        /// </summary>
        private XPCollection<tblAdresse> fTeilnehmerAdresse;

        private XPCollection<tblAssociatedCourseTypes> fAssociatedTeilnehmerToCourseTypes;

        private XPCollection<tblKonto> fTeilnehmerBank;

        private XPCollection<tblContactDetails> fTeilnehmerKontaktDetails;

        private XPCollection<tblTarifeTeilnehmer> fTarifeTeilnehmer;

        private XPCollection<tblNMKurseTeilnehmer> fKurseTeilnehmer;

        private XPCollection<centralGeneratedDocumentsBackupStore> fTeilnehmerGeneratedDocumentsBackup;

        private XPCollection<centralGeneratedDocuments> fTeilnehmerGeneratedDocuments;
        private XPCollection<tblDebitorenKreditorenManagement> fDebitorenKreditoren;

        private XPCollection<tblTeilnehmerCommonStorages> fCommonStorages;

        /// <summary>
        /// Writes one Audit row for the given action plus one ModificationInfo row per queued
        /// Change, then clears the queue. Nothing is written while XPO is loading the object, and
        /// an Update with an empty queue returns at once, so saves without property changes leave
        /// no audit trace.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            if (IsLoading) return;
            if (act == Action.Update && changes.Count == 0)
                return;

            // The audited record text joins the persistent class full name with the key in
            // parentheses, e.g. '(42)' for TNID 42. The user column joins the operating-system
            // account name and the application login.
            var a = new Audit(Session);
            a.Action = act;
            a.Date = DateTime.Now;
            a.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
            a.AuditedTableName = ClassInfo.TableName;
            a.AuditedRecordID = Session.GetKeyValue(this).ToString();
            a.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            a.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The audit header is saved only when at least one change is queued; an Insert with an
            // empty queue builds the Audit object without saving it. OnDeleting always queues one
            // entry first, so a deletion always gets its header saved.
            if (changes.Count > 0) a.Save();

            foreach (var c in changes)
            {
                // Scalar properties fill OldValue/NewValue as text and binary properties fill
                // OldBytes/NewBytes; the other pair stays null, as OnChanged left it.
                var m = new ModificationInfo(Session);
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
                // Commits only when the session's runtime type name contains 'unitofwork' in any
                // letter case, so the audit rows go out together with a UnitOfWork. Any exception
                // from the commit is discarded and the method goes on to clear the queue.
                var o = Session.GetType();
                if (o.Name.ToLower().Contains("unitofwork"))
                {
                    var u = (UnitOfWork)Session;
                    u.CommitChanges();
                }
            }
            catch
            {
            }

            // Clearing here keeps the next save from auditing the same changes again. OnSaving has
            // already run by this point, so its newsletter step still saw the full list.
            changes.Clear();
        }

        /// <summary>
        /// Runs after XPO has stored the object. Whether the session still reports the object as
        /// new at this point decides between an Insert and an Update audit entry.
        /// </summary>
        protected override void OnSaved()
        {
            base.OnSaved();
            if (Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }


        protected override void OnSaving()
        {
            // Makes sure a real replication guid exists before the row is written. The constructor
            // fills repGuid with the Guid.Empty text, so a fresh object gets a generated value on
            // its first save; a null or empty value is replaced as well.
            if (string.IsNullOrEmpty(repGuid))
                repGuid = streamHelper.getGuid();

            if (!string.IsNullOrEmpty(repGuid))
                if (Guid.Empty.ToString() == repGuid)
                    repGuid = streamHelper.getGuid();

            // Reports this record to replication under its guid on every save, flagged as new for
            // unsaved objects and as edited otherwise.
            if (Session.IsNewObject(this))
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmer,
                    replikationsStatus.repStatus.neu, repGuid, Session);
            else
                streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmer,
                    replikationsStatus.repStatus.bearbeitet, repGuid, Session);


            // neu: jetzt wird die tblNewsletterChanges gefüllt
            if (globaleWerte.Instance().SuperMailerIsActive)
            {
                // Picks the queued NewsletterEintraege changes whose old and new text differ. Each
                // one becomes its own tblNewsletterChanges row, so two edits between saves produce
                // two rows, in queue order.
                var newsLetterHasChanged = changes
                    .Where(x => !string.IsNullOrEmpty(x.PropertyName) && x.PropertyName == "NewsletterEintraege" &&
                                x.PrevValue != x.Value).ToList();
                if (newsLetterHasChanged != null && newsLetterHasChanged.Count > 0)
                    // hier wird bei jede Änderung im Newsletter-Eintrag ein Datensatz gefüllt
                    foreach (var cg in newsLetterHasChanged)
                    {
                        var tblNewsChange = new tblNewsletterChanges(Session);
                        tblNewsChange.ReferenzRepGuidTeilnehmer = repGuid;
                        tblNewsChange.Finished = false;
                        // A non-blank new value is stored as a subscription carrying that value; a
                        // blank value is stored as an unsubscription with empty text. Every row
                        // starts with Finished set to false.
                        if (!string.IsNullOrWhiteSpace(cg.Value))
                        {
                            tblNewsChange.Subscribed = true;
                            tblNewsChange.NewsletterValue = cg.Value;
                        }
                        else
                        {
                            tblNewsChange.Subscribed = false;
                            tblNewsChange.NewsletterValue = string.Empty;
                        }

                        tblNewsChange.Save();
                    }
            }


            // base.OnSaving runs last, after repGuid, the replication entry and the newsletter
            // rows are in place.
            base.OnSaving();
        }

        /// <summary>
        /// Reports the deletion to replication, then queues a single change naming the key
        /// property, with the key value as old text and '&lt;DELETED&gt;' as new text. The Delete
        /// audit is written right here through UpdateAudit.
        /// </summary>
        protected override void OnDeleting()
        {
            streamHelper.setReplikationsEintraege(replikationsStatus.propClass.tblTeilnehmer,
                replikationsStatus.repStatus.geloescht, repGuid, Session);
            base.OnDeleting();

            Change c = default(Change);
            c.PropertyName = ClassInfo.KeyProperty.Name;
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";
            changes.Add(c);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Element-by-element comparison of two arrays through StructuralEqualityComparer; two
        /// arrays with the same length and bytes compare equal.
        /// </summary>
        private static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
        }

        /// <summary>
        /// Turns each reported property change into a queued Change entry. Optimistic-lock updates
        /// are ignored, and nothing is queued while the object is still new, so values set before
        /// the first save are not audited.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            if (propertyName.Contains("OptimisticLock"))
                return;

            base.OnChanged(propertyName, oldValue, newValue);
            if (Session.IsNewObject(this))
                return;

            // Properties holding binary or blob-like data are recognised by a substring of their
            // name and stored as serialized bytes instead of text. Because Contains is used, any
            // property whose name merely includes 'languages' or 'Passbild' also takes this
            // branch.
            if (propertyName.Contains("languagesInformation") ||
                propertyName.Contains("webSiteConnectionForDifferentOrganisations") ||
                propertyName.Contains("SelectedNaceValues") ||
                propertyName.Contains("CourseUnitCounters") ||
                propertyName.Contains("extendedRelationshipMapping") ||
                propertyName.Contains("PassbildByte") ||
                propertyName.Contains("Passbild") ||
                propertyName.Contains("Languages") ||
                propertyName.Contains("languages") ||
                propertyName.Contains("RestTermineKundenabrechnung") ||
                propertyName.Contains("languages"))
            {
                // For these properties, an assignment onto a null old value is not queued at all.
                if (oldValue == null)
                    return;

                var oArray = ObjectToByteArray(oldValue);
                var nArray = ObjectToByteArray(newValue);

                // For every name except the image and RestTermineKundenabrechnung ones, a byte
                // comparison drops assignments that change nothing.
                if (!(propertyName.Contains("Passbild") || propertyName.Contains("PassbildByte") ||
                      propertyName.Contains("RestTermineKundenabrechnung")))
                {
                    if (propertyName.Contains("extendedRelationshipMapping"))
                    {
                        var mapping = getExtendedRelationships(extendedRelationshipMapping);
                    }

                    if (oArray != null)
                        try
                        {
                            // Counts positions of the old array whose byte differs from the new
                            // array at the same index. Zero differences means no entry is queued.
                            // A new array shorter than the old one throws inside the lambda, which
                            // also ends without an entry. Example: old bytes 1,2 against new bytes
                            // 1,2,3 give zero differences, so nothing is queued.
                            var differences = oArray.Where((x, i) => x != nArray[i]).Count();
                            if (differences == 0)
                                return;
                        }
                        catch
                        {
                            return;
                        }
                }


                // Changes reported under the name RestTermineKundenabrechnung are never queued, in
                // either branch.
                if (propertyName != "RestTermineKundenabrechnung")
                    changes.Add(new Change
                    {
                        PropertyName = propertyName,
                        OldByte = oldValue == null ? null : ObjectToByteArray(oldValue),
                        NewByte = newValue == null ? null : ObjectToByteArray(newValue)
                    });
            }
            else
            {
                // Scalar properties are queued as ToString text, with '<NULL>' standing in for
                // null on either side. OnSaving compares exactly these text values when it looks
                // for newsletter changes.
                if (propertyName != "RestTermineKundenabrechnung")
                    changes.Add(new Change
                    {
                        PropertyName = propertyName,
                        PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString(),
                        Value = newValue == null ? "<NULL>" : newValue.ToString()
                    });
            }
        }

        /// <summary>
        /// Serializes any object with BinaryFormatter into a new array. It returns null for null
        /// input and whenever the formatter throws, for example for a type that is not
        /// serializable, so callers see missing bytes rather than an exception.
        /// </summary>
        private byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            try
            {
                var bf = new BinaryFormatter();
                using (var ms = new MemoryStream())
                {
                    ms.Position = 0;
                    bf.Serialize(ms, obj);
                    return ms.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }

       
        /// <summary>
        /// Looks a member up by name in XPO's class metadata on every access and gets or sets its
        /// value on this object.
        /// </summary>
        public object this[string propertyName]
        {
            get => ClassInfo.GetMember(propertyName).GetValue(this);
            set => ClassInfo.GetMember(propertyName).SetValue(this, value);
        }

        /// <summary>
        /// Trainer page link carrying TNID, repGuid and DisplayName as query values. The IIS
        /// routing setting gives a root-relative path starting with '/'; any other setting gives an
        /// application-relative path starting with '~/'. The values are inserted as they are,
        /// without URL encoding.
        /// </summary>
        [NonPersistent]
        public string url
        {
            get
            {
                if (publicProperties.Instance().PropertiesClass.routingSettings ==
                    KursOrganizer.CProperties.routingMethods.forIIS)
                    return string.Format("/Trainer.aspx?TNID={0}&TNrepGuid={1}&trname={2}", TNID, repGuid, DisplayName);
                return string.Format("~/Trainer.aspx?TNID={0}&TNrepGuid={1}&trname={2}", TNID, repGuid, DisplayName);
            }
        }

        /// <summary>
        /// Same link as url, but the non-IIS form is a plain relative path without '~/'.
        /// </summary>
        [NonPersistent]
        public string urlHref
        {
            get
            {
                if (publicProperties.Instance().PropertiesClass.routingSettings ==
                    KursOrganizer.CProperties.routingMethods.forIIS)
                    return string.Format("/Trainer.aspx?TNID={0}&TNrepGuid={1}&trname={2}", TNID, repGuid, DisplayName);
                return string.Format("Trainer.aspx?TNID={0}&TNrepGuid={1}&trname={2}", TNID, repGuid, DisplayName);
            }
        }

        /// <summary>
        /// Display name of the linked insurance record, or an empty string when no insurance record
        /// is linked.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([KrankenkassenAdresse]), '', [KrankenkassenAdresse].[DisplayName])")]
        [DisplayName("Anschrift der Versicherung")]
        public string InsuranceName => (string)EvaluateAlias("InsuranceName");

        /// <summary>
        /// A person reads 'Nachname, [Titels ]Vorname' and an organisation reads its organisation
        /// name. Example: Nachname A, Titels Dr. and Vorname B give 'A, Dr. B'; without Titels the
        /// result is 'A, B'. The getter then removes every '|' and '/', so ToString and both url
        /// properties never carry those characters from the name.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([OrganisationName]), [Nachname] + ', ' + iif(IsNullOrEmpty([Titels]), '', [Titels] + ' ') + [Vorname], [OrganisationName])")]
        [DisplayName("Nachname, Vorname")]
        public string DisplayName
        {
            get
            {
                var toReturn = (string)EvaluateAlias("DisplayName");
                toReturn = toReturn.Replace("|", "");
                toReturn = toReturn.Replace("/", "");
                return toReturn;
            }
        }


        /// <summary>
        /// Titels followed by Nachname, e.g. 'Dr. A', or Nachname alone when there is no title;
        /// organisations show their name. No '|' or '/' stripping is done here.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([OrganisationName]), iif(IsNullOrEmpty([Titels]), '', [Titels] + ' ') + [Nachname]   , [OrganisationName])")]
        [DisplayName("Nachname mit nachgestellten Titeln")]
        public string DisplayNameNachnameFullTitels => (string)EvaluateAlias("DisplayNameNachnameFullTitels");

        /// <summary>
        /// A person reads 'Nachname[, TitelsBehindTheName ]Titels Vorname'. Example: A with
        /// trailing title MSc, Titels Dr. and Vorname B gives 'A, MSc Dr. B'. Without trailing
        /// titles it is 'A Dr. B', and with no titles at all the spaces on both sides of the empty
        /// Titels give 'A  B' with two spaces. The getter strips '|' and '/' like DisplayName.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([OrganisationName]), [Nachname] + Iif(IsNullOrEmpty([TitelsBehindTheName]),' ', ', ') + [TitelsBehindTheName] + Iif(IsNullOrEmpty([TitelsBehindTheName]),'', ' ') + [Titels] + ' ' + [Vorname] , [OrganisationName])")]
        [DisplayName("Nachname, Vorname, Titel")]
        public string DisplayNameFullTitels
        {
            get
            {
                var toReturn = (string)EvaluateAlias("DisplayNameFullTitels");
                toReturn = toReturn.Replace("|", "");
                toReturn = toReturn.Replace("/", "");
                return toReturn;
            }
        }

        /// <summary>
        /// Same layout as DisplayNameFullTitels, but the surname is upper-cased, e.g. 'ABC, MSc Dr.
        /// B' for Nachname 'Abc'. No '|' or '/' stripping is applied.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([OrganisationName]), Upper([Nachname]) + Iif(IsNullOrEmpty([TitelsBehindTheName]),' ', ', ') + [TitelsBehindTheName] + Iif(IsNullOrEmpty([TitelsBehindTheName]),'', ' ') + [Titels] + ' ' + [Vorname] , [OrganisationName])")]
        [DisplayName("Nachname groß, Vorname, Titel")]
        public string DisplayNameFullTitelsUpperFirstName => (string)EvaluateAlias("DisplayNameFullTitelsUpperFirstName");


        /// <summary>
        /// Given-name-first layout '[Titels ]Vorname Nachname[, TitelsBehindTheName]', e.g. 'Dr. B
        /// A, MSc'; organisations show their name.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([OrganisationName]), [Titels] + Iif(IsNullOrEmpty([Titels]),'', ' ') + [Vorname] + ' ' + [Nachname] + Iif(IsNullOrEmpty([TitelsBehindTheName]),'', ', ') + [TitelsBehindTheName] , [OrganisationName])")]
        [DisplayName("Vorname, Nachname, Titel")]
        public string DisplayNameFullTitelsReverse =>
            (string)EvaluateAlias("DisplayNameFullTitelsReverse");

        /// <summary>
        /// Same as DisplayNameFullTitelsReverse with the surname upper-cased.
        /// </summary>
        [PersistentAlias(
            "Iif (IsNullOrEmpty([OrganisationName]), [Titels] + Iif(IsNullOrEmpty([Titels]),'', ' ') + [Vorname] + ' ' + UPPER([Nachname]) + Iif(IsNullOrEmpty([TitelsBehindTheName]),'', ', ') + [TitelsBehindTheName] , [OrganisationName])")]
        [DisplayName("Vorname, Nachname groß, Titel")]
        public string DisplayNameFullTitelsReverseUpperSurename =>
            (string)EvaluateAlias("DisplayNameFullTitelsReverseUpperSurename");

        /// <summary>
        /// Smallest Debitorennummer1 across all linked debtor/creditor rows, or an empty string
        /// when there are none. DebitorenNummer2 is minimised separately, so with several rows the
        /// two numbers can come from different rows.
        /// </summary>
        [PersistentAlias(
            "Iif([DebitorenKreditoren].Count() > 0, DebitorenKreditoren[].Min(Debitorennummer1),'')")]
        public string DebitorenNummer1 => (string)EvaluateAlias("DebitorenNummer1");

        [PersistentAlias(
            "Iif([DebitorenKreditoren].Count() > 0, DebitorenKreditoren[].Min(Debitorennummer2),'')")]
        public string DebitorenNummer2 => (string)EvaluateAlias("DebitorenNummer2");

        /// <summary>
        /// Smallest mandate reference across all bank rows, or empty. IBAN below is minimised
        /// independently, so with two accounts the reference and the IBAN shown need not belong to
        /// the same account.
        /// </summary>
        [PersistentAlias(
            "Iif([TeilnehmerBank].Count() > 0, TeilnehmerBank[].Min(SEPAMandatsReferenz),'')")]
        [DisplayName("SEPA Mandatsreferenz")]
        public string SEPAMandatsReferenz => (string)EvaluateAlias("SEPAMandatsReferenz");

        [PersistentAlias(
            "Iif([TeilnehmerBank].Count() > 0, TeilnehmerBank[].Min(IBANCode),'')")]
        public string IBAN => (string)EvaluateAlias("IBAN");

        /// <summary>
        /// Counts all linked participant projects; ProjectActiveCount counts only those with
        /// ClosedProject false.
        /// </summary>
        [PersistentAlias("[AttachedTeilnehmerProjects].Count()")]
        [DisplayName("Projektanzahl")]
        public int ProjectCount => (int)EvaluateAlias("ProjectCount");

        [PersistentAlias("AttachedTeilnehmerProjects[ClosedProject = false].Count()")]
        [DisplayName("aktive Projektanzahl")]
        public int ProjectActiveCount => (int)EvaluateAlias("ProjectActiveCount");

        /// <summary>
        /// Computed in code rather than by alias: the organisation name when it is non-empty,
        /// otherwise 'Vorname Nachname'. While the object is loading or saving it returns an empty
        /// string, and if reading throws, the object is reloaded from its session and an empty
        /// string is returned.
        /// </summary>
        [DisplayName("Vorname, Nachname")]
        public string DisplayNameReverse
        {
            get
            {
                try
                {
                    if (!IsLoading && !IsSaving)
                    {
                        if (fOrganisationName != null)
                        {
                            if (fOrganisationName.ToString().Length > 0)
                                return fOrganisationName;
                            return Vorname + " " + Nachname;
                        }

                        return Vorname + " " + Nachname;
                    }

                    return string.Empty;
                }
                catch
                {
                    Session.Reload(this);
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Age in whole years as text: the days since Birthday divided by 365 with integer
        /// division. Leap days make the value turn over early; 25 years span about 9131 days, but
        /// 9125 days already give 25, about six days before the birthday. While loading or saving
        /// the text 'k.A.' is returned instead.
        /// </summary>
        [DisplayName("aktuelles Alter")]
        public string AktuellesAlter
        {
            get
            {
                if (!IsLoading & !IsSaving)
                    return ((DateTime.Today - fBirthday).Days / 365).ToString();

                return "k.A.";
            }
        }

        /// <summary>
        /// Yields 'Dr. ' when Anrede contains 'Dr' anywhere, since the LIKE pattern has wildcards
        /// on both sides; otherwise an empty string.
        /// </summary>
        [PersistentAlias("iif([Anrede] like '%Dr%','Dr. ','')")]
        [DisplayName("Doktortitel")]
        public string DrTitel => (string)EvaluateAlias("DrTitel");

        [DisplayName("Titel")]
        public string Titels
        {
            get => _Titels;
            set => SetPropertyValue("Titels", ref _Titels, value);
        }

        // da sind die nachergestellten Tietel
        [Size(100)]
        [DisplayName("nachgestellte Titel")]
        public string TitelsBehindTheName
        {
            get => _TitelsBehindTheName;
            set => SetPropertyValue("TitelsBehindTheName", ref _TitelsBehindTheName, value);
        }

        private string _TitelsBehindTheName;

        /// <summary>
        /// Never returns null: an unset value reads as an empty string.
        /// </summary>
        [DisplayName("Anrede")]
        [Size(25)]
        [Persistent("Anrede")]
        public string Anrede
        {
            get => fAnrede ?? "";
            set => SetPropertyValue("Anrede", ref fAnrede, value);
        }
        /// <summary>
        /// Second name for Anrede. The alias points at the same value and the setter forwards to
        /// Anrede, so both always read the same text.
        /// </summary>
        [PersistentAlias("Anrede")]
        public string Salutation
        {
            get => Anrede;
            set => Anrede = value;
        }

        [DisplayName("Geburtsdatum")]
        public DateTime Birthday
        {
            get => fBirthday;
            set => SetPropertyValue("Birthday", ref fBirthday, value);
        }

        [Size(255)]
        [DisplayName("Briefanrede")]
        public string BriefAnrede
        {
            get => fBriefAnrede;
            set => SetPropertyValue("BriefAnrede", ref fBriefAnrede, value);
        }

        [DisplayName("Keine Rolle")]
        public bool NoRole
        {
            get => noRole;
            set => SetPropertyValue("NoRole", ref noRole, value);
        }

        [DisplayName("Ist Kursleiter")]
        public bool CourseLeader
        {
            get => fCourseLeader;
            set => SetPropertyValue("CourseLeader", ref fCourseLeader, value);
        }

        [DisplayName("Ist interner Mitarbeiter")]
        public bool internerMitarbeiter
        {
            get => finternerMitarbeiter;
            set => SetPropertyValue("internerMitarbeiter", ref finternerMitarbeiter, value);
        }

        [DisplayName("Erster Kontakt")]
        public DateTime ErsterKontakt
        {
            get => fErsterKontakt;
            set => SetPropertyValue("ErsterKontakt", ref fErsterKontakt, value);
        }

        [Size(50)]
        [DisplayName("Geschlecht")]
        public string Gender
        {
            get => fGender;
            set => SetPropertyValue("Gender", ref fGender, value);
        }

        [DisplayName("Ist Interessent")]
        public bool Interested
        {
            get => fInterested;
            set => SetPropertyValue("Interested", ref fInterested, value);
        }

        [DisplayName("Nachname")]
        [Size(80)]
        public string Nachname
        {
            get => fNachname;
            set => SetPropertyValue("Nachname", ref fNachname, value);
        }

        /// <summary>
        /// With multi-language support on, the text for the default chosen language comes from
        /// getLanguages when an entry exists and is non-empty; the stored column is the fallback.
        /// Languages are matched by comparing the enum ToString text.
        /// </summary>
        [Size(-1)]
        [Delayed]
        [DisplayName("Sonstige Notizen")]
        public string NotizSonstiges
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                        c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                    if (ParticipantsLanguageItem == null ||
                        string.IsNullOrEmpty(ParticipantsLanguageItem.NotizSonstiges))
                    {
                        return GetDelayedPropertyValue<string>("NotizSonstiges");
                    }

                    return ParticipantsLanguageItem.NotizSonstiges;
                }

                return GetDelayedPropertyValue<string>("NotizSonstiges");
            }
            // The column is written directly when multi-language support is off or original values
            // are being loaded. Otherwise a value is written only while the object is saving and
            // only when the language entry has no text of its own; at any other time the
            // assignment is ignored.
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetDelayedPropertyValue("NotizSonstiges", value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                            c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                        if (ParticipantsLanguageItem == null ||
                            string.IsNullOrEmpty(ParticipantsLanguageItem.NotizSonstiges))
                            SetDelayedPropertyValue("NotizSonstiges", value);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same language lookup and write rules as NotizSonstiges, applied to the
        /// NotizExtension column.
        /// </summary>
        [Size(-1)]
        [Delayed]
        [DisplayName("erweiterte Notiz")]
        public string NotizExtension
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                        c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                    if (ParticipantsLanguageItem == null || string.IsNullOrEmpty(ParticipantsLanguageItem.NotizExtension))
                    {
                        return GetDelayedPropertyValue<string>("NotizExtension");
                    }

                    return ParticipantsLanguageItem.NotizExtension;
                }

                return GetDelayedPropertyValue<string>("NotizExtension");
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetDelayedPropertyValue("NotizExtension", value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                            c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                        if (ParticipantsLanguageItem == null ||
                            string.IsNullOrEmpty(ParticipantsLanguageItem.NotizExtension))
                            SetDelayedPropertyValue("NotizExtension", value);
                    }
                }
            }
        }

        /// <summary>
        /// OnSaving compares the old and new text of this field; each real change produces a
        /// tblNewsletterChanges row when the SuperMailer option is active.
        /// </summary>
        [Size(-1)]
        [DisplayName("Newsletter Einträge")]
        public string NewsletterEintraege
        {
            get => fNewsletterEintraege;
            set => SetPropertyValue("NewsletterEintraege", ref fNewsletterEintraege, value);
        }

        /// <summary>
        /// Stored through ImageValueConverter and, being delayed, loaded only on first access.
        /// </summary>
        [DisplayName("Bild")]
        [ValueConverter(typeof(ImageValueConverter))]
        [Delayed]
        public System.Drawing.Image Passbild
        {
            get => GetDelayedPropertyValue<System.Drawing.Image>("Passbild");
            set => SetDelayedPropertyValue("Passbild", value);
        }

        /// <summary>
        /// Byte form of the image, produced by streamHelper on every read; null when there is no
        /// image. Reading it loads the delayed Passbild.
        /// </summary>
        [NonPersistent]
        [DisplayName("Passbild als ByteArray")]
        public byte[] PassbildByte
        {
            get
            {
                if (Passbild != null)
                    return streamHelper.imageToByteArray(Passbild);
                return null;
            }
        }

        [NonPersistent]
        [DisplayName("Passbild als PNG ByteArray")]
        public byte[] PassbildBytePng
        {
            get
            {
                if (Passbild != null)
                    return streamHelper.imageToPngByteArray(Passbild);
                return null;
            }
        }

        [Size(200)]
        [DisplayName("Organisationsname")]
        public string OrganisationName
        {
            get => fOrganisationName;
            set => SetPropertyValue("OrganisationName", ref fOrganisationName, value);
        }

        [DisplayName("Ist Teilnehmer")]
        public bool Participant
        {
            get => fParticipant;
            set => SetPropertyValue("Participant", ref fParticipant, value);
        }

        [DisplayName("Ist Zahlender")]
        public bool Payer
        {
            get => fPayer;
            set => SetPropertyValue("Payer", ref fPayer, value);
        }

        [DisplayName("Referenz")]
        public int Reference
        {
            get => fReference;
            set => SetPropertyValue("Reference", ref fReference, value);
        }

        /// <summary>
        /// Derived from ParentInOrganisation on every read and cached in the field. The setter
        /// writes only the field, without change notification, so a value set while no parent is
        /// linked still reads back as 0.
        /// </summary>
        [DisplayName("TNID des Vorgesetzten")]
        public int parentInOrganisationTNID
        {
            get
            {
                if (ParentInOrganisation != null)
                {
                    fparentInOrganisationTNID = ParentInOrganisation.TNID;
                    return fparentInOrganisationTNID;
                }

                return 0;
            }
            set => fparentInOrganisationTNID = value;
        }

        /// <summary>
        /// Same scheme as parentInOrganisationTNID, reading the superior's repGuid, or null when no
        /// superior is linked.
        /// </summary>
        [DisplayName("Guid des Vorgesetzten")]
        public string parentInOrganisationRepGuid
        {
            get
            {
                if (ParentInOrganisation != null)
                {
                    fparentInOrganisationRepGuid = ParentInOrganisation.repGuid;
                    return fparentInOrganisationRepGuid;
                }

                return null;
            }
            set => fparentInOrganisationRepGuid = value;
        }

        [Size(100)]
        [DisplayName("Beziehung")]
        public string RelationToParent
        {
            get => fRelationToParent;
            set => SetPropertyValue("RelationToParent", ref fRelationToParent, value);
        }

        [DisplayName("Gruppierungsmarker")]
        public int GroupIndex
        {
            get => fGroupIndex;
            set => SetPropertyValue("GroupIndex", ref fGroupIndex, value);
        }



        [DisplayName("TNID")]
        [Key(true)]
        public int TNID
        {
            get => fTNID;
            set => SetPropertyValue("TNID", ref fTNID, value);
        }

        [DisplayName("Vorname")]
        [Size(80)]
        public string Vorname
        {
            get => fVorname;
            set => SetPropertyValue("Vorname", ref fVorname, value);
        }

        [DisplayName("Kundennummer")]
        [Size(50)]
        public string ZusatzID
        {
            get => fZusatz;
            set => SetPropertyValue("ZusatzID", ref fZusatz, value);
        }

        [Size(50)]
        public string Buchungskreis
        {
            get => fBuchungskreis;
            set => SetPropertyValue("Buchungskreis", ref fBuchungskreis, value);
        }

        [DisplayName("Nutzt Multiplikatorbeschreibung")]
        public bool Multiplikator
        {
            get => fMultiplikator;
            set => SetPropertyValue("Multiplikator", ref fMultiplikator, value);
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("zusätzliche Charakteristika")]
        public string MultiplikatorBeschreibung
        {
            get => fMultiplikatorDescription;
            set => SetPropertyValue("MultiplikatorBeschreibung", ref fMultiplikatorDescription, value);
        }


        /// <summary>
        /// Same language lookup and write rules as NotizSonstiges, but backed by the plain field
        /// _Qualifikationen instead of a delayed column.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Qualifikationen")]
        public string Qualifikationen
        {
            get
            {

                if (languageChoise.useMultiLanguageSupport)
                {
                    var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                        c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                    if (ParticipantsLanguageItem == null || string.IsNullOrEmpty(ParticipantsLanguageItem.Qualifikationen))
                    {
                        return _Qualifikationen;
                    }

                    return ParticipantsLanguageItem.Qualifikationen;
                }

                return _Qualifikationen;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue("Qualifikationen", ref _Qualifikationen, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                            c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                        if (ParticipantsLanguageItem == null ||
                            string.IsNullOrEmpty(ParticipantsLanguageItem.Qualifikationen))
                            SetPropertyValue("Qualifikationen", ref _Qualifikationen, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same language lookup and write rules as Qualifikationen, backed by
        /// _QualifikationenZusatz.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Qualifikationszusatz")]
        public string QualifikationenZusatz
        {
            get
            {
                if (languageChoise.useMultiLanguageSupport)
                {
                    var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                        c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                    if (ParticipantsLanguageItem == null ||
                        string.IsNullOrEmpty(ParticipantsLanguageItem.QualifikationenZusatz))
                    {
                        return _QualifikationenZusatz;
                    }

                    return ParticipantsLanguageItem.QualifikationenZusatz;
                }

                return _QualifikationenZusatz;
            }
            set
            {
                if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
                    SetPropertyValue("QualifikationenZusatz", ref _QualifikationenZusatz, value);
                else
                {
                    if (languageChoise.useMultiLanguageSupport && IsSaving)
                    {
                        var ParticipantsLanguageItem = getLanguages.data.Where(c =>
                            c.language.ToString() == languageChoise.ChoosenLanguageDefault.ToString()).FirstOrDefault();
                        if (ParticipantsLanguageItem == null ||
                            string.IsNullOrEmpty(ParticipantsLanguageItem.QualifikationenZusatz))
                            SetPropertyValue("QualifikationenZusatz", ref _QualifikationenZusatz, value);
                    }
                }
            }
        }

        [DisplayName("Erstelldatum")]
        public DateTime createDate
        {
            get => fcreateDate;
            set => SetPropertyValue("createDate", ref fcreateDate, value);
        }

        [DisplayName("Ersteller")]
        public string Creator
        {
            get => fcreator;
            set => SetPropertyValue("Creator", ref fcreator, value);
        }

        [DisplayName("Ist Assistent")]
        public bool Assistent
        {
            get => fAssistent;
            set => SetPropertyValue("Assistent", ref fAssistent, value);
        }

        /// <summary>
        /// Formats Birthday as a short date string, replaces the year text with the current year
        /// and parses the result. Replace hits every occurrence of the year text, so for an unset
        /// Birthday, whose year text is '1', every '1' in the string changes. Any parse failure,
        /// such as a 29th of February in a year without that day, yields DateTime.MinValue, as does
        /// loading or saving.
        /// </summary>
        [DisplayName("Geburtstag in diesem Jahr")]
        public DateTime birthdayThisYear
        {
            get
            {
                if (!IsLoading & !IsSaving)
                {
                    var dtOriginalDate = Birthday;
                    var strOriginalDate = Birthday.ToShortDateString();
                    var originalYear = dtOriginalDate.Year.ToString();
                    var replaceYear = DateTime.Today.Year.ToString();
                    var ModifiedDate = strOriginalDate.Replace(originalYear, replaceYear);
                    DateTime thisYearsBirthday;
                    DateTime.TryParse(ModifiedDate, out thisYearsBirthday);
                    return thisYearsBirthday;
                }

                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Replication identifier of up to 38 characters, indexed for lookups. The constructor
        /// starts it at the Guid.Empty text, and OnSaving replaces that with a generated value.
        /// </summary>
        [DisplayName("Unique ID")]
        [Size(38)]
        [Indexed]
        public string repGuid
        {
            get => _RepGuid;
            set => SetPropertyValue("repGuid", ref _RepGuid, value);
        }

        [DisplayName("Ist Veranstalter")]
        public bool isVeranstalter
        {
            get => _IsVeranstalter;
            set => SetPropertyValue("isVeranstalter", ref _IsVeranstalter, value);
        }

        /// <summary>
        /// Numeric form of ZusatzID built from its digits only: 'K-00123' gives '00123' and then
        /// 123. A positive result is cached in _zusatz and returned on later reads even after
        /// ZusatzID changes. More than 19 digits make Convert.ToInt64 throw OverflowException.
        /// While loading or saving, with no cached value, it returns 0.
        /// </summary>
        [NonPersistent]
        public long ZusatzIDUebersetzung
        {
            get
            {
                if (_zusatz > 0)
                    return _zusatz;
                if (!IsLoading && !IsSaving && ZusatzID != null && ZusatzID.Length > 0)
                {
                    var Zahl = string.Empty;
                    Zahl = Regex.Replace(ZusatzID, "[^0-9]", "");
                    if (Zahl.Length > 0)
                        _zusatz = Convert.ToInt64(Zahl);
                    else
                        _zusatz = 0;
                    return _zusatz;
                }

                return 0;
            }
        }

        /// <summary>
        /// Lets the criteria engine convert ZusatzID to a long, with 0 for null; any exception
        /// during evaluation or the cast also yields 0.
        /// </summary>
        [PersistentAlias("iif(isNull([ZusatzID]),0,ToLong([ZusatzID]))")]
        [DisplayName("Kundennummer")]
        public long CustomerNumber
        {
            get
            {
                try
                {
                    return (long)EvaluateAlias("CustomerNumber");
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The alias is true for an empty organisation name and the getter negates it, so the
        /// property is true exactly when OrganisationName is set.
        /// </summary>
        [DisplayName("Ist Firmeneintrag")]
        [PersistentAlias("isNull([OrganisationName]) OR [OrganisationName] = ''")]
        public bool isFirmenEintrag
        {
            get
            {
                var bValue = false;
                bValue = (bool)EvaluateAlias("isFirmenEintrag");
                return !bValue;
            }
        }

        [Size(256)]
        [DisplayName("Zusatzzeile Firmenname")]
        public string FirmenzusatzText
        {
            get => _FirmenzusatzText;
            set => SetPropertyValue("FirmenzusatzText", ref _FirmenzusatzText, value);
        }

        [Size(-1)]
        [DisplayName("Temp")]
        public string TempDataToStore
        {
            get => tempDataToStore;
            set => SetPropertyValue("TempDataToStore", ref tempDataToStore, value);
        }


        [DisplayName("Ist im Web aktiv")]
        public bool imWebAktiv
        {
            get => _ImWebAktiv;
            set => SetPropertyValue("imWebAktiv", ref _ImWebAktiv, value);
        }

        /// <summary>
        /// Change notifications for this property use the name 'ansprechpartnerFirma', so audit
        /// entries carry that lower-case spelling.
        /// </summary>
        [DisplayName("Anprechpartner in der Firma")]
        public tblTeilnehmer AnsprechpartnerFirma
        {
            get => ansprechpartnerFirma;
            set => SetPropertyValue("ansprechpartnerFirma", ref ansprechpartnerFirma, value);
        }

        [DisplayName("Ist Krankenkasse")]
        public bool isKrankenkasse
        {
            get => _IsKrankenkasse;
            set => SetPropertyValue("isKrankenkasse", ref _IsKrankenkasse, value);
        }

        [DisplayName("Referenz auf Krankenkasse")]
        public tblTeilnehmer KrankenkassenAdresse
        {
            get => _KrankenkassenAdresse;
            set => SetPropertyValue("KrankenkassenAdresse", ref _KrankenkassenAdresse, value);
        }

        [DisplayName("Versichertennummer")]
        public string Versichertennummer
        {
            get => _Versichertennummer;
            set => SetPropertyValue("Versichertennummer", ref _Versichertennummer, value);
        }

        [DisplayName("Status der Versicherung")]
        public string StatusVersicherung
        {
            get => _StatusVersicherung;
            set => SetPropertyValue("StatusVersicherung", ref _StatusVersicherung, value);
        }

        [DisplayName("Versicherung gültig bis")]
        public string VersicherungGueltigBis
        {
            get => _VersicherungGueltigBis;
            set => SetPropertyValue("VersicherungGueltigBis", ref _VersicherungGueltigBis, value);
        }

        [DisplayName("Datenschutzbestätigungstext")]
        public string PrivacyConfirmationText
        {
            get => _PrivacyConfirmationText;
            set => SetPropertyValue("PrivacyConfirmationText", ref _PrivacyConfirmationText, value);
        }

        [DisplayName("Datenschutzerklärung wurde bestätigt")]
        public bool PrivacyConfirmation
        {
            get => _PrivacyConfirmation;
            set => SetPropertyValue("PrivacyConfirmation", ref _PrivacyConfirmation, value);
        }

        /// <summary>
        /// The association name pairs this collection with the matching reference on
        /// tblTarifeTeilnehmer. Mystify and DeMystify walk the booked cash dates of every entry.
        /// </summary>
        [Association("TarifeTeilnehmer", typeof(tblTarifeTeilnehmer))]
        [DisplayName("Referenz zu Verträgen des Teilnehmers")]
        public XPCollection<tblTarifeTeilnehmer> TarifeTeilnehmer
        {
            get
            {
                if (fTarifeTeilnehmer == null)
                    fTarifeTeilnehmer = GetCollection<tblTarifeTeilnehmer>(
                        "TarifeTeilnehmer");
                return fTarifeTeilnehmer;
            }
        }

        /// <summary>
        /// All the address aliases further down (city, postcode, street, coordinates) aggregate
        /// over this collection.
        /// </summary>
        [Association("TeilnehmerAdresse", typeof(tblAdresse))]
        [DisplayName("Adresse des Teilnehmers")]
        [ExplicitLoading]
        public XPCollection<tblAdresse> TeilnehmerAdresse
        {
            get
            {
                if (fTeilnehmerAdresse == null)
                    fTeilnehmerAdresse = GetCollection<tblAdresse>("TeilnehmerAdresse");
                return fTeilnehmerAdresse;
            }
        }
        [Association("AssociatedTeilnehmerToCourseTypes",typeof(tblAssociatedCourseTypes))]
        [DisplayName("Verknüpfte Kurstypen")]
        public XPCollection<tblAssociatedCourseTypes> AssociatedTeilnehmerToCourseTypes
        {
            get
            {
                if (fAssociatedTeilnehmerToCourseTypes == null)
                    fAssociatedTeilnehmerToCourseTypes =
                        GetCollection<tblAssociatedCourseTypes>("AssociatedTeilnehmerToCourseTypes");
                return fAssociatedTeilnehmerToCourseTypes;
            }
        }
        /// <summary>
        /// Source of the SEPAMandatsReferenz and IBAN aliases; Mystify and DeMystify process every
        /// row.
        /// </summary>
        [Association("TeilnehmerBank", typeof(tblKonto))]
        [DisplayName("Referenz zu Bankverbindung")]
        public XPCollection<tblKonto> TeilnehmerBank
        {
            get
            {
                if (fTeilnehmerBank == null)
                    fTeilnehmerBank = GetCollection<tblKonto>("TeilnehmerBank");
                return fTeilnehmerBank;
            }
        }

        /// <summary>
        /// Holds method-name/content pairs; every contact getter below filters it by methodName.
        /// </summary>
        [Association("TeilnehmerKontaktDetails", typeof(tblContactDetails))]
        [DisplayName("Konkaktdetails")]
        public XPCollection<tblContactDetails> TeilnehmerKontaktDetails
        {
            get
            {
                if (fTeilnehmerKontaktDetails == null)
                    fTeilnehmerKontaktDetails =
                        GetCollection<tblContactDetails>("TeilnehmerKontaktDetails");

                return fTeilnehmerKontaktDetails;
            }
        }

        [Association("TeilnehmerGeneratedDocumentsBackup", typeof(centralGeneratedDocumentsBackupStore))]
        [DisplayName("Dokumente Backup")]
        public XPCollection<centralGeneratedDocumentsBackupStore> TeilnehmerGeneratedDocumentsBackup
        {
            get
            {
                if (fTeilnehmerGeneratedDocumentsBackup == null)
                    fTeilnehmerGeneratedDocumentsBackup =
                        GetCollection<centralGeneratedDocumentsBackupStore>("TeilnehmerGeneratedDocumentsBackup");
                return fTeilnehmerGeneratedDocumentsBackup;
            }
        }

        [Association("TeilnehmerGeneratedDocuments", typeof(centralGeneratedDocuments))]
        [DisplayName("Dokumente")]
        public XPCollection<centralGeneratedDocuments> TeilnehmerGeneratedDocuments
        {
            get
            {
                if (fTeilnehmerGeneratedDocuments == null)
                    fTeilnehmerGeneratedDocuments =
                        GetCollection<centralGeneratedDocuments>("TeilnehmerGeneratedDocuments");
                return fTeilnehmerGeneratedDocuments;
            }
        }

        /// <summary>
        /// Source of the DebitorenNummer1 and DebitorenNummer2 aliases.
        /// </summary>
        [Association("DebitorenKreditoren", typeof(tblDebitorenKreditorenManagement))]
        [DisplayName("Debitoren Kreditoren")]
        public XPCollection<tblDebitorenKreditorenManagement> DebitorenKreditoren
        {
            get
            {
                if (fDebitorenKreditoren == null)
                    fDebitorenKreditoren =
                        GetCollection<tblDebitorenKreditorenManagement>("DebitorenKreditoren");
                return fDebitorenKreditoren;
            }
        }

        [Association("CommonStorages", typeof(tblTeilnehmerCommonStorages))]
        [DisplayName("Referenz zu Umfragedokumenten")]
        public XPCollection<tblTeilnehmerCommonStorages> CommonStorages
        {
            get
            {
                if (fCommonStorages == null)
                    fCommonStorages = GetCollection<tblTeilnehmerCommonStorages>("CommonStorages");

                return fCommonStorages;
            }
        }

        [Association("KursTermineDesTeilnehmers", typeof(tblNMKurseTeilnehmer))]
        [DisplayName("Kurstermine des Teilnehmers")]
        public XPCollection<tblNMKurseTeilnehmer> KursTermineDesTeilnehmers
        {
            get
            {
                if (fKurseTeilnehmer == null)
                   fKurseTeilnehmer = GetCollection<tblNMKurseTeilnehmer>("KursTermineDesTeilnehmers");

                return fKurseTeilnehmer;
            }
        }

        /// <summary>
        /// Unlike the collections above, these getters call GetCollection on every access without a
        /// local cache field.
        /// </summary>
        [Association("AttachedUsers", typeof(AttachedMembersToProject))]
        [DisplayName("Referenz zu Projekten")]
        public XPCollection<AttachedMembersToProject> AttachedUsers
        {
            get => GetCollection<AttachedMembersToProject>("AttachedUsers");
        }

        [Association("AttachedUsersDetails", typeof(AttachedMembersToProjectDetails))]
        [DisplayName("Referenz zu Projektdetails")]
        public XPCollection<AttachedMembersToProjectDetails> AttachedUsersDetails
        {
            get => GetCollection<AttachedMembersToProjectDetails>("AttachedUsersDetails");
        }

        [Association("ToDosEMailAssignedTo")]
        [DisplayName("EMails")]
        public XPCollection<tblEMails> ToDoAssignedEmailsTo
        {
            get => GetCollection<tblEMails>("ToDoAssignedEmailsTo");
        }


        [Association("AttachedWorkersToProject")]
        [DisplayName("Assoz Projects")]
        public XPCollection<Projects> AttachedWorkersProjects
        {
            get => GetCollection<Projects>("AttachedWorkersProjects");
        }

        [Association("AttachedTeilnehmerProject")]
        [DisplayName("Assoz Projects For Participants")]
        public XPCollection<Projects> AttachedTeilnehmerProjects
        {
            get => GetCollection<Projects>("AttachedTeilnehmerProjects");
        }

        [Association("CentralAttachedDocument")]
        [DisplayName("Dokumente")]
        public XPCollection<centralGeneratedDocuments> CentralAttachedDocuments
        {
            get => GetCollection<centralGeneratedDocuments>("CentralAttachedDocuments");
        }



        [Association("AttachedWorkersToProjectDetail")]
        [DisplayName("Assoz Projects Details")]
        public XPCollection<ProjectBaseTemplate> AttachedWorkersDetails
        {
            get => GetCollection<ProjectBaseTemplate>("AttachedWorkersDetails");
        }

        /// <summary>
        /// Web login name. Mystify encrypts it for persons; DeMystify decrypts only the names,
        /// OrganisationName and the child rows.
        /// </summary>
        [Size(300)]
        [DisplayName("Web Login Username")]
        public string UserName
        {
            get => fUsername;
            set => SetPropertyValue("UserName", ref fUsername, value);
        }

        [Size(200)]
        [DisplayName("Moodle Username")]
        public string MoodleUserName
        {
            get => moodleUserName;
            set => SetPropertyValue("MoodleUserName", ref moodleUserName, value);
        }

        [Size(300)]
        [DisplayName("Social Network Login Username or Guid from AD")]
        public string SNUsername
        {
            get => snUsername;
            set => SetPropertyValue("SNUsername", ref snUsername, value);
        }

        /// <summary>
        /// True when the method is OnlyParticpantTable with both UserName and Pwd filled, or LDAP
        /// with SNUsername filled. Every other method reports false, whatever credentials are
        /// stored.
        /// </summary>
        [DisplayName("Login wurde erstellt")]
        public bool LoginCreated
        {
            get
            {
                if ((AuthMethod == authenticationType.OnlyParticpantTable &&
                     !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Pwd)) ||
                    (AuthMethod == authenticationType.LDAP &&
                     !string.IsNullOrEmpty(SNUsername)))
                    return true;
                return false;
            }
        }

        [Size(500)]
        [DisplayName("Tätigkeitsbereich")]
        public string AreaOfActivity
        {
            get => fAreaOfActivity;
            set => SetPropertyValue("AreaOfActivity", ref fAreaOfActivity, value);
        }

        [DisplayName("Authentifizierungsmethode")]
        public authenticationType AuthMethod
        {
            get => _AuthMethod;
            set => SetPropertyValue("AuthMethod", ref _AuthMethod, value);
        }

        [DisplayName("Kein Login möglich")]
        public bool CanNotLogin
        {
            get => canNotLogin;
            set => SetPropertyValue("CanNotLogin", ref canNotLogin, value);
        }

        /// <summary>
        /// XPO stores enum members by their numeric value, so reordering or inserting members
        /// changes the meaning of AuthMethod values already in the database.
        /// </summary>
        public enum authenticationType
        {
            [LocalizedEnumDescription("FaceBook")]
            FaceBook,
            [LocalizedEnumDescription("Twitter")]
            Twitter,
            [LocalizedEnumDescription("Google")]
            Google,
            [LocalizedEnumDescription("Only Particpant Table")]
            OnlyParticpantTable,
            [LocalizedEnumDescription("Legal Name")]
            LegalName,
            [LocalizedEnumDescription("Participant And Email Table")]
            ParticipantAndEmailTable,
            [LocalizedEnumDescription("Admin Login")]
            AdminLogn,
            [LocalizedEnumDescription("Courseleader Login")]
            CourseleaderLogin,
            [LocalizedEnumDescription("LDAP")]
            LDAP,
            [LocalizedEnumDescription("AAI")]
            AAI,
            [LocalizedEnumDescription("From DB")]
            FromDB
        }

        /// <summary>
        /// May hold plain or AES-encrypted text; the login URL properties test which form it is
        /// before use.
        /// </summary>
        [Size(500)]
        [DisplayName("Passwort")]
        public string Pwd
        {
            get => fPwd;
            set => SetPropertyValue("Pwd", ref fPwd, value);
        }

        [Size(200)]
        [DisplayName("Moodle PWD")]
        public string MoodlePwd
        {
            get => moodlePwd;
            set => SetPropertyValue("MoodlePwd", ref moodlePwd, value);
        }

        [DisplayName("Ist sichtbar im Web")]
        public bool isVisibleOnWebSelection
        {
            get => _IsVisibleOnWebSelection;
            set => SetPropertyValue("isVisibleOnWebSelection", ref _IsVisibleOnWebSelection, value);
        }

        /// <summary>
        /// BinaryFormatter bytes of an extendedRelationsList, written by setExtendedRelationsships
        /// and read through getExtendedRelationships.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("erweitere Beziehungen Mapping")]
        public byte[] extendedRelationshipMapping
        {
            get => _extendedRelationshipMapping;
            set => SetPropertyValue("RestTermineKundenabrechnung", ref _extendedRelationshipMapping, value);
        }

        /// <summary>
        /// Deserializes the given bytes into an extendedRelationsList, or returns an empty list for
        /// null. Bytes that do not hold such a list make Deserialize throw to the caller.
        /// </summary>
        [DisplayName("erweiterte Beziehungen")]
        public extendedRelationsList getExtendedRelationships(byte[] databaseField)
        {
            extendedRelationsList returnthisList;
            if (databaseField != null)
            {
                var x = new MemoryStream(databaseField);
                x.Position = 0;
                bformatter = new BinaryFormatter();
                returnthisList = (extendedRelationsList)bformatter.Deserialize(x);
                x.Close();
            }
            else
            {
                returnthisList = new extendedRelationsList();
            }

            return returnthisList;
        }

        /// <summary>
        /// Serializes the list into extendedRelationshipMapping. A null list leaves the field
        /// unchanged, and serialization errors are caught, which also leaves it unchanged.
        /// </summary>
        public void setExtendedRelationsships(extendedRelationsList val)
        {
            try
            {
                if (val != null)
                {
                    var x = new MemoryStream();
                    bformatter = new BinaryFormatter();
                    bformatter.Serialize(x, val);
                    var s = x.GetBuffer();
                    x.Close();
                    extendedRelationshipMapping = s;
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        [Size(SizeAttribute.Unlimited)]
        public string ExtendedRelationshipMappingJsonText
        {
            get => extendedRelationshipMappingJsonText;
            set => SetPropertyValue("ExtendedRelationshipMappingJsonText", ref extendedRelationshipMappingJsonText,
                value);
        }

        /// <summary>
        /// JSON alternative to the binary mapping, stored indented, or null when serialization
        /// fails. Nothing in this class copies between the binary field and the JSON field.
        /// </summary>
        public void SetExtendedRelationshipMappingJsonText(extendedRelationsList extendedRelationsList)
        {
            try
            {
                ExtendedRelationshipMappingJsonText =
                    JsonConvert.SerializeObject(extendedRelationsList, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // Handle the serialization error
                ExtendedRelationshipMappingJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads the JSON mapping back; an empty text or a parse error gives a new empty list.
        /// </summary>
        public extendedRelationsList GetExtendedRelationshipMappingJsonText
        {
            get
            {
                if (!string.IsNullOrEmpty(ExtendedRelationshipMappingJsonText))
                    try
                    {
                        extendedRelationsList extendedRelationsList =
                            JsonConvert.DeserializeObject<extendedRelationsList>(ExtendedRelationshipMappingJsonText);
                        return extendedRelationsList;
                    }
                    catch (Exception ex)
                    {
                        // Handle the deserialization error
                        Console.WriteLine(ex.Message);
                    }

                return new extendedRelationsList();
            }
        }

        /// <summary>
        /// BinaryFormatter bytes of a CourseUnitCounter. OnChanged queues its changes as bytes, and
        /// only when the serialized bytes differ.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Serialisierte Punkte für Kurse")]
        public byte[] CourseUnitCounters
        {
            get => _CourseUnitCounters;
            set => SetPropertyValue("CourseUnitCounters", ref _CourseUnitCounters, value);
        }

        /// <summary>
        /// Deserializes CourseUnitCounters, or returns a new CourseUnitCounter when nothing is
        /// stored; invalid bytes throw.
        /// </summary>
        public CourseUnitCounter getCourseUnitCounters()
        {
            CourseUnitCounter returnthisList;
            if (CourseUnitCounters != null)
            {
                var x = new MemoryStream(CourseUnitCounters);
                x.Position = 0;
                bformatter = new BinaryFormatter();
                returnthisList = (CourseUnitCounter)bformatter.Deserialize(x);
                x.Close();
            }
            else
            {
                returnthisList = new CourseUnitCounter();
            }

            return returnthisList;
        }

        [PersistentAlias("1")]
        [DisplayName("Kurseinheitenzähler als XML")]
        public string CourseUnitCounterXML
        {
            get
            {
                var serializer = new XmlSerializer(typeof(CourseUnitCounter));
                var tempclass = getCourseUnitCounters();
                var serializedXML = "";


                return serializedXML;
            }
        }

        /// <summary>
        /// Replaces CourseUnitCounters with freshly serialized bytes. Exceptions are swallowed,
        /// leaving the old bytes in place.
        /// </summary>
        public void setCourseUnitCounters(CourseUnitCounter val)
        {
            try
            {
                var x = new MemoryStream();
                bformatter = new BinaryFormatter();
                bformatter.Serialize(x, val);
                var s = x.GetBuffer();
                x.Close();
                CourseUnitCounters = s;
            }
            catch (Exception ex)
            {
                var debug = 0;
            }
        }

        [Size(SizeAttribute.Unlimited)]
        public string CourseUnitCountersJsonText
        {
            get => courseUnitCountersJsonText;
            set => SetPropertyValue("CourseUnitCountersJsonText", ref courseUnitCountersJsonText, value);
        }

        /// <summary>
        /// Same JSON scheme as the relationship mapping: indented text, or null when serialization
        /// fails.
        /// </summary>
        public void SetCourseUnitCountersJsonText(CourseUnitCounter courseUnitCounter)
        {
            try
            {
                CourseUnitCountersJsonText = JsonConvert.SerializeObject(courseUnitCounter, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // Handle the serialization error
                CourseUnitCountersJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// An empty text or a parse error yields a new CourseUnitCounter.
        /// </summary>
        public CourseUnitCounter GetCourseUnitCountersJsonText
        {
            get
            {
                if (!string.IsNullOrEmpty(CourseUnitCountersJsonText))
                    try
                    {
                        var CourseUnitCounter =
                            JsonConvert.DeserializeObject<CourseUnitCounter>(CourseUnitCountersJsonText);
                        return CourseUnitCounter;
                    }
                    catch (Exception ex)
                    {
                        // Handle the deserialization error
                        Console.WriteLine(ex.Message);
                    }

                return new CourseUnitCounter();
            }
        }

        /// <summary>
        /// BinaryFormatter bytes of a naceList, read and written by the two methods below.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Nace Feld")]
        public byte[] SelectedNaceValues
        {
            get => _selectedNaceValues;
            set => SetPropertyValue("SelectedNaceValues", ref _selectedNaceValues, value);
        }

        /// <summary>
        /// Deserializes SelectedNaceValues, or returns a new naceList when nothing is stored;
        /// invalid bytes throw.
        /// </summary>
        public naceList getSelectedNaceValues()
        {
            naceList returnthisList;
            if (SelectedNaceValues != null)
            {
                var x = new MemoryStream(SelectedNaceValues);
                x.Position = 0;
                bformatter = new BinaryFormatter();
                returnthisList = (naceList)bformatter.Deserialize(x);
                x.Close();
            }
            else
            {
                returnthisList = new naceList();
            }

            return returnthisList;
        }

        /// <summary>
        /// Any serialization error is swallowed and the stored bytes stay as they were.
        /// </summary>
        public void setSelectedNaceValues(naceList val)
        {
            try
            {
                var x = new MemoryStream();
                bformatter = new BinaryFormatter();
                bformatter.Serialize(x, val);
                var s = x.GetBuffer();
                x.Close();
                SelectedNaceValues = s;
            }
            catch
            {
            }
        }

        [Size(SizeAttribute.Unlimited)]
        public string SelectedNaceValuesJsonText
        {
            get => selectedNaceValuesJsonText;
            set => SetPropertyValue("SelectedNaceValuesJsonText", ref selectedNaceValuesJsonText, value);
        }

        /// <summary>
        /// Same JSON scheme as the other JSON text fields: indented, or null on failure.
        /// </summary>
        public void SetNaceValuesJson(naceList naceList)
        {
            try
            {
                SelectedNaceValuesJsonText =
                    JsonConvert.SerializeObject(naceList, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // Handle the serialization error
                SelectedNaceValuesJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// An empty text or a parse error yields a new naceList.
        /// </summary>
        public naceList GetNaceValuesJson
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedNaceValuesJsonText))
                    try
                    {
                        var tempList =
                            JsonConvert.DeserializeObject<naceList>(SelectedNaceValuesJsonText);
                        return tempList;
                    }
                    catch (Exception ex)
                    {
                        // Handle the deserialization error
                        Console.WriteLine(ex.Message);
                    }

                return new naceList();
            }
        }


        /// <summary>
        /// Takes the address with the smallest AutoIDAdr and returns its Ort; the outer Min only
        /// collapses that one-row set to a value.
        /// </summary>
        [PersistentAlias(
            "TeilnehmerAdresse[AutoIDAdr = ^.TeilnehmerAdresse[].Min(AutoIDAdr)].Min(Ort)")]
        [DisplayName("Ort")]
        public string getCity => (string)EvaluateAlias("getCity");

        /// <summary>
        /// Smallest country code across all addresses, not tied to the address that getCity uses.
        /// </summary>
        [PersistentAlias("TeilnehmerAdresse[].Min(Landeskennzeichen)")]
        [DisplayName("Landeskennzeichen")]
        public string getCountryCode => (string)EvaluateAlias("getCountryCode");

        /// <summary>
        /// Postcode of the lowest-id address, returned only when it parses as an int. '12345' stays
        /// as it is, while an empty value or one with letters or a space yields '0'.
        /// </summary>
        [PersistentAlias(
            "TeilnehmerAdresse[AutoIDAdr = ^.TeilnehmerAdresse[].Min(AutoIDAdr)].Min(PLZ)")]
        [DisplayName("Postleitzahl")]
        public string getPLZ
        {
            get
            {
                var strPLZ = (string)EvaluateAlias("getPLZ");
                if (string.IsNullOrEmpty(strPLZ))
                    return "0";

                var myInt = 0;
                var isNumerical = int.TryParse(strPLZ, out myInt);
                if (isNumerical)
                    return strPLZ;
                return "0";
            }
        }

        /// <summary>
        /// Minimum street and minimum house number are taken separately over all addresses, so with
        /// several addresses the two parts can come from different rows.
        /// </summary>
        [PersistentAlias(
            "TeilnehmerAdresse[].Min(Strasse) + ' ' + TeilnehmerAdresse[].Min(Hausnummer) ")]
        [DisplayName("Straße")]
        public string getStreet => (string)EvaluateAlias("getStreet");

        [PersistentAlias("TeilnehmerAdresse[].Min(Strasse)")]
        [DisplayName("Straßennamen")]
        public string getStreetName => (string)EvaluateAlias("getStreetName");

        /// <summary>
        /// getHausnummer and getHausnumber evaluate the same expression on the lowest-id address.
        /// </summary>
        [PersistentAlias(
            "TeilnehmerAdresse[AutoIDAdr = ^.TeilnehmerAdresse[].Min(AutoIDAdr)].Min(Hausnummer)")]
        [DisplayName("Hausnummer")]
        public string getHausnummer => (string)EvaluateAlias("getHausnummer");

        [PersistentAlias(
            "TeilnehmerAdresse[AutoIDAdr = ^.TeilnehmerAdresse[].Min(AutoIDAdr)].Min(Hausnummer)")]
        [DisplayName("Haus Nr")]
        public string getHausnumber => (string)EvaluateAlias("getHausnumber");

        [PersistentAlias("TeilnehmerAdresse[].Min(geoLatitude)")]
        [DisplayName("Latitude")]
        public double getLatitude
        {
            get
            {
                var lat = (string)EvaluateAlias("getLatitude");
                if (string.IsNullOrEmpty(lat))
                    return 0.0;
                lat = lat.Replace(",", ".");
                return Convert.ToDouble(lat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same parsing rules as getLatitude, applied to the smallest stored longitude.
        /// </summary>
        [PersistentAlias("TeilnehmerAdresse[].Min(geoLongitude)")]
        [DisplayName("Longitude")]
        public double getLongitude
        {
            get
            {
                var lat = (string)EvaluateAlias("getLongitude");
                if (string.IsNullOrEmpty(lat))
                    return 0.0;
                lat = lat.Replace(",", ".");
                return Convert.ToDouble(lat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Content of the first contact detail whose method name equals the configured
        /// StandardCustom1. With no configured name, or no match, the result is empty; a matching
        /// detail with null content also reads as empty.
        /// </summary>
        [NonPersistent]
        [DisplayName("Merkmal PE 1")]
        public string getFirstCustomerContactDetails
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                tblContactDetails tcd = null;
                if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.StandardCustom1))
                    tcd = TeilnehmerKontaktDetails.Where(c =>
                        c.methodName == publicProperties.Instance().PropertiesClass.StandardCustom1).FirstOrDefault();
                if (tcd != null && !string.IsNullOrEmpty(tcd.itemContent))
                    return tcd.itemContent;

                return tcd?.itemContent ?? string.Empty;
            }
        }

        /// <summary>
        /// Same lookup as getFirstCustomerContactDetails, keyed by StandardCustom2.
        /// </summary>
        [NonPersistent]
        [DisplayName("Merkmal PE 2")]
        public string getSecondCustomerContactDetails
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                tblContactDetails tcd = null;
                if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.StandardCustom2))
                    tcd = TeilnehmerKontaktDetails.Where(c =>
                        c.methodName == publicProperties.Instance().PropertiesClass.StandardCustom2).FirstOrDefault();
                if (tcd != null && !string.IsNullOrEmpty(tcd.itemContent))
                    return tcd.itemContent;

                return tcd?.itemContent ?? string.Empty;
            }
        }

        /// <summary>
        /// Same lookup, keyed by StandardCustom3.
        /// </summary>
        [NonPersistent]
        [DisplayName("Merkmal PE 3")]
        public string getThirdCustomerContactDetails
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                tblContactDetails tcd = null;
                if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.StandardCustom3))
                    tcd = TeilnehmerKontaktDetails.Where(c =>
                        c.methodName == publicProperties.Instance().PropertiesClass.StandardCustom3).FirstOrDefault();
                if (tcd != null && !string.IsNullOrEmpty(tcd.itemContent))
                    return tcd.itemContent;

                return tcd?.itemContent ?? string.Empty;
            }
        }

        /// <summary>
        /// Same lookup, keyed by StandardCustom4.
        /// </summary>
        [NonPersistent]
        [DisplayName("Merkmal PE 4")]
        public string getFourthCustomerContactDetails
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                tblContactDetails tcd = null;
                if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.StandardCustom4))
                    tcd = TeilnehmerKontaktDetails.Where(c =>
                        c.methodName == publicProperties.Instance().PropertiesClass.StandardCustom4).FirstOrDefault();
                if (tcd != null && !string.IsNullOrEmpty(tcd.itemContent))
                    return tcd.itemContent;

                return tcd?.itemContent ?? string.Empty;
            }
        }

        /// <summary>
        /// Same lookup, keyed by the configured cost-centre method name.
        /// </summary>
        [NonPersistent]
        [DisplayName("Kostenstelle")]
        public string getKostenstelleContactDetails
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                tblContactDetails tcd = null;
                if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass
                    .StandardKostenstelleKontaktdetails))
                    tcd = TeilnehmerKontaktDetails.Where(c => c.methodName ==
                                                              publicProperties.Instance().PropertiesClass
                                                                  .StandardKostenstelleKontaktdetails)
                        .FirstOrDefault();
                if (tcd != null && !string.IsNullOrEmpty(tcd.itemContent))
                    return tcd.itemContent;

                return tcd?.itemContent ?? string.Empty;
            }
        }

        /// <summary>
        /// Resolves an address in three steps: the configured standard mail method; then the first
        /// detail whose method name is in vergleichsListeEmails and has content; then the
        /// superior's address from GetSuperiorEMailByNMRelationsTable. The first non-empty result
        /// wins, otherwise an empty string is returned.
        /// </summary>
        [NonPersistent]
        [DisplayName("E-Mail")]
        public string getEMail
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                tblContactDetails tcd = null;
                if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass
                    .StandardEMailMethodeFuerDenVersand))
                    tcd = TeilnehmerKontaktDetails.Where(c => c.methodName ==
                                                              publicProperties.Instance().PropertiesClass
                                                                  .StandardEMailMethodeFuerDenVersand)
                        .FirstOrDefault();
                if (tcd != null && !string.IsNullOrEmpty(tcd.itemContent))
                    return tcd.itemContent;
                tcd = TeilnehmerKontaktDetails.Where(c =>
                        globaleWerte.Instance().vergleichsListeEmails.Contains(c.methodName) &&
                        !string.IsNullOrEmpty(c.itemContent))
                    .FirstOrDefault();
                if (tcd == null || string.IsNullOrEmpty(tcd.itemContent))
                {
                    var superiorEMail = this.GetSuperiorEMailByNMRelationsTable();
                    if (!string.IsNullOrEmpty(superiorEMail)) return superiorEMail;
                }


                return tcd?.itemContent ?? string.Empty;
            }
        }


        /// <summary>
        /// First contact detail whose method name is in vergleichsListenTelefon. Its content is
        /// returned even when empty or null; with no match the result is an empty string. Count()
        /// and FirstOrDefault() each enumerate the filtered collection.
        /// </summary>
        [NonPersistent]
        [DisplayName("Telefon")]
        public string getPhone
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;

                var all = TeilnehmerKontaktDetails.Where(c =>
                    globaleWerte.Instance().vergleichsListenTelefon.Contains(c.methodName));
                if (all.Count() > 0)
                {
                    var cont = all.FirstOrDefault();
                    return cont.itemContent;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same scheme as getPhone, using vergleichsListenTelefonBusiness.
        /// </summary>
        [NonPersistent]
        [DisplayName("Telefon geschäftlich")]
        public string getPhoneBusiness
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                var all = TeilnehmerKontaktDetails.Where(c =>
                    globaleWerte.Instance().vergleichsListenTelefonBusiness.Contains(c.methodName));
                if (all.Count() > 0)
                {
                    var cont = all.FirstOrDefault();
                    return cont.itemContent;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same scheme as getPhone, using vergleichsListenMobilTelefon; every read also writes a
        /// timestamp line to the console.
        /// </summary>
        [NonPersistent]
        [DisplayName("Mobil")]
        public string getMobil
        {
            get
            {
                if (IsLoading | IsSaving)
                    return string.Empty;
                Console.WriteLine("mobil: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                var all = TeilnehmerKontaktDetails.Where(c =>
                    globaleWerte.Instance().vergleichsListenMobilTelefon.Contains(c.methodName));
                if (all.Count() > 0)
                {
                    var cont = all.FirstOrDefault();
                    return cont.itemContent;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Matches by substring: a detail qualifies when its method name occurs anywhere inside
        /// strMethod, so 'Telefon privat' also matches a detail named 'Telefon'. The first match in
        /// collection order wins.
        /// </summary>
        public string getExtendedContact(string strMethod)
        {
            if (IsLoading | IsSaving)
                return string.Empty;
            var all = TeilnehmerKontaktDetails.Where(c => strMethod.Contains(c.methodName));
            if (all.Count() > 0)
            {
                var cont = all.FirstOrDefault();
                return cont.itemContent;
            }

            return string.Empty;
        }

        /// <summary>
        /// Three-step lookup. The contact-mapper entry flagged as payment method supplies a method
        /// name. The participant's detail with that name supplies the chosen payment name. That
        /// name is matched against NameDesZahlverfahrens in the company's payment configuration. A
        /// missing link at any step returns null, and every read prints each configured name to the
        /// console.
        /// </summary>
        [NonPersistent]
        [DisplayName("Zahlmethode")]
        public paymentItem CustomersChoosenPaymentMethod
        {
            get
            {
               var getMethodDetails = MITETOR.classes.publicProperties.Instance().contactMapper.data
                    .Where(c => c.function == detailsToFunction.functionsEnum.paymentMethod)
                    .FirstOrDefault();
                if (getMethodDetails == null) return null;
                var paymentMethodNameOfCustomer = getMethodDetails.methodName;
                var choosenPaymentItem = TeilnehmerKontaktDetails.Where(c => c.methodName == paymentMethodNameOfCustomer)
                    .FirstOrDefault();
                if (choosenPaymentItem == null) return null;
                var paymentListOfCompany = globalPaymentMethods.Instance(Session).PaymentClient;
                var fileRead = paymentListOfCompany.ClientConfiguration.ToList();
                foreach (var paymentDetails in paymentListOfCompany.ClientConfiguration)
                    Console.WriteLine(paymentDetails.NameDesZahlverfahrens);
                return paymentListOfCompany.ClientConfiguration.Where(x =>
                    x.NameDesZahlverfahrens == choosenPaymentItem.itemContent).FirstOrDefault();
            }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// Gives, e.g., 'A, Dr. B (ID: 42)' for a person with TNID 42, inheriting DisplayName's
        /// removal of '|' and '/'.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} (ID: {1})", DisplayName, TNID);
        }

        /// <summary>
        /// One queued audit entry: scalar properties fill the two text fields, binary ones the two
        /// byte fields.
        /// </summary>
        private struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            public byte[] OldByte;
            public byte[] NewByte;
        }

        [Size(200)]
        [DisplayName("Geburtsname")]
        public string birthName
        {
            get => _BirthName;
            set => SetPropertyValue("birthName", ref _BirthName, value);
        }

        [DisplayName("Temp Guid Pwd")]
        public string tempguidpwd
        {
            get => _tempguidpwd;
            set => SetPropertyValue("tempguidpwd", ref _tempguidpwd, value);
        }



        /// <summary>
        /// Binary field that OnChanged compares and queues as bytes.
        /// </summary>
        [DisplayName("Website Connection")]
        public byte[] webSiteConnectionForDifferentOrganisations
        {
            get => _WebSiteConnectionForDifferentOrganisations;
            set => SetPropertyValue("webSiteConnectionForDifferentOrganisations",
                ref _WebSiteConnectionForDifferentOrganisations, value);
        }

        /// <summary>
        /// BinaryFormatter bytes of ParticipantsLanguages. Change notifications use the name
        /// 'languages', which OnChanged matches in its binary branch.
        /// </summary>
        [DisplayName("Sprachinformationen")]
        public byte[] languagesInformation
        {
            get => _languages;
            set => SetPropertyValue("languages", ref _languages, value);
        }

        /// <summary>
        /// Returns the cached languages object. On the first call it deserializes
        /// languagesInformation, or creates an empty ParticipantsLanguages when that is null. The
        /// multi-language note and qualification properties all read through here.
        /// </summary>
        public ParticipantsLanguages getLanguages
        {
            get
            {
                if (languages != null)
                {
                    return languages;
                }
                else
                {
                    if (languages == null && languagesInformation != null)
                    {
                        var x = new MemoryStream(languagesInformation);
                        x.Position = 0;
                        var bformatter = new BinaryFormatter();
                        languages = (ParticipantsLanguages)bformatter.Deserialize(x);
                        x.Close();
                    }
                    else
                    {
                        var tempPrtLang = new ParticipantsLanguages();
                        languages = tempPrtLang;
                    }

                    return languages;
                }
            }
        }

        /// <summary>
        /// Writes new bytes to languagesInformation but leaves the cached languages field as it is,
        /// so getLanguages keeps returning the earlier object. Serialization errors are swallowed.
        /// </summary>
        public void setINITLanguage(ParticipantsLanguages val)
        {
            try
            {
                var x = new MemoryStream();
                var bformatter = new BinaryFormatter();
                bformatter.Serialize(x, val);
                var s = x.GetBuffer();
                x.Close();
                languagesInformation = s;
            }
            catch
            {
            }
        }

        [Size(SizeAttribute.Unlimited)]
        public string LanguagesJsonText
        {
            get => languagesJsonText;
            set => SetPropertyValue("LanguagesJsonText", ref languagesJsonText, value);
        }

        /// <summary>
        /// Same JSON scheme as the other text fields: indented, or null on failure.
        /// </summary>
        public void SetLanguagesJsonTexts(ParticipantsLanguages participantsLanguages)
        {
            try
            {
                LanguagesJsonText = JsonConvert.SerializeObject(participantsLanguages, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // Handle the serialization error
                LanguagesJsonText = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// An empty text or a parse error yields a new ParticipantsLanguages.
        /// </summary>
        public ParticipantsLanguages GetLanguagesJson
        {
            get
            {
                if (!string.IsNullOrEmpty(LanguagesJsonText))
                    try
                    {
                        var participantsLanguages =
                            JsonConvert.DeserializeObject<ParticipantsLanguages>(LanguagesJsonText);
                        return participantsLanguages;
                    }
                    catch (Exception ex)
                    {
                        // Handle the deserialization error
                        Console.WriteLine(ex.Message);
                    }

                return new ParticipantsLanguages();
            }
        }

        [DisplayName("Sprache des Teilnehmers")]
        public languageChoise.languages CustomerLanguage
        {
            get => _CustomerLanguage;
            set => SetPropertyValue("CustomerLanguage", ref _CustomerLanguage, value);
        }

        [Size(100)]
        [DisplayName("Abteilung")]
        public string Abteilung
        {
            get => abteilung;
            set => SetPropertyValue("Abteilung", ref abteilung, value);
        }

        /// <summary>
        /// Self-reference to the superior record; parentInOrganisationTNID and
        /// parentInOrganisationRepGuid are read from it.
        /// </summary>
        [DisplayName("Vorgesetzter")]
        public tblTeilnehmer ParentInOrganisation
        {
            get => parentInOrganisation;
            set => SetPropertyValue("ParentInOrganisation", ref parentInOrganisation, value);
        }

        [Size(100)]
        [DisplayName("Zusätzliche Custom ID")]
        public string AdditionalCustomID
        {
            get => additionalCustomID;
            set => SetPropertyValue("additionalCustomID", ref additionalCustomID, value);
        }

        [DisplayName("Teilnehmer ist mystified")]
        public bool IsMystified
        {
            get => isMystified;
            set => SetPropertyValue("IsMystified", ref isMystified, value);
        }

        /// <summary>
        /// Index into cryptPWDS used when decrypting Pwd for the shop login URLs. The constructor
        /// starts it at 0, and it must stay within 0 to 10.
        /// </summary>
        [DisplayName("Crypt Password Length")]
        public int CryptPasswordLength
        {
            get => cryptPasswordLength;
            set => SetPropertyValue("CryptPasswordLength", ref cryptPasswordLength, value);
        }

        /// <summary>
        /// Encrypts personal data in place with cryptPWD and saves each touched object. For an
        /// organisation only OrganisationName is encrypted. For a person the names, login names and
        /// ParentNameIfSet are encrypted, and Birthday moves 27 days back and 19 years forward.
        /// Contact details, addresses, bank rows and booked cash dates are processed in either
        /// case.
        /// </summary>
        public void Mystify()
        {
            if (!string.IsNullOrEmpty(OrganisationName))
            {
                OrganisationName = Crypto.EncryptStringAES(OrganisationName, cryptPWD);
            }
            else
            {
                Vorname = Crypto.EncryptStringAES(Vorname, cryptPWD);
                Nachname = Crypto.EncryptStringAES(Nachname, cryptPWD);
                Birthday = Birthday.AddDays(-27);
                Birthday = Birthday.AddYears(19);
                if (!string.IsNullOrEmpty(UserName)) UserName = Crypto.EncryptStringAES(UserName, cryptPWD);
                if (!string.IsNullOrEmpty(SNUsername)) SNUsername = Crypto.EncryptStringAES(SNUsername, cryptPWD);
                if (!string.IsNullOrEmpty(ParentNameIfSet))
                    ParentNameIfSet = Crypto.EncryptStringAES(ParentNameIfSet, cryptPWD);
            }

            // Saving here runs OnSaving and OnSaved for the participant before any child row is
            // changed.
            Save();

            foreach (var tnd in TeilnehmerKontaktDetails)
                if (!string.IsNullOrEmpty(tnd.itemContent))
                {
                    tnd.itemContent = Crypto.EncryptStringAES(tnd.itemContent, cryptPWD);
                    tnd.Save();
                }

            // Address parts are encrypted into one CryptoStorage text in the order street, city,
            // PLZ, each followed by ';', and the plain fields are cleared. Only non-empty parts
            // are appended, so an address without a city stores just two entries.
            foreach (var tnd in TeilnehmerAdresse)
            {
                var cryptoStorage = string.Empty;
                if (!string.IsNullOrEmpty(tnd.Strasse))
                    cryptoStorage = cryptoStorage + Crypto.EncryptStringAES(tnd.Strasse, cryptPWD) + ";";
                if (!string.IsNullOrEmpty(tnd.Ort))
                    cryptoStorage = cryptoStorage + Crypto.EncryptStringAES(tnd.Ort, cryptPWD) + ";";
                if (!string.IsNullOrEmpty(tnd.PLZ))
                    cryptoStorage = cryptoStorage + Crypto.EncryptStringAES(tnd.PLZ, cryptPWD) + ";";
                tnd.CryptoStorage = cryptoStorage;
                tnd.Strasse = string.Empty;
                tnd.Ort = string.Empty;
                tnd.PLZ = string.Empty;
                tnd.Save();
            }

            // Owner, IBAN and city are encrypted. Account number and bank code are cleared
            // outright, so DeMystify has nothing to restore for them.
            foreach (var tnd in TeilnehmerBank)
            {
                if (!string.IsNullOrEmpty(tnd.KontoInhaber)) tnd.KontoInhaber = Crypto.EncryptStringAES(tnd.KontoInhaber, cryptPWD);
                if (!string.IsNullOrEmpty(tnd.IBANCode)) tnd.IBANCode = Crypto.EncryptStringAES(tnd.IBANCode, cryptPWD);
                tnd.Konto = string.Empty;
                if (!string.IsNullOrEmpty(tnd.Ort)) tnd.Ort = Crypto.EncryptStringAES(tnd.Ort, cryptPWD);
                tnd.Blz = string.Empty;
                tnd.Save();
            }

            // Each booked cash date of every tariff has owner, IBAN and BIC encrypted when present
            // and is saved on its own.
            foreach (var tnd in TarifeTeilnehmer)
            foreach (var ITT in tnd.gebuchteTarifeDesTeilnehmerCashTermine)
            {
                if (!string.IsNullOrEmpty(ITT.KontoInhaber))
                    ITT.KontoInhaber = Crypto.EncryptStringAES(ITT.KontoInhaber, cryptPWD);
                if (!string.IsNullOrEmpty(ITT.IBANKunde)) ITT.IBANKunde = Crypto.EncryptStringAES(ITT.IBANKunde, cryptPWD);
                if (!string.IsNullOrEmpty(ITT.BICKunde)) ITT.BICKunde = Crypto.EncryptStringAES(ITT.BICKunde, cryptPWD);
                ITT.Save();
            }
        }


        /// <summary>
        /// Reverses Mystify with cryptPWD. If decrypting either name throws, it returns before
        /// changing anything else. Otherwise it shifts Birthday, decrypts OrganisationName, saves,
        /// and then decrypts the children; each contact detail is tried on its own and skipped on
        /// failure.
        /// </summary>
        public void DeMystify()
        {
            var error = false;
            try
            {
                Vorname = Crypto.DecryptStringAES(Vorname, cryptPWD);
            }
            catch
            {
                error = true;
            }

            try
            {
                Nachname = Crypto.DecryptStringAES(Nachname, cryptPWD);
            }
            catch
            {
                error = true;
            }

            if (error)
                return;
            var sD = Birthday;
            sD = sD.AddDays(27);
            sD = sD.AddYears(-19);
            Birthday = sD.AddMonths(-2);
            OrganisationName = Crypto.DecryptStringAES(OrganisationName, cryptPWD);
            Save();
            if (TeilnehmerKontaktDetails != null)
                foreach (var tnd in TeilnehmerKontaktDetails)
                    if (!string.IsNullOrEmpty(tnd.itemContent))
                        try
                        {
                            tnd.itemContent = Crypto.DecryptStringAES(tnd.itemContent, cryptPWD);
                            tnd.Save();
                        }
                        catch
                        {
                        }

            if (TeilnehmerAdresse != null)
                foreach (var tnd in TeilnehmerAdresse)
                    if (!string.IsNullOrEmpty(tnd.CryptoStorage))
                    {
                        // Splits CryptoStorage and reads positions 0, 1 and 2 as street, city and
                        // PLZ, the order Mystify writes them in when all three parts were present.
                        var cryptoParts = Helpers.convertToList(tnd.CryptoStorage);
                        tnd.Strasse = Crypto.DecryptStringAES(cryptoParts[0], cryptPWD);
                        tnd.Ort = Crypto.DecryptStringAES(cryptoParts[1], cryptPWD);
                        tnd.PLZ = Crypto.DecryptStringAES(cryptoParts[2], cryptPWD);
                        tnd.Save();
                    }

            if (TeilnehmerBank != null)
                foreach (var tnd in TeilnehmerBank)
                {
                    if (!string.IsNullOrEmpty(tnd.KontoInhaber)) tnd.KontoInhaber = Crypto.DecryptStringAES(tnd.KontoInhaber, cryptPWD);
                    if (!string.IsNullOrEmpty(tnd.IBANCode)) tnd.IBANCode = Crypto.DecryptStringAES(tnd.IBANCode, cryptPWD);
                    if (!string.IsNullOrEmpty(tnd.Ort)) tnd.Ort = Crypto.DecryptStringAES(tnd.Ort, cryptPWD);
                    tnd.Save();
                }

            if (TarifeTeilnehmer != null)
                foreach (var tnd in TarifeTeilnehmer)
                    if (tnd.gebuchteTarifeDesTeilnehmerCashTermine != null)
                        foreach (var ITT in tnd.gebuchteTarifeDesTeilnehmerCashTermine)
                        {
                            if (!string.IsNullOrEmpty(ITT.KontoInhaber))
                                ITT.KontoInhaber = Crypto.DecryptStringAES(ITT.KontoInhaber, cryptPWD);
                            if (!string.IsNullOrEmpty(ITT.IBANKunde)) ITT.IBANKunde = Crypto.DecryptStringAES(ITT.IBANKunde, cryptPWD);
                            if (!string.IsNullOrEmpty(ITT.BICKunde)) ITT.BICKunde = Crypto.DecryptStringAES(ITT.BICKunde, cryptPWD);
                            ITT.Save();
                        }
        }

        [Size(600)]
        [DisplayName("Videolink")]
        public string VideoLink
        {
            get => videoLink;
            set => SetPropertyValue("VideoLink", ref videoLink, value);
        }

        [DisplayName("Nutze Videolink")]
        public bool UseVideoLink
        {
            get => useVideoLink;
            set => SetPropertyValue("UseVideoLink", ref useVideoLink, value);
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Online Rechtemanagement")]
        public string OnlineRightsManagement
        {
            get => onlineRightsManagement;
            set => SetPropertyValue("OnlineRightsManagement", ref onlineRightsManagement, value);
        }

        /// <summary>
        /// Stores the object as compact JSON, unlike the indented form of the other JSON fields;
        /// serialization errors are not caught.
        /// </summary>
        public void SerializeRightsManagement(RightsManagementForCustomers rightsManagementForCustomers)
        {
            var objectSerialized = JsonConvert.SerializeObject(rightsManagementForCustomers);
            OnlineRightsManagement = objectSerialized.ToString();
        }

        /// <summary>
        /// An empty field yields a default with account type NotSet and both Booking and
        /// HasModificationRights enabled. Unparseable JSON yields a plain new
        /// RightsManagementForCustomers without those explicit settings.
        /// </summary>
        [DisplayName("Rechte")]
        public RightsManagementForCustomers getRightsManagement()
        {
            RightsManagementForCustomers returnRightManagement = null;
            if (!string.IsNullOrEmpty(OnlineRightsManagement))
            {
                try
                {
                    returnRightManagement =
                        JsonConvert.DeserializeObject<RightsManagementForCustomers>(OnlineRightsManagement);
                }
                catch (Exception ex)
                {
                    // Handle the deserialization error
                    returnRightManagement = new RightsManagementForCustomers();
                }
            }
            else
            {
                returnRightManagement = new RightsManagementForCustomers
                {
                    AccountType = RightsManagementForCustomers.CustomerAccounts.NotSet,
                    Booking = true,
                    HasModificationRights = true
                };
            }

            return returnRightManagement;
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Verfügbarkeitsplan")]
        public string PersonsAvailabilityPlan
        {
            get => personsAvailabilityPlan;
            set => SetPropertyValue("PersonsAvailabilityPlan", ref personsAvailabilityPlan, value);
        }

        /// <summary>
        /// Stores the plan as indented JSON, or null when serialization fails.
        /// </summary>
        public void SerializeAvailabilityPlan(SeriesOfAvailabilityPeriods seriesOfAvailabilityPeriods)
        {
            try
            {
                PersonsAvailabilityPlan =
                    JsonConvert.SerializeObject(seriesOfAvailabilityPeriods, Formatting.Indented);
            }
            catch (Exception ex)
            {
                // Handle the serialization error
                PersonsAvailabilityPlan = null;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// An empty text or a parse error yields a new, empty SeriesOfAvailabilityPeriods.
        /// </summary>
        public SeriesOfAvailabilityPeriods getAvailabilityPlan()
        {
            if (!string.IsNullOrEmpty(PersonsAvailabilityPlan))
                try
                {
                    var availabilityPlan =
                        JsonConvert.DeserializeObject<SeriesOfAvailabilityPeriods>(PersonsAvailabilityPlan);
                    return availabilityPlan;
                }
                catch (Exception ex)
                {
                    // Handle the deserialization error
                    Console.WriteLine(ex.Message);
                }

            return new SeriesOfAvailabilityPeriods();
        }

        [Size(100)]
        [DisplayName("Unique Group ID")]
        public string GroupIndexRepGuid
        {
            get => groupIndexRepGuid;
            set => SetPropertyValue("GroupIndexRepGuid", ref groupIndexRepGuid, value);
        }

        [Size(100)]
        [DisplayName("Unique Parent ID")]
        public string ReferenceRepGuid
        {
            get => referenceRepGuid;
            set => SetPropertyValue("ReferenceRepGuid", ref referenceRepGuid, value);
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("P3 Rechtemanagement")]
        public string P3RightsManagement
        {
            get => p3RightsManagement;
            set => SetPropertyValue("P3RightsManagement", ref p3RightsManagement, value);
        }

        /// <summary>
        /// Stored JSON is deserialized without a try block, so malformed text throws. With nothing
        /// stored, a new config gets UserRole InternUser when uType is 'intern' and CustomerUser
        /// for any other value, including the default empty string. The role is set before
        /// SetStandardRights is called.
        /// </summary>
        public ProjectTrackerConfig getP3RightsManagement(string uType = "")
        {
            ProjectTrackerConfig returnRightManagement = null;
            if (!string.IsNullOrEmpty(P3RightsManagement))
            {
                returnRightManagement = JsonConvert.DeserializeObject<ProjectTrackerConfig>(P3RightsManagement);
            }
            else
            {
                returnRightManagement = new ProjectTrackerConfig();
                if (uType == "intern")
                {
                    returnRightManagement.UserRole = ProjectTrackerConfig.UserRoles.InternUser;
                    returnRightManagement.SetStandardRights();
                }
                else
                {
                    returnRightManagement.UserRole = ProjectTrackerConfig.UserRoles.CustomerUser;
                    returnRightManagement.SetStandardRights();
                }
            }

            return returnRightManagement;
        }

        public void SerializeP3RightsManagement(ProjectTrackerConfig rightsManagementForP3Customers)
        {
            var objectSerialized = JsonConvert.SerializeObject(rightsManagementForP3Customers, Formatting.Indented);
            P3RightsManagement = objectSerialized.ToString();
        }

        /// <summary>
        /// Stores the object as indented JSON; serialization errors are not caught.
        /// </summary>
        public void SerializeDienstgruppen(Dienstgruppen dientgruppendata)
        {
            var objectSerialized = JsonConvert.SerializeObject(dientgruppendata, Formatting.Indented);
            DienstgruppenKlassenInformationen = objectSerialized.ToString();
        }

        [Size(SizeAttribute.Unlimited)]
        [DisplayName("Dienstgruppen Klasse")]
        public string DienstgruppenKlassenInformationen
        {
            get => dienstgruppenKlassenInformationen;
            set => SetPropertyValue("DienstgruppenKlassenInformationen", ref dienstgruppenKlassenInformationen, value);
        }

        /// <summary>
        /// Null when nothing is stored; malformed JSON throws to the caller.
        /// </summary>
        public Dienstgruppen DienstgruppenKlasse
        {
            get
            {
                Dienstgruppen returnDienstgruppenKlasse = null;
                if (!string.IsNullOrEmpty(DienstgruppenKlassenInformationen))
                    returnDienstgruppenKlasse =
                        JsonConvert.DeserializeObject<Dienstgruppen>(DienstgruppenKlassenInformationen);

                return returnDienstgruppenKlasse;
            }
        }

        [DisplayName("Erstelldatum der SEPA Mandatsreferenz")]
        public DateTime SEPAMandatsReferenzCreatedOn
        {
            get => sEPAMandatsReferenzCreatedOn;
            set => SetPropertyValue("SEPAMandatsReferenzCreatedOn", ref sEPAMandatsReferenzCreatedOn, value);
        }

        [DisplayName("Firmengruppe")]
        public tblTeilnehmer CompanyGrouping
        {
            get => companyGrouping;
            set => SetPropertyValue("CompanyGrouping", ref companyGrouping, value);
        }

        [DisplayName("Service Account")]
        public bool ServiceAssociatedAccount
        {
            get => serviceAssociatedAccount;
            set => SetPropertyValue("ServiceAssociatedAccount", ref serviceAssociatedAccount, value);
        }

        [DisplayName("hat Moodle Account")]
        public bool MoodleAssociatedAccount
        {
            get => moodleAssociatedAccount;
            set => SetPropertyValue("MoodleAssociatedAccount", ref moodleAssociatedAccount, value);
        }

        [DisplayName("Moodle Patch ID")]
        public int MoodleAccountID
        {
            get => moodleAccountID;
            set => SetPropertyValue("MoodleAccountID", ref moodleAccountID, value);
        }

        /// <summary>
        /// Empty when Moodle is disabled or no host is configured. MoodlePwd is decrypted with
        /// cryptPWD when Crypto recognises it as encrypted, otherwise used as it is. User name and
        /// password are then Base64-encoded into the query of the k3login page on the configured
        /// host.
        /// </summary>
        [DisplayName("Moodle Login URL")]
        public string MoodleLoginURL
        {
            get
            {
                if (!publicProperties.Instance().PropertiesClass.NutzeMoodle) return string.Empty;
                var hostname = publicProperties.Instance().PropertiesClass.MoodleHostURI;
                var strPwdDecrypt = string.Empty;
                if (string.IsNullOrEmpty(hostname)) return string.Empty;

                if (Crypto.IsEncryptedStringAES(MoodlePwd, cryptPWD))
                    strPwdDecrypt = Crypto.DecryptStringAES(MoodlePwd, cryptPWD);
                else
                    strPwdDecrypt = MoodlePwd;
                var url =
                    $"{hostname}/local/k3login/qr.php?u={StringAndMiscExtensions.Base64Encode(MoodleUserName)}&p={StringAndMiscExtensions.Base64Encode(strPwdDecrypt)}";
                return url;
            }
        }

        /// <summary>
        /// Login link to the EMailMarketingWebSiteZiel host, with the user name in plain text and
        /// the password Base64-encoded. Pwd is decrypted with cryptPWDS[CryptPasswordLength] when
        /// it is recognised as encrypted; an empty host or password gives an empty string.
        /// </summary>
        [DisplayName("Moodle Login URL Encrypt")]
        public string LoginURLBase64pwd
        {
            get
            {
                var hostname = publicProperties.Instance().PropertiesClass.EMailMarketingWebSiteZiel;
                var strPwdDecrypt = string.Empty;
                if (string.IsNullOrEmpty(hostname)) return string.Empty;
                if (string.IsNullOrEmpty(Pwd)) return string.Empty;
                if (Crypto.IsEncryptedStringAES(Pwd, cryptPWDS[cryptPasswordLength]))
                    strPwdDecrypt = Crypto.DecryptStringAES(Pwd, cryptPWDS[cryptPasswordLength]);
                else
                    strPwdDecrypt = Pwd;

                var url =
                    $"{hostname}/Account/Login?username={UserName}&passwd={StringAndMiscExtensions.Base64Encode(strPwdDecrypt)}";
                return url;
            }
        }

        /// <summary>
        /// Same as LoginURLBase64pwd, but both values are inserted unencoded under the parameter
        /// names user and pwd.
        /// </summary>
        [DisplayName("Shop URL Login")]
        public string LoginURLPlainText
        {
            get
            {
                var hostname = publicProperties.Instance().PropertiesClass.EMailMarketingWebSiteZiel;
                var strPwdDecrypt = string.Empty;
                if (string.IsNullOrEmpty(hostname)) return string.Empty;
                if (string.IsNullOrEmpty(Pwd)) return string.Empty;
                if (Crypto.IsEncryptedStringAES(Pwd, cryptPWDS[cryptPasswordLength]))
                    strPwdDecrypt = Crypto.DecryptStringAES(Pwd, cryptPWDS[cryptPasswordLength]);
                else
                    strPwdDecrypt = Pwd;

                var url =
                    $"{hostname}/Account/Login?user={UserName}&pwd={strPwdDecrypt}";
                return url;
            }
        }

        /// <summary>
        /// Same as LoginURLBase64pwd, but the user name is Base64-encoded as well, under the
        /// parameter names username and passwd.
        /// </summary>
        [DisplayName("Shop URL Encrypt")]
        public string LoginURLBase64
        {
            get
            {
                var hostname = publicProperties.Instance().PropertiesClass.EMailMarketingWebSiteZiel;
                var strPwdDecrypt = string.Empty;
                if (string.IsNullOrEmpty(hostname)) return string.Empty;
                if (string.IsNullOrEmpty(Pwd)) return string.Empty;
                if (Crypto.IsEncryptedStringAES(Pwd, cryptPWDS[cryptPasswordLength]))
                    strPwdDecrypt = Crypto.DecryptStringAES(Pwd, cryptPWDS[cryptPasswordLength]);
                else
                    strPwdDecrypt = Pwd;

                var url =
                    $"{hostname}/Account/Login?username={StringAndMiscExtensions.Base64Encode(UserName)}&passwd={StringAndMiscExtensions.Base64Encode(strPwdDecrypt)}";
                return url;
            }
        }

        [Size(500)]
        public string ParentNameIfSet
        {
            get => parentNameIfSet;
            set => SetPropertyValue("ParentNameIfSet", ref parentNameIfSet, value);
        }

        [Size(200)]
        public string ParentCityIfSet
        {
            get => parentCityIfSet;
            set => SetPropertyValue("ParentCityIfSet", ref parentCityIfSet, value);
        }

        [Size(400)]
        public string ParentZusatzIfSet
        {
            get => parentZusatzIfSet;
            set => SetPropertyValue("ParentZusatzIfSet", ref parentZusatzIfSet, value);
        }

        public bool MoodleLoginSent
        {
            get => moodleLoginSent;
            set => SetPropertyValue("MoodleLoginSent", ref moodleLoginSent, value);
        }

        public int MoodleLoginDocument
        {
            get => moodleLoginDocument;
            set => SetPropertyValue("MoodleLoginDocument", ref moodleLoginDocument, value);
        }

        [Size(SizeAttribute.Unlimited)]
        public string UserHierarchy
        {
            get => userHierarchy;
            set => SetPropertyValue("UserHierarchy", ref userHierarchy, value);
        }

        public bool DataNotEditableInWeb
        {
            get => dataNotEditableInWeb;
            set => SetPropertyValue("DataNotEditableInWeb", ref dataNotEditableInWeb, value);
        }

        /// <summary>
        /// Lower-cased first name, surname and organisation joined by single spaces. Null parts
        /// become empty, so a person with only Nachname 'A' gives ' a '.
        /// </summary>
        public string ToFuzzySearchString()
        {
            return Vorname?.ToLower() + " " + Nachname?.ToLower() + " " + OrganisationName?.ToLower();
        }

        /// <summary>
        /// Binds the object to XPO's default session.
        /// </summary>
        public tblTeilnehmer() : this(Session.DefaultSession)
        {
        }

        /// <summary>
        /// Fields are set directly rather than through SetPropertyValue, so these initial values
        /// raise no change notification. The changes list must exist before XPO can call OnChanged,
        /// and the Guid.Empty text in _RepGuid is what makes OnSaving generate a real guid on the
        /// first save.
        /// </summary>
        public tblTeilnehmer(Session session) : base(session)
        {
            changes = new List<Change>();
            noRole = false;
            fGroupText = string.Empty;
            var EmptyGUID = Guid.Empty;

            _RepGuid = EmptyGUID.ToString();
            _IsVeranstalter = false;
            _zusatz = 0;
            _FirmenzusatzText = string.Empty;
            ansprechpartnerFirma = null;
            languages = null;
            isMystified = false;
            cryptPasswordLength = 0;
        }
    }
}
