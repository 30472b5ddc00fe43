using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;
using K3Daten.Data;

namespace MITETOR.ParticipantsExtensions
{
    /// <summary>
    /// The list of the address book's persons (centralTempDataStore.xpTeilnehmerIntern) with a search
    /// field; its hosts react to a double click on the list.
    /// </summary>
    public class CustomerListUserControl : XtraUserControl
    {
        public GridControl dGVTeilnehmerliste = new GridControl();
        public GridView gridViewTeilnehmerListe = new GridView();
        private readonly SearchControl searchControl1 = new SearchControl();

        public CustomerListUserControl()
        {
            dGVTeilnehmerliste.MainView = gridViewTeilnehmerListe;
            dGVTeilnehmerliste.Dock = DockStyle.Fill;
            int index = 0;
            foreach (string[] column in new[] { new[] { "TNID", "Nr." }, new[] { "DisplayName", "Name" }, new[] { "ZusatzID", "Kd.-Nr." } })
                gridViewTeilnehmerListe.Columns.Add(new GridColumn { FieldName = column[0], Caption = column[1], VisibleIndex = index++, OptionsColumn = { AllowEdit = false } });
            searchControl1.Dock = DockStyle.Top;
            searchControl1.Client = gridViewTeilnehmerListe;
            Controls.Add(dGVTeilnehmerliste);
            Controls.Add(searchControl1);
            if (!DesignMode)
                dGVTeilnehmerliste.DataSource = centralTempDataStore.Instance().xpTeilnehmerIntern;
        }

        /// <summary>The number (TNID) of the person focused in the list, 0 for none; setting it focuses that person.</summary>
        public int SelectedTNID
        {
            get { return (gridViewTeilnehmerListe.GetFocusedRow() as tblTeilnehmer)?.TNID ?? 0; }
            set
            {
                for (int i = 0; gridViewTeilnehmerListe.GetRow(i) != null; i++)
                {
                    if (((tblTeilnehmer)gridViewTeilnehmerListe.GetRow(i)).TNID != value) continue;
                    gridViewTeilnehmerListe.FocusedRowHandle = i;
                    return;
                }
            }
        }
    }
}
