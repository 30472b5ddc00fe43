using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace K3.Tests.P3Screens
{
    /// <summary>
    /// The scenarios: each opens one screen of the main window as a user does, uses it, and writes what it shows.
    /// </summary>
    internal static partial class Screens
    {
        /// <summary>Focuses the grid row whose cell of the column shows the text.</summary>
        private static void FocusRow(Control screen, string gridName, string fieldName, string text)
        {
            ColumnView view = (ColumnView)Find<GridControl>(screen, gridName).MainView;
            for (int i = 0; i < view.RowCount; i++)
                if (Convert.ToString(view.GetRow(i).GetType().GetProperty(fieldName)?.GetValue(view.GetRow(i))) == text)
                {
                    view.FocusedRowHandle = i;
                    return;
                }
            throw new InvalidOperationException(text + " not in " + gridName);
        }

        private static void Click(Control screen, string buttonName) => Find<SimpleButton>(screen, buttonName).PerformClick();

        /// <summary>Fills the appointment form of the calendar and saves it.</summary>
        private static void SaveAppointment(Form appointmentForm, string headline, DateTime start, DateTime end)
        {
            Console.WriteLine("Dialog: " + appointmentForm.Text);
            Find<TextEdit>(appointmentForm, "txtHeadline").EditValue = headline;
            Find<DateEdit>(appointmentForm, "dateStart").EditValue = start;
            Find<DateEdit>(appointmentForm, "dateEnd").EditValue = end;
            ScreenshotNow();
            Click(appointmentForm, "btnSpeichern");
        }

        private static void Adressbuch()
        {
            Dump(ClickTile("Adressbuch"));
        }

        private static void Kalender()
        {
            Dump(ClickTile("Kalender"));
        }

        /// <summary>Termin: no general appointment, but one of the project "Website", 2030-03-04 10:00-11:30.</summary>
        private static void TerminImProjekt()
        {
            Answer(DialogResult.No);
            WhenDialog(selector =>
            {
                Console.WriteLine("Dialog: " + selector.Text);
                FocusRow(selector, "gridProjekte", "Headline", "Website");
                Click(selector, "btnAuswaehlen");
            });
            WhenDialog(appointment => SaveAppointment(appointment, "Abnahme", new DateTime(2030, 3, 4, 10, 0, 0), new DateTime(2030, 3, 4, 11, 30, 0)));
            ClickTitleBar("Termin");
            Dump(ClickTile("Kalender"));
        }
    
        /// <summary>Sets a cell of the grid's row whose column "key" shows the text, as a user edits it.</summary>
        private static void SetCell(Control screen, string gridName, string keyCaption, string keyText, string caption, object value)
        {
            DataGridView grid = Find<DataGridView>(screen, gridName);
            int key = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == keyCaption).Index;
            int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == caption).Index;
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[key].FormattedValue) == keyText);
            row.Cells[column].Value = value;
        }

        /// <summary>E-Mail: the mail "Angebot" marked as processed.</summary>
        private static void EMail()
        {
            Control screen = ClickTile("E-Mail");
            FocusRow(screen, "gridEMails", "Subject", "Angebot");
            Click(screen, "btnVerarbeitet");
            Dump(screen);
        }

        /// <summary>Aufgabenliste: "Logo entwerfen" checked as done and saved.</summary>
        private static void Aufgabenliste()
        {
            Control screen = ClickTile("Aufgabenliste");
            SetCell(screen, "gridTasks", "Titel", "Logo entwerfen", "erledigt", true);
            Click(screen, "btnSpeichern");
            Dump(screen);
        }

        /// <summary>Kanban: "Logo entwerfen" moved to "Erledigt" through its menu.</summary>
        private static void Kanban()
        {
            Control screen = ClickTile("Kanban");
            ListBox list = All(screen).OfType<ListBox>().First(l => l.Items.Cast<object>().Any(i => l.GetItemText(i).EndsWith("Logo entwerfen")));
            list.SelectedItem = list.Items.Cast<object>().First(i => list.GetItemText(i).EndsWith("Logo entwerfen"));
            ToolStripMenuItem moveTo = (ToolStripMenuItem)list.ContextMenuStrip.Items[0];
            moveTo.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Erledigt").PerformClick();
            Pump();
            Dump(screen);
        }
    
        private static void Dashboard()
        {
            Dump(ClickTile("Dashboard"));
        }

        /// <summary>Suche for "Logo Bildzeichen" (a word of a title and one of a description), on the index the index service builds in the program folder.</summary>
        private static void Suche()
        {
            K3ExtendedSearch.IndexCreator.CreateLuceneIndexSync(K3Daten.streamHelper.AssemblyDirectory);
            Control screen = ClickTile("Suche");
            Find<TextEdit>(screen, "txtSuche").Text = "Logo Bildzeichen";
            Click(screen, "btnSuchen");
            Dump(screen);
        }

        /// <summary>Notizen: "Angebot nachfassen" checked as done and saved.</summary>
        private static void Notizen()
        {
            ClickTitleBar("Notizen");
            Form notes = Open<k3Projects.NotizOverview>();
            SetCell(notes, "gridNotizen", "Betreff", "Angebot nachfassen", "erledigt", true);
            Click(notes, "btnSpeichern");
            Dump(notes);
        }

        private static void MeineArbeitszeiten()
        {
            ClickTitleBar("Meine Arbeitszeiten");
            Dump(Open<k3Projects.WorkTimesOverviewWrapper>());
        }

        private static void AnrufProtokoll()
        {
            ClickTitleBar("Anruf Protokoll");
            Dump(Open<P3.Forms.IncomingCallProtocolViewer>());
        }

        /// <summary>Bearbeitungsstatus Seminare: Karl Huber's request checked as done and saved.</summary>
        private static void BearbeitungsstatusSeminare()
        {
            WhenDialog(checker =>
            {
                Dump(checker);
                ScreenshotNow();
                SetCell(checker, "gridAnfragen", "Person", "Huber, Karl", "erledigt", true);
                Click(checker, "btnSpeichern");
            });
            ClickTitleBar("Bearbeitungsstatus Seminare");
        }

        /// <summary>Aussehen: the skin "Office 2019 Colorful" picked.</summary>
        private static void Aussehen()
        {
            ClickTitleBar("Office 2019 Colorful");
            Console.WriteLine("skin=" + DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
        }

        /// <summary>The project "Website" picked in the title bar's project choice.</summary>
        private static void ProjektAuswahl()
        {
            SearchLookUpEdit choice = All(form).OfType<ToolStrip>().SelectMany(t => Items(t.Items)).OfType<ToolStripControlHost>()
                .Select(h => h.Control).OfType<SearchLookUpEdit>().First();
            choice.EditValue = ((System.Collections.IEnumerable)choice.Properties.DataSource).Cast<K3Daten.Projects>().First(p => p.Headline == "Website");
            Pump();
            ShowProjectScreen();
        }

        /// <summary>The overdue-notes timer ticks twice; the alerts it shows.</summary>
        private static void NotizenAlarm()
        {
            Call(form, "timerNotizen_Tick", null, EventArgs.Empty);
            Call(form, "timerNotizen_Tick", null, EventArgs.Empty);
            Pump();
            ScreenshotNow();
            foreach (Form alert in Application.OpenForms.Cast<Form>().Where(f => f.Owner == form && f.FormBorderStyle == FormBorderStyle.FixedToolWindow))
                Console.WriteLine("alert: " + alert.Text + ": " + string.Join(" ", All(alert).OfType<Label>().Select(l => l.Text.Replace("\n", " / "))));
        }

        /// <summary>
        /// The change observer: its timer ticks, another user adds a person and an appointment, it ticks
        /// again; the address book and the calendar then show them.
        /// </summary>
        private static void Beobachter()
        {
            Control addressBook = ClickTile("Adressbuch");
            Call(form, "OnTimerTickEvent", null, EventArgs.Empty);
            using (DevExpress.Xpo.UnitOfWork uow = K3Daten.globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
            {
                new K3Daten.tblTeilnehmer(uow) { Nachname = "Neumann", Vorname = "Nora" };
                K3Daten.tblKursTimelineMainEntry main = uow.GetObjectByKey<K3Daten.tblKursTimelineMainEntry>(new Guid("7b485d9a-b6d8-40f8-a245-9379043e0095"));
                new K3Daten.ProjectsAppointment(uow) { Headline = "Teamrunde", GuidKursID = main, StartTime = new DateTime(2030, 5, 6, 9, 0, 0), EndTime = new DateTime(2030, 5, 6, 10, 0, 0) };
                uow.CommitChanges();
            }
            Call(form, "OnTimerTickEvent", null, EventArgs.Empty);
            Pump();
            Dump(addressBook);
            Dump(k3Projects.ProjectTransferInformations.InternalCalender);
        }

        /// <summary>The main window closed by the user, who confirms it.</summary>
        private static void Schliessen()
        {
            Answer(DialogResult.Yes);
            form.Close();
            Pump();
            Console.WriteLine("closed=" + form.IsDisposed);
        }
    
        /// <summary>Double-clicks the grid's row whose column shows the text, as a user does.</summary>
        private static void DoubleClickRow(Control screen, string gridName, string fieldName, string text)
        {
            FocusRow(screen, gridName, fieldName, text);
            DataGridView grid = Find<DataGridView>(screen, gridName);
            Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, ((ColumnView)((GridControl)grid).MainView).FocusedRowHandle));
            Pump();
        }

        private static void ShowProjectScreen()
        {
            DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView view = (DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView)Get(form, "windowsUIView1");
            Console.WriteLine("document=" + view.ActiveDocument?.Caption + " control=" + view.ActiveDocument?.Control?.GetType().FullName);
            Dump(view.ActiveDocument.Control);
        }

        /// <summary>Aufgabenliste: "Logo entwerfen" double-clicked.</summary>
        private static void AufgabeOeffnen()
        {
            DoubleClickRow(ClickTile("Aufgabenliste"), "gridTasks", "Headline", "Logo entwerfen");
            ShowProjectScreen();
        }

        /// <summary>Adressbuch: a new person "Nora Neumann" entered and saved.</summary>
        private static void NeuePerson()
        {
            Control screen = ClickTile("Adressbuch");
            Click(screen, "btnNeu");
            SetCell(screen, "gridTeilnehmer", "Nachname", "Neue Person", "Vorname", "Nora");
            SetCell(screen, "gridTeilnehmer", "Vorname", "Nora", "Nachname", "Neumann");
            Click(screen, "btnSpeichern");
            Dump(screen);
        }

        /// <summary>Adressbuch: Karl Huber's project "Website" double-clicked.</summary>
        private static void ProjektDerPerson()
        {
            Control screen = ClickTile("Adressbuch");
            FocusRow(screen, "gridTeilnehmer", "Nachname", "Huber");
            Pump();
            Dump(screen);
            DoubleClickRow(screen, "gridProjekte", "Headline", "Website");
            ShowProjectScreen();
        }

        /// <summary>Termin: a general appointment, 2030-06-01 09:00-17:00.</summary>
        private static void TerminAllgemein()
        {
            Answer(DialogResult.Yes);
            WhenDialog(appointment => SaveAppointment(appointment, "Betriebsausflug", new DateTime(2030, 6, 1, 9, 0, 0), new DateTime(2030, 6, 1, 17, 0, 0)));
            ClickTitleBar("Termin");
            Dump(ClickTile("Kalender"));
        }

        /// <summary>Kalender: "Review" double-clicked and moved to 16:00-17:00 on its day.</summary>
        private static void TerminAendern()
        {
            Control screen = ClickTile("Kalender");
            WhenDialog(appointment => SaveAppointment(appointment, "Review mit Kunde", new DateTime(2030, 1, 15, 16, 0, 0), new DateTime(2030, 1, 15, 17, 0, 0)));
            DataGridView grid = Find<DataGridView>(screen, "schedulerControl1");
            Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[3].Value) == "Review").Index));
            Pump();
            Dump(screen);
        }
    }
}
