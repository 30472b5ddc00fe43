/*
 * Tests that seed an XPO database, run the project screens, and then check both the returned text
 * and the stored rows. Each test first builds data in its own UnitOfWork and commits it. The base
 * is Website, and Relaunch, OfferData, BillingData and AdminData add to it. The test then calls
 * Run with a scenario name and searches the text that comes back. Afterwards it opens a fresh
 * UnitOfWork, or uses Item, Contract or Project, to read what the run stored. Seeding has to be
 * committed before Run, because the run can only see data that is already in the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;
using K3Daten;
using KursOrganizer;
using Xunit;

namespace K3.Tests.P3Screens
{
    /// <summary>
    /// The project screen (ProjectsP3) and what it opens: a customer's project opened in the main window
    /// (P3Screens.exe behind the licence checks), then used as the user's clicks do it.
    /// </summary>
    public partial class P3ScreensTests
    {
        /// <summary>
        /// "anna" with the rights of the project modules, the customer "Huber GmbH" and his project "Website"
        /// (WEB, anna a member) with the task "Konzept", under it the task "Entwurf", and the issue "Login";
        /// the items' keys run against their numbers, so the stored order is Login, Entwurf, Konzept.
        /// </summary>
        private Projects Website(UnitOfWork uow)
        {
            // Anna is committed on her own before the rights are built, so that the TNID read on
            // the next line is the key of the stored record.
            tblTeilnehmer anna = new tblTeilnehmer(uow) { Nachname = "Berger", Vorname = "Anna", internerMitarbeiter = true };
            uow.CommitChanges();
            // UserIDAdressbuch ties these rights to Anna. The flags switch on the project
            // calendar, administration, offer and billing modules that the scenarios open.
            UserProperties rights = new UserProperties { UserIDAdressbuch = anna.TNID, Adressbuch = UserProperties.Rechte.ZugriffAn, ProjectsCalender = true,
                                                         ProjectsAdmin = true, ProjectsAngebote = true, ProjectsFaktura = true, AdminAllgemein = UserProperties.Rechte.ZugriffAn };
            using (MemoryStream stream = new MemoryStream())
            {
                // The rights object is serialized with BinaryFormatter. ToArray copies the whole
                // buffer into PropertiesFile, which is how the login "anna" carries her rights.
                new BinaryFormatter().Serialize(stream, rights);
                new tbl_login(uow) { Loginname = "anna", Passwort = "geheim", PropertiesFile = stream.ToArray() };
            }
            // The customer is not an internal employee. Relaunch and OfferData read him back as
            // entry 0 of the project's customer references.
            tblTeilnehmer huber = new tblTeilnehmer(uow) { Nachname = "Huber", Vorname = "Karl", OrganisationName = "Huber GmbH" };
            Projects website = new Projects(uow) { Headline = "Website", ShortCode = "WEB", CreationDate = new DateTime(2030, 1, 2) };
            website.AttachedTeilnehmerForProjectReference.Add(huber);
            // This is the only member entry Website creates, so later helpers take
            // AttachedProjects[0] as Anna's membership.
            new AttachedMembersToProject(uow) { LinkProjects = website, LinkUser = anna };
            // The tree test expects the items in running-number order (WEB-1, WEB-2, WEB-3). With
            // these keys, an ordering by key would show them reversed, so that test fails if the
            // screen sorts by key.
            ProjectsTask konzept = new ProjectsTask(uow) { BaseID = new Guid("30000000-0000-0000-0000-000000000000"), Headline = "Konzept", BaseProject = website, RunningNumber = 1, Type = ProjectBaseTemplate.baseTemplateType.task };
            // ReferenceToParent puts Entwurf under Konzept. The estimation of 90 is what
            // TaskBearbeiten shows before editing, and what the offer line turns into a quantity
            // of 1.5.
            new ProjectsTask(uow) { BaseID = new Guid("20000000-0000-0000-0000-000000000000"), Headline = "Entwurf", BaseProject = website, RunningNumber = 2, ReferenceToParent = konzept, Type = ProjectBaseTemplate.baseTemplateType.task, Estimation = 90 };
            new ProjectsIssue(uow) { BaseID = new Guid("10000000-0000-0000-0000-000000000000"), Headline = "Login", BaseProject = website, RunningNumber = 3, Type = ProjectBaseTemplate.baseTemplateType.issue };
            // One commit stores the customer, the project, both links and all three items
            // together. Only the login and its rights are added to the unit of work before this
            // point.
            uow.CommitChanges();
            return website;
        }

        [Fact]
        public void ProjectShowsItsItemsAsATree()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            // Each item line reads "item: short code-running number | headline | parent headline",
            // with "-" for a top-level item.
            string output = Run("ProjektBaum");

            Assert.Contains("project=Website", output);
            // Carriage returns are removed so that the expected text, joined with "\n", matches
            // whichever line endings the output uses.
            Assert.Contains("item: WEB-1 | Konzept | -\nitem: WEB-2 | Entwurf | Konzept\nitem: WEB-3 | Login | -\n", output.Replace("\r", ""));
            // The member line shows first name before surname, so Anna's record (Vorname Anna,
            // Nachname Berger) appears as "Anna Berger".
            Assert.Contains("Zugeordnete Personen: <br />Anna Berger", output);
        }
    
        /// <summary>The customer's second project "Relaunch" (REL).</summary>
        private static Projects Relaunch(UnitOfWork uow, Projects website)
        {
            // Relaunch is dated one day after Website and has no items of its own. This makes it
            // an empty target for the move and copy tests.
            Projects relaunch = new Projects(uow) { Headline = "Relaunch", ShortCode = "REL", CreationDate = new DateTime(2030, 1, 3) };
            // The second project gets the same customer and the same member, Anna. So the move and
            // copy targets belong to the same customer and user.
            relaunch.AttachedTeilnehmerForProjectReference.Add(website.AttachedTeilnehmerForProjectReference[0]);
            new AttachedMembersToProject(uow) { LinkProjects = relaunch, LinkUser = website.AttachedProjects[0].LinkUser };
            uow.CommitChanges();
            return relaunch;
        }

        /// <summary>
        /// Item opens its own UnitOfWork and looks up the first item with that headline. It returns
        /// null when none exists, which the delete tests rely on.
        /// </summary>
        private ProjectBaseTemplate Item(string headline)
        {
            using (UnitOfWork uow = NewUnitOfWork())
                return new XPQuery<ProjectBaseTemplate>(uow).FirstOrDefault(x => x.Headline == headline);
        }

        [Fact]
        public void NewProjectIsMadeForTheCustomer()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            // NeuesProjekt is expected to create Relaunch under the customer of the open project.
            string output = Run("NeuesProjekt");

            Assert.Contains("project=Relaunch", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Single also checks that exactly one project named Relaunch was stored.
                Projects relaunch = new XPQuery<Projects>(uow).Single(p => p.Headline == "Relaunch");
                Assert.Equal("REL", relaunch.ShortCode);
                // The new project takes over the customer and the member of Website, with exactly
                // one of each.
                Assert.Equal("Huber GmbH", relaunch.AttachedTeilnehmerForProjectReference.Single().OrganisationName);
                Assert.Equal("Anna", relaunch.AttachedProjects.Single().LinkUser.Vorname);
            }
        }

        [Fact]
        public void ProjectWithoutNameIsRefused()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("NeuesProjektOhneNamen");

            // The run must stop with this message and leave no project shown.
            Assert.Contains("MessageBox: Bitte geben Sie einen Projektnamen ein.", output);
            Assert.Contains("project=none", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal(1, new XPQuery<Projects>(uow).Count());
        }

        [Fact]
        public void EditedProjectKeepsItsNewName()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("ProjektBearbeiten");

            // "name=Website" shows that the edit dialog opened with the old name. The lines after
            // it check the new name on screen and in the database.
            Assert.Contains("name=Website", output);
            Assert.Contains("customer project: Website 2030", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Website 2030", new XPQuery<Projects>(uow).Single().Headline);
        }

        [Fact]
        public void RefreshShowsItemsOfOtherUsers()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("ProjektAktualisieren");

            // The output is split at the marker "after refresh:". If the marker is missing,
            // IndexOf returns -1 and Substring throws, so the test fails instead of passing
            // silently.
            string after = output.Substring(output.IndexOf("after refresh:"));
            // Before the refresh the tree must not show the item named Extern. Afterwards it shows
            // it as WEB-4, which is the next running number after the three seeded items.
            Assert.DoesNotContain("| Extern |", output.Substring(0, output.IndexOf("after refresh:")));
            Assert.Contains("item: WEB-4 | Extern | -", after);
        }

        [Fact]
        public void TaskIsAddedAtTheTopAndOpened()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("TaskAnlegen");

            // The new task gets running number 4 and has no parent ("-"). It also opens as a tab
            // titled short code, number and headline.
            Assert.Contains("item: WEB-4 | Testplan | -", output);
            Assert.Contains("tabs: WEB-4-Testplan (shown: WEB-4-Testplan)", output);
            // The cast throws if the item was stored as anything other than a ProjectsTask.
            ProjectsTask task = (ProjectsTask)Item("Testplan");
            Assert.Equal(120m, task.Estimation);
            Assert.Equal("Website", task.BaseProject.Headline);
            // Besides the project, the new task gets exactly one member detail, and it belongs to
            // Anna.
            Assert.Equal("Anna", task.AttachedProjectsDetails.Single().LinkUser.Vorname);
        }

        [Fact]
        public void IssueIsAddedUnderTheFocusedItem()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("IssueUnterEintrag");

            // Parent Konzept means the issue was placed under the item that had focus, not at the
            // top level.
            Assert.Contains("item: WEB-4 | Abstimmung | Konzept", output);
            Assert.IsType<ProjectsIssue>(Item("Abstimmung"));
        }

        [Fact]
        public void AppointmentIsAddedUnderTheFocusedItem()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Website(uow);
                // Only this test stores a course entry keyed by InternalCourses, and it is the one
                // test that creates an appointment.
                new tblKursTimelineMainEntry(uow) { GuidKursID = new Guid(InternalCourses), Kursname = "internal Appointments", Kursnummer = "internal001" };
                uow.CommitChanges();
            }

            string output = Run("TerminUnterEintrag");

            Assert.Contains("item: WEB-4 | Workshop | Konzept", output);
            ProjectsAppointment appointment = (ProjectsAppointment)Item("Workshop");
            // The appointment is stored for 6 May 2030, from 9:00 to 12:00.
            Assert.Equal(new DateTime(2030, 5, 6, 9, 0, 0), appointment.StartTime);
            Assert.Equal(new DateTime(2030, 5, 6, 12, 0, 0), appointment.EndTime);
        }

        [Fact]
        public void SurveyIsSavedWithItsQuestions()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("UmfrageAnlegen");

            Assert.Contains("item: WEB-4 | Zufriedenheit | -", output);
            ProjectsSurvey survey = (ProjectsSurvey)Item("Zufriedenheit");
            // The survey's ClassStorage bytes are decoded as UTF-8 and searched for the question
            // text.
            Assert.Contains("Wie zufrieden sind Sie?", System.Text.Encoding.UTF8.GetString(survey.ClassStorage));
        }

        [Fact]
        public void EditedTaskIsStored()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("TaskBearbeiten");

            // The dialog first shows the stored values (Entwurf, 90). The tree then shows the new
            // headline under the same number and parent, and the estimation is stored as 45.
            Assert.Contains("headline=Entwurf estimation=90", output);
            Assert.Contains("item: WEB-2 | Entwurf v2 | Konzept", output);
            Assert.Equal(45m, Item("Entwurf v2").Estimation);
        }

        [Fact]
        public void ItemIsDeleted()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("EintragLoeschen");

            // The confirmation must be asked before anything is deleted.
            Assert.Contains("MessageBox: Möchten Sie den Eintrag wirklich löschen?", output);
            // Only the text after the confirmation is searched, so an earlier tree listing that
            // still contains Login does not count.
            Assert.DoesNotContain("| Login |", output.Substring(output.IndexOf("MessageBox: Möchten")));
            Assert.Null(Item("Login"));
        }

        [Fact]
        public void ItemWithItemsUnderItIsNotDeleted()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("EintragMitUnterpunktLoeschen");

            // Konzept has Entwurf below it, so the delete is refused and Konzept stays stored.
            Assert.Contains("MessageBox: Löschen nicht möglich. Es bestehen schon Beziehungen oder Einträge", output);
            Assert.NotNull(Item("Konzept"));
        }

        [Fact]
        public void ItemMovesWithItsSubtreeToAnotherProject()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Relaunch(uow, Website(uow));

            Run("ZuAnderemProjektVerschieben");

            // Konzept and its child Entwurf both move to Relaunch. Login, which is not part of
            // that subtree, stays in Website.
            Assert.Equal("Relaunch", Item("Konzept").BaseProject.Headline);
            Assert.Equal("Relaunch", Item("Entwurf").BaseProject.Headline);
            Assert.Equal("Website", Item("Login").BaseProject.Headline);
        }

        [Fact]
        public void ItemIsCopiedWithItsSubtreeIntoAnotherProject()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Projects website = Website(uow);
                Relaunch(uow, website);
                // Frage is a second child of Konzept and has no BaseID set. The copied subtree
                // then has a root with two children of different types.
                new ProjectsIssue(uow) { Headline = "Frage", BaseProject = website, RunningNumber = 4, ReferenceToParent = website.ProjectItems.Single(x => x.Headline == "Konzept"), Type = ProjectBaseTemplate.baseTemplateType.issue };
                uow.CommitChanges();
            }

            Run("ZuAnderemProjektKopieren");

            using (UnitOfWork uow = NewUnitOfWork())
            {
                var copies = new XPQuery<ProjectBaseTemplate>(uow).Where(x => x.BaseProject.Headline == "Relaunch").ToList();
                // The sorted headlines must be exactly these three, so Login is not copied and
                // nothing is copied twice.
                Assert.Equal(new[] { "Entwurf", "Frage", "Konzept" }, copies.Select(x => x.Headline).OrderBy(x => x));
                // Copying leaves the originals in place: Website still holds one Konzept and one
                // Entwurf.
                Assert.Equal(2, new XPQuery<ProjectBaseTemplate>(uow).Count(x => x.BaseProject.Headline == "Website" && (x.Headline == "Konzept" || x.Headline == "Entwurf")));
                // The copied root has no parent, because its original parent is not part of the
                // copy.
                Assert.Null(copies.Single(x => x.Headline == "Konzept").ReferenceToParent);
                // Both copied children must point to the copied Konzept, not the original.
                // Assert.Same compares identity, and both sides come from the same unit of work.
                Assert.All(copies.Where(x => x.Headline != "Konzept"), x => Assert.Same(copies.Single(c => c.Headline == "Konzept"), x.ReferenceToParent));
            }
        }

        [Fact]
        public void TreeLayoutIsSavedAndLoaded()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("AnsichtSpeichernUndLaden");

            // The saved view "Kompakt" is listed next to "Ansicht Speichern", and loading it hides
            // the column Typ.
            Assert.Contains("views: Ansicht Speichern, Kompakt", output);
            Assert.Contains("column Typ visible=False", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Kompakt.ProjectsList", new XPQuery<centralStorageEngine>(uow).Single(x => x.docExt == ".ProjectsList").DocName);
        }

        [Fact]
        public void ItemOpensAsATab()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("EintragAlsTab");

            Assert.Contains("tabs: WEB-1-Konzept (shown: WEB-1-Konzept)", output);
            // The tab hosts the control named here, which shows that the item opened in the
            // project detail window.
            Assert.Contains("tab control=k3Projects.ProjectsMDIChild", output);
        }
    
        /// <summary>Puts the tasks of the project on the Gantt chart: "Konzept" 1-3 March 2030, "Entwurf" 4-5 March.</summary>
        private void OnGanttChart()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Only Konzept and Entwurf are ProjectsTask, since Login is an issue. The list is
                // read fully before it is changed.
                foreach (ProjectsTask task in new XPQuery<ProjectsTask>(uow).ToList())
                {
                    task.IsInGanttUse = true;
                    // Konzept runs from 1 March 8:00 to 3 March 17:00, which is 57 hours. Entwurf
                    // runs from 4 March 8:00 to 5 March 17:00, which is 33 hours.
                    task.TaskDefiendStartDate = task.Headline == "Konzept" ? new DateTime(2030, 3, 1, 8, 0, 0) : new DateTime(2030, 3, 4, 8, 0, 0);
                    task.TaskLatestCompletionDate = task.Headline == "Konzept" ? new DateTime(2030, 3, 3, 17, 0, 0) : new DateTime(2030, 3, 5, 17, 0, 0);
                    // Duration is stored as end minus start, so the move tests can check that it
                    // stays the same.
                    task.Duration = task.TaskLatestCompletionDate - task.TaskDefiendStartDate;
                }
                uow.CommitChanges();
            }
        }

        [Fact]
        public void GanttChartShowsTheTasksClickedInTheTree()
        {
            // OnGanttChart is not called here, so the run itself has to put the tasks on the
            // chart.
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);

            string output = Run("GanttAnzeigen");

            Assert.Contains("tabs: Gantt (shown: Gantt)", output);
            // Adding Konzept asks whether to add its subordinate tasks too. The following lines
            // show that Entwurf was added and its flag was stored.
            Assert.Contains("MessageBox: Möchten Sie alle untergeordneten Tasks auch hinzufügen?", output);
            Assert.Contains("gantt: Konzept | ", output);
            Assert.Contains("gantt: Entwurf | ", output);
            // Login is an issue, not a task, so it never appears on the chart.
            Assert.DoesNotContain("gantt: Login", output);
            Assert.True(((ProjectsTask)Item("Entwurf")).IsInGanttUse);
        }

        [Fact]
        public void MovedGanttTaskKeepsItsDuration()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);
            OnGanttChart();

            string output = Run("GanttVerschieben");

            // The start moves from 1 March to 3 March 8:00. Adding the unchanged 57 hours (48 plus
            // 9) gives an end of 5 March 17:00.
            Assert.Contains("gantt: Konzept | 2030-03-03 08:00 | 2030-03-05 17:00 | ", output);
            ProjectsTask konzept = (ProjectsTask)Item("Konzept");
            Assert.Equal(new DateTime(2030, 3, 3, 8, 0, 0), konzept.TaskDefiendStartDate);
            Assert.Equal(new DateTime(2030, 3, 5, 17, 0, 0), konzept.TaskLatestCompletionDate);
            Assert.Equal(TimeSpan.FromHours(57), konzept.Duration);
        }

        [Fact]
        public void DraggingATaskOtherThanTheFocusedOneMovesTheDraggedTask()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);
            OnGanttChart();

            string output = Run("GanttAndereVerschieben");

            // Entwurf moves one day, to 5 March 8:00 through 6 March 17:00, keeping its 33 hours.
            // Konzept, which had focus, keeps its seeded dates.
            Assert.Contains("gantt: Entwurf | 2030-03-05 08:00 | 2030-03-06 17:00 | ", output);
            Assert.Contains("gantt: Konzept | 2030-03-01 08:00 | 2030-03-03 17:00 | ", output);
            Assert.Equal(new DateTime(2030, 3, 5, 8, 0, 0), ((ProjectsTask)Item("Entwurf")).TaskDefiendStartDate);
            Assert.Equal(new DateTime(2030, 3, 1, 8, 0, 0), ((ProjectsTask)Item("Konzept")).TaskDefiendStartDate);
        }

        [Fact]
        public void LinkedGanttTasksStoreThePredecessor()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);
            OnGanttChart();

            Run("GanttVerknuepfen");

            // Joining a Guid and a string uses the Guid's text form. So Entwurf must store
            // Konzept's key followed by a semicolon as its only predecessor.
            Assert.Equal(Item("Konzept").BaseID + ";", ((ProjectsTask)Item("Entwurf")).PredecessorIDs);
        }

        [Fact]
        public void TaskRemovedFromTheGanttChartLeavesIt()
        {
            using (UnitOfWork uow = NewUnitOfWork())
                Website(uow);
            OnGanttChart();

            string output = Run("GanttEntfernen");

            // Konzept stays on the chart, while Entwurf leaves both the chart and the stored flag.
            Assert.Contains("gantt: Konzept", output);
            Assert.DoesNotContain("gantt: Entwurf", output);
            Assert.False(((ProjectsTask)Item("Entwurf")).IsInGanttUse);
        }
    
        /// <summary>
        /// What an offer needs: the product "Projektaufwände" (the project work of the settings), the offer
        /// tariff "Projektangebot" and the customer's address in Germany; with a contract, the customer's
        /// contract of that tariff with the line "Konzept" (2 x 125, 19 % VAT).
        /// </summary>
        private void OfferData(bool withContract)
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Projects website = Website(uow);
                tblTeilnehmer huber = website.AttachedTeilnehmerForProjectReference[0];
                // The customer's address carries the country code "D" that the offer needs.
                new tblAdresse(uow) { RefToTblTeilnehmerAd = huber, Landeskennzeichen = "D" };
                new tblProducts(uow) { ProductName = "Projektaufwände", RetailPrice = 125, VAT = 19 };
                tblMitgliedschaft tariff = new tblMitgliedschaft(uow) { Description = "Projektangebot", aktiv = true, tarifDefinition = (tblMitgliedschaft.tarifArt)8 };
                if (withContract)
                {
                    // A fresh repGuid is generated for the contract. The contract runs for all of
                    // 2030, and AttachedProject ties it to Website.
                    tblTarifeTeilnehmer contract = new tblTarifeTeilnehmer(uow) { repGuid = Guid.NewGuid().ToString(), RefToTeilnehmer = huber, RefIDToTarif = tariff, Besteller = huber,
                                                                                   FromDate = new DateTime(2030, 1, 1), ToDate = new DateTime(2030, 12, 31), AttachedProject = website };
                    new tblOrders(uow) { TarifReference = contract, OrderItem = 1, DescriptionProduct = "Konzept", Quantity = 2, UnitPrice = 125, VAT = 19, DiscountIsSetInCurrency = true };
                }
                uow.CommitChanges();
            }
        }

        /// <summary>
        /// Single requires exactly one contract, which is why the test with a second contract
        /// queries by orderer instead.
        /// </summary>
        private tblTarifeTeilnehmer Contract(UnitOfWork uow) => new XPQuery<tblTarifeTeilnehmer>(uow).Single();

        [Fact]
        public void OfferIsLoadedForTheNewlyBookedTariff()
        {
            OfferData(false);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Maier AG gets a contract of the same tariff that is not attached to any project.
                // The expected list of contracts still names only Huber GmbH.
                tblTeilnehmer maier = new tblTeilnehmer(uow) { Nachname = "Maier", OrganisationName = "Maier AG" };
                new tblTarifeTeilnehmer(uow) { repGuid = Guid.NewGuid().ToString(), RefToTeilnehmer = maier, Besteller = maier, FromDate = new DateTime(2030, 1, 1), ToDate = new DateTime(2030, 12, 31),
                                               RefIDToTarif = new XPQuery<tblMitgliedschaft>(uow).Single() };
                uow.CommitChanges();
            }

            string output = Run("AngebotLaden");

            Assert.Contains("tabs: ANGEBOTSVERWALTUNG (shown: ANGEBOTSVERWALTUNG)", output);
            Assert.Contains("contract=Projektangebot of Huber GmbH", output);
            Assert.Contains("contracts=Huber GmbH\n", output.Replace("\r", ""));
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // OfferData(false) stores no contract for Huber, so this one was booked by the run
                // and attached to Website.
                tblTarifeTeilnehmer contract = new XPQuery<tblTarifeTeilnehmer>(uow).Single(c => c.Besteller.Nachname == "Huber");
                Assert.Equal("Huber GmbH", contract.Besteller.OrganisationName);
                Assert.Equal("Website", contract.AttachedProject.Headline);
            }
        }

        [Fact]
        public void ProjectItemBecomesAnOrderLine()
        {
            OfferData(true);

            string output = Run("AngebotPosition");

            // The new line is number 2, after Konzept. Its quantity of 1.5 equals Entwurf's
            // estimation of 90 divided by 60. The price 125 and the VAT 0.19 come from the
            // product's 125 and 19.
            Assert.Contains("line: 2 | Entwurf | 1.5 | 125 | 0.19", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblOrders line = Contract(uow).ReferenceOrderToTarif.Single(o => o.DescriptionProduct == "Entwurf");
                // The line refers both to the product and, through the BaseID, to the project item
                // it came from.
                Assert.Equal(new XPQuery<tblProducts>(uow).Single().ID, line.ProductID);
                Assert.Equal(Item("Entwurf").BaseID, line.ProjectBaseTemplateID);
            }
        }

        [Fact]
        public void OrderLinePriceIsChanged()
        {
            OfferData(true);

            string output = Run("AngebotPreis");

            // Only the unit price changes, from 125 to 150. The number, text, quantity and VAT
            // stay as seeded.
            Assert.Contains("line: 1 | Konzept | 2 | 150 | 0.19", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal(150m, Contract(uow).ReferenceOrderToTarif.Single().UnitPrice);
        }

        [Fact]
        public void OrderLineDescriptionIsChanged()
        {
            OfferData(true);

            Run("AngebotBeschreibung");

            using (UnitOfWork uow = NewUnitOfWork())
            {
                string description = Contract(uow).ReferenceOrderToTarif.Single().DescriptionNote;
                // The description is stored as RTF text, so it starts with the RTF header and
                // contains the typed sentence.
                Assert.StartsWith("{\\rtf", description);
                Assert.Contains("Konzept mit zwei Workshops", description);
            }
        }

        [Fact]
        public void OrderLineIsDeleted()
        {
            OfferData(true);

            string output = Run("AngebotPositionLoeschen");

            Assert.Contains("MessageBox: Möchten Sie die Position wirklich löschen?", output);
            // After the confirmation, the contract's only line is gone.
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Empty(Contract(uow).ReferenceOrderToTarif);
        }

        [Fact]
        public void ApplicantOfTheOfferIsSaved()
        {
            OfferData(true);

            Run("AngebotAntragsteller");

            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Huber GmbH", Contract(uow).Applicant.OrganisationName);
        }

        [Fact]
        public void OfferIsPutOnline()
        {
            OfferData(true);

            Run("AngebotOnline");

            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Exactly one row is put online. It is linked to the contract by the contract's
                // repGuid and carries the tariff's description and the customer.
                tblOffersToConfirm online = new XPQuery<tblOffersToConfirm>(uow).Single();
                Assert.Equal(Contract(uow).repGuid, online.RepGuidTarifeTeilnehmer);
                Assert.Equal("Projektangebot", online.Description);
                Assert.Equal("Huber GmbH", online.RefTeilnehmer.OrganisationName);
            }
        }

        [Fact]
        public void OfferDocumentIsWrittenAndAttached()
        {
            OfferData(true);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblTarifeTeilnehmer contract = Contract(uow);
                // An online offer already exists here, because the written document is attached to
                // that row.
                new tblOffersToConfirm(uow) { RepGuidTarifeTeilnehmer = contract.repGuid, RefTeilnehmer = contract.Besteller, Description = "Projektangebot" };
                uow.CommitChanges();
            }

            string output = Run("AngebotDokument");

            Assert.Contains("Texteditor", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                // The offer row must hold exactly one attached document, of type Offer, made out
                // to the customer.
                centralGeneratedDocuments document = new XPQuery<tblOffersToConfirm>(uow).Single().AttachedDocs.Single();
                Assert.Equal(centralGeneratedDocuments.documentType.Offer, document.DocumentType);
                Assert.Equal("Huber GmbH", document.RefTotblTeilnehmerGD.OrganisationName);
            }
        }

        [Fact]
        public void InvoiceIsMadeOfTheOrderLines()
        {
            OfferData(true);

            Run("AngebotRechnung");

            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblCashTermine invoice = Contract(uow).gebuchteTarifeDesTeilnehmerCashTermine.Single();
                // 2 x 125 = 250 net. 250 x 1.19 gives 297.5 gross.
                Assert.Equal(297.5m, invoice.CashBetrag);
                Assert.Equal(250m, invoice.OriginalNetto);
                Assert.Equal("Huber GmbH", invoice.Besteller.OrganisationName);
                // A positive GroupForSummaryInt shows that the invoice got a number. The billing
                // test matches times against that number.
                Assert.True(invoice.GroupForSummaryInt > 0);
                Assert.Contains("Konzept", invoice.AnzeigeString);
            }
        }
    
        /// <summary>
        /// What billing needs: the product "Projektaufwände", the tariff "Projektabrechnung", the work types
        /// "Beratung" (100 an hour) and "Entwicklung" (120), the customer's address in Germany, and the times
        /// booked on the project: "Konzept" 2 h Beratung and 3 h Entwicklung, "Entwurf" 1.5 h Beratung.
        /// </summary>
        private void BillingData()
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Projects website = Website(uow);
                new tblAdresse(uow) { RefToTblTeilnehmerAd = website.AttachedTeilnehmerForProjectReference[0], Landeskennzeichen = "D" };
                new tblProducts(uow) { ProductName = "Projektaufwände", RetailPrice = 125, VAT = 19 };
                new tblMitgliedschaft(uow) { Description = "Projektabrechnung", aktiv = true, tarifDefinition = (tblMitgliedschaft.tarifArt)8 };
                // The work types are kept as one semicolon-separated list.
                new tblPublicEnums(uow) { UsageContext = tblPublicEnums.UsageContextEnum.WorkType, Description = "Tätigkeiten", listItems = "Beratung;Entwicklung", visible = true };
                // The hourly rates per work type are 100 and 120. The work-type test expects the
                // 120 to be taken over when a time changes to Entwicklung.
                new ProjectsSalaryItems(uow) { WorkTypeItem = "Beratung", SalaryPerHour = 100 };
                new ProjectsSalaryItems(uow) { WorkTypeItem = "Entwicklung", SalaryPerHour = 120 };
                ProjectBaseTemplate konzept = website.ProjectItems.Single(x => x.Headline == "Konzept");
                ProjectBaseTemplate entwurf = website.ProjectItems.Single(x => x.Headline == "Entwurf");
                // The three times are 2 h Beratung, 3 h Entwicklung and 1.5 h Beratung. By work
                // type that is 3.5 x 100 = 350 plus 3 x 120 = 360, so 710 net.
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = konzept, Note = "Workshop vorbereiten", WorkType = "Beratung", SalaryAmountPerHour = 100,
                                                 StartWork = new DateTime(2030, 2, 1, 9, 0, 0), EndWork = new DateTime(2030, 2, 1, 11, 0, 0) };
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = konzept, Note = "Prototyp", WorkType = "Entwicklung", SalaryAmountPerHour = 120,
                                                 StartWork = new DateTime(2030, 2, 2, 9, 0, 0), EndWork = new DateTime(2030, 2, 2, 12, 0, 0) };
                new ProjectsTimeSpendings(uow) { TimeToProjectsBaseTemplates = entwurf, Note = "Abstimmung", WorkType = "Beratung", SalaryAmountPerHour = 100,
                                                 StartWork = new DateTime(2030, 2, 3, 14, 0, 0), EndWork = new DateTime(2030, 2, 3, 15, 30, 0) };
                uow.CommitChanges();
            }
        }

        [Fact]
        public void SelectedTimesAreBilled()
        {
            BillingData();

            string output = Run("ZeitenAbrechnen");

            Assert.Contains("MessageBox: Möchten Sie die Rechnungsdaten schreiben?", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                tblTarifeTeilnehmer contract = Contract(uow);
                Assert.Equal("Projektabrechnung", contract.RefIDToTarif.Description);
                // The contract starts at the earliest booked time, 1 February 9:00.
                Assert.Equal(new DateTime(2030, 2, 1, 9, 0, 0), contract.FromDate);
                // Each line is reduced to the first word of its text plus its quantity and price
                // in invariant format, so "3.5" is written with a dot. A text without a space
                // would make Substring throw.
                var lines = contract.ReferenceOrderToTarif.OrderBy(o => o.OrderItem).Select(o => o.DescriptionProduct.Substring(0, o.DescriptionProduct.IndexOf(' ')) + " " + o.Quantity.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " x " + o.UnitPrice.ToString("0", System.Globalization.CultureInfo.InvariantCulture));
                // The times are grouped by work type, one line each. Beratung adds up 2 + 1.5
                // hours.
                Assert.Equal(new[] { "Beratung 3.5 x 100", "Entwicklung 3 x 120" }, lines);
                tblCashTermine invoice = contract.gebuchteTarifeDesTeilnehmerCashTermine.Single();
                // 710 x 1.19 = 844.90. Both sides are rounded to two places before they are
                // compared.
                Assert.Equal(Math.Round(710m * 1.19m, 2), Math.Round(invoice.CashBetrag, 2));
                // Every time is marked as billed and carries the invoice's GroupForSummaryInt as
                // its invoice number.
                Assert.All(new XPQuery<ProjectsTimeSpendings>(uow).ToList(), t => Assert.True(t.ProcessedBilling && t.InvoiceNumber == invoice.GroupForSummaryInt));
            }
        }

        [Fact]
        public void WorkTypeChangeTakesItsHourlyRate()
        {
            BillingData();

            string output = Run("TaetigkeitAendern");

            // After the change the time keeps its 2 hours, and its rate becomes 120 from the
            // Entwicklung salary item in place of 100.
            Assert.Contains("time: Workshop vorbereiten | Entwicklung | 2 | 120 | False | 0", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                ProjectsTimeSpendings time = new XPQuery<ProjectsTimeSpendings>(uow).Single(t => t.Note == "Workshop vorbereiten");
                Assert.Equal("Entwicklung", time.WorkType);
                Assert.Equal(120m, time.SalaryAmountPerHour);
            }
        }

        [Fact]
        public void TimesAreExportedToAWorkbook()
        {
            BillingData();
            // The workbook path is fixed and deleted first, so the checks read only what this run
            // wrote. File.Delete does nothing when the file is absent.
            string workbook = Path.Combine(Path.GetTempPath(), "k3p3s-Zeiten.xlsx");
            File.Delete(workbook);

            Run("ZeitenExportieren");

            try
            {
                using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(workbook)))
                {
                    var cells = package.Workbook.Worksheets[1].Cells;
                    // All cell values are joined into one string to search. Empty cells become
                    // empty text.
                    string text = string.Join("|", cells.Select(c => Convert.ToString(c.Value)));
                    Assert.Contains("WEB-1", text);
                    Assert.Contains("Entwurf", text);
                    Assert.Contains("Entwicklung", text);
                }
            }
            finally
            {
                // The workbook is deleted even when an assertion fails, so the next run starts
                // without it.
                File.Delete(workbook);
            }
        }
    
        /// <summary>The project "Website" with the persons "Peter Klein" and the company "Meier AG" in the address book.</summary>
        private void AdminData(bool kleinIsUser)
        {
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Projects website = Website(uow);
                // Klein is an internal employee. Meier, a person with an organisation, is the
                // target of the customer change.
                tblTeilnehmer klein = new tblTeilnehmer(uow) { Nachname = "Klein", Vorname = "Peter", internerMitarbeiter = true };
                new tblTeilnehmer(uow) { Nachname = "Meier", Vorname = "Eva", OrganisationName = "Meier AG" };
                if (kleinIsUser)
                {
                    // Anna's membership is read before Klein's is added, while it is still the
                    // only entry.
                    tblTeilnehmer anna = website.AttachedProjects[0].LinkUser;
                    new AttachedMembersToProject(uow) { LinkProjects = website, LinkUser = klein };
                    foreach (ProjectBaseTemplate item in website.ProjectItems)
                    {
                        // Klein's item details block editing and creating, and Anna gets details
                        // on every item too. The detach test then checks that only Klein's entries
                        // disappear.
                        new AttachedMembersToProjectDetails(uow) { LinkProjects = item, LinkUser = klein, DisableEdit = true, DisableNew = true };
                        new AttachedMembersToProjectDetails(uow) { LinkProjects = item, LinkUser = anna };
                    }
                }
                uow.CommitChanges();
            }
        }

        /// <summary>
        /// Single requires exactly one project. AdminData stores only Website.
        /// </summary>
        private Projects Project(UnitOfWork uow) => new XPQuery<Projects>(uow).Single();

        [Fact]
        public void ProjectNameAndDescriptionAreChangedInTheAdministration()
        {
            AdminData(false);

            string output = Run("AdminStammdaten");

            // The administration first shows the old name. The stored headline and description
            // then show the changes.
            Assert.Contains("name=Website", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Assert.Equal("Website neu", Project(uow).Headline);
                Assert.Equal("Die neue Website der Huber GmbH", Project(uow).Description);
            }
        }

        [Fact]
        public void CustomerReferenceIsChanged()
        {
            AdminData(false);

            string output = Run("AdminKunde");

            // Once the reassignment to Meier is confirmed, Meier AG is the only customer of the
            // project, replacing Huber GmbH.
            Assert.Contains("MessageBox: Möchten Sie die Zuordnung zu: Meier", output);
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Equal("Meier AG", Project(uow).AttachedTeilnehmerForProjectReference.Single().OrganisationName);
        }

        [Fact]
        public void UserIsAttachedToTheProjectAndItsItems()
        {
            AdminData(false);

            string output = Run("AdminBenutzerZuordnen");

            Assert.Contains("user: Klein, Peter", output);
            using (UnitOfWork uow = NewUnitOfWork())
            {
                Projects website = Project(uow);
                // The project membership itself allows editing. Each item detail created for Klein
                // is marked DisableEdit.
                Assert.Contains(website.AttachedProjects, m => m.LinkUser.Nachname == "Klein" && !m.DisableEdit);
                Assert.All(website.ProjectItems, item => Assert.Contains(item.AttachedProjectsDetails, d => d.LinkUser.Nachname == "Klein" && d.DisableEdit));
            }
        }

        [Fact]
        public void UserIsDetachedFromTheProjectAndItsItems()
        {
            AdminData(true);

            Run("AdminBenutzerEntfernen");

            using (UnitOfWork uow = NewUnitOfWork())
            {
                // Klein loses his project membership and every item detail, while Anna's entries
                // on the project and each item stay.
                Assert.DoesNotContain(Project(uow).AttachedProjects, m => m.LinkUser.Nachname == "Klein");
                Assert.Empty(new XPQuery<AttachedMembersToProjectDetails>(uow).Where(d => d.LinkUser.Nachname == "Klein"));
                Assert.Contains(Project(uow).AttachedProjects, m => m.LinkUser.Nachname == "Berger");
                Assert.All(Project(uow).ProjectItems, item => Assert.Contains(item.AttachedProjectsDetails, d => d.LinkUser.Nachname == "Berger"));
            }
        }

        [Fact]
        public void WorkerIsAttachedAndDetached()
        {
            AdminData(false);

            string output = Run("AdminMitarbeiter");

            // The output is split at "after removal:". Klein is listed as a worker before that
            // point and not after it, and the project ends up with no workers stored.
            Assert.Contains("worker: Klein, Peter", output.Substring(0, output.IndexOf("after removal:")));
            Assert.DoesNotContain("worker: Klein, Peter", output.Substring(output.IndexOf("after removal:")));
            using (UnitOfWork uow = NewUnitOfWork())
                Assert.Empty(Project(uow).AttachedWorkers);
        }
    }
}
