/*
 * Keeps one shared, process-wide cache of XPO collections and derived data: courses, course dates,
 * participants, cash dates, drag-and-drop selections and static binding lists. Callers reach it
 * through Instance(), which creates the object on first use. loadCourses and loadAllCourses fill
 * the course collections and then call Belegungsdaten. Belegungsdaten queries the matching course
 * ids, fills the Auslastungs lists and pushes per-course maximums into
 * KursMaintimelineTempDataStorage. xpKursTermineLoad loads course dates once and, on later calls,
 * reloads them and appends rows above a stored AutoIDKursDates mark. loadFieldList uses reflection
 * to record the writable properties of the persistent classes in fieldsList.
 */
using MITETOR.classes;

namespace K3Daten.Data
{
    using DevExpress.Data.Filtering;
    using DevExpress.Utils;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DevExpress.XtraSplashScreen;
    using DevExpress.XtraScheduler;
    using MITETOR.classes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class centralTempDataStore : IDisposable
    {
        /// <summary>
        /// Holds the form and the e-mail of a drag-and-drop in progress, so the drop target can
        /// read what was dragged; the properties below pass values through unchanged.
        /// </summary>
        private projectSelectedDragDropForm selectedEmailDragDropSource;
        private tblEMails selectedEMailDragDrop;

        public projectSelectedDragDropForm SelectedEmailDragDropSource
        {
            get { return selectedEmailDragDropSource; }
            set { selectedEmailDragDropSource = value; }
        }

        public tblEMails SelectedEMailDragDrop
        {
            get { return selectedEMailDragDrop; }
            set { selectedEMailDragDrop = value; }
        }
        /// <summary>
        /// Backing store for CustomDataObject; it starts null and the getter creates it on first
        /// read.
        /// </summary>
        private static BindingList<CustomDataExtensions> _CustomDataObject;

        /// <summary>
        /// Set on the first Instance() call; being public, it can also be assigned or cleared
        /// directly, and Instance() then creates a new object once it is null.
        /// </summary>
        public static centralTempDataStore _instance;

        public XPCollection<tblKursTimelineMainEntry> courses;
        public XPCollection<tblKursTimelineMainEntry> coursesWithPlanned;
        public XPCollection<tblKursTimelineMainEntry> allCourses;
        /// <summary>
        /// Backing field of xpKursTermineIntern; it stays null until xpKursTermineLoad creates it,
        /// and that null check decides between first load and incremental load.
        /// </summary>
        public XPCollection<tblKursTimeline> _xpKursTermineIntern;
        private DateTime startTime = DateTime.Today;
        private DateTime endTime = DateTime.Today;
        private Guid sessionGuidLoggedInUser;
        public XPCollection<tblKursTimeline> internXP;
        /// <summary>
        /// Unlike the other collections, this one is created when the object is built, so
        /// xpCashTermine is not null before anything loads it.
        /// </summary>
        public XPCollection<tblCashTermine> _xpCashTermine = new XPCollection<tblCashTermine>();

        public bool kursleiterAbrechnungMitQuote { get; set; }
        public bool nutzeTrainerHonorarJeTeilnehmer { get; set; }

        public tblTeilnehmer VeranstalterAuswahlFuerNachfolgeFenster { get; set; }
        public string publicIPUser { get; set; }

        public int anzNotizen { get; set; }

        public Guid SessionGuidLoggedInUser
        {
            get
            {
                return this.sessionGuidLoggedInUser;
            }
            set
            {
                this.sessionGuidLoggedInUser = value;
            }
        }
        /// <summary>
        /// Wraps _xpKursTermineIntern; xpKursTermineLoad both assigns and reads the collection
        /// through this property.
        /// </summary>
        public XPCollection<tblKursTimeline> xpKursTermineIntern
        {
            get
            {
                try
                {
                    return this._xpKursTermineIntern;
                }
                catch
                {
                    this._xpKursTermineIntern.Reload();
                    return this._xpKursTermineIntern;
                }
            }
            set
            {
                this._xpKursTermineIntern = value;
            }
        }

        public XPCollection<tblCashTermine> xpCashTermine
        {
            get
            {
                try
                {
                    return this._xpCashTermine;
                }
                catch
                {
                    this._xpCashTermine.Reload();
                    return this._xpCashTermine;
                }
            }
            set
            {
                this._xpCashTermine = value;
            }
        }

        public int anzCashTermine { get; set; }



        public XPCollection<tblKursTimeline> xpKursKoordinatoren;

        public bool nutzePersonalAbrechnungsdaten { get; set; }

        public KundenKursleiterAbrechnung AbrechnungsModellKursleiter { get; set; }

        private static BindingList<additionalPrice> _CustomDataObjectPrices;
        public XPCollection<tblTeilnehmer> xpTeilnehmerIntern;
        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public List<CustomDataExtensionsForParticipants> dynamicExtensionsFromXmlFormat = new List<CustomDataExtensionsForParticipants>();
        public XPCollection<tblTeilnehmer> xpTeilnehmerFilter;
        public XPCollection<tblKursTimeline> _internXPKalender;
        public XPCollection<tblNMKurseTeilnehmer> xpKursTermineLeiterIntern;
        public XPCollection<tblNMKurseTeilnehmer> xpAnwesenheiten;

        public XPCollection<tblTarifeTeilnehmer> dataTarife;

        public AccountingClasses accountingClassesPublic;
        public SchedulerStorage schedulerData;

        private XPCollection xpLocations;

        /// <summary>
        /// If the setter stores null, the next read creates a fresh empty list, so the getter never
        /// returns null.
        /// </summary>
        public static BindingList<additionalPrice> CustomDataObjectPrices
        {
            get
            {
                if (_CustomDataObjectPrices == null) _CustomDataObjectPrices = new BindingList<additionalPrice>();
                return centralTempDataStore._CustomDataObjectPrices;
            }
            set
            {
                centralTempDataStore._CustomDataObjectPrices = value;
            }
        }


        /// <summary>
        /// Same lazy rule as CustomDataObjectPrices: assigning null is allowed, and the next read
        /// replaces it with an empty list.
        /// </summary>
        public static BindingList<CustomDataExtensions> CustomDataObject
        {
            get
            {
                if (_CustomDataObject == null) _CustomDataObject = new BindingList<CustomDataExtensions>();
                return centralTempDataStore._CustomDataObject;
            }
            set
            {
                centralTempDataStore._CustomDataObject = value;
            }
        }

        /// <summary>
        /// Creates one instance of each listed persistent class and passes it with its matching
        /// propClass tag to fillFieldListForClass, which appends entries to fieldsList. Nothing
        /// clears fieldsList here, so a second call appends every entry again.
        /// </summary>
        public static void loadFieldList()
        {
            tblTeilnehmer T = new tblTeilnehmer();
            fillFieldListForClass(T, replikationsStatus.propClass.tblTeilnehmer);
            tblAdresse A = new tblAdresse();
            fillFieldListForClass(A, replikationsStatus.propClass.tblAdresse);
            tblContactDetails CD = new tblContactDetails();
            fillFieldListForClass(CD, replikationsStatus.propClass.tblContactDetails);
            tblDebitorenKreditorenManagement DK = new tblDebitorenKreditorenManagement();
            fillFieldListForClass(DK, replikationsStatus.propClass.tblDebitorenKreditorenManagement);
            centralGeneratedDocuments CD1 = new centralGeneratedDocuments();
            fillFieldListForClass(CD1, replikationsStatus.propClass.centralGeneratedDocuments);
            tblKonto T1 = new tblKonto();
            fillFieldListForClass(T1, replikationsStatus.propClass.tblKonto);
            tblTeilnehmerCommonStorages TC = new tblTeilnehmerCommonStorages();
            fillFieldListForClass(TC, replikationsStatus.propClass.tblTeilnehmerCommonStorages);
            tblKursPool KP = new tblKursPool();
            fillFieldListForClass(KP, replikationsStatus.propClass.tblKursPool);
            AgendaEditorKurspool AK = new AgendaEditorKurspool();
            fillFieldListForClass(AK, replikationsStatus.propClass.AgendaEditorKurspool);
            tblKursstandorte Ks = new tblKursstandorte();
            fillFieldListForClass(Ks, replikationsStatus.propClass.tblKursstandorte);
            tblKursortDetails KsD = new tblKursortDetails();
            fillFieldListForClass(KsD, replikationsStatus.propClass.tblKursstandortDetails);
            tblKursGruppen KG = new tblKursGruppen();
            fillFieldListForClass(KG, replikationsStatus.propClass.tblKursGruppen);
            tblCoursGroupingDetailed KGD = new tblCoursGroupingDetailed();
            fillFieldListForClass(KGD, replikationsStatus.propClass.tblCourseGroupingDetailed);
            tblCourseCategory KC = new tblCourseCategory();
            fillFieldListForClass(KC, replikationsStatus.propClass.tblKursCategory);
            tblTarifCategories TCAT = new tblTarifCategories();
            fillFieldListForClass(TCAT, replikationsStatus.propClass.tarifCategories);
            tblTarifGruppen TG = new tblTarifGruppen();
            fillFieldListForClass(TG, replikationsStatus.propClass.tblTarifGruppen);
            tblMitgliedschaft TM = new tblMitgliedschaft();
            fillFieldListForClass(TM, replikationsStatus.propClass.tblMitgliedschaft);
            tblTarifeTeilnehmer TT = new tblTarifeTeilnehmer();
            fillFieldListForClass(TT, replikationsStatus.propClass.tblTarifeTeilnehmer);
            tblCashTermine CT = new tblCashTermine();
            fillFieldListForClass(CT, replikationsStatus.propClass.tblCashTermine);
            tblKursTimelineMainEntry KT = new tblKursTimelineMainEntry();
            fillFieldListForClass(KT, replikationsStatus.propClass.tblKursTimelineMainEntry);

            tblKursTimeline KTI = new tblKursTimeline();
            fillFieldListForClass(KTI, replikationsStatus.propClass.tblKursTimeline);
            tblNMKurseTeilnehmer NTK = new tblNMKurseTeilnehmer();
            fillFieldListForClass(NTK, replikationsStatus.propClass.tblNMKurseTeilnehmer);
            AgendaEditorKursTimeline ATK = new AgendaEditorKursTimeline();
            fillFieldListForClass(ATK, replikationsStatus.propClass.AgendaEditorKursTimeline);
            tblProducts ProdZ = new tblProducts();
            fillFieldListForClass(ProdZ, replikationsStatus.propClass.tblProducts);
            tblOrders TOZ = new tblOrders();
            fillFieldListForClass(TOZ, replikationsStatus.propClass.tblOrders);
            Personalakte PK = new Personalakte();
            fillFieldListForClass(PK, replikationsStatus.propClass.Personalakte);
            personalAkteDetails PKD = new personalAkteDetails();
            fillFieldListForClass(PKD, replikationsStatus.propClass.personalAkteDetails);
            personalAkteDokumente PKDK = new personalAkteDokumente();
            fillFieldListForClass(PKDK, replikationsStatus.propClass.personalAkteDokumente);
            tblNotizen N = new tblNotizen();
            fillFieldListForClass(N, replikationsStatus.propClass.tblNotizen);
            tblCourseBookingGroups B = new tblCourseBookingGroups();
            fillFieldListForClass(B, replikationsStatus.propClass.tblCourseBookingGroups);
            tbl_login L = new tbl_login();
            fillFieldListForClass(L, replikationsStatus.propClass.tbl_login);
            tblCommonStorages C = new tblCommonStorages();
            fillFieldListForClass(C, replikationsStatus.propClass.tblCommonStorages);
            tblPublicEnums P = new tblPublicEnums();
            fillFieldListForClass(P, replikationsStatus.propClass.tblPublicEnums);
            tblNMKurseTarife NMT = new tblNMKurseTarife();
            fillFieldListForClass(NMT, replikationsStatus.propClass.tblNMKurseTarife);
            // Writes each entry as "name, isPrimitive, referenced type, class; isKey - isGuidKey"
            // to the console.
            foreach (fieldListXPOClasses F1 in fieldsList)
            {
                Console.WriteLine(F1.PropertyName + ", " + F1.isPrimitive + ", " + F1.ClassNameReference + ", " + F1.ClassName + "; " + F1.isKey + " - " + F1.isGuidKey);
            }
        }

        /// <summary>
        /// The object passed in must derive from PersistentBase, or the cast below throws
        /// InvalidCastException. Only writable public properties are recorded, and the indexer,
        /// which reflection reports under the name "Item", is skipped.
        /// </summary>
        public static void fillFieldListForClass(object p, replikationsStatus.propClass prop)
        {
            foreach (PropertyInfo pi in p.GetType().GetProperties())
            {
                if (pi.CanWrite && pi.Name != "Item")
                {
                    fieldListXPOClasses F = new fieldListXPOClasses();
                    F.PropertyName = pi.Name;
                    // Only the property type's immediate base class is checked. A property whose
                    // type derives directly from XPCustomObject becomes a reference entry that
                    // carries its type name. A string property (base Object) or Guid property
                    // (base ValueType) counts as primitive.
                    F.isPrimitive = !pi.PropertyType.BaseType.Name.Contains("XPCustomObject");
                    if (!F.isPrimitive) F.ClassNameReference = pi.PropertyType.Name;
                    F.ClassName = prop;
                    PersistentBase x = (PersistentBase)p;
                    XPMemberInfo xm = x.ClassInfo.KeyProperty;
                    // The key is matched by name against the class's XPO key property. Any key
                    // whose storage type is not Int32, such as a Guid or an Int64, is flagged as a
                    // Guid key.
                    if (pi.Name == x.ClassInfo.KeyProperty.Name.ToString())
                    {
                        F.isKey = true;
                        if (x.ClassInfo.KeyProperty.StorageType.Name.ToString() != "Int32") F.isGuidKey = true;
                    }
                    fieldsList.Add(F);
                }
            }
        }

        /// <summary>
        /// Loads only the courses that are already released, without the planned state; see
        /// loadCourses(bool).
        /// </summary>
        public void loadCourses()
        {
            loadCourses(false);
        }

        /// <summary>
        /// courses is created on the first call and reloaded on later calls. coursesWithPlanned is
        /// created only when planned courses are requested, and once it exists its change events
        /// are suspended and resumed on every call.
        /// </summary>
        public void loadCourses(bool withPlanned)
        {
            if (courses == null)
                courses = new XPCollection<tblKursTimelineMainEntry>();
            else
                courses.Reload();

            if (withPlanned)
            {
                if (coursesWithPlanned == null)
                    coursesWithPlanned = new XPCollection<tblKursTimelineMainEntry>();
            }

            // Change events stay suspended while filters, criteria and loading change the
            // collections, so bound controls do not refresh at each step. They resume at the end
            // of the method.
            courses.SuspendChangedEvents();
            if (coursesWithPlanned != null) coursesWithPlanned.SuspendChangedEvents();

            CriteriaOperator Crit;
            // The planned variant adds status 0 to the status list. Both variants exclude
            // spontaneous bookings, and the L suffix makes the status literals Int64 values.
            if (withPlanned)
                Crit = CriteriaOperator.Parse("([Status] = 0L Or [Status] = 1L Or [Status] = 2L Or [Status] = 5L OR [Status] = 7L) AND [isSpontanBuchung] = false");
            else
                Crit = CriteriaOperator.Parse("([Status] = 1L Or [Status] = 2L Or [Status] = 5L OR [Status] = 7L) AND [isSpontanBuchung] = false");

            // Filter is applied client-side to rows that are already loaded. When both the trainer
            // list and the coordinator list are non-empty, the coordinator filter replaces the
            // trainer filter.
            if (TrainerGuidKurse != null && TrainerGuidKurse.Count > 0)
            {
                CriteriaOperator Crit2 = new InOperator("GuidKursID", TrainerGuidKurse);
                courses.Filter = Crit2;
            }

            if (kursKoordinatorenKurse != null && kursKoordinatorenKurse.Count > 0)
            {
                CriteriaOperator Crit2 = new InOperator("GuidKursID", kursKoordinatorenKurse);
                courses.Filter = Crit2;
            }
            // The "hh" format is a 12-hour clock without an AM/PM marker, so 13:05 logs as 01:05.
            Console.WriteLine(" t: ANFANG: " + DateTime.Now.ToString("hh:mm:ss.fff"));
            // new Guid throws FormatException if the configured value is not a valid GUID. When
            // the value is set, the exclusion is added to Crit, and the combined criteria then
            // replace any trainer or coordinator filter on courses.
            if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.GuidInternalCourses))
            {
                Crit = CriteriaOperator.And(Crit, CriteriaOperator.Parse(string.Format("GuidKursID != '{0}'", new Guid(publicProperties.Instance().PropertiesClass.GuidInternalCourses))));
                courses.Filter = Crit;
            }

            // Crit goes to only one collection as server-side Criteria. With withPlanned, courses
            // is only reloaded and keeps whatever Criteria an earlier call gave it. Load errors
            // are swallowed, and the collection keeps its state.
            if (withPlanned)
            {
                coursesWithPlanned.Criteria = Crit;
                try
                {
                    coursesWithPlanned.Load();
                }
                catch
                {
                }
            }
            else
            {
                courses.Criteria = Crit;
                try
                {
                    courses.Load();
                }
                catch
                {
                }
            }
            // Occupancy is computed before change events resume, so bound views refresh once with
            // both the courses and the occupancy in place.
            Belegungsdaten(withPlanned);
            courses.ResumeChangedEvents();
            if (coursesWithPlanned != null) coursesWithPlanned.ResumeChangedEvents();
            Console.WriteLine(" t: ENDE: " + DateTime.Now.ToString("hh:mm:ss.fff"));
        }

        /// <summary>
        /// Within this method the parameter allCourses hides the field of the same name, so it
        /// means the bool flag here. The flag adds the finished and cancelled statuses, and
        /// withPlanned adds the planned status.
        /// </summary>
        public void Belegungsdaten(bool withPlanned, bool allCourses = false)
        {
            Console.WriteLine(" t: Belegungsdaten Anfang: " + DateTime.Now.ToString("hh:mm:ss.fff"));

            List<buchungsStatus> buchungsStatusl = new List<buchungsStatus>();
            buchungsStatusl.Add(buchungsStatus.Angebot);
            buchungsStatusl.Add(buchungsStatus.begonnen);
            buchungsStatusl.Add(buchungsStatus.wirdStattfinden);
            buchungsStatusl.Add(buchungsStatus.ZurBuchungFreigegeben);
            if (allCourses)
            {
                buchungsStatusl.Add(buchungsStatus.erledigt);
                buchungsStatusl.Add(buchungsStatus.gestrichen);
            }

            if (withPlanned)
            {
                buchungsStatusl.Add(buchungsStatus.geplant);

                XPQuery<tblKursTimelineMainEntry> allTimeline = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
                // Gets the ids of all courses in the default session whose status is in the list;
                // these ids drive both the load calls and the loop below.
                List<Guid> glist = allTimeline.Where(c => buchungsStatusl.Contains(c.Status)).Select(c => c.GuidKursID).ToList();

                Console.WriteLine(" t: auslastung start: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                // The waiting-list load receives no id list, unlike the two Teilnehmer loads,
                // which are limited to glist.
                loadAuslastungslist(true, 1000, glist);
                loadAuslastungslistAbHeute(true, 0, glist);
                loadAuslastungslistWarteliste(true, 1000);

                foreach (Guid item in glist)
                {
                    int maxtn = 0;
                    int maxwarteliste = 0;
                    // Takes the largest value among all entries for the course and falls back to 0
                    // when there are none. For example, entries with Teilnehmer 3 and 7 give maxtn
                    // 7, and a course without waiting-list entries gets 0.
                    if (AuslastungsList.Where(x => x.guid == item).Count() > 0) maxtn = AuslastungsList.Where(c => c.guid == item).Select(c => c.Teilnehmer).Max();
                    if (AuslastungsListWarteliste.Where(x => x.guid == item).Count() > 0) maxwarteliste = AuslastungsListWarteliste.Where(c => c.guid == item).Select(c => c.Warteliste).Max();

                    int minVor = 0;
                    // Despite its name, minVor takes the maximum Teilnehmer value from the list
                    // that counts from today onward.
                    if (AuslastungsListAbHeute.Where(x => x.guid == item).Count() > 0) minVor = AuslastungsListAbHeute.Where(c => c.guid == item).Select(c => c.Teilnehmer).Max();

                    KursMaintimelineTempDataStorage.AddTimelineDataToDictionarys(item, maxtn, minVor, maxwarteliste);
                }
                Console.WriteLine(" t:iteration ende: " + DateTime.Now.ToString("hh:mm:ss.fff"));
            }
            else
            {
                Console.WriteLine(" t:TL Start: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                Console.WriteLine(" t:TL ENDE: " + DateTime.Now.ToString("hh:mm:ss.fff"));

                // This branch does the same work as the planned branch but without the planned
                // status; it also writes extra timing lines.
                XPQuery<tblKursTimelineMainEntry> allTimeline = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
                List<Guid> glist = allTimeline.Where(c => buchungsStatusl.Contains(c.Status)).Select(c => c.GuidKursID).ToList();

                Console.WriteLine(" t: auslastung start: " + DateTime.Now.ToString("hh:mm:ss.fff"));
           

                loadAuslastungslist(true, 1000, glist);
                loadAuslastungslistAbHeute(true, 0, glist);

                Console.WriteLine(" t: WL Start: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                loadAuslastungslistWarteliste(true, 1000);

                Console.WriteLine(" t: auslastung ende: " + DateTime.Now.ToString("hh:mm:ss.fff"));
                Console.WriteLine(" t:iteration start: " + DateTime.Now.ToString("hh:mm:ss.fff"));

                foreach (Guid item in glist)
                {
                    int maxtn = 0;
                    int maxwarteliste = 0;
                    if (AuslastungsList.Where(x => x.guid == item).Count() > 0) maxtn = AuslastungsList.Where(c => c.guid == item).Select(c => c.Teilnehmer).Max();
                    if (AuslastungsListWarteliste.Where(x => x.guid == item).Count() > 0) maxwarteliste = AuslastungsListWarteliste.Where(c => c.guid == item).Select(c => c.Warteliste).Max();

                    int minVor = 0;
                    if (AuslastungsListAbHeute.Where(x => x.guid == item).Count() > 0) minVor = AuslastungsListAbHeute.Where(c => c.guid == item).Select(c => c.Teilnehmer).Max();

                    KursMaintimelineTempDataStorage.AddTimelineDataToDictionarys(item, maxtn, minVor, maxwarteliste);
                }
                Console.WriteLine(" t:iteration ende: " + DateTime.Now.ToString("hh:mm:ss.fff"));
            }

            Console.WriteLine(" t:Belegungsdaten ENDE: " + DateTime.Now.ToString("hh:mm:ss.fff"));
        }

        /// <summary>
        /// The first call loads every main entry with no criteria, and later calls reload them. The
        /// filters then narrow the view client-side.
        /// </summary>
        public void loadAllCourses()
        {
            if (allCourses == null)
            {
                allCourses = new XPCollection<tblKursTimelineMainEntry>();
                allCourses.Load();
            }
            else
            {
                allCourses.Reload();
            }

            if (TrainerGuidKurse != null && TrainerGuidKurse.Count > 0)
            {
                CriteriaOperator Crit2 = new InOperator("GuidKursID", TrainerGuidKurse);
                allCourses.Filter = Crit2;
            }

            // As in loadCourses, each non-empty list overwrites the previous Filter, so the last
            // matching condition wins.
            if (kursKoordinatorenKurse != null && kursKoordinatorenKurse.Count > 0)
            {
                CriteriaOperator Crit2 = new InOperator("GuidKursID", kursKoordinatorenKurse);
                allCourses.Filter = Crit2;
            }

            if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.GuidInternalCourses))
            {
                // Here the exclusion filter has no status condition, unlike loadCourses, and it
                // replaces any trainer or coordinator filter.
                CriteriaOperator Crit = CriteriaOperator.Parse(string.Format("GuidKursID != '{0}'", new Guid(publicProperties.Instance().PropertiesClass.GuidInternalCourses)));
                allCourses.Filter = Crit;
            }
            Console.WriteLine("1:" + DateTime.Now.ToString("hh:mm:ss.fff"));
            Console.WriteLine("2 - participants to dict:" + DateTime.Now.ToString("hh:mm:ss.fff"));
            // Computes occupancy for every status, including planned, finished and cancelled.
            Belegungsdaten(true, true);
        }

        /// <summary>
        /// Lazy singleton: the first call creates the store, and every later call returns that same
        /// object.
        /// </summary>
        public static centralTempDataStore Instance()
        {
            if (_instance == null)
            {
                _instance = new centralTempDataStore();
            }
            return _instance;
        }

        /// <summary>
        /// Shows the wait form if it is hidden and loads the released courses. It then rebuilds the
        /// course and location icon dictionaries with 32×32 images. The wait form is not closed
        /// here.
        /// </summary>
        public void loadInitialCourses(ImageCollection imagesStatus, bool AlleKurseAnzeigen, bool loadNew, SplashScreenManager mang)
        {
            if (!mang.IsSplashFormVisible) mang.ShowWaitForm();
            mang.SetWaitFormDescription("Initiales Laden der Kursliste");
            loadCourses();

            XPQuery<tblKursPool> kpools = new XPQuery<tblKursPool>(XpoDefault.Session);
            // CourseImages is emptied and is not refilled in this method. Only entries that have
            // an image get an icon entry.
            CourseImages.Clear();
            iconKurs.Clear();
            foreach (tblKursPool item in kpools)
            {
                if (item.KursIcon != null)
                    iconKurs.Add(item.IDKursPool, Helpers.resizeImage(item.KursIcon, new Size(32, 32)));
            }

            // Location icons are keyed by KursStandortID, just as course icons are keyed by
            // IDKursPool.
            XPQuery<tblKursstandorte> kooo = new XPQuery<tblKursstandorte>(XpoDefault.Session);
            iconOrte.Clear();
            foreach (tblKursstandorte item in kooo)
            {
                if (item.allgemeinesBild != null)
                    iconOrte.Add(item.KursStandortID, Helpers.resizeImage(item.allgemeinesBild, new Size(32, 32)));
            }
        }

        /// <summary>
        /// The first call loads all participants, later calls reload them.
        /// </summary>
        public void xpTeilnehmerLoad()
        {
            if (xpTeilnehmerIntern == null)
            {
                xpTeilnehmerIntern = new XPCollection<tblTeilnehmer>();
                xpTeilnehmerIntern.Load();
            }
            else
                xpTeilnehmerIntern.Reload();
        }

        /// <summary>
        /// The first call loads course dates from the look-back window onward and records the
        /// highest AutoIDKursDates in anzTermineKalender. Later calls reload the collection and
        /// append rows above that mark.
        /// </summary>
        public void xpKursTermineLoad()
        {
            if (xpKursTermineIntern == null)
            {
                xpKursTermineIntern = new XPCollection<tblKursTimeline>();

                // The window starts rueckblickendeTageTermine days before today at midnight; on
                // day 20 with a value of 14 it starts on day 6.
                DateTime termStart = DateTime.Today;
                termStart = termStart.AddDays( -1 * globaleWerte.Instance().rueckblickendeTageTermine);
                termStart = termStart.Date;

                CriteriaOperator Crit = CriteriaOperator.Parse("NOT IsNull(GuidKursID)");

                CriteriaOperator Crit2 = new BinaryOperator(new OperandProperty("StartTime"), new OperandValue(termStart), BinaryOperatorType.GreaterOrEqual);
                // Combines the conditions as text. The status is not 4 or 6, StartTime is on or
                // after the window start, and GuidKursID is set. The nested operators are
                // formatted through their string form and parsed again.
                CriteriaOperator Crit3 = CriteriaOperator.Parse(string.Format("Not [Status] In (4, 6) AND {0} AND {1}", Crit2, Crit));
                xpKursTermineIntern.Criteria = Crit3;

                try
                {
                    xpKursTermineIntern.Load();
                    // anzTermineKalender is the high-water mark used by later incremental calls;
                    // it is 0 for an empty result.
                    if (xpKursTermineIntern.Count > 0)
                        anzTermineKalender = xpKursTermineIntern.Max(x => x.AutoIDKursDates);
                    else
                    {
                        anzTermineKalender = 0;
                    }
                }
                catch (Exception ex)
                {
                    string dd = ex.Message;
                    // Uses the non-short-circuit "|" to check for a broken or open connection. In
                    // that case it reconnects and retries the load once, and an error on the retry
                    // propagates. For any other state the error is swallowed, and
                    // anzTermineKalender keeps its previous value.
                    if (XpoDefault.Session.Connection.State == ConnectionState.Broken | XpoDefault.Session.Connection.State == ConnectionState.Open)
                    {
                        XpoDefault.Session.Connect();
                        xpKursTermineIntern.Load();
                        if (xpKursTermineIntern.Count > 0)
                            anzTermineKalender = xpKursTermineIntern.Max(x => x.AutoIDKursDates);
                        else
                        {
                            anzTermineKalender = 0;
                        }
                    }
                }
            }
            else
            {
                xpKursTermineIntern.Reload();
                // Queries the rows with the same criteria and an AutoIDKursDates above the stored
                // mark. With a mark of 500 and new rows 501 and 502, those two are appended and
                // the mark becomes 502.
                var dd = new XPCollection<tblKursTimeline>(XpoDefault.Session, CriteriaOperator.And(xpKursTermineIntern.Criteria, new BinaryOperator("AutoIDKursDates", anzTermineKalender, BinaryOperatorType.Greater)));
                Console.WriteLine(dd.Count());
                xpKursTermineIntern.AddRange(dd);
                if (xpKursTermineIntern.Count > 0)
                    anzTermineKalender = xpKursTermineIntern.Max(x => x.AutoIDKursDates);
                else
                {
                    anzTermineKalender = 0;
                }
            }
        }
    }
}
