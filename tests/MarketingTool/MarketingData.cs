using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars.Navigation;
using K3.Tests.DataModel;
using K3Daten;
using MITETOR.classes;
using MITETOR.MarketingTool;

namespace K3.Tests.Marketing
{
    /// <summary>
    /// Data made for the marketing tests: two courses, Yoga and Pilates, and three persons booked in them
    /// (each with a main address and an e-mail address): Anna in Yoga from 10 to 20 March, Ben in Yoga in
    /// June, Clara (also a course leader) in Pilates from 12 to 19 March of the same year.
    /// </summary>
    internal sealed class MarketingData
    {
        public static readonly int Year = DateTime.Today.Year;
        public static readonly DateTime PeriodFrom = new DateTime(Year, 3, 1);
        public static readonly DateTime PeriodTo = new DateTime(Year, 3, 31);

        public string YogaKey { get; private set; }
        public string PilatesKey { get; private set; }

        public static MarketingData Make(ScratchDatabase db)
        {
            var data = new MarketingData();
            using (UnitOfWork uow = db.NewUnitOfWork())
            {
                var tarif = new tblMitgliedschaft(uow) { Description = "Kurstarif", AsDefinedByCourse = true };
                var yoga = new tblKursPool(uow) { KursBezeichung = "Yoga", KursShort = "YO", Aktiv = true };
                var pilates = new tblKursPool(uow) { KursBezeichung = "Pilates", KursShort = "PI", Aktiv = true };
                var yogaCourse = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = yoga, Kursnummer = "Y-1", DisplayedKursName = "Yoga" };
                var pilatesCourse = new tblKursTimelineMainEntry(uow) { KursIDReftblKursPool = pilates, Kursnummer = "P-1", DisplayedKursName = "Pilates" };
                Book(uow, Person(uow, "Anna", "Albers", "10115", "Berlin", "Ahornweg", "1"), yogaCourse, tarif, new DateTime(Year, 3, 10), new DateTime(Year, 3, 20));
                Book(uow, Person(uow, "Ben", "Brandt", "20095", "Hamburg", "Birkenallee", "2"), yogaCourse, tarif, new DateTime(Year, 6, 2), new DateTime(Year, 6, 30));
                tblTeilnehmer clara = Person(uow, "Clara", "Conrad", "80331", "München", "Cedernstraße", "3");
                clara.CourseLeader = true;
                Book(uow, clara, pilatesCourse, tarif, new DateTime(Year, 3, 12), new DateTime(Year, 3, 19));
                uow.CommitChanges();
                data.YogaKey = yoga.repGuid;
                data.PilatesKey = pilates.repGuid;
            }
            return data;
        }

        private static tblTeilnehmer Person(UnitOfWork uow, string vorname, string nachname, string plz, string ort, string strasse, string hausnummer)
        {
            var person = new tblTeilnehmer(uow) { Vorname = vorname, Nachname = nachname, Anrede = "Frau", Participant = true };
            new tblAdresse(uow) { RefToTblTeilnehmerAd = person, Adressart = "Hauptadresse", PLZ = plz, Ort = ort, Strasse = strasse, Hausnummer = hausnummer, Landeskennzeichen = "D" };
            new tblContactDetails(uow) { RefTotblTeilnehmerCD = person, methodName = "E-Mail", itemContent = vorname.ToLowerInvariant() + "@example.org" };
            return person;
        }

        private static void Book(UnitOfWork uow, tblTeilnehmer person, tblKursTimelineMainEntry course, tblMitgliedschaft tarif, DateTime from, DateTime to)
        {
            new tblTarifeTeilnehmer(uow) { RefToTeilnehmer = person, Besteller = person, GuidIDFromCourse = course, RefIDToTarif = tarif, FromDate = from, ToDate = to, dateCreate = from.AddDays(-20) };
        }

        /// <summary>
        /// The marketing window as the tool has it after its start (MarketingTool.cs:334-357; the login and the
        /// settings file are the start tests' part): its data pool, the legacy lists, the menu of stored filters,
        /// the lists for new filters; shown.
        /// </summary>
        public static MarketingTool StartedWindow()
        {
            var window = new MarketingTool(true);
            window.GetType().GetField("<DataPool>k__BackingField", Members).SetValue(window, new MarketingToolDataPool(XpoDefault.Session));
            var legacy = new LegacyData();
            legacy.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xml", "Legacy.xml"));
            globaleWerte.Instance().dsLegacy = legacy;
            window.CreateMenuForExistingFilters();
            DataCollections.LoadData();
            window.Show();
            return window;
        }

        public const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Members).GetValue(target);

        public static object Call(object target, string method, params object[] arguments) => target.GetType().GetMethod(method, Members).Invoke(target, arguments);

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        public static IEnumerable<T> All<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        /// <summary>
        /// The stored filters listed in the window's menu.
        /// </summary>
        public static List<string> ListedFilters(MarketingTool window) =>
            Field<AccordionControlElement>(window, "accElementGroupKnownFilters").Elements.Select(e => e.Text).ToList();

        /// <summary>
        /// A click on one of the header buttons of a filter tab (Speichern, LÖSCHEN, Ausführen).
        /// </summary>
        public static void PressHeaderButton(FilterDetailDefinition filter, string caption) =>
            All<Button>(filter).Single(b => b.Text == caption && b.Visible).PerformClick();

        /// <summary>
        /// A new Excel filter with the courses and the participation period ticked as a user ticks them,
        /// stored as a participants result under the name.
        /// </summary>
        public static FilterDetailDefinition NewFilter(MarketingTool window, string name, IEnumerable<string> courseKeys, DateTime from, DateTime to)
        {
            Call(window, "accNewExcelOutputFilter_Click", Field<AccordionControlElement>(window, "accElementNewExcelOutputFilter"), EventArgs.Empty);
            FilterDetailDefinition filter = All<FilterDetailDefinition>(window).Last();
            Find<DevExpress.XtraEditors.CheckEdit>(filter, "checkEditUseCourseFilters").Checked = true;
            var courses = Find<DevExpress.XtraEditors.CheckedListBoxControl>(filter, "checkedListBoxControlCourses");
            for (int i = 0; i < courses.ItemCount; i++)
                courses.SetItemChecked(i, courseKeys.Contains(courses.GetItemValue(i).ToString()));
            var participations = Find<DateFilter>(filter, "dateFilterConfigParticipitations");
            Find<DevExpress.XtraEditors.CheckEdit>(participations, "checkEditBookingRangeUseFilter").Checked = true;
            Find<DevExpress.XtraEditors.DateEdit>(participations, "dateEditBookingRangeFrom").DateTime = from;
            Find<DevExpress.XtraEditors.DateEdit>(participations, "dateEditBookingRangeTo").DateTime = to;
            Find<DevExpress.XtraEditors.TextEdit>(filter, "txtFilterName").Text = name;
            filter.lookUpEditFiltertyp.EditValue = MarketingFilter.FilterOutputType.Teilnehmer_Result;
            PressHeaderButton(filter, "Speichern");
            return filter;
        }
    }
}
