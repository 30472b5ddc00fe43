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
    }
}
