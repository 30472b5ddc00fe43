/*
 * Lists AuthProvider.AllowedProjects without closed ones in a read-only grid. A double-click or
 * "Auswählen" stores the focused row in SelectedProject and closes with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Dialog that picks one of the user's open projects (a double-click or "Auswählen"); SelectedProject is the pick.
    /// </summary>
    public class Project_Selektor : XtraForm
    {
        private static string TLS_Projektauswahl = "Projekt auswählen";
        private static string TLS_Auswaehlen = "Auswählen";
        private static string TLS_Abbrechen = "Abbrechen";

        public Projects SelectedProject;

        private GridControl gridProjekte;
        private GridView gridViewProjekte;
        private SimpleButton btnAuswaehlen;
        private SimpleButton btnAbbrechen;

        public Project_Selektor()
        {
            InitializeComponent();
            // Projects with ClosedProject set are left out; the list is read once, when the dialog
            // is created.
            gridProjekte.DataSource = AuthProvider.AllowedProjects.Where(x => x.ClosedProject == false).ToList();
        }

        private void InitializeComponent()
        {
            gridProjekte = new GridControl { Name = "gridProjekte", Dock = DockStyle.Fill };
            gridViewProjekte = new GridView { Name = "gridViewProjekte" };
            gridProjekte.MainView = gridViewProjekte;
            gridViewProjekte.Columns.Add(new GridColumn { FieldName = "ShortCode", Caption = "Kürzel", Visible = true });
            gridViewProjekte.Columns.Add(new GridColumn { FieldName = "Headline", Caption = "Projekt", Visible = true });
            gridViewProjekte.Columns.Add(new GridColumn { FieldName = "FirstCustomerAttached", Caption = "Kunde", Visible = true });
            foreach (GridColumn column in gridViewProjekte.Columns)
                column.OptionsColumn.AllowEdit = false;
            gridViewProjekte.DoubleClick += btnAuswaehlen_Click;

            btnAuswaehlen = new SimpleButton { Name = "btnAuswaehlen", Text = TLS_Auswaehlen, Dock = DockStyle.Right, Width = 100 };
            btnAuswaehlen.Click += btnAuswaehlen_Click;
            btnAbbrechen = new SimpleButton { Name = "btnAbbrechen", Text = TLS_Abbrechen, Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };
            PanelControl panelButtons = new PanelControl { Dock = DockStyle.Bottom, Height = 32 };
            panelButtons.Controls.Add(btnAuswaehlen);
            panelButtons.Controls.Add(btnAbbrechen);

            Controls.Add(gridProjekte);
            Controls.Add(panelButtons);
            CancelButton = btnAbbrechen;
            Name = "Project_Selektor";
            Text = TLS_Projektauswahl;
            Width = 600;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnAuswaehlen_Click(object sender, EventArgs e)
        {
            SelectedProject = gridViewProjekte.GetFocusedRow() as Projects;
            // Without a focused project the dialog stays open and SelectedProject is null.
            if (SelectedProject == null) return;
            DialogResult = DialogResult.OK;
        }
    }
}
