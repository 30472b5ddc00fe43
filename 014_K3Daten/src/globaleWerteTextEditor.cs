using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using System.Drawing;
using Newtonsoft.Json;
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations;
using System.Threading;

namespace K3Daten
{
    /// <summary>
    /// Shared working state handed between the booking side and the document editor. Database
    /// records are held twice: as an XPO object in a private field, and as a plain key in a public
    /// ID property. Only the key properties and plain values reach JSON; every object-valued
    /// property carries [JsonIgnore], so the JSON holds no object graph and no cycles.
    /// </summary>
    public class globaleWerteTextEditor
    {
        private int tarifRecodID;
        private string projectsPasswordForLogin;
        private string projectsUserNameForLogin;
        private AdressSelektionForcedBy adressSelektionBy;
        private ProjectsTimeSpendings projectTimeData;

        public string MoodleLoginDoc { get; set; }

        private ProjectsNote projectNoteTemplate;

        private string _EMAilAnschreibenAutoPDFAnhang;

        private string _AutoAnschreibenPDFAnhang;

        private InhouseOffer _Inhouseoffer;

        /// <summary>
        /// Public field. Writing it directly skips the TarifRecord setter, so TarifRecordID is not
        /// updated and can point at a different record until the TarifRecord getter runs.
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public tblTarifeTeilnehmer _TarifRecord;

        /// <summary>
        /// Static instance variable for singleton implementation.
        /// JSON-ignored to prevent circular references during serialization.
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        private static readonly Lazy<globaleWerteTextEditor> InstanceField = new Lazy<globaleWerteTextEditor>(LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Singleton instance accessor.
        /// Provides global access to the single instance of globaleWerteTextEditor.
        /// </summary>
        public static globaleWerteTextEditor Instance()
        {
            // ExecutionAndPublication lets exactly one thread build the instance while all other
            // callers wait. Every later call returns that same object.
            try
            {
                // The Lazy was created without a factory, so Value builds the instance through the
                // public parameterless constructor. If that constructor throws, the exception
                // surfaces here.
                return InstanceField.Value;
            }
            catch (Exception ex)
            {
                // Fehlerbehandlung: Falls die Instanz nicht initialisiert werden kann
                Debug.WriteLine("Fehler bei der Initialisierung: " + ex.Message);
                // Bare throw rethrows the original exception with its stack trace intact. Callers
                // still see the failure; the debug line only records it.
                throw;
            }
        }

        public static globaleWerteTextEditor _instance;

        /// <summary>
        /// Forces the singleton to be created now, for example at startup, so the first real use of
        /// Instance() pays no construction cost. The local is needed only to read Value.
        /// </summary>
        public static void EnsureInstance()
        {
            // Iniitalisierung der Objekte
#pragma warning disable S1481 // Unused local variables should be removed
            globaleWerteTextEditor result = InstanceField.Value;
#pragma warning restore S1481 // Unused local variables should be removed
        }

        /// <summary>
        /// Gibt an, ob das Dokument direkt gedruckt wird, ohne es gegebenenfalls im PDF-Format in den E-Mail-Versand zu übernehmen.
        /// </summary>
        public Boolean IsPrintDocumentDirectly { get; set; }

        public string PageType { get; set; }

        public string SelectedListenerZweitAdresse { get; set; }
        public int SelectedListenerZweitAdresseIndex { get; set; }

        public string SelectedBestSellerAdresse { get; set; }
        public int SelectedBestSellerAdresseIndex { get; set; }

        public string SelectedTariffRecordAdresse { get; set; }
        public int SelectedTariffRecordAdresseIndex { get; set; }

        public string SelectedMainTimelineRecordAdresse { get; set; }
        public int SelectedMainTimelineRecordAdresseIndex { get; set; }

        public string SelectedVeranstalterAdresse { get; set; }
        public int SelectedVeranstalterAdresseIndex { get; set; }


        public string SelectedOrganisatorAdresse { get; set; }
        public int SelectedOrganisatorAdresseIndex { get; set; }



        public string SelectedBestellerRecordImAngebotsWesenAdresse { get; set; }
        public int SelectedBestellerRecordImAngebotsWesenAdresseIndex { get; set; }

        public string SelectedAnsprechpartnerRecordImAngebotswesenAdresse { get; set; }
        public int SelectedAnsprechpartnerRecordImAngebotswesenAdresseIndex { get; set; }


        /// <summary>
        /// Getter and setter keep TarifRecordID in step with the held record. After JSON
        /// deserialization only TarifRecordID is filled and this property stays null, because
        /// nothing here loads a record from the ID.
        /// </summary>
        [JsonIgnore]
        public tblTarifeTeilnehmer TarifRecord
        {
            get
            {
                // A null record returns null and leaves TarifRecordID untouched, so the ID can
                // still hold a value that came from JSON.
                if (_TarifRecord == null) return null;
                Session session = _TarifRecord.Session;
                // Reload refreshes the object from the database through its own XPO session on
                // every read. Unsaved in-memory changes to the record are overwritten on each
                // access, so save before reading it through this property.
                session.Reload(_TarifRecord);

                // A read also rewrites the ID. A getter therefore has a side effect, and reading
                // the property before serializing refreshes the key.
                TarifRecordID = _TarifRecord.AutoIDNMTeilnehmerTarife;
                return _TarifRecord;
            }

            set
            {
                // The ID is set before the field. Null maps to 0, so 0 means "no tariff record" in
                // the JSON.
                if (value != null)
                {
                    TarifRecordID = value.AutoIDNMTeilnehmerTarife;
                }
                else
                    TarifRecordID = 0;
                _TarifRecord = value;
            }
        }

        /// <summary>
        /// Plain key that survives JSON. It is kept in sync only through the TarifRecord property,
        /// so assigning it alone does not change which object TarifRecord returns.
        /// </summary>
        public int TarifRecordID
        {
            get
            {
                return tarifRecodID;
            }

            set
            {
                tarifRecodID = value;
            }
        }

        public Boolean nutzeTarifRecord { get; set; }

        /// <summary>
        /// Wraps a private field declared further down. Stored as given, null included.
        /// </summary>
        public string ShoppingBasketId
        {
            get
            {
                return shoppingBasketID;
            }

            set
            {
                shoppingBasketID = value;
            }
        }

        /// <summary>
        /// Default is the first enum member, Invoice, unless something assigns a value.
        /// </summary>
        public AdressSelektionForcedBy AdressSelektionBy
        {
            get
            {
                return adressSelektionBy;
            }

            set
            {
                adressSelektionBy = value;
            }
        }

        public Boolean SaveRechungPopupMessageBoxValue { get; set; }

        /// <summary>
        /// Hält die GUID, solange man innerhalb von K3Buchung navigiert
        /// Für die JSON-Serialisierung ihm die Guid persistent zur Verfügung gestellt
        /// </summary>
        public Guid ProjectBaseTemplateID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        private string shoppingBasketID;
        /// <summary>
        /// Same pattern as TarifRecord, keyed by a Guid. Guid.Empty stands for "no template".
        /// </summary>
        private ProjectBaseTemplate _projectBaseTemplate;

        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public ProjectBaseTemplate projectBaseTemplate
        {
            get
            {
                if (_projectBaseTemplate == null)
                    return null;
                // Refreshes from the database on each read. Pending edits on the template object
                // are discarded.
                Session sess = _projectBaseTemplate.Session;
                sess.Reload(_projectBaseTemplate);

                ProjectBaseTemplateID = _projectBaseTemplate.BaseID;
                return _projectBaseTemplate;
            }

            set
            {
                // The key comes from BaseID. If the template is replaced, the ID changes with it.
                if (value != null)
                {
                    ProjectBaseTemplateID = value.BaseID;
                }
                else
                {
                    ProjectBaseTemplateID = Guid.Empty;
                }
                _projectBaseTemplate = value;
            }
        }

        /// <summary>
        /// Hält die GUID, solange man innerhalb von K3Buchung navigiert
        /// Für die JSON-Serialisierung ihm die Guid persitent zur Verfügung gestellt
        /// </summary>
        public Guid ProjectTimeDataID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        private ProjectsTimeSpendings _projectTimeData;
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public ProjectsTimeSpendings ProjectTimeData
        {
            // Reload on read, then the key is copied back into ProjectTimeDataID.
            get
            {
                if (_projectTimeData == null)
                    return null;
                Session sess = _projectTimeData.Session;
                sess.Reload(_projectTimeData);

                ProjectTimeDataID = _projectTimeData.TimeID;
                return _projectTimeData;
            }

            set
            {
                // Null clears the key to Guid.Empty before the field is cleared.
                if (value != null)
                {
                    ProjectTimeDataID = value.TimeID;
                }
                else
                {
                    ProjectTimeDataID = Guid.Empty;
                }
                _projectTimeData = value;
            }
        }
        public string SelectedTeilRelationAdresse { get; set; }
        public int SelectedTeilRelationAdresseIndex { get; set; }

        /// <summary>
        /// Hält die GUID, solange man innerhalb von K3Buchung navigiert
        /// Für die JSON-Serialisierung ihm die Guid persitent zur Verfügung gestellt
        /// </summary>
        public Guid ProjectNoteTemplateID { get; set; }

        private ProjectsNote _projectNoteTemplate;

        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public ProjectsNote ProjectNoteTemplate
        {
            // Reload on read, then BaseID is copied back into ProjectNoteTemplateID.
            get
            {
                if (_projectNoteTemplate == null)
                    return null;
                Session sess = _projectNoteTemplate.Session;
                sess.Reload(_projectNoteTemplate);

                ProjectNoteTemplateID = _projectNoteTemplate.BaseID;
                return _projectNoteTemplate;
            }

            set
            {
                // Null clears the key to Guid.Empty.
                if (value != null)
                {
                    ProjectNoteTemplateID = value.BaseID;
                }
                else
                {
                    ProjectNoteTemplateID = Guid.Empty;
                }
                _projectNoteTemplate = value;
            }
        }

        //<data wird für die JSON Serialisierung übergeben</data>
        public InhouseOffer InhouseOfferData { get; set; }


        private tblKursTimeline _kursDetail;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int KursDetailID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblKursTimeline _KursDetail
        {
            // Reload on read, then AutoIDKursDates is copied into KursDetailID. The same
            // course-date key type is also used by selectedSingleDateOFACourse, a separate slot.
            get
            {
                if (_kursDetail == null)
                    return null;
                Session sess = _kursDetail.Session;
                sess.Reload(_kursDetail);

                KursDetailID = _kursDetail.AutoIDKursDates;
                return _kursDetail;
            }

            set
            {
                // Null maps to 0, meaning "no course date".
                if (value != null)
                {
                    KursDetailID = value.AutoIDKursDates;
                }
                else
                {
                    KursDetailID = 0;
                }
                _kursDetail = value;
            }
        }

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public bool ladeDokumentenID { get; set; }

        /// <summary>
        /// Plain integer with no backing record property. ResetBookingValues sets it back to 0.
        /// </summary>
        public int docIDZumLaden { get; set; }

        public int docIDStornoDoc;




        private tblCashTermine _cashRecord;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int CashRecordID { get; set; }


        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblCashTermine CashRecord
        {
            // Reload on read, then AutoIDCashTermin is copied into CashRecordID.
            get
            {
                if (_cashRecord == null)
                    return null;
                Session sess = _cashRecord.Session;
                sess.Reload(_cashRecord);

                CashRecordID = _cashRecord.AutoIDCashTermin;
                return _cashRecord;
            }

            set
            {
                // Null maps to 0. ResetBookingValues relies on this to clear both the object and
                // the key.
                if (value != null)
                {
                    CashRecordID = value.AutoIDCashTermin;
                }
                else
                {
                    CashRecordID = 0;
                }
                _cashRecord = value;
            }
        }



        /// <summary>
        /// die Kurskennung im angewandten Navigatorsystem h4sa_Course
        /// </summary>
        public Guid guidKurs { get; set; }

        /// <summary>
        /// die Kurskennung im angewandten Navigatorsystem h4sa_Course
        /// </summary>
        public Guid guidKursZweitKurs { get; set; }




        //<data wird für die JSON Serialisierung übergeben</data>
        public Guid SingleOrderObjectID { get; set; }

        private tblOrders _singleOrderObject = null;

        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblOrders SingleOrderObject
        {
            // Reload on read, then Id is copied into SingleOrderObjectID.
            get
            {
                if (_singleOrderObject == null)
                    return null;
                Session sess = _singleOrderObject.Session;
                sess.Reload(_singleOrderObject);

                SingleOrderObjectID = _singleOrderObject.Id;
                return _singleOrderObject;
            }

            set
            {
                // Null maps to Guid.Empty.
                if (value != null)
                {
                    SingleOrderObjectID = value.Id;
                }
                else
                {
                    SingleOrderObjectID = Guid.Empty;
                }
                _singleOrderObject = value;
            }
        }











        public Boolean nutzeCashRecord { get; set; }


        private tblKursPool _kursPool;
        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int KursPoolID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblKursPool kursPool
        {
            // Reload on read, then IDKursPool is copied into KursPoolID.
            get
            {
                if (_kursPool == null)
                    return null;
                Session sess = _kursPool.Session;
                sess.Reload(_kursPool);

                KursPoolID = _kursPool.IDKursPool;
                return _kursPool;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    KursPoolID = value.IDKursPool;
                }
                else
                {
                    KursPoolID = 0;
                }
                _kursPool = value;
            }
        }

        public string eMailVersandVorlageRechnungen { get; set; }

        public string ESRRechnungsvorlage { get; set; }

        public string EintrittsUmlagenErweiterungIndikator { get; set; }


        [Description("Mit dieser Regel steuern Sie, bei welchen Dokumenten die Anhänge aus den Kursgrundlagen versandt werden sollen")]
        public DateiAnhaengeAusKursPool VersandRegelDateiAnhaengeAusKursPool { get; set; }

        public string RechnungsvorlageKursBuchung { get; set; }

        public string RechnungsvorlageTarifBuchung { get; set; }

        public string TeilnahmeZertifikatsVorlage { get; set; }

        public string ESRMahnungsvorlageVorlage { get; set; }

        public string Anmeldebestaetigungsformular { get; set; }

        /// <summary>
        /// Plain wrapper. The value is stored as given, null included.
        /// </summary>
        public string AutoAnschreibenPDFAnhang
        {
            get { return this._AutoAnschreibenPDFAnhang; }
            set { this._AutoAnschreibenPDFAnhang = value; }
        }

        public string eMAilAnschreibenAutoPDFAnhang
        {
            get { return this._EMAilAnschreibenAutoPDFAnhang; }
            set { this._EMAilAnschreibenAutoPDFAnhang = value; }
        }

        public string WartelistenBestaetigung { get; set; }

        public string StornoFormular { get; set; }

        public string StornoEmailAnschreiben { get; set; }

        public string eMailAnschreibenGutschrift { get; set; }

        public string eMailAnschreibenPersonalabrechnung { get; set; }

        public string eMailAnschreibenMahnung { get; set; }

        public string Mahnung1 { get; set; }

        public string Mahnung2 { get; set; }

        public string PersonalAbrechnung { get; set; }


        private tblKursTimelineMainEntry _mainTimelineRecord;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public Guid MainTimelineRecordID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblKursTimelineMainEntry MainTimelineRecord
        {
            // Reload on read, then GuidKursID is copied into MainTimelineRecordID.
            get
            {
                if (_mainTimelineRecord == null)
                    return null;
                Session sess = _mainTimelineRecord.Session;
                sess.Reload(_mainTimelineRecord);

                MainTimelineRecordID = _mainTimelineRecord.GuidKursID;
                return _mainTimelineRecord;
            }

            set
            {
                // Null maps to Guid.Empty.
                if (value != null)
                {
                    MainTimelineRecordID = value.GuidKursID;
                }
                else
                {
                    MainTimelineRecordID = Guid.Empty;
                }
                _mainTimelineRecord = value;
            }
        }

        public Boolean isGutschrift { get; set; }

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public string WebShoppingOrderID { get; set; }

        private tblNMKurseTeilnehmer _nmKurseTeilnehmerInfo;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int NMKurseTeilnehmerInfoID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblNMKurseTeilnehmer NMKurseTeilnehmerInfo
        {
            // Reload on read, then AutoIDNMKursTeilnehmer is copied into NMKurseTeilnehmerInfoID.
            get
            {
                if (_nmKurseTeilnehmerInfo == null)
                    return null;
                Session sess = _nmKurseTeilnehmerInfo.Session;
                sess.Reload(_nmKurseTeilnehmerInfo);

                NMKurseTeilnehmerInfoID = _nmKurseTeilnehmerInfo.AutoIDNMKursTeilnehmer;
                return _nmKurseTeilnehmerInfo;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    NMKurseTeilnehmerInfoID = value.AutoIDNMKursTeilnehmer;
                }
                else
                {
                    NMKurseTeilnehmerInfoID = 0;
                }
                _nmKurseTeilnehmerInfo = value;
            }
        }

        public Boolean nutzeSonderVorlageESR { get; set; }

        private tblTeilnehmer _teilnehmerRecord;
        /// <summary>
        /// Parameterless constructor. It is used by the lazy singleton and by InitValues, and JSON
        /// deserialization can use it too. Adding required work here affects all three.
        /// </summary>
        public globaleWerteTextEditor()
        {
        }

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int TeilnehmerRecordID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblTeilnehmer TeilnehmerRecord
        {
            // Reload on read, then TNID is copied into TeilnehmerRecordID.
            get
            {
                if (_teilnehmerRecord == null)
                    return null;
                Session sess = _teilnehmerRecord.Session;
                sess.Reload(_teilnehmerRecord);

                TeilnehmerRecordID = _teilnehmerRecord.TNID;
                return _teilnehmerRecord;
            }

            set
            {
                // Null maps to 0. Several properties in this class hold tblTeilnehmer records
                // independently, each with its own key.
                if (value != null)
                {
                    TeilnehmerRecordID = value.TNID;
                }
                else
                {
                    TeilnehmerRecordID = 0;
                }
                _teilnehmerRecord = value;
            }
        }

        //<data wird für die JSON Serialisierung übergeben</data>
        public Guid OfferToConfirmID { get; set; }

        private tblOffersToConfirm _offerToConfirm;

        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblOffersToConfirm OfferToConfirm
        {
            // Reload on read, then Id is copied into OfferToConfirmID.
            get
            {
                if (_offerToConfirm == null)
                    return null;
                Session sess = _offerToConfirm.Session;
                sess.Reload(_offerToConfirm);

                OfferToConfirmID = _offerToConfirm.Id;
                return _offerToConfirm;
            }

            set
            {
                // Null maps to Guid.Empty.
                if (value != null)
                {
                    OfferToConfirmID = value.Id;
                }
                else
                {
                    OfferToConfirmID = Guid.Empty;
                }
                _offerToConfirm = value;
            }
        }

        //<data wird für die JSON Serialisierung übergeben</data>
        public string PasswordResetUserID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        public string PasswordResetUserName { get; set; }

        public string ProjectsUserNameForLogin
        {
            get
            {
                return projectsUserNameForLogin;
            }

            set
            {
                projectsUserNameForLogin = value;
            }
        }

        /// <summary>
        /// Serialized as plain text with the rest of the state, because it carries no [JsonIgnore].
        /// </summary>
        public string ProjectsPasswordForLogin
        {
            get
            {
                return projectsPasswordForLogin;
            }

            set
            {
                projectsPasswordForLogin = value;
            }
        }


        private tblKursTimeline _selectedSingleDateOFACourse;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int SelectedSingleDateOFACourseID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblKursTimeline selectedSingleDateOFACourse
        {
            // Reload on read, then AutoIDKursDates is copied into SelectedSingleDateOFACourseID.
            // This slot is kept apart from _KursDetail even though both hold tblKursTimeline.
            get
            {
                if (_selectedSingleDateOFACourse == null)
                    return null;
                Session sess = _selectedSingleDateOFACourse.Session;
                sess.Reload(_selectedSingleDateOFACourse);

                SelectedSingleDateOFACourseID = _selectedSingleDateOFACourse.AutoIDKursDates;
                return _selectedSingleDateOFACourse;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    SelectedSingleDateOFACourseID = value.AutoIDKursDates;
                }
                else
                {
                    SelectedSingleDateOFACourseID = 0;
                }
                _selectedSingleDateOFACourse = value;
            }
        }

        private tblTeilnehmer _bestellerRecordImAngebotsWesen;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int BestellerRecordImAngebotsWesenID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzeitig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblTeilnehmer BestellerRecordImAngebotsWesen
        {
            // Reload on read, then TNID is copied into BestellerRecordImAngebotsWesenID.
            get
            {
                if (_bestellerRecordImAngebotsWesen == null)
                    return null;
                Session sess = _bestellerRecordImAngebotsWesen.Session;
                sess.Reload(_bestellerRecordImAngebotsWesen);

                BestellerRecordImAngebotsWesenID = _bestellerRecordImAngebotsWesen.TNID;
                return _bestellerRecordImAngebotsWesen;
            }

            set
            {
                // Null maps to 0. ResetBookingValues clears this by default.
                if (value != null)
                {
                    BestellerRecordImAngebotsWesenID = value.TNID;
                }
                else
                {
                    BestellerRecordImAngebotsWesenID = 0;
                }
                _bestellerRecordImAngebotsWesen = value;
            }
        }

        private tblTeilnehmer _ansprechpartnerRecordImAngebotswesen;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int AnsprechpartnerRecordImAngebotswesenID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzeitig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblTeilnehmer AnsprechpartnerRecordImAngebotswesen
        {
            // Reload on read, then TNID is copied into AnsprechpartnerRecordImAngebotswesenID.
            get
            {
                if (_ansprechpartnerRecordImAngebotswesen == null)
                    return null;
                Session sess = _ansprechpartnerRecordImAngebotswesen.Session;
                sess.Reload(_ansprechpartnerRecordImAngebotswesen);

                AnsprechpartnerRecordImAngebotswesenID = _ansprechpartnerRecordImAngebotswesen.TNID;
                return _ansprechpartnerRecordImAngebotswesen;
            }

            set
            {
                // Null maps to 0. ResetBookingValues clears this by default.
                if (value != null)
                {
                    AnsprechpartnerRecordImAngebotswesenID = value.TNID;
                }
                else
                {
                    AnsprechpartnerRecordImAngebotswesenID = 0;
                }
                _ansprechpartnerRecordImAngebotswesen = value;
            }
        }




        /// <summary>
        /// diese Eigenschaft bestimmt, ob man den ESR druckt
        /// </summary>
        public bool nutzeESR { get; set; }

        private tblAnmeldeformular _anmeldung;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int AnmeldungID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblAnmeldeformular Anmeldung
        {
            // Reload on read, then AutoID is copied into AnmeldungID.
            get
            {
                if (_anmeldung == null)
                    return null;
                Session sess = _anmeldung.Session;
                sess.Reload(_anmeldung);

                AnmeldungID = _anmeldung.AutoID;
                return _anmeldung;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    AnmeldungID = value.AutoID;
                }
                else
                {
                    AnmeldungID = 0;
                }
                _anmeldung = value;
            }
        }

        private tblMitgliedschaft _mitgliedschaft;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int MitgliedschaftID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblMitgliedschaft Mitgliedschaft
        {
            // Reload on read, then AutoIDMitgliedschaft is copied into MitgliedschaftID.
            get
            {
                if (_mitgliedschaft == null)
                    return null;
                Session sess = _mitgliedschaft.Session;
                sess.Reload(_mitgliedschaft);

                MitgliedschaftID = _mitgliedschaft.AutoIDMitgliedschaft;
                return _mitgliedschaft;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    MitgliedschaftID = value.AutoIDMitgliedschaft;
                }
                else
                {
                    MitgliedschaftID = 0;
                }
                _mitgliedschaft = value;
            }
        }

        /// <summary>
        /// No initializer, so the list is null until assigned.
        /// </summary>
        public BindingList<webanmeldung> ParticipList { get; set; }

        private Personalakte _personalakte;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public Guid PersonalakteID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public Personalakte personalakte
        {
            // Reload on read, then ID is copied into PersonalakteID.
            get
            {
                if (_personalakte == null)
                    return null;
                Session sess = _personalakte.Session;
                sess.Reload(_personalakte);

                PersonalakteID = _personalakte.ID;
                return _personalakte;
            }

            set
            {
                // Null maps to Guid.Empty.
                if (value != null)
                {
                    PersonalakteID = value.ID;
                }
                else
                {
                    PersonalakteID = Guid.Empty;
                }
                _personalakte = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null. Assigning null is still stored as null.
        /// </summary>
        string _spracheinstellungen = String.Empty;

        public string Spracheinstellungen
        {
            get
            {
                return this._spracheinstellungen;
            }
            set
            {
                this._spracheinstellungen = value;
            }
        }

        public RegistrierungDaten registrierungDaten { get; set; }

        public RegistrierungDaten BookinsgInvoiceReceiver { get; set; }

        /// <summary>
        /// Null until assigned. InitValues sets it to an empty list.
        /// </summary>
        public List<BuchnngShoppingCartItems> BookingShoppingCartItems { get; set; }

        String _ESRRechnungsvorlageTarifSondervorlage = String.Empty;

        public string ESRRechnungsvorlageTarifSondervorlage
        {
            get
            {
                return this._ESRRechnungsvorlageTarifSondervorlage;
            }
            set
            {
                this._ESRRechnungsvorlageTarifSondervorlage = value;
            }
        }

        String _ESRREchnungsVorlageTarife = String.Empty;

        public string ESRREchnungsVorlageTarife
        {
            get
            {
                // Reads never return null: a stored null comes back as string.Empty. Only this
                // template property normalizes null this way.
                if (_ESRREchnungsVorlageTarife != null)
                    return this._ESRREchnungsVorlageTarife;
                else
                    return string.Empty;
            }
            set
            {
                this._ESRREchnungsVorlageTarife = value;
            }
        }


        private tblTeilnehmer _webshopLoggedInPerson;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, da es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt.
        /// sie wird benötigt, um die funktionalität bei der Top-Ausgabe in Bezug auf die Teilnehmer zur Verfügung zu stellen
        /// </remarks>
        public int WebshopLoggedInPersonID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblTeilnehmer WebshopLoggedInPerson
        {
            // Reload on read, then TNID is copied into WebshopLoggedInPersonID.
            get
            {
                if (_webshopLoggedInPerson == null)
                    return null;
                Session sess = _webshopLoggedInPerson.Session;
                sess.Reload(_webshopLoggedInPerson);

                WebshopLoggedInPersonID = _webshopLoggedInPerson.TNID;
                return _webshopLoggedInPerson;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    WebshopLoggedInPersonID = value.TNID;
                }
                else
                {
                    WebshopLoggedInPersonID = 0;
                }
                _webshopLoggedInPerson = value;
            }
        }




        private tblKursDetailsProc _kursItemObject;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>
        public int KursItemObjectID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblKursDetailsProc KursItemObject
        {
            // Reload on read, then id is copied into KursItemObjectID.
            get
            {
                if (_kursItemObject == null)
                    return null;
                Session sess = _kursItemObject.Session;
                sess.Reload(_kursItemObject);

                KursItemObjectID = _kursItemObject.id;
                return _kursItemObject;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    KursItemObjectID = value.id;
                }
                else
                {
                    KursItemObjectID = 0;
                }
                _kursItemObject = value;
            }
        }




        private tblTeilnehmer _bookingItemParticipant;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, da es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt.
        /// sie wird benötigt, um die funktionalität bei der Top-Ausgabe in Bezug auf die Teilnehmer zur Verfügung zu stellen
        /// </remarks>
        public int BookingItemParticipantID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblTeilnehmer BookingItemParticipant
        {
            // Reload on read, then TNID is copied into BookingItemParticipantID.
            get
            {
                if (_bookingItemParticipant == null)
                    return null;
                Session sess = _bookingItemParticipant.Session;
                sess.Reload(_bookingItemParticipant);

                BookingItemParticipantID = _bookingItemParticipant.TNID;
                return _bookingItemParticipant;
            }

            set
            {
                // Null maps to 0.
                if (value != null)
                {
                    BookingItemParticipantID = value.TNID;
                }
                else
                {
                    BookingItemParticipantID = 0;
                }
                _bookingItemParticipant = value;
            }
        }

        /// <summary>
        /// Newtonsoft.Json writes enums as their numeric values by default. Inserting or reordering
        /// members in this enum, and in the enums below, changes the meaning of values already
        /// stored in JSON.
        /// </summary>
        public enum AdressSelektionForcedBy
        {
            [LocalizedEnumDescription("Invoice")]
            Invoice,
            [LocalizedEnumDescription("BookingForm")]
            BookingForm
        }

        /// <summary>
        /// Stored in formZweck. The numeric position matters for saved state.
        /// </summary>
        public enum FormZweck
        {
            [LocalizedEnumDescription("erzeuge Dokument")]
            erzeugeDokument,
            [LocalizedEnumDescription("erzeuge Dokument Und Zeige Es An")]
            erzeugeDokumentUndZeigeEsAn,
            [LocalizedEnumDescription("Abrechnung")]
            Abrechnung,
            [LocalizedEnumDescription("others")]
            others,
            [LocalizedEnumDescription("Monitoring")]
            Monitoring,
            [LocalizedEnumDescription("RechnungKurs")]
            RechnungKurs,
            [LocalizedEnumDescription("RechnungTarif")]
            RechnungTarif,
            [LocalizedEnumDescription("Anmeldebestaetigung")]
            Anmeldebestaetigung
        }

        /// <summary>
        /// Stored in formCaller and set by ResetBookingValues. Members are matched by position when
        /// read from JSON.
        /// </summary>
        public enum FormCaller
        {
            [LocalizedEnumDescription("Adressbuch")]
            Adressbuch,
            [LocalizedEnumDescription("zentrale Kursliste")]
            zentraleKursliste,
            [LocalizedEnumDescription("Notiz")]
            Notiz,
            [LocalizedEnumDescription("Konfiguration")]
            Konfiguration,
            [LocalizedEnumDescription("Booking")]
            Booking,
            [LocalizedEnumDescription("offene Posten")]
            offenePosten,
            [LocalizedEnumDescription("Bescheinigung")]
            Bescheinigung,
            [LocalizedEnumDescription("zentraler Kalender")]
            zentralerKalender,
            [LocalizedEnumDescription("Angebot")]
            Angebot,
            [LocalizedEnumDescription("Vertragsverwaltung")]
            Vertragsverwaltung,
            SendOffer = Angebot
        }

        /// <summary>
        /// Values start at 1, so default(Waehrung), which is 0, names no member. The backing field
        /// is initialized to Euro so a fresh instance never holds 0.
        /// </summary>
        public enum Waehrung
        {
            Euro = 1,
            CHF = 2
        }

        Waehrung fAbrechnungInWaehrung = Waehrung.Euro;

        /// <summary>
        /// Returns currency as String
        /// </summary>
        public Waehrung AbrechnungInWaehrung
        {
            get
            {
                return this.fAbrechnungInWaehrung;
            }
            set
            {
                this.fAbrechnungInWaehrung = value;
            }
        }

        public enum mehrerVeranstalterAdressen
        {
            [LocalizedEnumDescription("nur Einen Veranstalter")]
            nurEinenVeranstalter,
            [LocalizedEnumDescription("mehrere Veranstalter")]
            mehrereVeranstalter

        }

        /// <summary>
        /// Choosing nutzeEinFirmenKonto also forces BWLNutzeVeranstalterKontoAusAdressbuch back to
        /// nutzeKontoEinstellungen.
        /// </summary>
        public enum mehrereKonten
        {
            [LocalizedEnumDescription("nutze Ein FirmenKonto")]
            nutzeEinFirmenKonto,
            [LocalizedEnumDescription("nutze Mehrere FirmenKonten")]
            nutzeMehrereFirmenKonten
        }

        public enum nutzeVeranstalterKonto
        {
            [LocalizedEnumDescription("nutze KontoEinstellungen")]
            nutzeKontoEinstellungen,
            [LocalizedEnumDescription("nutze Konto Veranstalter")]
            nutzeKontoVeranstalter
        }

        mehrereKonten _BWLErlaubeMehrereFirmenKonten;

        public mehrereKonten BWLErlaubeMehrereFirmenKonten
        {
            get
            {
                return this._BWLErlaubeMehrereFirmenKonten;
            }
            set
            {
                this._BWLErlaubeMehrereFirmenKonten = value;
                // With a single company account, no per-organizer account can apply, so the
                // dependent setting is reset. The reset goes through the dependent property's
                // setter.
                if (value == mehrereKonten.nutzeEinFirmenKonto)
                {
                    BWLNutzeVeranstalterKontoAusAdressbuch = nutzeVeranstalterKonto.nutzeKontoEinstellungen;
                }
            }
        }

        [JsonProperty("BWLNutzeVeranstalterKontoAusAdressbuch")]
        nutzeVeranstalterKonto _BWLNutzeVeranstalterKontoAusAdressbuch;

        /// <summary>
        /// Its setter accepts the given value only while BWLMandantenVeranstalterAdressen is
        /// mehrereVeranstalter. Otherwise it stores nutzeKontoEinstellungen whatever was passed.
        /// Set BWLMandantenVeranstalterAdressen first, or the value is lost.
        /// </summary>
        [JsonIgnore]
        public nutzeVeranstalterKonto BWLNutzeVeranstalterKontoAusAdressbuch
        {
            get
            {
                return this._BWLNutzeVeranstalterKontoAusAdressbuch;
            }
            set
            {
                // The check reads the current value of BWLMandantenVeranstalterAdressen at the
                // moment of assignment. A later change to that property does not re-apply a value
                // assigned earlier.
                if (BWLMandantenVeranstalterAdressen != mehrerVeranstalterAdressen.mehrereVeranstalter)
                    this._BWLNutzeVeranstalterKontoAusAdressbuch = nutzeVeranstalterKonto.nutzeKontoEinstellungen;
                else
                    this._BWLNutzeVeranstalterKontoAusAdressbuch = value;
            }
        }
        string fKtoDta = String.Empty;
        /// <summary>
        /// Changing this does not touch BWLNutzeVeranstalterKontoAusAdressbuch. Switching back to
        /// one organizer leaves an earlier nutzeKontoVeranstalter in place.
        /// </summary>
        public mehrerVeranstalterAdressen BWLMandantenVeranstalterAdressen { get; set; }
        public string KontonummerDesUnternehmens
        {
            get
            {
                return this.fKtoDta;
            }
            set
            {
                this.fKtoDta = value;
            }
        }
        public string GutschriftsFormularNormal { get; set; }
        public int AnzahlTageTerminVerschiebungFaelligkeit { get; set; }
        public string RechnungsFormularNormal { get; set; }
        public string QuittungFormularNormal { get; set; }
        public Boolean nutzeNormalRechnungen { get; set; }
        public Boolean Recht_DokumentUeberschreiben { get; set; }
        public Boolean nutzeBildVergroesserung { get; set; }
        public int BildX { get; set; }
        public int BildY { get; set; }
        public string Kundenname { get; set; }
        public string UmsatzsteuerAnzeige { get; set; }
        /// <summary>
        /// Starts as an empty list, so Clear() in ResetBookingValues works on a fresh instance. The
        /// setter accepts null, and after that Clear() throws.
        /// </summary>
        private List<int> _TeilnehmerIDListe = new List<int>();
        public List<int> teilnehmerIDListe
        {
            get { return _TeilnehmerIDListe; }
            set { _TeilnehmerIDListe = value; }
        }

        /// <summary>
        /// No initializer, so this is null until assigned.
        /// </summary>
        public List<int> KursleiterDateIDs { get; set; }

        public String PaymentChannel { get; set; }
        /// <summary>
        /// Starts as an empty list. ResetBookingValues clears it in place, so every holder of this
        /// same list reference sees it emptied.
        /// </summary>
        private List<int> _CashTermineIDListe = new List<int>();
        public List<int> CashTermineIDListe
        {
            get
            {
                return _CashTermineIDListe;
            }
            set
            {
                _CashTermineIDListe = value;
            }
        }

        public enum vertragsMaskenDarstellung
        {
            [LocalizedEnumDescription("TarifVertraege")]
            TarifVertraege,
            [LocalizedEnumDescription("KursVertraege")]
            KursVertraege,
            [LocalizedEnumDescription("RabattkartenVertraege")]
            RabattkartenVertraege
        }
        public vertragsMaskenDarstellung VertragsMaskenFunktion { get; set; }

        public string EMailMarketingWebsite { get; set; }

        /// <summary>
        /// Excluded from JSON, so the signature image does not cross to the editor with the rest of
        /// the state and is null after deserialization.
        /// </summary>
        [JsonIgnore]
        public Image UserSigning { get; set; }

        private tblTeilnehmer _userRecord;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, da es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt.
        /// sie wird benötigt, um die funktionalität bei der Top-Ausgabe in Bezug auf die Teilnehmer zur Verfügung zu stellen
        /// </remarks>
        public int UserRecordID { get; set; }

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblTeilnehmer UserRecord
        {
            // Reload on read, then TNID is copied into UserRecordID.
            get
            {
                if (_userRecord == null)
                    return null;
                Session sess = _userRecord.Session;
                sess.Reload(_userRecord);

                UserRecordID = _userRecord.TNID;
                return _userRecord;
            }

            set
            {
                // Null maps to 0. UserTNID below is a separate value and is not changed by this
                // setter.
                if (value != null)
                {
                    UserRecordID = value.TNID;
                }
                else
                {
                    UserRecordID = 0;
                }
                _userRecord = value;
            }
        }

        /// <summary>
        /// Independent of UserRecord and UserRecordID. Nothing in this class keeps it in step with
        /// them.
        /// </summary>
        public int UserTNID { get; set; }



        //<data wird für die JSON Serialisierung übergeben</data>
        public Boolean interneKommunikationAbbruch { get; set; }

        public FormZweck formZweck { get; set; }

        public FormCaller formCaller { get; set; }


        /// <summary>
        /// Diese Eigenschaft bestimmt die Schriftart des Terminwertes in der Zeitleiste
        /// </summary>
        public string TimelineDateFontFamily { get; set; }



        /// <summary>
        /// Diese Funktion dient dazu, die Buchungswerte zurückzusetzen. Sie muss bevor eine Buchung aufgerufen
        /// wird genutzt werden, damit an den betroffenen Stellen die wichtigen Ressourcen nicht undefiniert sind
        /// Es kann also während der Programmentwicklung, wenn es an allen betroffenen Stelle bearbeitet wurde,
        /// der Aufruf dieser Initialisierung weg gelassen werden
        /// </summary>
        public void ResetBookingValues(FormCaller caller, 
                                       bool doResetAnsprechpartnerRecordImAngebotswesen = true,
                                       bool doResetBestellerRecordImAngebotsWesen = true,
                                       bool doResetCashRecord = true,
                                       bool doResetCashTermineIDListe = true,
                                       bool doResetDocIDZumLaden = true,
                                       bool doResetInterneKommunikationAbbruch = true,
                                       bool doResetLadeDokumentenID = true,
                                       bool doResetNutzeCashRecord = true,
                                       bool doResetNutzeTarifRecord = true,
                                       bool doResetInhouseOfferData = true,
                                       bool doResetTarifRecord = true,
                                       bool doResetTeilnehmerIDListe = true
                                       )
        {
            // The caller is always recorded, whichever flags are passed.
            this.formCaller = caller;
            
            // Resetting through the properties rather than the fields also zeroes the matching ID,
            // so the JSON sent on afterwards carries no stale keys.
            if (doResetAnsprechpartnerRecordImAngebotswesen)this.AnsprechpartnerRecordImAngebotswesen = null;
            if (doResetBestellerRecordImAngebotsWesen) this.BestellerRecordImAngebotsWesen = null;
            
            if (doResetCashRecord) this.CashRecord = null;
            // Clears the existing list in place instead of replacing it. A null list throws here.
            if (doResetCashTermineIDListe) this.CashTermineIDListe.Clear();
            if (doResetDocIDZumLaden) this.docIDZumLaden = 0;
            if (doResetInterneKommunikationAbbruch) this.interneKommunikationAbbruch = false;
            if (doResetLadeDokumentenID) this.ladeDokumentenID = false;
            if (doResetNutzeCashRecord) this.nutzeCashRecord = false;

            // Only the flag is reset here. The record itself is cleared separately, controlled by
            // doResetTarifRecord.
            if (doResetNutzeTarifRecord) this.nutzeTarifRecord = false;

            // Going through the setter sets TarifRecordID to 0 as well.
            if (doResetTarifRecord) this.TarifRecord = null;

            // Same in-place clear as above. A null list throws.
            if (doResetTeilnehmerIDListe) this.teilnehmerIDListe.Clear();
        }

        /// <summary>
        /// Liefert eine neue Instanz mit Standardwerten
        /// </summary>
        public globaleWerteTextEditor InitValues()
        {
            // Builds and returns a separate object. This instance and the singleton stay
            // unchanged.
            globaleWerteTextEditor result = new globaleWerteTextEditor()
            {
                AbrechnungInWaehrung = Waehrung.Euro,
                AdressSelektionBy = AdressSelektionForcedBy.Invoice,
                CashRecordID = 0,
                nutzeCashRecord = false,
                docIDZumLaden = 0,
                ladeDokumentenID = false,
                nutzeTarifRecord = false,
                TarifRecordID = 0,
                KursDetailID = 0,
                KursPoolID = 0,
                KursItemObjectID = 0,
                TeilnehmerRecordID = 0,
                ProjectsPasswordForLogin = "DummyPassword",
                ShoppingBasketId = "DummyBasketId",
                CashTermineIDListe = new List<int>() { 1, 2, 3 },
                teilnehmerIDListe = new List<int>() { 101, 102 },
                Kundenname = "Default Customer",
                ESRRechnungsvorlage = "DefaultTemplate",
                Mahnung1 = "Default Mahnung 1",
                Mahnung2 = "Default Mahnung 2",
                RechnungsvorlageKursBuchung = "Default Course Booking Template",
                RechnungsvorlageTarifBuchung = "Default Tariff Booking Template",
                TeilnahmeZertifikatsVorlage = "Default Certificate Template",
                ESRMahnungsvorlageVorlage = "Default Reminder Template",
                GutschriftsFormularNormal = "Default Credit Note Form",
                QuittungFormularNormal = "Default Receipt Form",
                nutzeESR = true,
                Recht_DokumentUeberschreiben = false,
                nutzeNormalRechnungen = true,
                formCaller = FormCaller.Booking,
                formZweck = FormZweck.erzeugeDokument,
                Spracheinstellungen = "de-DE",
                nutzeZweitKurs = false,
                nutzeSonderVorlageESR = false,
                _CashTermineIDListe = new List<int>() { 10, 20, 30 },
                PaymentChannel = "CreditCard",
                PasswordResetUserID = "ResetUserID",
                PasswordResetUserName = "ResetUser",
                TimelineDateFontFamily = "Arial",
                BookingShoppingCartItems = new List<BuchnngShoppingCartItems>()
            };
            return result;
        }


        public string TeilnahmeBestaetigungKursBuchung { get; set; }
        /// <summary>
        /// Key kept in step with mainZweitKurs. The Guid survives JSON; the object does not.
        /// </summary>
        public Guid MainZweitKursID { get; set; }

        private tblKursTimelineMainEntry _mainZweitKurs;

        /// <remarks>
        /// Die eigentliche Klasse wurde mit [JsonIgnore] so versehen, damit es zu keinen Zyklischen Problemen
        /// bei der JSON-Serialisierung kommt. Es wird dabei nur die Zusatz-ID genutzt
        /// sie wird benötigt, um die funktionalität zwischen dem Text Editor und dem Hauptprogramm zur Verfügung zu stellen
        /// </remarks>

        //<data wird für die JSON Serialisierung übergeben</data>
        /// <summary>
        /// Hier wird bei Belegung der ID gleichzietig das Objekt hinterlegt, wenn noch nicht geschehen
        /// JsonIgnore muss eingeschaltet sein
        /// </summary>
        [JsonIgnore]
        public tblKursTimelineMainEntry mainZweitKurs
        {
            // Reload on read, then GuidKursID is copied into MainZweitKursID.
            get
            {
                if (_mainZweitKurs == null)
                    return null;
                Session sess = _mainZweitKurs.Session;
                sess.Reload(_mainZweitKurs);

                MainZweitKursID = _mainZweitKurs.GuidKursID;
                return _mainZweitKurs;
            }

            set
            {
                // Null maps to Guid.Empty.
                if (value != null)
                {
                    MainZweitKursID = value.GuidKursID;
                }
                else
                {
                    MainZweitKursID = Guid.Empty;
                }
                _mainZweitKurs = value;
            }
        }

        Boolean _NutzeZweitKurs = false;
        /// <summary>
        /// diese Eigenschaft bestimmt, ob man einen Zweitkurs nutzt.
        /// wird genutzt, wenn bspw. Vertragsleistungen inkludiert werden sollen und es um Rechnungs-
        /// anmeldebestätigungsformulare geht
        /// </summary>
        public Boolean nutzeZweitKurs
        {
            get
            {
                return this._NutzeZweitKurs;
            }
            set
            {
                this._NutzeZweitKurs = value;
            }
        }

        /// <summary>
        /// Readonly: the list reference never changes, so code may hold it and bind to it. The
        /// contents are changed in place.
        /// </summary>
        public readonly BindingList<mailingReceiversWithCourseData> mailingReceiversFromCentralList = new BindingList<mailingReceiversWithCourseData>();

        /// <summary>
        /// Drives VersandRegelDateiAnhaengeAusKursPool. Member order fixes the stored numeric
        /// values.
        /// </summary>
        public enum DateiAnhaengeAusKursPool
        {
            [LocalizedEnumDescription("Versand Bei Allen Dokumenten")]
            VersandBeiAllenDokumenten,
            [LocalizedEnumDescription("Versand Bei Anmeldebestaetigung")]
            VersandBeiAnmeldebestaetigung,
            [LocalizedEnumDescription("AufListen Und Bei Bedarf Auswählen")]
            AufListenUndBeiBedarfAuswählen
        }
    }
}
