using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;
using K3Daten.Data;

namespace k3ProjectMails
{
    /// <summary>
    /// The "E-Mail" tile of the main window: the stored e-mails (tblEMails), newest first. A mail dragged onto
    /// an item of a project screen is attached to it there; "Als verarbeitet markieren" marks the focused mail
    /// as processed by the user.
    /// </summary>
    public class frmMain : XtraUserControl, IObserver
    {
        private static string TLS_AlsVerarbeitetMarkieren = "Als verarbeitet markieren";

        private UnitOfWork uow;
        private XPCollection<tblEMails> mails;
        private GridControl gridEMails;
        private GridView gridViewEMails;
        private SimpleButton btnVerarbeitet;

        public frmMain()
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            mails = new XPCollection<tblEMails>(uow, null, new SortProperty("Date", DevExpress.Xpo.DB.SortingDirection.Descending));
            gridEMails.DataSource = mails;
            // the main window's change observer tells this screen to read the mails again
            ObserverPatternStore.EmailUserControl = this;
        }

        private void InitializeComponent()
        {
            gridEMails = new GridControl { Name = "gridEMails", Dock = DockStyle.Fill };
            gridViewEMails = new GridView { Name = "gridViewEMails" };
            gridEMails.MainView = gridViewEMails;
            foreach (string[] column in new[] { new[] { "Date", "Datum" }, new[] { "From", "Von" }, new[] { "To", "An" }, new[] { "Subject", "Betreff" }, new[] { "IsProcessed", "verarbeitet" }, new[] { "ProcessedBy", "verarbeitet von" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0], Visible = true };
                gridColumn.OptionsColumn.AllowEdit = false;
                gridViewEMails.Columns.Add(gridColumn);
            }
            gridEMails.MouseMove += gridEMails_MouseMove;

            btnVerarbeitet = new SimpleButton { Name = "btnVerarbeitet", Text = TLS_AlsVerarbeitetMarkieren, Dock = DockStyle.Left, Width = 180 };
            btnVerarbeitet.Click += btnVerarbeitet_Click;
            PanelControl panelButtons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            panelButtons.Controls.Add(btnVerarbeitet);

            Controls.Add(gridEMails);
            Controls.Add(panelButtons);
            Name = "frmMain";
            Text = "E-Mail";
        }

        public void UpdateObserver(ISubject subject)
        {
            mails.Reload();
            gridEMails.RefreshDataSource();
        }

        /// <summary>
        /// Dragging a mail with the left button hands it to the project screens, whose tree takes it on drop.
        /// </summary>
        private void gridEMails_MouseMove(object sender, MouseEventArgs e)
        {
            tblEMails mail = gridViewEMails.GetFocusedRow() as tblEMails;
            if (e.Button != MouseButtons.Left || mail == null) return;
            centralTempDataStore.Instance().SelectedEmailDragDropSource = centralTempDataStore.projectSelectedDragDropForm.projectForm;
            centralTempDataStore.Instance().SelectedEMailDragDrop = mail;
            gridEMails.DoDragDrop(mail, DragDropEffects.Copy);
        }

        private void btnVerarbeitet_Click(object sender, EventArgs e)
        {
            tblEMails mail = gridViewEMails.GetFocusedRow() as tblEMails;
            if (mail == null) return;
            mail.IsProcessed = true;
            mail.ProcessedBy = Datenbank.Login.frm_login.Instance().User;
            uow.CommitChanges();
            gridEMails.RefreshDataSource();
        }
    }
}
