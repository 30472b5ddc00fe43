using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonsPanelControl;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;
using k3Projects;
using MITETOR;

namespace K3.Tests.P3Screens
{
    /// <summary>
    /// Scenarios of the project screen (ProjectsP3) and the screens it opens: the project is opened as the main
    /// window opens a project chosen in another screen (OpenProjectsSelectedFromChildForms), then its handlers
    /// are used as the user's clicks call them.
    /// </summary>
    internal static partial class Screens
    {
        /// <summary>Opens the project with the headline in the customer's project screen and returns that screen.</summary>
        private static ProjectsP3 OpenProject(string headline)
        {
            // The language that the login dialog sets when it is shown (its Load chooses "Deutsch"); the
            // start here types into the dialog without showing it.
            LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.German;
            AuthProvider.Language = AuthProvider.supportedLanguages.German;
            Projects project = new XPQuery<Projects>(XpoDefault.Session).First(p => p.Headline == headline);
            form.OpenProjectsSelectedFromChildForms(project);
            Pump();
            ProjectsP3 screen = All(form).OfType<ProjectsP3>().Last(p => p.selectedCustomer != null);
            Console.WriteLine("project=" + ((Projects)screen.lookUpProjekte.Properties.GetRowByKeyValue(screen.lookUpProjekte.EditValue))?.Headline);
            return screen;
        }

        /// <summary>Focuses the node of the project tree whose item has the headline.</summary>
        private static ProjectBaseTemplate FocusItem(ProjectsP3 screen, string headline)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in AllNodes(screen.NavigationTree.Nodes))
            {
                ProjectBaseTemplate item = (ProjectBaseTemplate)screen.NavigationTree.GetDataRecordByNode(node);
                if (item?.Headline != headline) continue;
                screen.NavigationTree.FocusedNode = node;
                return item;
            }
            throw new InvalidOperationException(headline + " not in the project tree");
        }

        private static System.Collections.Generic.IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> AllNodes(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                yield return node;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>Writes the items of the project tree, one "item: number | headline | parent" a line.</summary>
        private static void DumpTree(ProjectsP3 screen)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in AllNodes(screen.NavigationTree.Nodes))
            {
                ProjectBaseTemplate item = (ProjectBaseTemplate)screen.NavigationTree.GetDataRecordByNode(node);
                Console.WriteLine("item: " + item.TemplateNumber + " | " + item.Headline + " | " + (item.ReferenceToParent?.Headline ?? "-"));
            }
        }

        /// <summary>Projekt: the customer's project "Website" opened, its items in the tree.</summary>
        private static void ProjektBaum()
        {
            ProjectsP3 screen = OpenProject("Website");
            DumpTree(screen);
            Console.WriteLine("summary=" + Get(screen, "lblSummary").GetType().GetProperty("Text").GetValue(Get(screen, "lblSummary")));
        }
    
        /// <summary>Clicks the header button of the project group (NewProject, EditProject, RefreshProject).</summary>
        private static void ProjectButton(ProjectsP3 screen, string tag)
        {
            Call(screen, "lcgProjects_CustomButtonClick", screen, new BaseButtonEventArgs(new GroupBoxButton { Tag = tag }));
            Pump();
        }

        private static void Handler(object screen, string handler)
        {
            Call(screen, handler, screen, EventArgs.Empty);
            Pump();
        }

        private static T Field<T>(object owner, string field) => (T)Get(owner, field);

        /// <summary>Fills the task/issue dialog (AddTask) and confirms it.</summary>
        private static void FillAddTask(Form dialog, string headline, decimal estimation)
        {
            Console.WriteLine("Dialog: " + dialog.Text);
            Field<TextEdit>(dialog, "txtHeadline").Text = headline;
            Field<SpinEdit>(dialog, "spinEstimation").Value = estimation;
            Field<SimpleButton>(dialog, "btnOK").PerformClick();
        }

        /// <summary>Writes the tabs of the project screen's right side and which one is shown.</summary>
        private static void DumpTabs(ProjectsP3 screen)
        {
            DocumentManagerDetailsWrapper tabs = Field<DocumentManagerDetailsWrapper>(screen, "documentManagerDetailsWrapper1");
            Console.WriteLine("tabs: " + string.Join(", ", tabs.tabbedView1.Documents.Select(d => d.Caption)) + " (shown: " + tabs.tabbedView1.ActiveDocument?.Caption + ")");
        }

        private static Control ActiveTab(ProjectsP3 screen) => Field<DocumentManagerDetailsWrapper>(screen, "documentManagerDetailsWrapper1").tabbedView1.ActiveDocument?.Control;

        /// <summary>Neues Projekt: "Relaunch" (REL) for the customer of the screen.</summary>
        private static void NeuesProjekt()
        {
            ProjectsP3 screen = OpenProject("Website");
            WhenDialog(dialog =>
            {
                Console.WriteLine("Dialog: " + dialog.Text);
                Field<TextEdit>(dialog, "txtHeadline").Text = "Relaunch";
                Field<TextEdit>(dialog, "txtShortCode").Text = "REL";
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            ProjectButton(screen, "NewProject");
            Console.WriteLine("project=" + ((Projects)screen.lookUpProjekte.Properties.GetRowByKeyValue(screen.lookUpProjekte.EditValue))?.Headline);
            Dump(screen.lookUpProjekte.Parent);
        }

        /// <summary>A new project without a name: the project dialog as the screen creates it refuses OK.</summary>
        private static void NeuesProjektOhneNamen()
        {
            OpenProject("Website");
            using (CreateAndEditProject dialog = new CreateAndEditProject(null, string.Empty, string.Empty, false))
            {
                dialog.Show(form);
                Pump();
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
                Pump();
                Console.WriteLine("dialog result=" + dialog.DialogResult + " project=" + (dialog.project == null ? "none" : dialog.project.Headline));
            }
        }

        /// <summary>Projekt bearbeiten: "Website" renamed "Website 2030".</summary>
        private static void ProjektBearbeiten()
        {
            ProjectsP3 screen = OpenProject("Website");
            WhenDialog(dialog =>
            {
                Console.WriteLine("Dialog: " + dialog.Text + " name=" + Field<TextEdit>(dialog, "txtHeadline").Text);
                Field<TextEdit>(dialog, "txtHeadline").Text = "Website 2030";
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            ProjectButton(screen, "EditProject");
            foreach (Projects project in AuthProvider.CustomerProjectsByGivenReference(screen.selectedCustomer, screen.selectedCustomer.Session))
                Console.WriteLine("customer project: " + project.Headline);
        }

        /// <summary>Refresh: an item that another user added since the project was opened appears.</summary>
        private static void ProjektAktualisieren()
        {
            ProjectsP3 screen = OpenProject("Website");
            using (UnitOfWork other = globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                Projects website = other.GetObjectByKey<Projects>(((Projects)screen.lookUpProjekte.Properties.GetRowByKeyValue(screen.lookUpProjekte.EditValue)).ProjectID);
                new ProjectsTask(other) { Headline = "Extern", BaseProject = website, RunningNumber = 4, Type = ProjectBaseTemplate.baseTemplateType.task };
                other.CommitChanges();
            }
            DumpTree(screen);
            ProjectButton(screen, "RefreshProject");
            Console.WriteLine("after refresh:");
            DumpTree(screen);
        }

        /// <summary>Task: "Testplan" (120 min) at the top of the project; it opens as a tab.</summary>
        private static void TaskAnlegen()
        {
            ProjectsP3 screen = OpenProject("Website");
            WhenDialog(dialog => FillAddTask(dialog, "Testplan", 120));
            Handler(screen, "lblAddTask_Click");
            DumpTree(screen);
            DumpTabs(screen);
        }

        /// <summary>Issue: "Abstimmung" under the task "Konzept" (its context menu).</summary>
        private static void IssueUnterEintrag()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Konzept");
            WhenDialog(dialog => FillAddTask(dialog, "Abstimmung", 30));
            Handler(screen, "neuesIssueToolStripMenuItem_Click");
            DumpTree(screen);
        }

        /// <summary>Termin: "Workshop" 2030-05-06 09:00-12:00 under the task "Konzept", through the calendar.</summary>
        private static void TerminUnterEintrag()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Konzept");
            WhenDialog(appointment => SaveAppointment(appointment, "Workshop", new DateTime(2030, 5, 6, 9, 0, 0), new DateTime(2030, 5, 6, 12, 0, 0)));
            Handler(screen, "neuerTerminToolStripMenuItem_Click");
            DumpTree(screen);
        }

        /// <summary>Umfrage: "Zufriedenheit" with one question, saved from its tab.</summary>
        private static void UmfrageAnlegen()
        {
            ProjectsP3 screen = OpenProject("Website");
            Handler(screen, "lblAddSurvey_Click");
            Control survey = ActiveTab(screen);
            Field<TextEdit>(survey, "txtHeadline").Text = "Zufriedenheit";
            DataTable questions = Field<DataTable>(survey, "questions");
            questions.Rows.Add("Wie zufrieden sind Sie?", "sehr");
            Field<SimpleButton>(survey, "btnSave").PerformClick();
            Pump();
            Handler(screen, "aktualisierenToolStripMenuItem_Click");
            DumpTree(screen);
        }

        /// <summary>Task bearbeiten: "Entwurf" renamed "Entwurf v2" with 45 minutes.</summary>
        private static void TaskBearbeiten()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Entwurf");
            WhenDialog(dialog =>
            {
                Console.WriteLine("Dialog: " + dialog.Text + " headline=" + Field<TextEdit>(dialog, "txtHeadline").Text + " estimation=" + Field<SpinEdit>(dialog, "spinEstimation").Value);
                FillAddTask(dialog, "Entwurf v2", 45);
            });
            Handler(screen, "edititierenToolStripMenuItem_Click");
            DumpTree(screen);
        }

        /// <summary>Löschen: the issue "Login" deleted after the question.</summary>
        private static void EintragLoeschen()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Login");
            Answer(DialogResult.Yes);
            Handler(screen, "löschenToolStripMenuItem_Click");
            DumpTree(screen);
        }

        /// <summary>Löschen of "Konzept", which has the item "Entwurf" under it: refused.</summary>
        private static void EintragMitUnterpunktLoeschen()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Konzept");
            Answer(DialogResult.Yes);
            Answer(DialogResult.OK);
            Handler(screen, "löschenToolStripMenuItem_Click");
            DumpTree(screen);
        }

        /// <summary>Picks the project in the project selector (Project_Selektor) and confirms.</summary>
        private static void SelectProject(Form selector, string headline)
        {
            Console.WriteLine("Dialog: " + selector.Text);
            FocusRow(selector, "gridProjekte", "Headline", headline);
            Click(selector, "btnAuswaehlen");
        }

        /// <summary>Verschieben: "Konzept" with "Entwurf" under it to the project "Relaunch".</summary>
        private static void ZuAnderemProjektVerschieben()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Konzept");
            WhenDialog(selector => SelectProject(selector, "Relaunch"));
            Handler(screen, "zuAnderemProjektVerschiebenToolStripMenuItem_Click");
        }

        /// <summary>Kopieren: "Konzept" with "Entwurf" under it into the project "Relaunch".</summary>
        private static void ZuAnderemProjektKopieren()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Konzept");
            WhenDialog(selector => SelectProject(selector, "Relaunch"));
            Handler(screen, "zuAnderemProjektKopierenToolStripMenuItem_Click");
        }

        /// <summary>
        /// Ansichten: the tree's layout saved under "Kompakt" (the column "Typ" hidden first), then, with the
        /// column shown again, the layout "Kompakt" loaded from the views menu.
        /// </summary>
        private static void AnsichtSpeichernUndLaden()
        {
            ProjectsP3 screen = OpenProject("Website");
            DevExpress.XtraTreeList.Columns.TreeListColumn typ = screen.NavigationTree.Columns.First(c => c.FieldName == "typeEnum");
            typ.Visible = false;
            WhenDialog(dialog => SaveFileAs(dialog, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Kompakt.ProjectsList")));
            Call(screen, "InitializePopupMenu");
            PopupMenu menu = Field<PopupMenu>(screen, "popupMenuAnsichten");
            BarItem save = menu.ItemLinks.Select(l => l.Item).First(i => Convert.ToString(i.Tag) == "Save");
            Call(screen, "preview_ItemClickAnsichtSpeichern", screen, new ItemClickEventArgs(save, null));
            Pump();
            typ.Visible = true;
            Call(screen, "InitializePopupMenu");
            Console.WriteLine("views: " + string.Join(", ", menu.ItemLinks.Select(l => l.Item.Caption)));
            BarItem kompakt = menu.ItemLinks.Select(l => l.Item).First(i => Convert.ToString(i.Tag) == "Kompakt");
            Call(screen, "preview_ItemClick1", screen, new ItemClickEventArgs(kompakt, null));
            Pump();
            Console.WriteLine("column Typ visible=" + typ.Visible);
        }

        /// <summary>Answers a save-file dialog with the file name.</summary>
        private static void SaveFileAs(Form dialog, string file)
        {
            Console.WriteLine("Dialog: " + dialog.Text);
            ComboBox name = All(dialog).OfType<ComboBox>().First(c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = file;
            Button save = All(dialog).OfType<Button>().First(b => b.DialogResult == DialogResult.OK || b.Text.Contains("Save") || b.Text.Contains("Speichern"));
            // clicked after this handler, so that a question of the dialog is answered as the other message boxes
            dialog.BeginInvoke((System.Action)save.PerformClick);
        }

        /// <summary>A click on "Konzept" opens it as a tab.</summary>
        private static void EintragAlsTab()
        {
            ProjectsP3 screen = OpenProject("Website");
            FocusItem(screen, "Konzept");
            Handler(screen, "NavigationTree_Click");
            DumpTabs(screen);
            Console.WriteLine("tab control=" + ActiveTab(screen)?.GetType().FullName);
        }
    
        /// <summary>The Gantt tab of the project screen (opened by its label) and its Gantt control.</summary>
        private static MITETOR.UI.DataControls.GanttChart OpenGantt(ProjectsP3 screen)
        {
            Handler(screen, "labelControl1_Click");
            DumpTabs(screen);
            return (MITETOR.UI.DataControls.GanttChart)ActiveTab(screen);
        }

        /// <summary>Writes the tasks of the Gantt chart: "gantt: headline | start | finish | predecessors".</summary>
        private static void DumpGantt(MITETOR.UI.DataControls.GanttChart gantt)
        {
            DevExpress.XtraGantt.GanttControl control = Field<DevExpress.XtraGantt.GanttControl>(gantt, "ganttControl1");
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in AllNodes(control.Nodes))
            {
                ProjectsTask task = (ProjectsTask)control.GetDataRecordByNode(node);
                Console.WriteLine("gantt: " + task.Headline + " | " + task.TaskDefiendStartDate.ToString("yyyy-MM-dd HH:mm") + " | " + task.TaskLatestCompletionDate.ToString("yyyy-MM-dd HH:mm") + " | " + task.PredecessorIDs);
            }
        }

        private static DevExpress.XtraGantt.GanttControlNode GanttNode(MITETOR.UI.DataControls.GanttChart gantt, string headline)
        {
            DevExpress.XtraGantt.GanttControl control = Field<DevExpress.XtraGantt.GanttControl>(gantt, "ganttControl1");
            return (DevExpress.XtraGantt.GanttControlNode)AllNodes(control.Nodes).First(n => ((ProjectsTask)control.GetDataRecordByNode(n)).Headline == headline);
        }

        /// <summary>An event argument of the Gantt control, made as the control makes it.</summary>
        private static T GanttArgs<T>(params object[] values) =>
            (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, values, null);

        private static DevExpress.XtraGantt.GanttControlTask GanttTask(DateTime start, DateTime finish) =>
            GanttArgs<DevExpress.XtraGantt.GanttControlTask>(start, finish, DevExpress.XtraGantt.GanttControlTaskType.Task);

        /// <summary>Gantt: a click on "Konzept" in the tree adds it and, after the question, "Entwurf" under it.</summary>
        private static void GanttAnzeigen()
        {
            ProjectsP3 screen = OpenProject("Website");
            MITETOR.UI.DataControls.GanttChart gantt = OpenGantt(screen);
            FocusItem(screen, "Konzept");
            Answer(DialogResult.Yes);
            Handler(screen, "NavigationTree_Click");
            DumpGantt(gantt);
        }

        /// <summary>Gantt: the bar of "Konzept" dragged two days later.</summary>
        private static void GanttVerschieben()
        {
            ProjectsP3 screen = OpenProject("Website");
            MITETOR.UI.DataControls.GanttChart gantt = OpenGantt(screen);
            DevExpress.XtraGantt.GanttControl control = Field<DevExpress.XtraGantt.GanttControl>(gantt, "ganttControl1");
            DevExpress.XtraGantt.GanttControlNode node = GanttNode(gantt, "Konzept");
            ProjectsTask task = (ProjectsTask)control.GetDataRecordByNode(node);
            DateTime start = task.TaskDefiendStartDate, finish = task.TaskLatestCompletionDate;
            control.FocusedNode = node;
            Call(gantt, "ganttControl1_TaskMoveStarted", control, GanttArgs<DevExpress.XtraGantt.TaskMovingEventArgs>(node, GanttTask(start, finish), (DateTime?)start));
            task.TaskDefiendStartDate = start.AddDays(2);
            task.TaskLatestCompletionDate = finish.AddDays(2);
            Call(gantt, "ganttControl1_TaskMoved", control, GanttArgs<DevExpress.XtraGantt.TaskMovedEventArgs>(node, GanttTask(start.AddDays(2), finish.AddDays(2)), (DateTime?)start, (DateTime?)finish));
            Pump();
            DumpGantt(gantt);
        }

        /// <summary>Gantt: the bar of "Entwurf" dragged one day later while the row of "Konzept" has the focus.</summary>
        private static void GanttAndereVerschieben()
        {
            ProjectsP3 screen = OpenProject("Website");
            MITETOR.UI.DataControls.GanttChart gantt = OpenGantt(screen);
            DevExpress.XtraGantt.GanttControl control = Field<DevExpress.XtraGantt.GanttControl>(gantt, "ganttControl1");
            DevExpress.XtraGantt.GanttControlNode node = GanttNode(gantt, "Entwurf");
            ProjectsTask task = (ProjectsTask)control.GetDataRecordByNode(node);
            DateTime start = task.TaskDefiendStartDate, finish = task.TaskLatestCompletionDate;
            control.FocusedNode = GanttNode(gantt, "Konzept");
            Call(gantt, "ganttControl1_TaskMoveStarted", control, GanttArgs<DevExpress.XtraGantt.TaskMovingEventArgs>(node, GanttTask(start, finish), (DateTime?)start));
            task.TaskDefiendStartDate = start.AddDays(1);
            task.TaskLatestCompletionDate = finish.AddDays(1);
            Call(gantt, "ganttControl1_TaskMoved", control, GanttArgs<DevExpress.XtraGantt.TaskMovedEventArgs>(node, GanttTask(start.AddDays(1), finish.AddDays(1)), (DateTime?)start, (DateTime?)finish));
            Pump();
            DumpGantt(gantt);
        }

        /// <summary>Gantt: "Entwurf" linked as the successor of "Konzept".</summary>
        private static void GanttVerknuepfen()
        {
            ProjectsP3 screen = OpenProject("Website");
            MITETOR.UI.DataControls.GanttChart gantt = OpenGantt(screen);
            DevExpress.XtraGantt.GanttControl control = Field<DevExpress.XtraGantt.GanttControl>(gantt, "ganttControl1");
            Call(gantt, "ganttControl1_TaskDependencyModificationCompleted", control,
                GanttArgs<DevExpress.XtraGantt.TaskDependencyModificationCancelEventArgs>(GanttNode(gantt, "Konzept"), GanttNode(gantt, "Entwurf")));
            Pump();
            DumpGantt(gantt);
        }

        /// <summary>Gantt: "Entwurf" removed from the chart through its context menu.</summary>
        private static void GanttEntfernen()
        {
            ProjectsP3 screen = OpenProject("Website");
            MITETOR.UI.DataControls.GanttChart gantt = OpenGantt(screen);
            Field<DevExpress.XtraGantt.GanttControl>(gantt, "ganttControl1").FocusedNode = GanttNode(gantt, "Entwurf");
            Handler(gantt, "entfernenToolStripMenuItem_Click");
            DumpGantt(gantt);
        }
    
        /// <summary>
        /// Opens the offer management of the project screen ("Angebot"): the project work product of the
        /// settings is the product "Projektaufwände"; a customer without a contract books the tariff
        /// "Projektangebot" first, a customer with one is asked whether to make a new offer (no).
        /// </summary>
        private static P3.Booking.productOrder OpenOffer(ProjectsP3 screen)
        {
            tblProducts product = new XPQuery<tblProducts>(XpoDefault.Session).First(p => p.ProductName == "Projektaufwände");
            MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidIDProjectsToProducts = product.ID.ToString();
            screen.selectedCustomer.TarifeTeilnehmer.Reload();
            if (screen.selectedCustomer.TarifeTeilnehmer.Count == 0)
                WhenDialog(dialog =>
                {
                    Console.WriteLine("Dialog: " + dialog.Text);
                    LookUpEdit tarif = Field<LookUpEdit>(dialog, "lookUpTarif");
                    tarif.EditValue = new XPQuery<tblMitgliedschaft>(XpoDefault.Session).First(t => t.Description == "Projektangebot").AutoIDMitgliedschaft;
                    Field<SimpleButton>(dialog, "btnOK").PerformClick();
                });
            else
                Answer(DialogResult.No);
            Handler(screen, "lblCreateOffer_Click");
            DumpTabs(screen);
            P3.Booking.productOrder offer = (P3.Booking.productOrder)ActiveTab(screen);
            DumpOffer(offer);
            return offer;
        }

        /// <summary>Writes the offer's contract, the contracts it offers, its lines ("line: item | product | quantity | unit price | VAT") and totals.</summary>
        private static void DumpOffer(P3.Booking.productOrder offer)
        {
            tblTarifeTeilnehmer contract = Field<tblTarifeTeilnehmer>(offer, "internalTarifeTeilnehmer");
            Console.WriteLine("contract=" + contract?.RefIDToTarif?.Description + " of " + contract?.RefToTeilnehmer?.OrganisationName);
            Console.WriteLine("contracts=" + string.Join(", ", ((System.Collections.Generic.List<tblTarifeTeilnehmer>)Field<SearchLookUpEdit>(offer, "searchLookUpEditContracts").Properties.DataSource).Select(c => c.RefToTeilnehmer.OrganisationName)));
            foreach (tblOrders line in Field<System.Collections.Generic.List<tblOrders>>(offer, "internalOrderList"))
                Console.WriteLine("line: " + line.OrderItem + " | " + line.DescriptionProduct + " | " + line.Quantity.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " | " + line.UnitPrice.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " | " + line.VAT.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            Console.WriteLine("totals=" + Field<LabelControl>(offer, "labelControl1").Text);
        }

        private static void FocusOrderLine(P3.Booking.productOrder offer, string product)
        {
            GridView view = Field<GridView>(offer, "gridViewOrder");
            for (int i = 0; view.GetRow(i) != null; i++)
                if (((tblOrders)view.GetRow(i)).DescriptionProduct == product)
                {
                    view.FocusedRowHandle = i;
                    return;
                }
            throw new InvalidOperationException(product + " not among the order lines");
        }

        private static void OfferButton(P3.Booking.productOrder offer, string group, string tag)
        {
            Call(offer, group + "_CustomButtonClick", offer, new BaseButtonEventArgs(new GroupBoxButton { Tag = tag }));
            Pump();
        }

        /// <summary>Angebot: the customer without a contract books "Projektangebot"; the offer shows it.</summary>
        private static void AngebotLaden()
        {
            OpenOffer(OpenProject("Website"));
        }

        /// <summary>Angebot: a click on the project item "Entwurf" adds it as an order line.</summary>
        private static void AngebotPosition()
        {
            ProjectsP3 screen = OpenProject("Website");
            P3.Booking.productOrder offer = OpenOffer(screen);
            FocusItem(screen, "Entwurf");
            Handler(screen, "NavigationTree_Click");
            DumpOffer(offer);
        }

        /// <summary>Angebot: the price of the line "Konzept" set to 150.</summary>
        private static void AngebotPreis()
        {
            P3.Booking.productOrder offer = OpenOffer(OpenProject("Website"));
            FocusOrderLine(offer, "Konzept");
            WhenDialog(dialog =>
            {
                Console.WriteLine("Dialog: " + dialog.Text);
                Field<SpinEdit>(dialog, "spinNeuerBetrag").Value = 150;
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Handler(offer, "preisAnpassenToolStripMenuItem_Click");
            DumpOffer(offer);
        }

        /// <summary>Angebot: the description of the line "Konzept" rewritten in its dialog.</summary>
        private static void AngebotBeschreibung()
        {
            P3.Booking.productOrder offer = OpenOffer(OpenProject("Website"));
            FocusOrderLine(offer, "Konzept");
            WhenDialog(dialog =>
            {
                Console.WriteLine("Dialog: " + dialog.Text + " text=" + Field<DevExpress.XtraRichEdit.RichEditControl>(dialog, "richEditControl1").Text);
                Field<DevExpress.XtraRichEdit.RichEditControl>(dialog, "richEditControl1").Text = "Konzept mit zwei Workshops";
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Handler(offer, "beschreibungBearbeitenToolStripMenuItem_Click");
        }

        /// <summary>Angebot: the line "Konzept" deleted after the question.</summary>
        private static void AngebotPositionLoeschen()
        {
            P3.Booking.productOrder offer = OpenOffer(OpenProject("Website"));
            FocusOrderLine(offer, "Konzept");
            Answer(DialogResult.Yes);
            Handler(offer, "gewähltenEintragLöschenToolStripMenuItem_Click");
            DumpOffer(offer);
        }

        /// <summary>Angebot: the customer saved as the applicant of the contract.</summary>
        private static void AngebotAntragsteller()
        {
            P3.Booking.productOrder offer = OpenOffer(OpenProject("Website"));
            LookUpEdit applicant = Field<LookUpEdit>(offer, "leApplicant");
            applicant.EditValue = Field<tblTarifeTeilnehmer>(offer, "internalTarifeTeilnehmer").RefToTeilnehmer.TNID;
            Handler(offer, "lblSaveApplicant_Click");
        }

        /// <summary>Angebot: "Online-Angebot" puts the offer online for the customer to confirm.</summary>
        private static void AngebotOnline()
        {
            P3.Booking.productOrder offer = OpenOffer(OpenProject("Website"));
            OfferButton(offer, "layoutControlGroupInvoiceDetails", "OnlineOffer");
        }

        /// <summary>Angebot: a document written in the text editor ("Word Dokument") and stored with the offer.</summary>
        private static void AngebotDokument()
        {
            ProjectsP3 screen = OpenProject("Website");
            P3.Booking.productOrder offer = OpenOffer(screen);
            OfferButton(offer, "layoutControlGroup5", "AddWordDocument");
            DumpTabs(screen);
            MITETOR.Word.K3WordEdit editor = MITETOR.Word.K3WordEdit.Instance();
            editor.richEditControl1.Text = "Sehr geehrter Herr Huber, anbei unser Angebot.";
            Field<SimpleButton>(editor, "btnSave").PerformClick();
            Pump();
        }

        /// <summary>Angebot: "Rechnung" makes the invoice of the offer's lines.</summary>
        private static void AngebotRechnung()
        {
            P3.Booking.productOrder offer = OpenOffer(OpenProject("Website"));
            OfferButton(offer, "layoutControlGroupInvoiceDetails", "Invoice");
            DumpOffer(offer);
        }
    
        /// <summary>Opens the billing tab of the project screen ("Abrechnung") and writes its time entries.</summary>
        private static P3.ProjectsFactura OpenBilling(ProjectsP3 screen)
        {
            tblProducts product = new XPQuery<tblProducts>(XpoDefault.Session).First(p => p.ProductName == "Projektaufwände");
            MITETOR.classes.publicProperties.Instance().PropertiesClass.GuidIDProjectsToProducts = product.ID.ToString();
            Handler(screen, "labelControlFactura_Click");
            DumpTabs(screen);
            P3.ProjectsFactura billing = (P3.ProjectsFactura)ActiveTab(screen);
            DumpTimes(billing);
            return billing;
        }

        /// <summary>Writes the time entries of the billing tab: "time: note | work type | hours | rate | billed | invoice".</summary>
        private static void DumpTimes(P3.ProjectsFactura billing)
        {
            GridView view = Field<GridView>(billing, "gridView1");
            for (int i = 0; view.GetRow(i) != null; i++)
            {
                ProjectsTimeSpendings time = (ProjectsTimeSpendings)view.GetRow(i);
                Console.WriteLine("time: " + time.Note + " | " + time.WorkType + " | " + time.SpentTimeInHours.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)
                                  + " | " + time.SalaryAmountPerHour.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " | " + time.ProcessedBilling + " | " + time.InvoiceNumber);
            }
        }

        /// <summary>Abrechnung: all time entries selected and billed with the tariff "Projektabrechnung".</summary>
        private static void ZeitenAbrechnen()
        {
            P3.ProjectsFactura billing = OpenBilling(OpenProject("Website"));
            DataGridView grid = Find<DataGridView>(billing, "gridControl1");
            grid.SelectAll();
            Answer(DialogResult.Yes);
            WhenDialog(dialog =>
            {
                Console.WriteLine("Dialog: " + dialog.Text);
                Field<LookUpEdit>(dialog, "lookUpTarif").EditValue = new XPQuery<tblMitgliedschaft>(XpoDefault.Session).First(t => t.Description == "Projektabrechnung").AutoIDMitgliedschaft;
                Field<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Answer(DialogResult.Yes);
            Handler(billing, "accordionControlElement17_Click");
            DumpTimes(billing);
        }

        /// <summary>Abrechnung: the entry "Workshop vorbereiten" changed to the work type "Entwicklung".</summary>
        private static void TaetigkeitAendern()
        {
            P3.ProjectsFactura billing = OpenBilling(OpenProject("Website"));
            FocusRow(billing, "gridControl1", "Note", "Workshop vorbereiten");
            Call(billing, "repositoryItemComboBoxWorkType_Validating", new ComboBoxEdit { EditValue = "Entwicklung" }, new System.ComponentModel.CancelEventArgs());
            Pump();
            DumpTimes(billing);
        }

        /// <summary>Abrechnung: the entries exported to the workbook "Zeiten" (.xlsx) in the temporary folder.</summary>
        private static void ZeitenExportieren()
        {
            P3.ProjectsFactura billing = OpenBilling(OpenProject("Website"));
            // the save dialog opens on the user's desktop folder, which a machine's user has
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            WhenDialog(dialog => SaveFileAs(dialog, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "k3p3s-Zeiten")));
            Handler(billing, "accExportToExcel_Click");
        }
    
        /// <summary>
        /// The project administration ("Projekt Admin" of the title bar) as its button creates it, shown beside the
        /// main window, with the project "Website" clicked in its project list.
        /// </summary>
        private static P3.ProjectsUserAdmin OpenUserAdmin()
        {
            LocalizeExtension.AdjustedCountryCode = Obravio.MyLanguage.German;
            P3.ProjectsUserAdmin admin = new P3.ProjectsUserAdmin();
            admin.Show(form);
            Pump();
            FocusRow(admin, "gridControl1", "Headline", "Website");
            Handler(admin, "gridView1_Click");
            return admin;
        }

        /// <summary>Writes the users and the workers of the project shown in the administration.</summary>
        private static void DumpMembers(P3.ProjectsUserAdmin admin)
        {
            foreach (AttachedMembersToProject member in (System.Collections.IEnumerable)Find<GridControl>(admin, "dgv_Users").DataSource)
                Console.WriteLine("user: " + member.LinkUser.DisplayName);
            foreach (tblTeilnehmer worker in (System.Collections.IEnumerable)Find<GridControl>(admin, "dgvAttachedWorkers").DataSource)
                Console.WriteLine("worker: " + worker.DisplayName);
        }

        /// <summary>Double-clicks the person in the customer list of the administration (on the tab shown).</summary>
        private static void AttachPerson(P3.ProjectsUserAdmin admin, string tab, string name)
        {
            Field<DevExpress.XtraLayout.TabbedControlGroup>(admin, "tabbedControlGroup2").SelectedTabPage = Field<DevExpress.XtraLayout.LayoutControlGroup>(admin, tab);
            MITETOR.ParticipantsExtensions.CustomerListUserControl customers = Field<MITETOR.ParticipantsExtensions.CustomerListUserControl>(admin, "customerListUserControl1");
            customers.SelectedTNID = new XPQuery<tblTeilnehmer>(XpoDefault.Session).First(t => t.Nachname == name).TNID;
            Call(admin, "DGVTeilnehmerliste_DoubleClick", customers.dGVTeilnehmerliste, EventArgs.Empty);
            Pump();
        }

        /// <summary>Projekt Admin: name and description of "Website" changed and saved.</summary>
        private static void AdminStammdaten()
        {
            P3.ProjectsUserAdmin admin = OpenUserAdmin();
            Console.WriteLine("name=" + Field<TextEdit>(admin, "txtProjectName").Text);
            Field<TextEdit>(admin, "txtProjectName").Text = "Website neu";
            Field<Control>(admin, "txtProjectDescription").Text = "Die neue Website der Huber GmbH";
            Handler(admin, "btnSaveBaseData_Click");
        }

        /// <summary>Projekt Admin: the customer of "Website" changed to "Meier AG" after the question.</summary>
        private static void AdminKunde()
        {
            P3.ProjectsUserAdmin admin = OpenUserAdmin();
            Field<LookUpEdit>(admin, "lePaymentReference").EditValue = new XPQuery<tblTeilnehmer>(XpoDefault.Session).First(t => t.OrganisationName == "Meier AG").TNID;
            Answer(DialogResult.Yes);
            Handler(admin, "btnAttachCustomer_Click");
        }

        /// <summary>Projekt Admin: "Peter Klein" attached to "Website" as a user.</summary>
        private static void AdminBenutzerZuordnen()
        {
            P3.ProjectsUserAdmin admin = OpenUserAdmin();
            AttachPerson(admin, "layoutControlGroupUsers", "Klein");
            DumpMembers(admin);
        }

        /// <summary>Projekt Admin: the user "Peter Klein" removed from "Website".</summary>
        private static void AdminBenutzerEntfernen()
        {
            P3.ProjectsUserAdmin admin = OpenUserAdmin();
            GridView users = Field<GridView>(admin, "gridViewUsers");
            for (int i = 0; users.GetRow(i) != null; i++)
                if (((AttachedMembersToProject)users.GetRow(i)).LinkUser.Nachname == "Klein") users.FocusedRowHandle = i;
            Handler(admin, "entferneToolStripMenuItem_Click");
        }

        /// <summary>Projekt Admin: "Peter Klein" attached to "Website" as a worker, then removed again.</summary>
        private static void AdminMitarbeiter()
        {
            P3.ProjectsUserAdmin admin = OpenUserAdmin();
            AttachPerson(admin, "layoutControlGroupWorker", "Klein");
            DumpMembers(admin);
            Field<GridView>(admin, "gridAttachedWorkers").FocusedRowHandle = 0;
            Handler(admin, "entferneToolStripMenuItemWorkers_Click");
            Console.WriteLine("after removal:");
            DumpMembers(admin);
        }
    }
}
