/*
 * Shows the persons in an editable grid bound to an XPCollection on this control's own unit of
 * work. Edits and persons added with Neu stay in that unit of work until Speichern commits them.
 * Focusing a person stores it in globaleWerte's lastTeilnehmerAdressbuch and fills the lower grid
 * with that person's projects that are not deleted. A double-click hands the focused project to
 * the hosting form when that form implements Ip3ProjectConnector. The constructor registers the
 * control in ObserverPatternStore, and UpdateObserver reloads the persons and keeps the same
 * person focused.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;
using k3Projects;

namespace K3.ParticipantsExtensions
{
    /// <summary>
    /// The "Adressbuch" tile of the main window: the persons (tblTeilnehmer), whose names and organisation are
    /// edited in the grid and stored with "Speichern"; "Neu" adds a person. Below, the projects the focused
    /// person is the customer of; a double-click opens one in the project screen of the main window.
    /// </summary>
    public class Participants : XtraUserControl, IObserver
    {
        private static string TLS_Neu = "Neu";
        private static string TLS_Speichern = "Speichern";
        private static string TLS_NeuePerson = "Neue Person";

        /// <summary>
        /// The grid's persons and every person added with Neu live in this one unit of work, and
        /// btnSpeichern_Click commits them together.
        /// </summary>
        private UnitOfWork uow;
        private XPCollection<tblTeilnehmer> teilnehmer;
        private GridControl gridTeilnehmer;
        private GridView gridViewTeilnehmer;
        private GridControl gridProjekte;
        private GridView gridViewProjekte;
        private SimpleButton btnNeu;
        private SimpleButton btnSpeichern;

        public Participants()
        {
            // This must run first, because it creates gridTeilnehmer, which is given its data
            // source two lines below.
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            teilnehmer = new XPCollection<tblTeilnehmer>(uow);
            gridTeilnehmer.DataSource = teilnehmer;
            // the main window's change observer tells this screen of new persons
            ObserverPatternStore.ParticipantsUserControl = this;
        }

        private void InitializeComponent()
        {
            gridTeilnehmer = new GridControl { Name = "gridTeilnehmer", Dock = DockStyle.Fill };
            gridViewTeilnehmer = new GridView { Name = "gridViewTeilnehmer" };
            gridTeilnehmer.MainView = gridViewTeilnehmer;
            AddColumn(gridViewTeilnehmer, "TNID", "Nr.", false);
            AddColumn(gridViewTeilnehmer, "Anrede", "Anrede", true);
            AddColumn(gridViewTeilnehmer, "Nachname", "Nachname", true);
            AddColumn(gridViewTeilnehmer, "Vorname", "Vorname", true);
            AddColumn(gridViewTeilnehmer, "OrganisationName", "Organisation", true);
            gridViewTeilnehmer.FocusedRowChanged += gridViewTeilnehmer_FocusedRowChanged;

            gridProjekte = new GridControl { Name = "gridProjekte", Dock = DockStyle.Bottom, Height = 160 };
            gridViewProjekte = new GridView { Name = "gridViewProjekte" };
            gridProjekte.MainView = gridViewProjekte;
            AddColumn(gridViewProjekte, "ShortCode", "Kürzel", false);
            AddColumn(gridViewProjekte, "Headline", "Projekt", false);
            AddColumn(gridViewProjekte, "Description", "Beschreibung", false);
            gridViewProjekte.DoubleClick += gridViewProjekte_DoubleClick;

            btnNeu = new SimpleButton { Name = "btnNeu", Text = TLS_Neu, Dock = DockStyle.Left, Width = 100 };
            btnNeu.Click += btnNeu_Click;
            btnSpeichern = new SimpleButton { Name = "btnSpeichern", Text = TLS_Speichern, Dock = DockStyle.Left, Width = 100 };
            btnSpeichern.Click += btnSpeichern_Click;
            PanelControl panelButtons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            panelButtons.Controls.Add(btnSpeichern);
            panelButtons.Controls.Add(btnNeu);

            Controls.Add(gridTeilnehmer);
            Controls.Add(gridProjekte);
            Controls.Add(panelButtons);
            Name = "Participants";
            Text = "Adressbuch";
        }

        private static void AddColumn(GridView view, string fieldName, string caption, bool allowEdit)
        {
            // Each column is shown. Only allowEdit decides whether its cells can be edited.
            GridColumn column = new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, Visible = true };
            column.OptionsColumn.AllowEdit = allowEdit;
            view.Columns.Add(column);
        }

        /// <summary>
        /// Reads the persons again; with select, the given person becomes the focused row.
        /// </summary>
        public void refreshGridAndSelectTeilnehmer(tblTeilnehmer teilnehmer, bool select)
        {
            // Reload makes the collection read its persons again, and RefreshDataSource redraws
            // the grid from it.
            this.teilnehmer.Reload();
            gridTeilnehmer.RefreshDataSource();
            // Without select, or with no person given, the reload is all that happens.
            if (!select || teilnehmer == null) return;
            // Rows are matched by TNID and the first match wins. With no match, the focus stays
            // where the reload left it.
            for (int i = 0; i < gridViewTeilnehmer.RowCount; i++)
            {
                if (((tblTeilnehmer)gridViewTeilnehmer.GetRow(i)).TNID == teilnehmer.TNID)
                {
                    gridViewTeilnehmer.FocusedRowHandle = i;
                    break;
                }
            }
        }

        public void UpdateObserver(ISubject subject)
        {
            // The person focused before the reload is the one focused again afterwards.
            refreshGridAndSelectTeilnehmer(gridViewTeilnehmer.GetFocusedRow() as tblTeilnehmer, true);
        }

        private void gridViewTeilnehmer_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            tblTeilnehmer selected = gridViewTeilnehmer.GetFocusedRow() as tblTeilnehmer;
            // When no row is focused, null is stored here.
            globaleWerte.Instance().lastTeilnehmerAdressbuch = selected;
            // The ToList takes a copy when the focus changes, so later changes to the person's
            // projects appear only at the next focus change.
            gridProjekte.DataSource = selected == null ? null : selected.AttachedTeilnehmerProjects.Where(x => x.IsDeleted == false).ToList();
        }

        private void gridViewProjekte_DoubleClick(object sender, EventArgs e)
        {
            Projects project = gridViewProjekte.GetFocusedRow() as Projects;
            Ip3ProjectConnector connector = FindForm() as Ip3ProjectConnector;
            // Nothing happens when no project row is focused or the form does not implement
            // Ip3ProjectConnector.
            if (project == null || connector == null) return;
            connector.OpenProjectsSelectedFromChildForms(project);
        }

        private void btnNeu_Click(object sender, EventArgs e)
        {
            // The person is created in the same unit of work, so it is written only when Speichern
            // commits.
            tblTeilnehmer person = new tblTeilnehmer(uow) { Nachname = TLS_NeuePerson };
            teilnehmer.Add(person);
            gridTeilnehmer.RefreshDataSource();
            // Moving the focus to the last row also raises FocusedRowChanged, which updates
            // lastTeilnehmerAdressbuch and the project grid.
            gridViewTeilnehmer.FocusedRowHandle = gridViewTeilnehmer.RowCount - 1;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            // One commit writes every pending edit and new person in the unit of work. The reload
            // afterwards keeps the same person focused.
            uow.CommitChanges();
            refreshGridAndSelectTeilnehmer(gridViewTeilnehmer.GetFocusedRow() as tblTeilnehmer, true);
        }
    }
}
