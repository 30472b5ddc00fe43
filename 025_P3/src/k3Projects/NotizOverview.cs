/*
 * Loads every tblNotizen whose assignedTo equals the logged-in user's name into a grid through its
 * own UnitOfWork. Undone notes come before done ones, each group ordered by deadLineDate. Only the
 * "erledigt" column can be edited. Speichern stamps the time and user on newly checked notes and
 * commits the unit of work.
 */
using System;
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
    /// "Notizen": the notes (tblNotizen) assigned to the logged-in user, open ones first by deadline. A note
    /// checked as done is stored with "Speichern" together with when and by whom it was done.
    /// </summary>
    public class NotizOverview : XtraForm
    {
        private static string TLS_MeineNotizen = "Meine Notizen";
        private static string TLS_Speichern = "Speichern";

        private readonly UnitOfWork uow;
        private GridControl gridNotizen;
        private GridView gridViewNotizen;
        private SimpleButton btnSpeichern;

        public NotizOverview()
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            // Ordering by the bool puts false, the open notes, before true.
            gridNotizen.DataSource = new XPCollection<tblNotizen>(uow, new BinaryOperator("assignedTo", Datenbank.Login.frm_login.Instance().User))
                .OrderBy(x => x.notizErledigt).ThenBy(x => x.deadLineDate).ToList();
        }

        private void InitializeComponent()
        {
            gridNotizen = new GridControl { Name = "gridNotizen", Dock = DockStyle.Fill };
            gridViewNotizen = new GridView { Name = "gridViewNotizen" };
            gridNotizen.MainView = gridViewNotizen;
            foreach (string[] column in new[] { new[] { "deadLineDate", "fällig am" }, new[] { "Headline", "Betreff" }, new[] { "Notiz", "Notiz" }, new[] { "getBeschriftung", "zu" },
                                                new[] { "notizAufgenommenVon", "von" }, new[] { "notizErledigt", "erledigt" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0], Visible = true };
                gridColumn.OptionsColumn.AllowEdit = column[0] == "notizErledigt";
                gridViewNotizen.Columns.Add(gridColumn);
            }

            btnSpeichern = new SimpleButton { Name = "btnSpeichern", Text = TLS_Speichern, Dock = DockStyle.Left, Width = 100 };
            btnSpeichern.Click += btnSpeichern_Click;
            PanelControl panelButtons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            panelButtons.Controls.Add(btnSpeichern);

            Controls.Add(gridNotizen);
            Controls.Add(panelButtons);
            Name = "NotizOverview";
            Text = TLS_MeineNotizen;
            Width = 900;
            Height = 500;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            // Only checked notes without notizErledigtVon are stamped, so a note done earlier
            // keeps its first time and user.
            foreach (tblNotizen notiz in ((System.Collections.Generic.List<tblNotizen>)gridNotizen.DataSource).Where(x => x.notizErledigt && string.IsNullOrEmpty(x.notizErledigtVon)))
            {
                notiz.notizErledigtAm = DateTime.Now;
                notiz.notizErledigtVon = Datenbank.Login.frm_login.Instance().User;
            }
            // The commit also stores every other change in the unit of work, such as unchecked
            // boxes.
            uow.CommitChanges();
            gridNotizen.RefreshDataSource();
        }
    }
}
