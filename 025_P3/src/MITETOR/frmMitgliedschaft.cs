/*
 * Lists the tariffs in an editable grid bound to an XPCollection of one unit of work. Additions,
 * edits and confirmed deletions are all written by one commit on save. The combo box in the tariff
 * type column offers the values of tblMitgliedschaft.tarifArt.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace MITETOR
{
    /// <summary>
    /// Tarif | Vertragskonfiguration (P3Admin): the tariffs (tblMitgliedschaft) in a grid, to add, edit and delete;
    /// the changes are written when "Speichern" is pressed.
    /// </summary>
    public partial class frmMitgliedschaft : XtraForm
    {
        private static string TLS_Tarifloeschen = "Soll der Tarif gelöscht werden?";

        private readonly UnitOfWork uow;
        private readonly XPCollection<tblMitgliedschaft> xpCollectionTarife;

        public frmMitgliedschaft()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because InitializeComponent creates the combo box
            // that is filled here.
            repositoryItemComboBoxTarifArt.Items.AddRange(Enum.GetValues(typeof(tblMitgliedschaft.tarifArt)));
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            xpCollectionTarife = new XPCollection<tblMitgliedschaft>(uow);
            gridControlTarife.DataSource = xpCollectionTarife;
        }

        private void btnNeu_Click(object sender, EventArgs e)
        {
            // New tariffs start active, and nothing is stored until save.
            xpCollectionTarife.Add(new tblMitgliedschaft(uow) { aktiv = true });
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            tblMitgliedschaft tarif = gridViewTarife.GetFocusedRow() as tblMitgliedschaft;
            if (tarif == null)
                return;
            if (XtraMessageBox.Show(this, TLS_Tarifloeschen, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            xpCollectionTarife.Remove(tarif);
            // As with products, the row leaves the grid at once, while the deletion waits for the
            // commit.
            tarif.Delete();
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            uow.CommitChanges();
        }
    }
}
