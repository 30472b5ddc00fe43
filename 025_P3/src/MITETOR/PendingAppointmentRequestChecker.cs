/*
 * Loads every request with ClosedCase false into a grid through its own unit of work, ordered by
 * the start time of the requested appointment. Only the "zu bestätigen" and "erledigt" columns are
 * editable. Edits stay in the unit of work until Speichern commits them; Schließen cancels without
 * committing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace MITETOR
{
    /// <summary>
    /// "Bearbeitungsstatus Seminare": the open requests for the appointments of projects (tblKursRequest whose
    /// case is not closed), by appointment date. "zu bestätigen" and "erledigt" are checked in the grid and
    /// stored with "Speichern", which closes the dialog with OK.
    /// </summary>
    public class PendingAppointmentRequestChecker : XtraForm
    {
        private static string TLS_Bearbeitungsstatus = "Bearbeitungsstatus Seminare";
        private static string TLS_Speichern = "Speichern";
        private static string TLS_Schliessen = "Schließen";

        private readonly UnitOfWork uow;
        private GridControl gridAnfragen;
        private GridView gridViewAnfragen;
        private SimpleButton btnSpeichern;
        private SimpleButton btnSchliessen;

        public PendingAppointmentRequestChecker(Form owner)
        {
            InitializeComponent();
            Owner = owner;
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            // The first ToList runs the query on the database, and the sort happens in memory. A
            // request without a RequestedAppointment sorts as DateTime.MaxValue, so it appears
            // last.
            gridAnfragen.DataSource = new XPQuery<tblKursRequest>(uow).Where(x => x.ClosedCase == false).ToList()
                .OrderBy(x => x.RequestedAppointment == null ? DateTime.MaxValue : x.RequestedAppointment.StartTime).ToList();
        }

        private void InitializeComponent()
        {
            gridAnfragen = new GridControl { Name = "gridAnfragen", Dock = DockStyle.Fill };
            gridViewAnfragen = new GridView { Name = "gridViewAnfragen" };
            gridAnfragen.MainView = gridViewAnfragen;
            foreach (string[] column in new[] { new[] { "RequestedAppointment.StartTime", "Termin am" }, new[] { "RequestedAppointment.Headline", "Termin" },
                                                new[] { "RequestedAppointment.BaseProject.Headline", "Projekt" }, new[] { "RefIDtblTeilnehmer.DisplayName", "Person" },
                                                new[] { "BookingDate", "angefragt am" }, new[] { "AppointmentToConfirm", "zu bestätigen" }, new[] { "ClosedCase", "erledigt" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0].Replace(".", ""), Visible = true };
                gridColumn.OptionsColumn.AllowEdit = column[0] == "AppointmentToConfirm" || column[0] == "ClosedCase";
                gridViewAnfragen.Columns.Add(gridColumn);
            }

            btnSpeichern = new SimpleButton { Name = "btnSpeichern", Text = TLS_Speichern, Dock = DockStyle.Right, Width = 100 };
            btnSpeichern.Click += btnSpeichern_Click;
            btnSchliessen = new SimpleButton { Name = "btnSchliessen", Text = TLS_Schliessen, Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };
            PanelControl panelButtons = new PanelControl { Dock = DockStyle.Bottom, Height = 32 };
            panelButtons.Controls.Add(btnSpeichern);
            panelButtons.Controls.Add(btnSchliessen);

            Controls.Add(gridAnfragen);
            Controls.Add(panelButtons);
            CancelButton = btnSchliessen;
            Name = "PendingAppointmentRequestChecker";
            Text = TLS_Bearbeitungsstatus;
            Width = 1000;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            // Commits every change the grid made through uow. Rows newly marked erledigt are
            // stored then, though they stay visible until the dialog closes.
            uow.CommitChanges();
            DialogResult = DialogResult.OK;
        }
    }
}
