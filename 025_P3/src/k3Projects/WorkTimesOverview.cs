/*
 * Lists booked work times read through a fresh unit of work, filtered to one creator when a user
 * is given, newest first, with the hours summed below the grid.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// The work times booked on project items (ProjectsTimeSpendings), newest first, with their total: all of
    /// them, or those of one user.
    /// </summary>
    public class WorkTimesOverview : XtraUserControl
    {
        /// <summary>
        /// At most two decimals: 7.5 hours shows as 7.5, and 8 as 8.
        /// </summary>
        private static string TLS_Summe = "Summe: {0:0.##} Stunden";

        private GridControl gridZeiten;
        private GridView gridViewZeiten;
        private LabelControl lblSumme;

        public WorkTimesOverview() : this(null)
        {
        }

        public WorkTimesOverview(string user)
        {
            InitializeComponent();
            UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            // Null criteria loads every booking; the sorted list is materialized once, so the grid
            // and the sum use the same rows.
            var zeiten = new XPCollection<ProjectsTimeSpendings>(uow, user == null ? null : new BinaryOperator("Creator", user)).OrderByDescending(x => x.StartWork).ToList();
            gridZeiten.DataSource = zeiten;
            lblSumme.Text = string.Format(TLS_Summe, zeiten.Sum(x => x.SpentTimeInHours));
        }

        private void InitializeComponent()
        {
            gridZeiten = new GridControl { Name = "gridZeiten", Dock = DockStyle.Fill };
            gridViewZeiten = new GridView { Name = "gridViewZeiten" };
            gridZeiten.MainView = gridViewZeiten;
            foreach (string[] column in new[] { new[] { "StartWork", "Beginn" }, new[] { "EndWork", "Ende" }, new[] { "Creator", "Mitarbeiter" }, new[] { "TimeToProjectsBaseTemplates.TemplateNumber", "Nr." },
                                                new[] { "TimeToProjectsBaseTemplates.Headline", "Eintrag" }, new[] { "WorkType", "Tätigkeit" }, new[] { "Note", "Notiz" },
                                                new[] { "SpentTimeInHours", "Stunden" }, new[] { "ProcessedBilling", "abgerechnet" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0].Replace(".", ""), Visible = true };
                gridColumn.OptionsColumn.AllowEdit = false;
                gridViewZeiten.Columns.Add(gridColumn);
            }
            lblSumme = new LabelControl { Name = "lblSumme", Dock = DockStyle.Bottom };
            Controls.Add(gridZeiten);
            Controls.Add(lblSumme);
            Name = "WorkTimesOverview";
            Dock = DockStyle.Fill;
        }
    }
}
